#region 用到的命名空间
using System;
using System.Windows.Forms;
using Collector;
using Crom.Controls.Docking;
using DeviceDriver;
using HCameraFuction;
using HCollector.DataSturct;
using PlanLine;
using Survey;
using Survey.Controls;
using SurveyLib;
using System.IO.Ports;
using SingleSurveyLib;
using SingleSurvey.Controls;
using System.Drawing;

#endregion

namespace SingleSurvey
{
    /// <summary>
    /// 测量主窗口。
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region 数据传输相关函数

        /// <summary>
        /// 传递波束数据
        /// </summary>
        public void OnRecvbeamCalData(byte[] commData)
        {
            // Callers may be on a device thread, so the buffer is stored through Invoke on the UI
            // thread; Invoke blocks the caller until the assignment has run.
            this.Invoke(new EventHandler(delegate
            {
                this.waveData = commData;
            }));
        }
        /// <summary>
        /// 传递声速数据
        /// </summary>
        public void OnRecvSoundingData(byte[] commData)
        {
            // Same pattern as the beam data: the sound buffer is replaced on the UI thread, and
            // the array reference is stored as passed, not copied.
            this.Invoke(new EventHandler(delegate
            {
                this.usvData = commData;
            }));
        }

#if OTHER_MAP_ENGINE // SendGGAEventHandle: uncalled; written against another ship layer and sender (ShowShipPosition, isPushOutData, gpsDataSender)
        /// <summary>
        /// 推送GGA语句显示委托。
        /// </summary>
        /// <param name="gga">标准GGA结构。</param>
        public void SendGGAEventHandle(FCollector.DataStruct.GPGGA gga)
        {
            this.shipLayer.ShowShipPosition(gga);
            if (this.isPushOutData)
            {
                if (gpsDataSender != null)
                {
                    // Port writes run on the UI thread; nothing is sent unless push-out is enabled
                    // and gpsDataSender exists.
                    this.Invoke(new EventHandler(delegate
                    {
                        if (this.outPutGGA != null)
                        {
                            // The mark number sent is one past the manager's current MarkNumber,
                            // e.g. 41 when MarkNumber is 40.
                            this.sendMessage(this.outPutGGA, this.surveyLineManager.MarkNumber + 1, gga);
                        }
                        // One RMC sentence is sent per format entry with IsUseRMC set, so two such
                        // entries send the same RMC twice.
                        foreach (OutPortFormat format in this.outPutFormatList)
                        {
                            if (format.IsUseRMC)
                            {
                                if (this.outPutRMC != null)
                                    this.sendMessage(this.outPutRMC, this.surveyLineManager.MarkNumber + 1, gga);
                            }
                        }
                    }));
                }
            }
        }
#endif

        /// <summary>
        /// 询问退出系统。
        /// </summary>
        private bool AskForExitSystem(string message)
        {
            // Set inside the blocking Invoke, so it is final by the time it is returned.
            bool result = false;
            this.Invoke(new EventHandler(delegate
            {
                // Recording stops and the record button is disabled before the prompt, whichever
                // answer is given.
                this.SurveyInfo.Recording = false;
                toolStripButtonRecord.Enabled = false;
                toolStripButtonRecord.Image = Properties.Resources.survey;
                toolStripButtonRecord.Text = Properties.Resources.StringStartRecord;
                tsslRecordStatus.Text = Properties.Resources.StringNoRecord;
                tsslRecordStatus.BackColor = Color.Red;
                if (this.shipLayer != null)
                    this.shipLayer.CanShow = false;
                if (MessageBox.Show(this, message + Properties.Resources.StringExitSurvey, Properties.Resources.StringTip, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // IsSave is cleared before Close so the closing path sees the survey as not to
                    // be saved.
                    IsSave = false;
                    this.Close();
                    result = true;
                }
            }));

            return result;
        }
        #endregion

        #region 加密狗检测
        /// <summary>
        /// Makes sure the dongle prompt is shown at most once per form.
        /// </summary>
        private bool isDogMessboxPop = false;

        /// <summary>
        /// 加密狗读取失败时停止记录并询问退出。
        /// </summary>
        private void CloseSurveyByDog(string message)
        {
            this.Invoke(new EventHandler(delegate
            {
                toolStripButtonRecord.Enabled = false;
                toolStripButtonRecord.Image = Properties.Resources.survey;
                toolStripButtonRecord.Text = Properties.Resources.StringStartRecord;
                if (this.shipLayer != null)
                    this.shipLayer.CanShow = false;
                this.dogEventHandler(false);
                // The flag is set only after the time check passes, so an earlier call with no
                // last position leaves the prompt still pending.
                if (!isDogMessboxPop)
                {
                    if (this.lastPositionInfo != null)
                    {
                        DateTime nowTime = DateTime.Now;
                        TimeSpan timeSpan = nowTime.Subtract(this.lastPositionInfo.Time);
                        // This is true whenever any time has passed since the last position, so in
                        // practice the prompt is skipped only when the two times are equal.
                        if (timeSpan.TotalDays != 0)
                        {
                            if (MessageBox.Show(this, message + Properties.Resources.StringExitSurvey, Properties.Resources.StringTip, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                IsSave = false;
                                this.Close();
                            }
                            isDogMessboxPop = true;
                        }
                    }
                }
            }));
        }

        #endregion
    }
}
