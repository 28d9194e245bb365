/*
 * Builds handlers that write send status to the info box and, once sixteen completed sends whose
 * text contains Resources.CMD_01 have been counted, show the completion message in the box and a
 * tip dialog.
 */
using System;
using System.Windows.Forms;
using FDeviceConnect.Properties;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : Form
    {
        #region 控制信息交互

        private EventHandler CreateSendHandler(bool isSend, string infos)
        {
            // The delegate captures isSend and infos, so each handler reports only its own
            // message.
            return delegate(object sender, EventArgs e)
            {
                if (isSend)
                {
                    SetTextSafe(this.tbxInfos, infos + Resources.SendMeg);
                    return;
                }

                SetTextSafe(this.tbxInfos, infos + Resources.isSendOK);

                //发送命令
                if (infos.Contains(Resources.CMD_01))
                {
                    SendTimes++;
                }

                // Every completion handler checks the count, even one that did not increment it;
                // resetting to zero makes the next sixteen counted sends trigger the message
                // again.
                if (SendTimes == 16)
                {
                    SendTimes = 0;
                    SetTextSafe(this.tbxInfos, Resources.strBeamCorrectSendOK);
                    messageBox.Show(Resources.strBeamCorrectSendOK, Resources.strTip, 3);
                }
            };
        }

        #endregion
    }
}
