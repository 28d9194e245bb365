/*
 * Shows the pitch/roll plot viewer in a tool window that hides instead of closing, so one instance
 * can be reopened, and tells its owner through ChangeMenuView.
 */
using System;
using System.Windows.Forms;


namespace FSurvey.Controls
{
    /// <summary>
    /// 俯仰横滚
    /// </summary>
    public partial class PitchRollForm : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// Invoked on every close attempt; set it before the window can be closed.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        public PitchRollForm()
        {
            InitializeComponent();

            if (FCollector.DataStruct.IFlowSys.iFlowTypeDsg == FCollector.DataStruct.iFlowTypeDsg.Hydrologic)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        private void pvPitchRoll_SizeChanged(object sender, EventArgs e)
        {
            pvPitchRoll.Group_RulurModeChange();
        }


        private void PitchRollForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling keeps the form and viewer alive, so hiding is the only visible effect of
            // closing.
            e.Cancel = true;
            ChangeMenuView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
