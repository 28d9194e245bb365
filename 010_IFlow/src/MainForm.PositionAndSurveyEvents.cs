using System;
using System.Text;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using Logger;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FCollector.Functions;
using FCollector.DataStruct;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using FDeviceConnect;
using ParamManager;
using FSurveyLib;
using FSurvey;
using FResult;
using FReport;
using FProjectTask;
using System.Net.Sockets;
using DeviceDriver;
using FSurvey.Controls;
using FSurvey.Controls.SamplingDataForm;
using System.Windows;
using DeviceDriver.GpsDriver;

namespace IFlow
{
    public partial class MainForm : Form
    {
        private void Position_GetNewData(GpsPoint m)
        {
            var gpsDataEx = gnssDevice.DataAnalyzer.Msg;
            HCollector.DataSturct.GPSInfo gpsInfo = new HCollector.DataSturct.GPSInfo();
            gpsInfo.Latitude = gpsDataEx.Position.Data.Blh84.B * 180.0 / Math.PI;
            gpsInfo.Longitude = gpsDataEx.Position.Data.Blh84.L * 180.0 / Math.PI;
            gpsInfo.Heigh = gpsDataEx.Position.Data.Blh84.H;
            gpsInfo.Time = DateTime.Now;
            gpsInfo.LOG = gpsDataEx.Position.Data.log;
            if (gpsDataEx.Pdop.GetNew)
                gpsInfo.PDOP = gpsDataEx.Pdop.Data;
            else
                gpsInfo.PDOP = gpsDataEx.Position.Data.GetPDOP();
            gpsInfo.Speed = gpsDataEx.Velocity.Data.dVel;
            gpsInfo.StarNum = gpsDataEx.Position.Data.TrackNum[0];
            gpsInfo.Flag = FCollector.DataStruct.IFlowSys.GPSLongFlag;
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.SurveyState)
            {
                if (surveyFile != null)
                    surveyFile.Write(gpsInfo);
            }
        }

#if REPEAT_OF_FULLER_COPY // GnssDevice_OnData, GetGnssDeviceEffectValue: the fuller copy in 045 MainForm.AdcpAndGnssData.cs, 045 MainForm.OutputAndMenuState.cs is built
        private void GnssDevice_OnData(DeviceDriver.GpsDriver.GpsDataEx m, byte[] commData)
        {
            primarySerialSender?.Invoke(commData);
            if (gnssBuffer.Count > 4096)
                gnssBuffer.RemoveRange(0, gnssBuffer.Count - 1024);
            gnssBuffer.AddRange(commData);
        }

        private byte[] GetGnssDeviceEffectValue()
        {
            List<byte> datas = new List<byte>();
            if (gnssBuffer != null && gnssBuffer.Count > 0)
            {
                datas.AddRange(gnssBuffer);
                gnssBuffer.Clear();
            }
            return datas.ToArray();
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyManager_OnCurLineChange(FCollector.DataStruct.FSurveyLine obj)
        {
            surveyLine = obj;
            verticalSpeedContourForm?.CurrentLineChange(surveyLine);
            speedContourForm?.CurrentLineChange(surveyLine);
            profileForm?.SetSurveyLine(surveyLine);
            bottomForm?.CurrentLineChange(surveyLine);
            stickShipForm?.CurrentLineChange(surveyLine);
            speedProfileForm?.CurrentLineChange(surveyLine);
            stratifyVelForm?.CurrentLineChange(surveyLine);
            parameterForm?.CurrentLineChange(surveyLine);
            singlePingTableForm?.CurrentLineChange(surveyLine);
            sequentialForm?.CurrentLineChange(surveyLine);
            gpsTableForm?.CurrentLineChange(surveyLine);
            profileAverageForm?.CurrentLineChange(surveyLine);
            showNMEA?.SetSurveyLine(surveyLine);
            timeSeriesesForm?.CurrentLineChange(surveyLine);
            formNavi?.SetSurveyLine(surveyLine);
            edgePrompt?.SetSurveyLine(surveyLine);
            bottomTrackForm?.CurrentLineChange(surveyLine);
            compassCorrectTable?.CurrentLineChange(surveyManager);
            btmSampling?.CurrentLineChange(surveyLine);
            proSampling?.CurrentLineChange(surveyLine);
            verSampling?.CurrentLineChange(surveyLine);
            surSampling?.CurrentLineChange(surveyLine);
            beamCorrectMatrix?.SetSurveyLine(surveyLine);
            pdDataForm?.CurrentLineChange(surveyLine);
            rateOfFlowTable?.CurrentLineChange(surveyLine);
            if (compassCorrectForm != null)
                compassCorrectForm.CurrentLineChange(surveyLine);

            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(UpdateCurrentLineStatus));
                return;
            }
            if (surveyLine != null)
                tssCurrentLine.Text = surveyLine.FileName;
            else
                tssCurrentLine.Text = "";
        }

        /// <summary>
        /// 部分消息广播回调函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyManager_OnCurSurveyFileChange(FCollector.Functions.FSurveyFile obj)
        {
            surveyFile = obj;
            if (surveyFile == null)
                writeKey = false;
        }

        /// <summary>
        /// 外围接口传递的文件发生改变
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyManager_OnCurGNSSFileChange(FCollector.Functions.FGNSSFile obj)
        {
            gnssFile = obj;
        }

        /// <summary>
        /// iFlow主窗体打开自动连接设备菜单（不操作流程）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_OnCloseAndDeviceConn(bool isValid)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        SetTsbDeviceConnectIamge(isValid);
                        if (!isValid)
                        {
                            reopenNewProjectAfterDeviceConnect = true;
                            if (tsbDeviceConnect != null && !tsbDeviceConnect.Checked)
                            {
                                tsbDeviceConnect_Click(null, null);
                            }
                        }
                    }));
                }
                else
                {
                    if (!isValid)
                    {
                        reopenNewProjectAfterDeviceConnect = true;
                        if (tsbDeviceConnect != null && !tsbDeviceConnect.Checked)
                        {
                            tsbDeviceConnect_Click(null, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(String.Format("{0}.{1}{2}", this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, ":错误信息："), ex);
            }
        }

        /// <summary>
        /// 转发iFlowinfo通过串口
        /// </summary>
#if REPEAT_OF_FULLER_COPY // ForwardingiFlowInfoBySerialPort: the fuller copy in 045 MainForm.OutputAndMenuState.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardingiFlowInfoBySerialPort(iFlowInfo data)
        {
            string informaion;
            if (data != null)
            {
                informaion = data.GetTransmitContent();
                if (string.IsNullOrEmpty(informaion) == false)
                {
                    Byte[] Bytes = Encoding.ASCII.GetBytes(informaion);
                    secondarySerialSender?.Invoke(Bytes);
                }
                informaion = data.GetSaveFlowInfoContent();
                if (informaion != null && string.IsNullOrEmpty(informaion) == false)
                {
                    Byte[] Bytes = Encoding.ASCII.GetBytes(informaion);
                    sendPd7DatasHandler?.Invoke(Bytes);
                    iFlowInfoSaver?.Invoke(Bytes);
                }
            }
        }
#endif
    }
}
