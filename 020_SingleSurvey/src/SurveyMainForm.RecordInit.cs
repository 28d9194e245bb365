using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.Controls;
using SingleSurveyLib;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using Collector;
using DeviceDriver;
using Microsoft.Win32;
using MapImport;
using DeviceDriver.GpsDriver;
using DeviceDriver.PPS;
using System.IO.Ports;
using DeviceDriver.IntegratedDriver;
using Survey;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
#if OTHER_MAP_ENGINE // DevicesDispose: uncalled; undoes InitDevices, which stays out
        protected virtual void DevicesDispose()
        {
            this.timerSimulate.Enabled = false;
            this.gpsHitTimer.Stop();
            // The event is signalled before the abort so a thread waiting on it is released first.
            this.checkDogEvent.Set();
            if (this.dogTread != null)
            {
                // The abort is wrapped so a failure while stopping the thread cannot stop the
                // devices below from being released.
                try
                {
                    this.dogTread.Abort();
                }
                catch
                {
                }
            }
            if (this.gps != null)
            {
                // Each handler is removed before Dispose, so no late data reaches this form after
                // its device is closed.
                this.gps.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
                this.gps.OnData -= new ReceiveEx<ProtocolGpsEx, GpsDataEx>.DataDispatched(this.GetGPSCommData);
                this.gps.Dispose();
            }
            if (this.PPSPulseDevcie != null)
            {
                this.PPSPulseDevcie.PinChanged -= new SerialPinChangedEventHandler(this.PPSPulseDevcie_PinChanged);
                this.PPSPulseDevcie.Dispose();
            }
            if (this.PPSZDADevice != null)
            {
                this.PPSZDADevice.DataAnalyzer.Msg.GetNewData -= new PPSZDAProtocol.GetNewDataHandle(this.PPSZDADevice_GetNewData);
                this.PPSZDADevice.Dispose();
            }
            if (this.sounder != null)
            {
                this.sounder.OnData -= new ReceiveEx<ProtocolSounder, DepthInfo>.DataDispatched(this.sounderDevice_OnData);
                this.sounder.Dispose();
            }
            if (this.compass != null)
            {
                this.compass.OnData -= new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(this.compassDevice_OnData);
                this.compass.Dispose();
            }
            if (this.compass2 != null)
            {
                this.compass2.OnData -= new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(this.compassDevice2_OnData);
                this.compass2.Dispose();
            }
            if (this.headingGps != null)
            {
                this.headingGps.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.HeadingPosition_GetNewData);
                this.headingGps.Dispose();
            }
            if (this.headingGps2 != null)
            {
                this.headingGps2.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.HeadingPosition2_GetNewData);
                this.headingGps2.Dispose();
            }
            if (this.integratedDevice != null)
            {
                this.integratedDevice.OnData -= new ReceiveEx<IntegratedDriver, IntegratedProtocol>.DataDispatched(this.integratedDevice_OnData);
                this.integratedDevice.Dispose();
            }
        }
