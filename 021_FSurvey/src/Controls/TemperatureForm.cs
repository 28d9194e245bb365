/*
 * Hosts two designer-built PlotViewer controls in a BaseWindow. Closing is turned into hiding,
 * after which any ChangeMenuView listener is told, and each resize of pvTemperature recalculates
 * its rulers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class TemperatureForm : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// 无参数EventHandler委托类型, 用于外部侦听控制权发生变化.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        public TemperatureForm()
        {
            InitializeComponent();

            // The icon is replaced only in Distant mode; other modes keep the resource-supplied
            // icon.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.Distant)
            {/* 远程遥控 */
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TemperatureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling keeps this instance alive for reuse instead of letting the close dispose
            // it.
            e.Cancel =  true;
            if (ChangeMenuView != null)
            {
                // This runs after Hide, so the listener sees the window as already hidden.
                ChangeMenuView();
            }
        }

        /// <summary>
        /// 大小变化后，手动触发刻度调整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pvTemperature_SizeChanged(object sender, EventArgs e)
        {
            // Only pvTemperature is wired to this handler, so pvCompass rulers are not
            // recalculated on resize.
            pvTemperature.Group_RulurModeChange();
        }
    }
}
