/*
 * Hosts one PlotViewer and turns a close request into hiding the window, so the same instance can
 * be shown again; ChangeMenuView is then invoked to notify the owner.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;

namespace solviRio
{
    public partial class VelForm : BaseWindow
    {
        public MethodInvoker     ChangeMenuView;
        public VelForm()
        {
            InitializeComponent();
        }
        private void VelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true; // 取消关闭
            // Called without a null check, so the owner must assign ChangeMenuView before the form
            // can be closed.
            ChangeMenuView();
        }
        #region 控件
        public FCollector.Controls.PlotViewer pvVel;
        #endregion
    }
}
