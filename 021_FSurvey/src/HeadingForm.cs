using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    /// <summary>
    /// 航向窗口
    /// </summary>
    public partial class HeadingForm : DockContent
    {
        //自动关闭时的处理
        public MethodInvoker ChangeMenuView;

        public HeadingForm()
        {
            Name = "HeadingForm";
            Text = "Heading";
            // Only a change that leaves the pane hidden calls back to the owner. ChangeMenuView
            // may be unset.
            DockStateChanged += delegate { if (IsHidden) ChangeMenuView?.Invoke(); };
        }
    }
}
