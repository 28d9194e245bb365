/*
 * Handles the stop-fire/shoot button. It asks the survey core to fire and treats a failed fire as
 * a stop. On the UI thread, a stop disables both stop-send controls, resets stop status and, in
 * QFlow mode, starts the QFlow timer.
 */
using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector;
using ParamManager;
namespace IFlow {
    partial class MainForm {

        #region Control Buttons Response

        #region 停止控制

        //执行停炮/放炮
        private void btnStopFireShot_Click(object sender, EventArgs e) {
            //先判定是否能放炮 在放炮 需要用到 判定函数 
            var IsStoped = !MainForm.FSurveyCore.Instance.ShootGuns_Handle();
            // Image index 2 on the auto-send trigger overrides the fire result, so no stop
            // handling runs.
            if (FSurveyLine.Instance.tsbAutoSendTrigger.ImageIndex == 2) IsStoped = false;
            this.Invoke(new EventHandler(delegate (object obj, EventArgs args) {
                if (IsStoped) {
                    this.IsReStop = IsStoped; //是否允许重新放炮
                    tsbStopSend.Enabled = false;
                    tsmiStopSend.Enabled = false;
                    ResetStopStatus();
                    if (FCollector.DataStruct.IFlowSys.IsQFlow) {
                        // The timer is created only on first use; later stops restart the existing
                        // instance.
                        if (QFlowTimer == null) {
                            InitQflowTimer();
                            QFlowTimer.Start();
                        } else {
                            QFlowTimer.Start();
                        }
                    }
                }
            }));
        }


        #endregion 停止控制



        #endregion Control Buttons Response
    }
}
