/*
 * Hosts the flow plot viewer in a window that is hidden rather than destroyed when the user closes
 * it, so the same instance and its plot can be shown again; each close also calls the
 * owner-supplied ChangeMenuView delegate.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

namespace FSurvey.Controls
{
    public partial class FlowForm : FCollector.Controls.BaseWindow
    {
        #region EventHandler
        /// <summary>
        /// 切换菜单显示
        /// </summary>
        public MethodInvoker ChangeMenuView;
        #endregion

        #region Contructor
        /// <summary>
        /// 流量曲线窗口类构造函数
        /// </summary>
        public FlowForm()
        {
            InitializeComponent();

            // 当类型为皮托管的时候，使用专用图标
            if (FCollector.DataStruct.IFlowSys.iFlowTypeDsg == FCollector.DataStruct.iFlowTypeDsg.PitotTubeMode)
            {
                // The pitot-tube check runs after InitializeComponent, so this icon replaces the
                // one the designer set.
                Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }
        #endregion

        #region Methods
        #region Event Functions
        /// <summary>
        /// 窗体关闭事件处理函数.直接隐藏窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // Cancelling keeps the form from being disposed, so later Show calls reuse this
            // instance.
            e.Cancel = true;
            // ChangeMenuView must be assigned before the first close, because it is called without
            // a check.
            ChangeMenuView();
        }

        private void pvFlow_SizeChanged(object sender, EventArgs e)
        {
            // Runs on every size change of the viewer.
            pvFlow.Group_RulurModeChange();
        }
        #endregion
        #endregion
    }
}