#endif

        protected virtual string GetRecordName(ref int selectLineNum, bool bSwitch)
        {
            // Without a switch the user names the record in a dialog. A cancel returns an empty
            // name and leaves selectLineNum as it was.
            if (!bSwitch)
            {
                RecordNameFrm frm = new RecordNameFrm();
                frm.SetLineNum(selectLineNum, bSwitch);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    selectLineNum = frm.SelectedLine;
                    return frm.LineName;
                }
                else
                {
                    return string.Empty;
                }
            }

            SurveyLineName sln = HiMaxSys.ProjectTask.SurveyLineNameConfig;
            string defaultHeader = sln.Head;
            bool useHead = sln.UseHead;
            int defaultCode = sln.Code;
            bool useCode = sln.UseCode;
            int increase = sln.Increase;
            bool useTime = sln.UseTime;

            string time = DateToString(DateTime.Now);

            string defaultName = "";
            if (useHead)
            {
                defaultName += defaultHeader;
            }
            if (useCode)
            {
                // The stored code is advanced before use and saved below, so each switched line
                // gets the next number. Example: Code 5, Increase 1 gives "6", and 6 is kept for
                // the next call.
                sln.Code = defaultCode + increase;
                defaultName += sln.Code.ToString();
            }
            if (useTime)
            {
                // A space is placed before the time only when a head or code came first. With
                // head, code and time all off, the name is empty.
                if (defaultName != "")
                {
                    defaultName += " " + time;
                }
                else
                {
                    defaultName = time;
                }
            }
            // selectLineNum takes the stored code even when UseCode is off, so the caller gets the
            // last code used.
            selectLineNum = sln.Code;
            // The project file is saved on every automatic name, so the advanced code survives a
            // restart.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);

            return defaultName;
        }

        private string DateToString(DateTime time)
        {
            // Example: 2024-03-07 09:05:02 gives "20240307 090502". Months, days and time parts
            // are zero-padded to two digits.
            return time.Year.ToString() + time.Month.ToString("00") + time.Day.ToString("00") + " " + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00");
        }

        protected void RecordInit()
        {
            base.chartLayersViewer.KeyDown += new KeyEventHandler(this.chartLayersViewer_KeyDown);
            // Layer priorities are offsets from the first chart layer, so the survey line sits at
            // +2 and the boat at +3, which puts the boat above the lines.
            this.surveyLineLayer = new SurveyLineLayer(base.chartLayersViewer.Handle, base.chartLayersViewer.CoordinateLayer, (SingleSurveyLineManager)this.surveyLineManager, base.chartLayersViewer.MyChartLayerList[0].LayerID + 2);
            surveyLineLayer.Tag = false;
            base.chartLayersViewer.AddLayer(this.surveyLineLayer);
            this.shipLayer = new ShipLayer(base.chartLayersViewer.Handle, base.chartLayersViewer.CoordinateLayer, base.chartLayersViewer.MyChartLayerList[0].LayerID + 3);
            this.shipLayer.RedrawEvent += new EventHandler(this.shipLayer_RedrawEvent);

            // The boat shape file is read from the project's Config\Map folder and named after the
            // boat contour.
            string mapConfigPath = System.IO.Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\Config\Map\" + HiMaxSys.ProjectTask.BoatShape.ContourName + ".cfg";
            // A failed load is only reported, and the ship layer is still added.
            if (!this.shipLayer.LoadBoatShape(mapConfigPath))
            {
                MessageBox.Show(Properties.Resources.ShipShapeLoadFailed);
            }
            base.chartLayersViewer.AddLayer(this.shipLayer);
            this.toolStripButtonSwitchLine.Enabled = false;
            this.SurveyInfo.AlarmChanged += new EventHandler(this.SurveyInfo_AlarmChanged);
            MapImortReset += new ResetMapImportEventHandler(ResetMapImport);
        }

        protected virtual void toolStripMenuItemSounderForm_Click(object sender, EventArgs e)
        {
        }

        protected void toolStripButtonThemeChange_Click(object sender, EventArgs e)
        {
            // The Tag names the theme the button will switch to next. Each branch sets it to the
            // other theme, and any other Tag value does nothing.
            if (this.toolStripButtonThemeChange.Tag.ToString() == "New")
            {
                this.toolStripButtonThemeChange.Tag = "Old";
                HiMaxSys.themestyle = ThemeStyle.New;
                this.toolStripButtonThemeChange.Image = Properties.Resources.ThemeOld;
                this.ThemeSet();
                if (this.IsHandleCreated)
                {
                    // The redraw is queued with BeginInvoke so it runs after this click handler
                    // returns. It is skipped while the form has no window handle, because
                    // BeginInvoke needs one.
                    this.BeginInvoke(new EventHandler(this.SurveyMainForm_ResizeEnd));
                }
            }
            else if (this.toolStripButtonThemeChange.Tag.ToString() == "Old")
            {
                this.toolStripButtonThemeChange.Tag = "New";
                HiMaxSys.themestyle = ThemeStyle.Old;
                this.toolStripButtonThemeChange.Image = Properties.Resources.ThemeNew;
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new EventHandler(this.SurveyMainForm_MaximumSizeChanged));
                }
            }
        }

#if OTHER_MAP_ENGINE // ToGpsData: only Position_GetNewData(GpsPoint) (out) calls it
        private DeviceDriver.GpsDriver.GpsDataEx ToGpsData(IntegratedInfo info)
        {
            GpsDataEx dataEx = new GpsDataEx();
            // GPS time counts from the GPS epoch, midnight 6 January 1980, as whole weeks plus
            // seconds into the week. Example: week 2000, 345600 s gives 6 Jan 1980 + 14000 days +
            // 4 days. No leap-second offset is applied, so the result is GPS time, not UTC.
            dataEx.Time.Data = new DateTime(1980, 1, 6).AddDays((double)(7 * info.GpsWeek)).AddSeconds(info.GpsTime);
            switch (info.GINSStatus)
            {
                case IntegratedInfo.IntegratedQuality.StandAlone:
                    dataEx.Position.Data.PositionType = GpsPositionType.SPP;
                    break;

                case IntegratedInfo.IntegratedQuality.PPS:
                    dataEx.Position.Data.PositionType = GpsPositionType.PPS;
                    break;

                case IntegratedInfo.IntegratedQuality.RTK:
                    dataEx.Position.Data.PositionType = GpsPositionType.RTK;
                    break;

                case IntegratedInfo.IntegratedQuality.NoValue:
                    dataEx.Position.Data.PositionType = GpsPositionType.UnKnow;
                    break;

                case IntegratedInfo.IntegratedQuality.GpsPPS:
                    dataEx.Position.Data.PositionType = GpsPositionType.SingleEphemerisMode;
                    break;

                default:
                    dataEx.Position.Data.PositionType = GpsPositionType.Invalid;
                    break;
            }
            // Only the first track count slot is filled, with the satellite count from the
            // integrated device.
            dataEx.Position.Data.TrackNum[0] = info.Nsv;
            // Integrated output gives degrees, while Blh84 holds radians; 180 degrees becomes pi.
            dataEx.Position.Data.Blh84.L = info.Longitude * Math.PI / 180.0;
            dataEx.Position.Data.Blh84.B = info.Latitude * Math.PI / 180.0;
            dataEx.Position.Data.Blh84.H = info.Heigh;
            // Position and time are always marked valid, whatever the quality status. PDOP is
            // marked invalid because integrated output supplies none.
            dataEx.Position.IsValid = true;
            dataEx.Time.IsValid = true;
            dataEx.Pdop.IsValid = false;
            return dataEx;
        }
#endif
    }
}
