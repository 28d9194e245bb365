using System.Windows.Forms;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        private sealed partial class ExportFinishedClosure
        {
            /// <summary>
            /// 导出结束时要恢复的窗体
            /// </summary>
            internal SurveysExportForm owner;
        }
    }
}
