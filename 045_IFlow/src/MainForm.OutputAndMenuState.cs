using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

using FCollector;
using FProjectTask;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FDeviceConnect;
using WeifenLuo.WinFormsUI.Docking;
using FReport;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 函数
        /// <summary>
        /// Drains the shared GNSS buffer so each byte is returned once; a later call gets only
        /// bytes that arrived since. The result is never null, and is an empty array when the
        /// buffer is null or empty.
        /// </summary>
        private byte[] GetGnssDeviceEffectValue()
        {
            byte[] bGPS = null;
            List<byte> allBytes = new System.Collections.Generic.List<byte>();
            if (gnssBuffer != null)
            {
                if (gnssBuffer.Count > 0)
                {
                    allBytes.AddRange(gnssBuffer);
                    gnssBuffer.Clear();
                }
            }

            bGPS = allBytes.ToArray();
            return bGPS;
        }

        /// <summary>
        /// 根据输出数据发送指令
        /// </summary>
        /// <param name="data">iFlow信息</param>
        private void ForwardingiFlowInfoBySerialPort(iFlowInfo data)
        {
            string sPcv = null;
            string sPd7 = null;

            if (data == null)
            {
                return;
            }

            sPcv = (string)GetPd8FormatData(data);
            if (sPcv != "" && sPcv != null)
            {
                // The handler is copied to a local before the null check so that an unsubscribe
                // between the check and the call cannot leave a null delegate to invoke.
                SendSerialPortDatas sendPD8 = secondarySerialSender;
                if (sendPD8 != null)
                {
                    sendPD8(Encoding.ASCII.GetBytes(sPcv));
                }
            }

            // The PD7 text is encoded once, and the same bytes go both to the output ports and to
            // the save handler.
            sPd7 = (string)GetPd7FormatData(data);
            if (sPd7 != "" && sPd7 != null)
            {
                byte[] byte_PD7 = Encoding.ASCII.GetBytes(sPd7);
                SendSerialPortDatas sendPD7 = sendPd7DatasHandler;
                if (sendPD7 != null)
                {
                    sendPD7(byte_PD7);
                }
                // The save handler runs only when PD7 text was produced, even if no PD7 port
                // handler is attached.
                SaveiFlowInfoDatas saveInfo = iFlowInfoSaver;
                if (saveInfo != null)
                {
                    saveInfo(byte_PD7);
                }
            }
        }

        /// <summary>
        /// 更新输出设备设置
        /// </summary>
        private void UpdateOutputDeviceSetting()
        {
            // Walks every configured output slot, so outDataPorts and OutputDevice must have at
            // least the same length.
            for (int i = 0; i < outDataPorts.Length; i++)
            {
                if (outDataPorts[i].status)
                {
                    // The old device is detached from all three events before its port is closed.
                    // Removing a new delegate with the same target and method takes off the one
                    // added earlier, so no event keeps writing to a closed port.
                    if (OutputDevice[i] != null)
                    {
                        //delete old Device
                        SendGNSSDatas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                        SendPD8Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                        SendPD7Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                        OutputDevice[i].Output_Clear();
                        OutputDevice[i] = null;
                    }

                    // A fresh SerialOutput is built on every update, even when the port name and
                    // baud rate did not change.
                    OutputDevice[i] = new SerialOutput();

                    OutputDevice[i].PortName = outDataPorts[i].outPort.PortName;
                    OutputDevice[i].BoundRate = outDataPorts[i].outPort.BaudRate;

                    // Each enabled data type adds one subscription. A port with several types
                    // ticked receives each of those streams through the same WriteDataToPort.
                    // The keys are the data selection dialog's (028 DataSelect): GNSS, then its
                    // second and third boxes, PD19 and PD23, taken in box order for the PD8 and PD7
                    // streams (no copy of the code pairs them otherwise).
                    if (outDataPorts[i].outData["GNSS"])
                    {
                        SendGNSSDatas += new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    }
                    if (outDataPorts[i].outData["PD19"])
                    {
                        SendPD8Datas += new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    }
                    if (outDataPorts[i].outData["PD23"])
                    {
                        SendPD7Datas += new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    }
                }
                else if (OutputDevice[i] != null)
                {
                    SendGNSSDatas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    SendPD8Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    SendPD7Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                    OutputDevice[i].Output_Clear();
                    OutputDevice[i] = null;
                }
            }
        }
        #endregion
        #region 事件函数
        /// <summary>
        /// 改变当前测线时显示不同的测线参数
        /// </summary>
        /// <param name="obj"></param>
