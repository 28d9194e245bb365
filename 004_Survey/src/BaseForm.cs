/*
 * Handles GPS, compass and custom heading data for a docked survey form. It turns each reading
 * into heading or attitude records, stores them in SurveyInfo's buffer and, while recording,
 * passes them to surveyLineManager. Device times are realigned to the last PPS time using
 * differences in the millisecond tick counter, and UI refreshes go back to the form thread through
 * Invoke at a limited rate. It also sets up the chart: ChartDataInit checks the licence and builds
 * the map library, and ChartMapLayerInit creates the viewer layer. Each of the two hands
 * currentMaps to the viewer when the other has already run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using SurveyLib;
using ControlLib;
using EncViewer;
using Collector;
using Survey.Controls;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 成员变量

        /// <summary>
        /// Shared store for the latest heading, attitude and PPS readings; every device handler
        /// buffers into it and reads its PPS and Recording state.
        /// </summary>
        protected BaseSurveyInfo SurveyInfo;			//测量信息
        /// <summary>
        /// Latest heading-antenna fix, and the key used to drop repeated GPS messages; once it is
        /// set, custom heading data is ignored.
        /// </summary>
        protected GPSInfo lastHeadingInfo;
        protected GPSInfo lastPositionInfo;
        protected GPSInfo startGpsInfo;
        protected SurveyLineManager surveyLineManager;
        /// <summary>
        /// Tick counts of the last heading and attitude UI refresh, used to space refreshes more
        /// than 100 ms apart.
        /// </summary>
        int lastUpdateHeading = 0;
        int lastUpdateRPH = 0;
        /// <summary>
        /// While true, the matching UI refresh Invoke is skipped.
        /// </summary>
        private bool updateRPHFlag = false;
        private bool updateHeadingFlag = false;


        #region 海图

        protected Mariner.ParamGather chartMapParams;
        protected Mariner.MapManager mapManager;
        protected ChartViewer chartViewerLayer;
        ChartLayer searchLayer;

        /// <summary>
        /// Map list filled by ChartDataInit and handed to chartViewerLayer whenever that layer
        /// exists.
        /// </summary>
        MapInfo[] currentMaps;

        #endregion

        #region 标记

        protected MarkLayer markLayer;
        protected MarkType markTp;                 // 海图上放置对象的类型
        protected PointXY clickPos;                // 在海图上点击的经纬度位置
        private MarkEditOperation circleLineOpara = new MarkEditOperation(); // 圆的编辑数据
        private MarkEditOperation circleAreaOpara = new MarkEditOperation(); // 圆面的编辑数据
        private MarkEditOperation rectAreaOpara = new MarkEditOperation(); // 矩形的编辑数据
        protected Mark addMark = null;                      // 用于新增的标记对象
        protected Mark editMark = null;                     // 用于编辑的标记对象
        private bool usingCatchEndPoint = false;            // 画线是，自动捕捉终点

        private ChartLayer markDrawLayer;		// 正在绘制的标记层
        private ChartLayer markEditLayer;		// 正在编辑的标记层

        MarkToolForm markToolForm;
        protected MarkManager markLayerData;

        #endregion

        #region 计划线

        private ChartLayer measureLayer;        // 用于测距显示的图层

        private DrawPLContainer formContainer;
        protected PLineLayer planLineLayer;
        protected bool CanCatchPort = true;
        protected PLManager planLineLayerData;
        private ChartLayer lineDrawLayer;	// 正在绘制的计划线层
        private ChartLayer lineEditLayer;	// 正在编辑的计划线层

        LineToolForm lineEditForm;
        protected PlanDrawForm planDrawform;

        protected BaseLine editBaseLine = null;
        protected SurveyLib.Line EditLine;
        List<PointXY> EditLineData = new List<PointXY>();
        protected LineToolForm.Operation EditLineOperation;
        #endregion

        #region 窗体

        private EventHandler refreshHandler;
        private bool CursorValid;
        protected Cursor[] chartViewerCursor;
        protected Form currentToolForm;
        protected Point currentToolFormOffset;
        protected int currentToolFormWidth;
        protected double azimuthOffset;
        protected Rectangle workArea;
        public int ChildType;

        #endregion

        #region 控件

        private ToolStripStatusLabel toolStripStatusLabelNorth;
        private ToolStripStatusLabel toolStripStatusLabelEast;
        private ToolStripStatusLabel toolStripStatusLabelB;
        private ToolStripStatusLabel toolStripStatusLabelL;
        private ToolStripStatusLabel toolStripStatusLabel5;
        protected ToolStripStatusLabel toolStripStatusLabelTip;
        protected ToolStripStatusLabel tsslRecordStatus;
        protected LayerViewer chartLayersViewer;
        protected StatusStrip statusStrip1;
        protected ToolStripButton toolStripButtonSearch;
        protected ToolStripButton toolStripButtonMaps;
        protected ToolStripButton toolStripButtonNode;
        protected ToolStripButton toolStripButtonRuler;
        protected ToolStripButton toolStripButtonDrawLine;
        protected Panel panelStatus;
        protected Panel panelWorkArea;
        protected ToolStripMenuItem cmstsmiBigIcon;
        protected ToolStripMenuItem cmstsmiDisplayText;
        protected ToolStripMenuItem cmstsmiDisplayBackground;
        protected ToolStripMenuItem cmstsmiSmallIcon;
        protected ContextMenuStrip cmsIconSize;
        protected ToolStripMenuItem cmstsmiMidIcon;
        protected ToolStripButton toolStripButtonSelect;
        protected ToolStripButton toolStripButtonZoomIn;
        protected ToolStripButton toolStripButtonZoomOut;
        protected ToolStripButton toolStripButtonPan;
        protected ToolStripButton toolStripButtonZoomAll;
        protected ToolStrip toolStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        #endregion

        #endregion

        #region 公用方法

		/// <summary>
		/// 海洋仪器GPS数据处理
		/// </summary>
		/// <param name="gpsData">GPS数据</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected void HeadingGPSMessage(DeviceDriver.GpsDriver.GpsDataEx gpsData)
        {
            // The device time is shifted by the display time-zone hours, so with a zone of 8 a fix
            // at 02:00:00 is stored as 10:00:00; a message whose shifted time equals the last one
            // is dropped as a repeat.
            DateTime time = gpsData.Time.Data.AddHours(HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.TimeZone);
            if (lastHeadingInfo != null && lastHeadingInfo.Time.Equals(time))
            {
                return;
            }
            lastHeadingInfo = new GPSInfo();
            // Blh84 latitude and longitude are in radians and are converted to degrees, so B = π/4
            // gives 45.
            lastHeadingInfo.Latitude = gpsData.Position.Data.Blh84.B * 180 / Math.PI;
            lastHeadingInfo.Longitude = gpsData.Position.Data.Blh84.L * 180 / Math.PI;
            lastHeadingInfo.Heigh = gpsData.Position.Data.Blh84.H;
            lastHeadingInfo.Time = time;
            lastHeadingInfo.PDOP = gpsData.Pdop.Data;
            lastHeadingInfo.Quality = ConvertQuality(gpsData.Position.Data.PositionType);
            lastHeadingInfo.Speed = gpsData.Velocity.Data.dVel;
            lastHeadingInfo.StarNum = gpsData.Position.Data.TrackNum[0];//卫星数量
            // Records the tick count at arrival so that later stages can relate this fix to other
            // tick-stamped data.
            lastHeadingInfo.Flag = Environment.TickCount;
            // A GPS heading is derived only when both fixes have a quality and share the same
            // hour, minute and second. The two antenna positions then belong to one epoch, and
            // their azimuth from the position point to the heading point is taken as the heading.
            if (lastPositionInfo.Quality != GPSInfo.GPSQuality.None && lastHeadingInfo.Quality != GPSInfo.GPSQuality.None
                && lastHeadingInfo.Time.Hour == lastPositionInfo.Time.Hour && lastHeadingInfo.Time.Minute == lastPositionInfo.Time.Minute
                && lastHeadingInfo.Time.Second == lastPositionInfo.Time.Second)
            {
                HeadingInfo headingInfo = new HeadingInfo();
                headingInfo.Quality = HeadingInfo.HeadingQuality.GPS;// 用的GPS 
                headingInfo.Heading = Azimuth(lastPositionInfo.Latitude, lastPositionInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
                headingInfo.Time = lastHeadingInfo.Time;
                headingInfo.Flag = lastHeadingInfo.Flag;
                SurveyInfo.AddBuffer(headingInfo);
                // Unlike the compass path, the GPS heading is recorded without requiring a PPS
                // reading.
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(headingInfo);
                // Invoke runs the refresh on the form's thread and needs a window handle, which is
                // why the Created check comes first.
                if (!updateHeadingFlag && this.Created)
                    Invoke(new EventHandler(GpsHeadingUpdated));
            }
        }

        /// <summary>
        /// Rph航向仪器数据处理
        /// </summary>
        /// <param name="Info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void compassDeviceMessage(CompassInfo Info)
        {
            // The heading part runs before the attitude quality test, so a valid heading is still
            // buffered and recorded when the attitude quality is NONE.
            if (Info.HeadingValid)
            {
                HeadingInfo headinginfo = new HeadingInfo();
                headinginfo.Heading = Info.Heading;
                headinginfo.Quality = HeadingInfo.HeadingQuality.RPH;
                headinginfo.Time = Info.Time;
                headinginfo.Flag = Info.Flag;
                if (SurveyInfo.PPS != null)
                {//保证记录时有PPS时间
                    try
                    {
                        // The time becomes the PPS time plus the tick gap: a PPS at 12:00:00.000
                        // with Flag 5000 and a reading Flag of 5250 gives 12:00:00.250. If the
                        // addition throws, the exception is swallowed and the device's own time is
                        // kept.
                        headinginfo.Time = SurveyInfo.PPS.Time.AddMilliseconds(headinginfo.Flag - SurveyInfo.PPS.Flag);
                    }
                    catch
                    {
                    }
                }
                SurveyInfo.AddBuffer(headinginfo);
                // Compass data is recorded only once a PPS time exists, so every stored record
                // carries a PPS-based time.
                if (SurveyInfo.Recording && SurveyInfo.PPS != null)
                    surveyLineManager.AddRecord(headinginfo);
                // This throttles UI refreshes: with the last refresh at tick 10000, a reading at
                // 10050 is skipped and one at 10101 triggers CompassHeadingUpdated.
                if (Math.Abs(Environment.TickCount - lastUpdateHeading) > 100 && !updateHeadingFlag)
                {
                    lastUpdateHeading = Environment.TickCount;
                    if (this.Created)
                        Invoke(new EventHandler(CompassHeadingUpdated));
                }
            }

            // Attitude data with no quality is neither buffered nor recorded.
            if (Info.Quality == RPHInfo.RPHQuality.NONE)
            {
                return;
            }
            if (SurveyInfo.PPS != null)
            {//保证记录时有PPS时间
                try
                {
                    // Rewrites the time on the caller's CompassInfo object itself, using the same
                    // PPS-plus-tick-gap rule as the heading.
                    Info.Time = SurveyInfo.PPS.Time.AddMilliseconds(Info.Flag - SurveyInfo.PPS.Flag);
                }
                catch
                {
                }
            }
            SurveyInfo.AddBuffer(Info);
            if (SurveyInfo.Recording && SurveyInfo.PPS != null)
                surveyLineManager.AddRecord(Info);
            if (Math.Abs(Environment.TickCount - lastUpdateRPH) > 100 && !updateRPHFlag)
            {
                lastUpdateRPH = Environment.TickCount;
                if (this.Created)
                    Invoke(new EventHandler(CompassAttitudeUpdated));
            }
        }

        /// <summary>
        /// 自定义航向仪数据处理
        /// (自定义航向仪暂时不用）
        /// </summary>
        /// <param name="data">航向角度值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AziDegree_GetNewData(double data)
        {
            // The custom heading is used only as a fallback: it is ignored once any GPS heading
            // has arrived, and also while the last RPH heading lies within 2000 ms of the PPS
            // tick.
            if (lastHeadingInfo != null) return;
            if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.RPH
                && Math.Abs(SurveyInfo.PPS.Flag - SurveyInfo.Heading.Flag) < 2 * 1000)
                return;

            HeadingInfo headinginfo = new HeadingInfo();
            headinginfo.Quality = HeadingInfo.HeadingQuality.GPS;
            headinginfo.Heading = data;
            // Without a PPS reading the time stays at default(DateTime).
            headinginfo.Time = default(DateTime);
            headinginfo.Flag = Environment.TickCount;
            if (SurveyInfo.PPS != null)
            {//保证记录时有PPS时间
                try
                {
                    headinginfo.Time = SurveyInfo.PPS.Time.AddMilliseconds(headinginfo.Flag - SurveyInfo.PPS.Flag);
                }
                catch
                {

                }
            }
            SurveyInfo.AddBuffer(headinginfo);
            if (SurveyInfo.Recording)
                surveyLineManager.AddRecord(headinginfo);

            if (Math.Abs(Environment.TickCount - lastUpdateHeading) > 100 && !updateHeadingFlag)
            {
                lastUpdateHeading = Environment.TickCount;
                if (this.Created)
                    Invoke(new EventHandler(CustomHeadingUpdated));
            }
        }

        /// <summary>
        /// 将海洋仪器工作来源转成记录仪工作来源
        /// </summary>
        /// <param name="type">海洋仪器工作来源</param>
        /// <returns>记录仪工作来源</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GPSInfo.GPSQuality ConvertQuality(QUADATIA.CommunicationLibrary.GpsPositionType type)
        {
            // Maps the receiver's position type onto the recorder's quality scale. Invalid and
            // Unknown both become None, which the GPS heading path treats as unusable.
            switch (type)
            {
                case QUADATIA.CommunicationLibrary.GpsPositionType.Invalid:
                case QUADATIA.CommunicationLibrary.GpsPositionType.Unknown: return GPSInfo.GPSQuality.None;
                case QUADATIA.CommunicationLibrary.GpsPositionType.DGps: return GPSInfo.GPSQuality.DGps;
                case QUADATIA.CommunicationLibrary.GpsPositionType.Single: return GPSInfo.GPSQuality.Single;
                case QUADATIA.CommunicationLibrary.GpsPositionType.Rtk_Fixed: return GPSInfo.GPSQuality.Rtk_Fixed;
                case QUADATIA.CommunicationLibrary.GpsPositionType.Rtk_Float: return GPSInfo.GPSQuality.Rtk_Float;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPP: return GPSInfo.GPSQuality.PPP_FLOAT;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPP_Fixed: return GPSInfo.GPSQuality.PPP_Fixed;
            }
            // Any position type not listed above falls back to Single.
            return GPSInfo.GPSQuality.Single;
        }

		/// <summary>
		/// 海图初始化
		/// </summary>
		/// <returns>海图是否正常</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ChartDataInit()
        {
            // The manager is created before the licence check, so mapManager is not null even when
            // this method returns false.
            mapManager = new Mariner.MapManager();
            string errstr = "";
            if (!HCollector.DataSturct.HiMaxSys.CurrentDog.CheckFunction(HCollector.FunctionClass.FunctionItem.Maps, ref errstr))
            {
                return false;
            }
            List<byte> LibSearchPath = new List<byte>();
            int Limit = HCollector.DataSturct.HiMaxSys.CurrentDog.GetMapLimit();
            // The map limit is written as hexadecimal text and turned into bytes; only the last
            // five bytes are kept, so seven bytes lose their first two.
            byte[] Temp_Limit = Limit.ToString("X").ToByteArray();
            LibSearchPath.AddRange(Temp_Limit);
            if (LibSearchPath.Count > 5)
            {
                LibSearchPath.RemoveRange(0, LibSearchPath.Count - 5);
            }
            // The trimmed bytes and the layer table path are passed to CreateIVDataLib. Only when
            // it succeeds are the events wired, the maps read and true returned.
            if (mapManager.CreateIVDataLib(LibSearchPath.ToArray(), "Layers\\Layers.dbf"))
            {
                mapManager.ViewToChangedEvent += new Mariner.MapManager.ViewToChanged(mapManager_ViewToChangedEvent);
                mapManager.MapLibChangedEvent += new Mariner.MapManager.MapLibChangedHandle(mapManager_MapLibChangedEvent);
                currentMaps = mapManager.GetMaps();
                // The viewer layer may not exist yet; when it does, it gets the maps and its chart
                // display is switched on.
                if (chartViewerLayer != null)
                {
                    chartViewerLayer.MapInfo = currentMaps;
                    chartViewerLayer.ShowChart = true;
                }
                if (toolStripButtonSearch != null)
                {
                    toolStripButtonSearch.Enabled = true;
                }
                if (this.toolStripButtonMaps != null && this.Created)
                {
                    // BeginInvoke queues MapsLoaded on the form thread without waiting for it, so
                    // this method can return while the map button state is still being updated.
                    BeginInvoke(new EventHandler(MapsLoaded));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 海图初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ChartMapInit()
        {
            // Runs the layer data setup first, then builds the viewer layer.
            ChartMapLayerDataInit();
            ChartMapLayerInit();
        }

        /// <summary>
        /// 海图图层初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ChartMapLayerInit()
        {
            // The viewer draws through the layer viewer's coordinate layer and is inserted first
            // in the layer list. It takes whatever currentMaps holds, which is null if
            // ChartDataInit has not run yet.
            chartViewerLayer = new ChartViewer(chartLayersViewer, chartLayersViewer.CoordinateLayer);
            chartViewerLayer.Cursor = Cursors.Default;
            chartViewerLayer.RotateAngle = 0;
            chartLayersViewer.AddLayerToFirst(chartViewerLayer);
            chartViewerLayer.MapInfo = currentMaps;

            // Only a UI culture with an empty name selects Chinese labels; every other culture
            // selects English.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "")
                chartViewerLayer.SetLanguageType(Collector.Language.Chinese);
            else
                chartViewerLayer.SetLanguageType(Collector.Language.English);

            // In true-north mode the azimuth offset, in degrees, becomes a radian north offset, so
            // 180 gives π; otherwise the default offset is left unchanged.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.TrueNorth)
                chartViewerLayer.NorthOffset = this.azimuthOffset / 180 * Math.PI;
            // The chart starts hidden; ChartDataInit shows it after the map library loads, if the
            // layer exists by then.
            chartViewerLayer.ShowChart = false;

            chartMapParams_ApplyUpdataParams();
        }
        #endregion
    }
}
