using System.Windows.Forms;
using Survey;
using NetworkProj;
using SingleSurveyLib;
using CoordLib;
using SurveyLib;
using GdiScreenFree;
using System.Windows.Forms.DataVisualization.Charting;
using SingleSurvey.DataStruct;
using FSurveyLib;
using FileLib;
using MessageWindow;

namespace FSurvey
{
	public partial class FormNavi : Survey.BaseForm
    {
        public delegate void MyOwn();
        public delegate void ResetMapImportEventHandler();
        /// <summary>
        /// The sender parameter carries the YawData sample itself, not the object raising the
        /// event.
        /// </summary>
        public delegate void YawEventHandler(YawData sender);
    }
}
