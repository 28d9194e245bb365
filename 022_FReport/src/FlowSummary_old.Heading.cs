using System.Windows.Forms;
using FCode;
using WeifenLuo.WinFormsUI.Docking;
using FSurvey;
using FDbUtility;
using ShareResource;

/// <summary>
/// 水量统计表
/// </summary>
namespace FReport
{
    public partial class FlowSummary_old : DockContent
    {
    }
}
