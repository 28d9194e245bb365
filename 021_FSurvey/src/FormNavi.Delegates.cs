/*
 * Declares three delegate types nested in the FormNavi form: two take no arguments and return
 * nothing, and one receives a YawData value.
 */
using System.Windows.Forms;
using Survey;
using SingleSurveyLib;
using SurveyLib;
using System.Windows.Forms.DataVisualization.Charting;
using SingleSurvey.DataStruct;
using FSurveyLib;

namespace FSurvey
{
	public partial class FormNavi : Survey.BaseForm
    {
        public delegate void MyOwn();
        public delegate void ResetMapImportEventHandler();
        public delegate void YawEventHandler(YawData sender);
    }
}