#if REPEAT_OF_FULLER_COPY // SurveyManager_OnCurLineChange, SurveyManager_OnCurSurveyFileChange, SurveyManager_OnCur...: the fuller copy in 010 MainForm.PositionAndSurveyEvents.cs is built
        void SurveyManager_OnCurLineChange(FCollector.DataStruct.FSurveyLine obj)
        {
            // Every view gets the same line reference, which may be null when no line is current.
            surveyLine = obj;

            speedContourForm.FSurveyLine = surveyLine;
            profileForm.FLine = surveyLine;
            bottomForm.SurveyLine = surveyLine;
            stickShipForm.SurveyLine = surveyLine;
            speedProfileForm.FSurveyLine = surveyLine;
            stratifyVelForm.SurveyLine = surveyLine;
            parameterForm.FLine = surveyLine;
            singlePingTableForm.SurveyLine = surveyLine;
            sequentialForm.LastFLine = surveyLine;
            gpsTableForm.LastFLine = surveyLine;
            profileAverageForm.SurveyLine = surveyLine;
            showNMEA.DisSurveyLine = surveyLine;
            timeSeriesesForm.LastFLine = surveyLine;
            formNavi.FSurveyLine = surveyLine;
            edgePrompt.SurveyLine = surveyLine;
            bottomTrackForm.FLine = surveyLine;
            // This table takes the whole survey manager rather than the line.
            compassCorrectTable.CurrentSurveyManager = surveyManager;
            btmSampling.LastFLine = surveyLine;
            proSampling.FSurveyLine = surveyLine;
            verSampling.FLine = surveyLine;
            surSampling.LastFLine = surveyLine;
            beamCorrectMatrix.Line = surveyLine;
            pdDataForm.Line = surveyLine;
            rateOfFlowTable.SurveyLine = surveyLine;

            // The compass correction form may not exist yet, so it is only updated when created.
            if (compassCorrectForm != null)
            {
                compassCorrectForm.SurveyLine = surveyLine;
            }

            // The status label is touched only on the UI thread. From another thread the update is
            // posted, while the view assignments above still run on the calling thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(ShowCurrentLineName));
            }
            else if (surveyLine == null)
            {
                tssCurrentLine.Text = "";
            }
            else
            {
                tssCurrentLine.Text = surveyLine.FileName;
            }
        }

        /// <summary>
        /// 当前的surveyfile 发生变化
        /// </summary>
        /// <param name="obj"></param>
        void SurveyManager_OnCurSurveyFileChange(FSurveyFile obj)
        {
            surveyFile = obj;
        }

        /// <summary>
        /// 改变时gnss文件发生变化
        /// </summary>
        /// <param name="obj"></param>
        void SurveyManager_OnCurGNSSFileChange(FGNSSFile obj)
        {
            gnssFile = obj;
        }
