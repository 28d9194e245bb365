using System;
using System.Threading;
using System.Windows.Forms;
using HCollector.DataSturct;
using SingleSurveyLib;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using SurveyLib;
using ControlLib;
using DeviceDriver.PPS;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using DeviceDriver.IntegratedDriver;
using System.IO.Ports;
using System.IO;
using Crom.Controls.Docking;
using Crom.Controls;
using System.Runtime.CompilerServices;
using Survey;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
#if OTHER_MAP_ENGINE // InitDevices: uncalled (only CallInitDevices names it, and nothing calls that); written against another device library (PRH/Sounder/PPS factories, Uart, Lang, commObject, a QuadatiaGpsEx(GpsDevice, CommType) constructor, DeviceIntegrated) that 016 does not offer
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void InitDevices()
        {
            string gpsport = ((GpsDevice)currentTask.DeviceGPS).PortName;
            //-------------------------初始化PPS设备----------------------------
            try
            {
                // When the time-message port is the GNSS port itself, the time messages are read
                // from the GNSS data stream instead of opening a second device on the same port.
                if (currentTask.DevicePPS.ZDAPort == gpsport && currentTask.DevicePPS.ZDAPort != "")
                {
                    // Time data from the receiver is routed to the same handler used for a
                    // standalone time-message device. The receiver is made here for that, and the
                    // GNSS section below opens this one instead of making another.
                    gps = new QuadatiaGpsEx((GpsDevice)currentTask.DeviceGPS, HiMaxSys.ProjectTask.DeviceGPS.CommType);
                    gps.DataAnalyzer.Msg.PPS.GetNewData += PPSZDADevice_GetNewData;
                    if (currentTask.DevicePPS.PPSPort != "")
                    {
                        PPSPulseDevcie = new SerialPort();
                        PPSPulseDevcie.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                        PPSPulseDevcie.PortName = currentTask.DevicePPS.PPSPort;
                        PPSPulseDevcie.BaudRate = currentTask.DevicePPS.PPSBaudRate;
                        PPSPulseDevcie.Open();
                        if (PPSPulseDevcie.IsOpen)
                        {
                            SurveyInfo.PPSOpened = true;
                        }
                        else
                        {
                            // The message box appears only when device-error alarms are enabled.
                            // The closed flag is set either way.
                            if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                                MessageBox.Show(Lang.ResString("File_Errkey0"));
                            SurveyInfo.PPSOpened = false;
                        }
                    }
                    else
                    {
                        ((SystemSerialPort)gps.commObject)._innerComm.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                        SurveyInfo.PPSOpened = true;
                    }
                }
                else if (Uart.FindPort(currentTask.DevicePPS.ZDAPort, Lang.ResString("zdaport")))
                {
                    // This path is taken only when the time-message port is a different port that
                    // Uart.FindPort reports as present.
                    PPSZDADevice = (PPSZDADevice)PPS.Create(PPSType.PPS_ZDA);
                    PPSZDADevice.ZDacommOpen(currentTask.DevicePPS.ZDAPort, Lang.ResString("zdaport_1"), currentTask.DevicePPS.ZDABaudRate.ToString());
                    // The pulse port is opened only after the time-message device opens. If it
                    // fails, the alarm is shown and the PPS is marked closed.
                    if (PPSZDADevice.commOpen())
                    {
                        PPSZDADevice.DataAnalyzer.Msg.GetNewDataEvent += PPSZDADevice_GetNewData;
                        if (currentTask.DevicePPS.PPSPort != "")
                        {
                            PPSPulseDevcie = new SerialPort();
                            PPSPulseDevcie.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                            PPSPulseDevcie.PortName = currentTask.DevicePPS.PPSPort;
                            PPSPulseDevcie.BaudRate = currentTask.DevicePPS.PPSBaudRate;
                            PPSPulseDevcie.Open();
                            if (PPSPulseDevcie.IsOpen)
                            {
                                SurveyInfo.PPSOpened = true;
                            }
                            else
                            {
                                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                                    MessageBox.Show(Lang.ResString("File_Errkey0"));
                                SurveyInfo.PPSOpened = false;
                            }
                        }
                        else
                        {
                            ((SystemSerialPort)PPSZDADevice.commObject)._innerComm.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                            SurveyInfo.PPSOpened = true;
                        }
                    }
                    else
                    {
                        if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                            MessageBox.Show(Lang.ResString("File_Errkey0"));
                        SurveyInfo.PPSOpened = false;
                    }
                }
                else
                {
                    // No usable time-message port is configured, so the survey runs without PPS
                    // and no alarm is shown.
                    SurveyInfo.PPSOpened = false;
                }
            }
            catch
            {
                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                    MessageBox.Show(Lang.ResString("File_Errkey0"));
                SurveyInfo.PPSOpened = false;
            }

            // Data raised through this form's own GetNewData event goes through the same position
            // handler as receiver data.
            GetNewData += new Action<GPSInfo>(SurveyMainForm_GetNewData);
            isDogMessboxPop = false;
            checkDogEvent.Reset();

            //-------------------------模拟数据-------------------------------
            if (gpsport == Lang.CurrentCulture() && currentTask.DeviceGPS.CommType == 0)
            {
                // A one-second tick drives simulated data when no receiver is used. The early
                // return skips the receiver, sounder, heading devices and the licence check, so
                // none of these is opened in simulation.
                timerSimulate.Interval = 1000;
                timerSimulate.Tick += new EventHandler(timerSimulate_Tick);
                timerSimulate.Enabled = true;
                return;
            }

            //-------------------------初始化GPS设备----------------------------
            if (HiMaxSys.ProjectTask.DeviceGPS.CommType == 0 && HiMaxSys.ProjectTask.IsIntegratedDeviece)
            {
                // A combined unit replaces the separate receiver. Its open result goes to
                // IntegratedDeviceOpened, not GpsOpened.
                integratedDevice = (IntegratedDevice)currentTask.DeviceIntegrated;
                integratedDevice.OnData += integratedDevice_OnData;
                SurveyInfo.IntegratedDeviceOpened = integratedDevice.commObject.Open();
            }
            else if (HiMaxSys.ProjectTask.DeviceGPS.CommType != 0
                || Uart.FindPort(((GpsDevice)HiMaxSys.ProjectTask.DeviceGPS).PortName, Lang.ResString("zdaport")))
            {
                GpsDevice gpsDevice = (GpsDevice)currentTask.DeviceGPS;
                if (currentTask.DevicePPS.ZDAPort != gpsport || gpsport == "")
                    gps = new QuadatiaGpsEx(gpsDevice, HiMaxSys.ProjectTask.DeviceGPS.CommType);
                gps.OnData += GetGPSCommData;
                gps.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
                gps.DataAnalyzer.Msg.AziDegree.GetNewData += base.AziDegree_GetNewData;
                SurveyInfo.GpsOpened = gps.commObject.Open();
            }

            //-------------------------初始化回声测深仪-------------------------
            sounder = (QuadatiaSounder)Sounder.Create(currentTask.DeviceSounder);
            sounder.OnData += sounderDevice_OnData;
            ((SingleSurveyInfo)SurveyInfo).SounderOpened = sounder.commObject.Open();

            //-------------------初始化后台测深模式-------------------
            if (((SingleSurveyInfo)SurveyInfo).SounderOpened)
                trackRecordMode = false;
            else
                trackRecordMode = true;

            //-------------------------打开罗盘设备---------------------------
            if (PRH.Family(currentTask.DevicePRH) == HCollector.DataSturct.PRHDevice.AssistFamily.None)
            {
                headingGps = (QuadatiaGpsEx)PRH.Create(currentTask.DeviceGPS, currentTask.DevicePRH);
                headingGps.DataAnalyzer.Msg.Position.GetNewData += HeadingPosition_GetNewData;
                SurveyInfo.AssistDeviceOpened = headingGps.commObject.Open();
            }
            else if (PRH.Family(currentTask.DevicePRH) != HCollector.DataSturct.PRHDevice.AssistFamily.ChengDaZhoudao)
            {
                compass = (QuadatiaCompass)PRH.Create(currentTask.DevicePRH);
                compass.OnData += compassDevice_OnData;
                SurveyInfo.AssistDeviceOpened = compass.commObject.Open();
            }

            // The second heading device follows the same rules as the first, with its own handler
            // and open flag.
            if (PRH.Family(currentTask.DevicePRH2) == HCollector.DataSturct.PRHDevice.AssistFamily.None)
            {
                headingGps2 = (QuadatiaGpsEx)PRH.Create(currentTask.DeviceGPS, currentTask.DevicePRH2);
                headingGps2.DataAnalyzer.Msg.Position.GetNewData += HeadingPosition2_GetNewData;
                SurveyInfo.AssistDevice2Opened = headingGps2.commObject.Open();
            }
            else if (PRH.Family(currentTask.DevicePRH2) != HCollector.DataSturct.PRHDevice.AssistFamily.ChengDaZhoudao)
            {
                compass2 = (QuadatiaCompass)PRH.Create(currentTask.DevicePRH2);
                compass2.OnData += compassDevice2_OnData;
                SurveyInfo.AssistDevice2Opened = compass2.commObject.Open();
            }

            //-------------------------检查加密狗-------------------------------
            if (IsSingleSurvey)
            {
                // The dongle state is set up once before the background check starts, so the
                // thread begins from a known state.
                initeCheckDog();
                dogTread = new System.Threading.Thread(new ThreadStart(realtimeCheckDog));
                // Copying the cultures keeps resource strings shown from the check thread in the
                // same language as the form.
                dogTread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                dogTread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // As a background thread it does not keep the process alive after the form closes.
                // Below-normal priority keeps it from competing with device data handling.
                dogTread.IsBackground = true;
                dogTread.Priority = ThreadPriority.BelowNormal;
                dogTread.Start();
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyMainForm_GetNewData(GPSInfo gpsInfo)
        {
            Position_GetNewData(gpsInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GpsHitTimer_Tick(object sender, EventArgs e)
        {

        }
    }
}
