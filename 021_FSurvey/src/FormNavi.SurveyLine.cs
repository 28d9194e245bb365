/*
 * Keeps the navigation form in step with the current survey line and sets its map tools and
 * edit-mode buttons. CurrentLineChange moves the flow-info subscription from the old line to the
 * new one, then runs the handler once at once. The handler keeps the last valid GGA or GNGGA fix,
 * writes it into the shared IFlowSys.GPGGA, picks a heading source from the task settings and
 * queues ct on the UI thread. getAreaRectView gathers every valid fix in the line's records into
 * one extent.
 */
using Collector;
using Collector.DataStruct;
using FCollector.DataStruct;
using FSurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Survey;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using static System.Collections.Specialized.BitVector32;
using SingleSurvey;
using DeviceDriver;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text;
using HCameraFuction;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq.Expressions;
using ControlLib;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        #region Event
        public event YawEventHandler YawEvent;
        #endregion
        public SingleSurvey.EditMode EditMode1 
        {
            get { return editMode; }
            set 
            {
                editMode = value;
                // Only these three modes change the buttons; any other value is stored and leaves
                // both buttons as they were.
                if (editMode == EditMode.LINEEDIT)
                {
                    tsbSelectLine.Enabled = true;
                    tsbSelectBlock.Enabled = false;
                }
                else if (editMode == EditMode.BLOCKEDIT)
                {
                    tsbSelectBlock.Enabled = true;
                    tsbSelectLine.Enabled = false;
                }
                else if (editMode == EditMode.LOCKS)
                {
                    tsbSelectLine.Enabled = false;
                    tsbSelectBlock.Enabled = false;
                }            
            } 
        }
        #region Event
        public event ResetMapImportEventHandler MapImortReset;
        #endregion
        /// <summary>
        /// 数据初始化
        /// </summary>
        public FormNavi()
        {
            InitializeComponent();
            // The form takes 80% of the screen's working area, so a 1920x1040 area gives a
            // 1536x832 form.
            Size = new Size((int)(Screen.GetWorkingArea(this).Width * 0.8), (int)(Screen.GetWorkingArea(this).Height * 0.8));
            StartPosition = FormStartPosition.CenterScreen;
            CloseButtonVisible = false;
            tsslRecordStatus.Visible = false;
            chartLayersViewer.MouseDown += new MouseEventHandler(this.chartLayersViewer_MouseDown);
            IsNorthUp = true;
            FollowBoat = true;
            headingType = SingleSurvey.HeadingType.GPSHeading;
            currentTask = HiMaxSys.ProjectTask;
            singleRecords = new List<SingleRecord>();
            proMapLayerData = new SurveyLib.ProMapManager();
            toolStripButtonMaps.Visible = false;
            toolStripButtonSearch.Visible = false;
            aa = new List<string>();
            transportTimer = new System.Windows.Forms.Timer();
            yawData = new SingleSurvey.DataStruct.YawData();
            sb = new StringBuilder();
            // Assigning the field skips the EditMode1 setter, so the two lines below set by hand
            // the same disabled state that the LOCKS branch would give.
            editMode = EditMode.LOCKS;
            tsbSelectLine.Enabled = false;
            tsbSelectBlock.Enabled = false;
            chartLayersViewer.OperationStart += new EventHandler(this.chartLayersViewer_OperationStart);
            chartLayersViewer.OperationEnd += new EventHandler(this.chartLayersViewer_OperationEnd);
            chartLayersViewer.MouseDoubleClick += new MouseEventHandler(this.chartLayersViewer_MouseDoubleClick);
            chartLayersViewer.MouseMove += new MouseEventHandler(this.chartLayersViewer_MouseMove);
            chartLayersViewer.MouseUp += new MouseEventHandler(this.chartLayersViewer_MouseUp);
            chartLayersViewer.MouseWheel += new MouseEventHandler(this.chartLayersViewer_MouseWheel);
            tsbBoatLock.Visible = true;
        }

        /// <summary>
        /// 线路发生变化时执行
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FCollector.DataStruct.FSurveyLine line) 
        {
            // A null line is ignored, and the line already held keeps its subscription.
            if (line == null) return;
            if (surveyLine != null)
            {
                // Unsubscribing the old line stops its updates from still reaching this form.
                // singleRecords is cleared only when an existing line is replaced.
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                singleRecords.Clear();
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // Calling the handler at once puts the new line's position and heading in place
            // without waiting for its next change.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            if (line.CurIflowInfo == null) return;
            if (line.CurIflowInfo.OriADPData.GNSS == null) return;
            Collector.AreaRect view;
            // The extent is built only when the current record holds at least one GNSS packet.
            if (line.CurIflowInfo.OriADPData.GNSS.Length != 0)
                view = getAreaRectView(line);
        }

        /// <summary>
        /// 实时数据更新，FormBoatInfo中的数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="flowInfo"></param>
        private void SurveyLine_OnCurIflowInfoChange(object sender, FCollector.DataStruct.iFlowInfo flowInfo)
        {
            // The handler reads everything through sender, so it must be an FSurveyLine.
            FCollector.DataStruct.FSurveyLine line = sender as FCollector.DataStruct.FSurveyLine;
            if (line.CurIflowInfo == null)
            {
                return;
            }
            if (line.CurIflowInfo.OriADPData.GNSS == null || line.CurIflowInfo.OriADPData.GNSS.Length == 0)
            {
                return;
            }
            // If no packet passes the checks below, zero is written for both coordinates.
            double lon = 0, lat = 0;
            // The last GGA or GNGGA packet with both coordinates non-zero wins, so the stored fix is
            // the latest valid one in the batch.
            foreach (var packet in line.CurIflowInfo.OriADPData.GNSS)
            {
                switch (packet.Type)
                {
                    case FCollector.DataStruct.NMEAType.GGA:
                    case FCollector.DataStruct.NMEAType.GNGGA:
                        // Inside the switch, continue moves on to the next packet, just as break
                        // would here.
                        if (packet.Latitude == 0 || packet.Longitude == 0)
                        {
                            continue;
                        }
                        lat = packet.Latitude;
                        lon = packet.Longitude;
                        break;
                    default:
                        break;
                }
            }
            // These static fields are shared state, so anything reading IFlowSys.GPGGA sees the
            // fix from the latest batch.
            FCollector.DataStruct.IFlowSys.GPGGA.Latitude = lat;
            FCollector.DataStruct.IFlowSys.GPGGA.Longitude = lon;
            // When ExternalFlag is 1, the heading comes from HeadingOuter divided by 100, so 12345
            // gives 123.45. Any other value uses the GNSS packets.
            if (FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag != 1)
            {
                heading = GetGNSSHeading(line.CurIflowInfo.OriADPData.GNSS);
            }
            else
            {
                heading = (float)(flowInfo.OriADPData.VariableLeader.HeadingOuter / 100.0);

            }
            // Before the window handle exists, BeginInvoke cannot be used. The fields above are
            // still updated, but the UI step is skipped.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // BeginInvoke queues ct on the UI thread and returns without waiting for it to run.
            this.BeginInvoke(new EventHandler(ct));
        }

        /// <summary>
        /// 根据测线所有有效定位点计算显示范围
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private Collector.AreaRect getAreaRectView(FCollector.DataStruct.FSurveyLine line)
        {
            // view stays at its default value and is passed with the computed range to
            // finalAreaRect, which builds the final result.
            Collector.AreaRect view = default(Collector.AreaRect);
            List<double> latitudes = new List<double>();
            List<double> longitudes = new List<double>();
            // Unlike the change handler, this loop does not test each record's GNSS array for null
            // or emptiness before walking it.
            foreach (var info in line.iFlowRecordList)
            {
                foreach (var packet in info.OriADPData.GNSS)
                {
                    // Only GGA and GNGGA packets carry the positions used for the extent.
                    if (packet.Type != FCollector.DataStruct.NMEAType.GGA && packet.Type != FCollector.DataStruct.NMEAType.GNGGA)
                        continue;
                    if (packet.Latitude == 0 || packet.Longitude == 0)
                        continue;
                    latitudes.Add(packet.Latitude);
                    longitudes.Add(packet.Longitude);
                }
            }
            Collector.AreaRect range = default(Collector.AreaRect);
            // With no valid fix in any record, range stays at its default value.
            if (latitudes.Count > 0 && longitudes.Count > 0)
            {
                // The same 0.5 is added to every bound, minimums included, so latitudes from 30.1
                // to 30.3 give ToSouth 30.6 and ToNorth 30.8.
                range.ToSouth = latitudes.Min() + 0.5;
                range.ToNorth = latitudes.Max() + 0.5;
                range.ToEast = longitudes.Max() + 0.5;
                range.ToWest = longitudes.Min() + 0.5;
            }
            return finalAreaRect(view, range);
        }
    }
}
