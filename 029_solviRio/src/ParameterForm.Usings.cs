using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;
using iHCollector;
using iHCollector.Controls;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FSurvey;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using HCollector;

namespace solviRio
{
    public partial class ParameterForm : BaseInfoViewer
    {
    }
}
