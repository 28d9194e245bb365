/*
 * Cleans up the navigation form on close by detaching its map-import and timer tick handlers,
 * refreshing the menu view only while a window handle exists, and aborting a live start-up thread;
 * Dispose then releases the components container before base cleanup.
 */
using System;
using System.Windows.Forms;
using Survey;
using PlanLine;
using ShareResource;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormNavi_Close(object sender, EventArgs e)
        {
            // Detaching stops the event from calling back into the closed form.
            this.MapImortReset -= this.ResetMapImport;
            if (base.IsHandleCreated)
            {
                this.ChangeMenuView();
            }
            if (this.transportTimer != null)
            {
                // Only the handler is removed; the timer itself is not stopped here.
                this.transportTimer.Tick -= TransportTimer_Tick;
            }
            // Aborts the start-up thread only when one was started and still runs.
            if (this.FormInit != null && this.FormInit.IsAlive)
            {
                this.FormInit.Abort();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Guarded because components may be null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