#endif

        #endregion

        #region 初识化surveyMannager相关
        void LoadSurveyProject()
        {
            // The project-change flag is raised only for the duration of the load below and
            // cleared right after it.
            FCollector.DataStruct.IFlowSys.ChangeProject = true;

            // Progress and error handlers are attached just for this load and removed afterwards,
            // so later loads elsewhere do not raise these dialogs.
            surveyManager.OnLoadingFile += new Action<int, int>(SurveyManager_OnLoadingFile);
            surveyManager.OnLoadingFileErr += new Action<List<string>>(SurveyManager_OnLoadingFileErrTip);

            string fileName = FCollector.DataStruct.IFlowSys.CurrentData.ToLower();
            if (string.Equals(fileName, ""))
            {
                surveyManager.LoadMeaFiles();
            }
            else if (string.Equals(fileName, ""))
            {
                surveyManager.LoadMMTFiles();
            }
            else
            {
                surveyManager.LoadSurveyFiles("*.ADP");
            }

            FCollector.DataStruct.IFlowSys.ChangeProject = false;

            surveyManager.OnLoadingFile -= new Action<int, int>(SurveyManager_OnLoadingFile);
            surveyManager.OnLoadingFileErr -= new Action<List<string>>(SurveyManager_OnLoadingFileErrTip);

            if (surveyManager.Lines.Length == 0)
            {
                return;
            }
            // The data-loss warning and playback are skipped while any survey task is active.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.Null)
            {
                return;
            }

            int index = 0;
            var lines = surveyManager.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                var testLine = lines[i];
                // A line counts as lossy when more than 20% of its records are error pings. For
                // example, 25 errors in 100 records gives 0.25, which counts, while 20 in 100 does
                // not.
                if ((testLine.ErrorPinNum / (float)testLine.OriFlowRecordList.Count) > 0.2)
                {
                    index++;
                }
            }
            // One message is shown however many lines are lossy.
            if (index > 0)
            {
                MessageBox.Show((string)GetDataLostInfo());
            }
            ShowOrClosePalyForm(surveyManager.CurrentLine, true);
        }
        #endregion

        #region 菜单栏快捷按钮刷新
        /// <summary>
        /// Resets the menus to the idle state: connecting and project actions are enabled, and
        /// recording and stop-send are disabled until a device connects.
        /// </summary>
        private void UpdateMenuEnableState(object sender, EventArgs e)
        {
            tsmiConnect.Enabled = true;
            tsbDeviceConnect.Enabled = true;
            tsbQuickConnect.Enabled = true;
            tsbRecord.Enabled = false;
            tsmiRecord.Enabled = false;
            tsbStopSend.Enabled = false;
            tsmiStopSend.Enabled = false;
            projectInfo.newProject.Enabled = true;
            tsmiNewProject.Enabled = true;
            tsmiOpenProject.Enabled = true;
            tsmiCloseProjet.Enabled = true;
            tsmSaveProject.Enabled = true;
            tsmiOpenLineData.Enabled = true;
            tsbRecord.Text = LanguageHelper.GetLang(content.tsmiMainForm_BeginDataAcquisition);
            tsbRecord.Image = GetStartRecordIcon();
            tsmiRecord.Text = LanguageHelper.GetLang(content.tsmiMainForm_BeginDataAcquisition);
            tsmiRecord.Image = GetStartRecordIcon();
            tsmiPrintPreview.Enabled = true;

            // All acquisition statuses are cleared before listeners are notified, so they see a
            // consistent disconnected state.
            FCollector.DataStruct.iFlowAcquireStatue.ADCPStatus = false;
            FCollector.DataStruct.iFlowAcquireStatue.HeadingStatus = false;
            FCollector.DataStruct.iFlowAcquireStatue.GPSStatus = false;
            NotifyAcquireStatusChange();
        }

        private void PlayButtonClick(object sender, EventArgs e)
        {
            tsbPlay.PerformClick();
        }

        /// <summary>
        /// 属性PD0、PD7、PD6数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenPdDataForm(object sender, EventArgs e)
        {
            // The form is refreshed only once its handle exists. Before the first Show there is no
            // window to update.
            if (pdDataForm.IsHandleCreated)
            {
                pdDataForm.ReceiveFlow(this, new EventArgs());
            }
            pdDataForm.Show();
            tsmiPDData.Checked = true;
        }

        /// <summary>
        /// 断开设备连接
        /// </summary>
        private void UpdateConnectionState()
        {
            // Only the connect entries are re-enabled here. Record and stop-send stay as they
            // were.
            tssEquipmentState.Image = GetInvalidIcon();

            tsbQuickConnect.Enabled = true;
            tsmiConnect.Enabled = true;
        }
        /// <summary>
        /// 开始数据采集
        /// </summary>
        private void UpdateRecordState()
        {
            tssEquipmentState.Image = (System.Drawing.Image)GetNormalIcon();
            tsmiRecord.Enabled = true;
            tsbRecord.Enabled = true;
        }
        /// <summary>
        /// 停止发送数据
        /// </summary>
        private void UpdateStopSendState()
        {
            tssEquipmentState.Image = (System.Drawing.Image)GetNormalIcon();
            tsmiStopSend.Enabled = true;
            tsbStopSend.Enabled = true;
        }
        #endregion
    }
}
