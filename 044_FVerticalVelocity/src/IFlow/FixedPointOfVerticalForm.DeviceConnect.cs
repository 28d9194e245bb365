/*
 * Connects the measuring devices through a dialog, wires up their data events, and turns incoming
 * flow profiles into survey data and recorded files. tsbDeviceConnect_Click shows
 * DeviceConnContainer. On OK it takes the returned GNSS, MRU, IFlow and sounder objects into the
 * form's fields and subscribes their handlers. Sounder readings collect in depthList and quality.
 * Msg_GetNewData1 builds an iFlowInfo for each received profile and attaches outer GNSS, heading
 * and depth values. It then checks ping continuity, adds the profile to surveyLine, and writes
 * files only while recording. Device state changes update the toolbar and menu through Invoke on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using FDeviceDriver;
using FDeviceConnect;
using FSurveyLib;
using DeviceDriver.GpsDriver;
using DeviceDriver;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 打开和关闭按钮
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeviceConnect_Click(object sender, EventArgs e)
        {
            // Creates the settings object on first use so that DeviceType can be read here and
            // written after the dialog, even before any connection.
            if (iflowComSetting == null)
            {
                iflowComSetting = new IFlowDevice();
            }

            // The dialog receives the current device objects and the last chosen ADCP type.
            DeviceConnContainer pm = new DeviceConnContainer(iflowDevice, gnssDevice, mruDevice, sounderDevice, adcpNetDevice, iflowComSetting.DeviceType);

            DialogResult isConnentOK = pm.ShowDialog();

            // Any result other than OK leaves every device field and subscription unchanged.
            if (isConnentOK != DialogResult.OK)
            {
                return;
            }

            iflowComSetting.DeviceType = pm.ADCPType;

            if (pm.device_GNSS != null)
            {
                gnssDevice = (QuadatiaGpsEx)pm.device_GNSS;
                // Removing the handler before adding it keeps a single subscription when the same
                // object comes back from repeated connects, so each message is handled only once.
                gnssDevice.OnData -= GnssDevice_OnData;
                gnssDevice.OnData += GnssDevice_OnData;
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
            }

            if (pm.device_MRU != null)
            {
                mruDevice = (QuadatiaCompass)pm.device_MRU;
                mruDevice.DataAnalyzer.Msg.GetNewData -= Msg_GetNewData;
                mruDevice.DataAnalyzer.Msg.GetNewData += Msg_GetNewData;

                // A SingleSend command is issued whenever the dialog returns an MRU device.
                IFlowSys.SendCMD(SendCommander.SingleSend);
            }

            // Without a flow device, recording is disabled in both the toolbar and the menu.
            if (pm.device_IFlow == null)
            {
                tsbRecord.Enabled = false;
                tsmiRecord.Enabled = false;
            }
            else if (pm.ADCPType == IFlowMessageType.IFlow)
            {
                iflowDevice = (QuadatiaIFlow)pm.device_IFlow;

                iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_GetNewData1;
                iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_GetNewData1;

                iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);

                iflowDevice.DataAnalyzer.FastDataBuff(iflowDevice.DataAnalyzer.DeviceState);

                // Record is enabled here only if the analyzer is already connected. Otherwise
                // FormStateOnHandshaked enables it later, when the state change arrives.
                if (iflowDevice.DataAnalyzer.DeviceState == DeviceState.Connected)
                {
                    tsbRecord.Enabled = true;
                    tsmiRecord.Enabled = true;
                    tsbVertical.Enabled = false;
                }
            }

            if (pm.device_Sounder != null)
            {
                sounderDevice = (QuadatiaSounder)pm.device_Sounder;
                sounderDevice.OnData -= SounderDevice_OnData;
                sounderDevice.OnData += SounderDevice_OnData;
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        private void SounderDevice_OnData(DepthInfo m, byte[] commData)
        {
            // Caps memory at 2,500,000 samples. Both lists are cleared together so that depth and
            // quality entries stay paired by index.
            if (depthList.Count >= 2500000)
            {
                depthList.Clear();
                quality.Clear();
            }
            // For Depth2_3Byte only one channel is kept: index 0 when HaiDaDepthType is 0,
            // otherwise index 1. Every other sounder type appends all channels.
            if (IFlowSys.IFowTask.SounderType == SounderMessageType.Depth2_3Byte)
            {
                if (IFlowSys.IFowTask.HaiDaDepthType == 0)
                {
                    depthList.Add(m.Depth[0]);
                    quality.Add(m.Quality[0]);
                }
                else
                {
                    depthList.Add(m.Depth[1]);
                    quality.Add(m.Quality[1]);
                }
            }
            else
            {
                depthList.AddRange(m.Depth);
                quality.AddRange(m.Quality);
            }
        }
        /// <summary>
        /// 监测
        /// </summary>
        /// <param name="obj"></param>
        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // Reads the analyzer's current state rather than the obj argument. States other than
            // these three change nothing on the form.
            switch (iflowDevice.DataAnalyzer.DeviceState)
            {
                case DeviceState.WaitConnect:
                    FormStateOnNoConnect();
                    break;
                case DeviceState.Transmission:
                    FormStateOnSending();
                    break;
                case DeviceState.Connected:
                    FormStateOnHandshaked();
                    break;
            }
        }

        private void FormStateOnNoConnect()
        {
            // The event can arrive on a device thread. Invoke re-runs the method synchronously on
            // the UI thread, and the return stops the off-thread call from touching controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => FormStateOnNoConnect()));
                return;
            }
            tssEquipmentState.Text = language["FloatBoatCameraTwoForm_21"];
            tsbDeviceConnect.Enabled = true;
            tsmiConnect.Enabled = true;
        }

        private void FormStateOnHandshaked()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => FormStateOnHandshaked()));
                return;
            }
            tssEquipmentState.Text = language["FloatBoatCameraTwoForm_22"];
            tsmiRecord.Enabled = true;
            tsbRecord.Enabled = true;
        }

        private void FormStateOnSending()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => FormStateOnSending()));
                return;
            }
            // Transmission shows the same status text as Connected and additionally enables
            // stop-send.
            tssEquipmentState.Text = language["FloatBoatCameraTwoForm_22"];
            tsmiStopSend.Enabled = true;
            tsbStopSend.Enabled = true;
        }

        #endregion

        #region 接收数据

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="Info"></param>
        private void Msg_GetNewData1(ADPInfo Info)
        {
            try
            {
                // item wraps the value returned by Info.Clone(), not the instance passed in by the
                // event.
                iFlowInfo item = new iFlowInfo((ADPInfo)Info.Clone());
                item.UseOuterGNSS = IFlowSys.IFowTask.GNSSEnable;
                item.UseOuterHeading = IFlowSys.IFowTask.MRUEnable;
                item.UseOuterDepth = IFlowSys.IFowTask.ParaSet.DepthFlag == 1 ? true : false;
                ADPDS_GNSS[] gnss;
                // GNSS sentences embedded in the profile are converted to ASCII bytes and handed
                // to the at delegate one sentence at a time, but only if a delegate is assigned.
                if (Info.GNSSData != null && Info.GNSSData.Length > 0)
                {
                    gnss = (ADPDS_GNSS[])Info.GNSSData;
                    for (int i = 0; i < gnss.Length; i++)
                    {
                        byte[] value = Encoding.ASCII.GetBytes(gnss[i].Data);
                        if (at != null)
                            at(value);
                    }
                }
                if (item.UseOuterGNSS)
                {
                    item.GNSSValue = GetGnssDeviceEffectValue();
                }
                if (item.UseOuterHeading)
                {
                    item.MRUBuffer = headingBuffer.LastOrDefault();
                }
                if (item.UseOuterDepth)
                {
                    item.DepthValue = GetSounderDepthEffectValue();
                }
                // pingIndex holds the expected zero-based ping. For example, with pingIndex 4,
                // PingNum 5 is accepted and the counter becomes 5, while PingNum 9 resets the
                // counter to 0 and the profile is not added.
                if (item.CheckPing(pingIndex))
                {
                    if (item.Result.PingNum - 1 != pingIndex)
                    {
                        pingIndex = 0;
                    }
                    else
                    {
                        // Profiles with no valid cell still advance the counter but are not added
                        // to the survey line.
                        if (item.Result.ValidCell >= 1)
                        {
                            surveyLine.AddIFlowInfo(item);
                        }
                        pingIndex++;
                    }
                }
                // Outside Recording, only the on-screen survey line is updated.
                if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.Recording)
                {
                    return;
                }
                item.IsRecord = true;
                // writeKey is set for every recorded profile, including those below that are not
                // written for lacking valid cells.
                writeKey = true;
                if (item.Result.ValidCell >= 1)
                {
                    surveyFile.RecordIFlow(item);
                }
                // The GNSS file entry holds the embedded sentences followed by item.GNSSBuffer,
                // stamped with the profile's GNSSTime.
                if (FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable && gnssFile != null
                    && item.Info.GNSSData != null && item.Info.GNSSData.Length > 0)
                {
                    List<byte> GNSSValue = new List<byte>();
                    gnss = (ADPDS_GNSS[])item.Info.GNSSData;
                    for (int i = 0; i < gnss.Length; i++)
                    {
                        GNSSValue.AddRange(Encoding.ASCII.GetBytes(gnss[i].Data));
                    }
                    GNSSValue.AddRange(item.GNSSBuffer);
                    gnssFile.Write(item.Info.DeviceInfo.GNSSTime, GNSSValue.ToArray());
                }
                // Fires only when the record count exactly equals Duration. BeginInvoke queues
                // InitializationLoftData on the UI thread without blocking the data thread, and
                // the handle check skips it if the form has no window.
                if (surveyLine.iFlowRecordList.Count == FCollector.DataStruct.IFlowSys.Duration)
                {
                    if (this.IsHandleCreated)
                        this.BeginInvoke((EventHandler)((sender, e) =>
                        {
                            InitializationLoftData();
                            writeKey = true;
                        }));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are labelled with namespace, full type name and method name. They are
                // passed to SendCurRunnningErrInfo if it is set and are not rethrown, so the event
                // source never sees them.
                string namespaceName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                string className = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                string methodName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string message = namespaceName + "." + className + "." + methodName;

                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(message, ex);
            }
        }
        #endregion


    }
}
