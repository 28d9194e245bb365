using FCollector;
using HCollector;
using DeviceDriver.GpsDriver;
using FCollector.DataStruct;
using FSurveyLib;
using HCollector.DataSturct;
using NPOI.OpenXmlFormats.Dml.Chart;
using Collector;
using SingleSurveyLib;
using Survey;
using SurveyLib;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static WindowsAPI.GDI;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        public void Update1(QUADATIA.CommunicationLibrary.GpsPoint gga) 
        {
            DeviceDriver.GpsDriver.GpsDataEx gpsData = gps.DataAnalyzer.Msg;

            double longitude = 0;
            double latitude = 0;
            SurveyInfo.Position.Latitude = gpsData.Position.Data.Blh84.B * 180 / Math.PI;
            SurveyInfo.Position.Longitude = gpsData.Position.Data.Blh84.L * 180 / Math.PI;
            latitude = gpsData.Position.Data.Blh84.B * 180 / Math.PI;
            longitude = gpsData.Position.Data.Blh84.L * 180 / Math.PI;

            new PointXY(latitude, longitude);
        }

        /// <summary>
        /// 更新船的位置
        /// </summary>
        public void Update1(GPGGA gga, float heading)
        {
            PointXY pos;

            //时效性
            SurveyInfo.Position.Latitude = gga.Latitude;
            SurveyInfo.Position.Longitude = gga.Longitude;

            pos = new PointXY(gga.Latitude, gga.Longitude);

            UpdateBoatPos(pos, heading);
        }

        //更新船的位置
        public void UpdateBoatPos(PointXY pos, double heading)
        {
            SingleRecord singleRecord = new SingleRecord();
            // The stored track point comes from IFlowSys.GPGGA, not from pos, so the track and the
            // boat symbol can come from different fixes.
            singleRecord.SampleB = IFlowSys.GPGGA.Latitude;
            singleRecord.SampleL = IFlowSys.GPGGA.Longitude;
            if (shipLayer == null)
                shipLayer = new ShipLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer);

            Object Layerlock = shipLayer.LayerDCLock;
            lock (Layerlock)
            {
                singleRecords.Add(singleRecord);
            }
            shipLayer.AntennaPos = pos;

            // Gyro adds HeadingCorrect to the supplied heading and Input ignores it in favour of
            // HeadingInput; every other heading type uses the heading as given.
            if (headingType == SingleSurvey.HeadingType.Gyro)
                shipLayer.Heading = heading + HeadingCorrect;
            else if (headingType == SingleSurvey.HeadingType.Input)
                shipLayer.Heading = HeadingInput;
            else
                shipLayer.Heading = heading;

            //绘制采集单波束数据
            Rectangle cWindow = new Rectangle(new Point(), chartLayersViewer.ClientRectangle.Size);
            // recCut is the window shrunk by 50 pixels on every side; the boat is placed inside it
            // when the view is moved.
            Rectangle recCut = new Rectangle(cWindow.Left + 50, cWindow.Top + 50, cWindow.Width - 100, cWindow.Height - 100);
            // pt2 is the boat's screen point before any view shift; the follow test below uses it,
            // and it is reused later as the current end of each track segment.
            Point pt2 = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            _ = chartLayersViewer.ClientCenter;
            double Angle = 0;
            bool isOut = false;
            if (LockBoat)
            {
                Angle = 0;
                if (!IsNorthUp)
                    Angle = heading;
                else if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.RecordGrid)
                    Angle = azimuthOffset;
                // ShiftView and RotateView take radians, while heading and azimuthOffset are in
                // degrees; for example 90 degrees becomes about 1.5708.
                Angle = Angle / 180 * Math.PI;
                chartLayersViewer.BeginInvalidate();
                chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, Angle);
                // The first shift centres the boat on the chart; this second shift moves that
                // centre to the middle of recCut so the boat sits in the inner area.
                chartLayersViewer.PanView(chartLayersViewer.ClientCenter, new Point((recCut.Left + recCut.Right) / 2, (recCut.Top + recCut.Bottom) / 2));
                chartLayersViewer.EndInvalidate();
                // isOut records that the view was already redrawn here, so the shipLayer redraw
                // and Refresh at the end are skipped.
                isOut = true;
            }
            else
            {
                Angle = 0;
                Point pt1 = chartLayersViewer.ClientCenter;
                if (IsNorthUp)
                {
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.RecordGrid)
                        Angle = azimuthOffset;
                    // With north up, pt1 is where a ray from the display centre at heading + 180
                    // meets recCut, so the boat is placed behind the centre and more chart shows
                    // ahead of it.
                    AreaClip.GetRadialPoint(recCut, chartLayersViewer.ClientCenter, heading + 180, ref pt1);
                }
                else
                {
                    Angle = heading;
                    // With heading up, the view is turned by the heading and the boat is placed at
                    // the bottom middle of recCut, so the chart ahead fills the window.
                    pt1 = new Point((recCut.Left + recCut.Right) / 2, recCut.Bottom);
                }

                if (FollowBoat)
                {
                    //根据navidata距离窗口中心的距离作为地图平移的判断依据
                    if (cWindow.Contains(pt2))
                    {
                        Angle = Angle / 180 * Math.PI;
                        chartLayersViewer.RotateView(Angle, chartLayersViewer.ClientCenter);
                    }
                    else
                    {
                        Angle = Angle / 180 * Math.PI;
                        chartLayersViewer.BeginInvalidate();
                        //底层平移不可见区域
                        chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, Angle);
                        chartLayersViewer.PanView(chartLayersViewer.ClientCenter, pt1);
                        chartLayersViewer.EndInvalidate();
                        isOut = true;
                    }
                }
            }

            //绘制当前单波束数据
            IntPtr hdc = shipLayer.LayerDC;
            Point pt0 = new Point();
            Object objlock = shipLayer.LayerDCLock;
            // Holding the layer lock while walking singleRecords keeps the list from changing
            // while its points are drawn, since records are added under the same lock.
            lock (objlock)
            {
                // The loop starts at 1, so the first stored record is never drawn. pt0 starts as
                // the empty point and a segment is drawn only once pt0 holds a point, so every
                // line joins two consecutive records.
                for (int i = 1; i < singleRecords.Count; i++)
                {
                    SingleRecord understudy1 = singleRecords[i];
                    pt2 = chartLayersViewer.CoordinateLayer.CoordToScreen(new PointXY(understudy1.SampleB, understudy1.SampleL));
                    // A record whose screen point is exactly (0,0) is treated like the empty start
                    // point, so no segment ends there.
                    if (pt0 != new Point())
                    {
                        Color drawSingleColor = HiMaxSys.CurrentDisplayConfig.TrackLineColor;
                        int color = RGB(drawSingleColor.R, drawSingleColor.G, drawSingleColor.B);
                        // A new GDI pen is made for each segment; the old pen and background mode
                        // are put back and the pen deleted, so hdc is left as it was found.
                        int pen = CreatePen(0, 1, color);
                        int oldPen = SelectObject(hdc, pen);
                        int oldMode = SetBkMode(hdc, 1);
                        DrawTrackLine(hdc, pt0, pt2, color);
                        SelectObject(hdc, oldPen);
                        DeleteObject(pen);
                        SetBkMode(hdc, oldMode);
                    }
                    pt0 = pt2;
                }
            }

            if (!isOut)
            {
                shipLayer.Redraw();
                chartLayersViewer.Refresh();
            }
        }

        void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                MoveTo(hdc, pt1.X, pt1.Y);
                LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        #region FormLoad

#if REPEAT_OF_FULLER_COPY // FormNavi.LoadAndDrawingHelpers.cs's FormNavi_Load (the layer set-up the designer's Load handler runs) is built
        private void FormNavi_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                chartLayersViewer.Initialize();
                // The chart is initialized on the UI thread first, then Init runs on a background
                // thread that carries the caller's culture so parsing and text match the UI.
                FormInit = new System.Threading.Thread(InitThread);
                FormInit.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                FormInit.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                FormInit.IsBackground = true;
                FormInit.Start();
            }
        }
#endif

        protected virtual void Init()
        {
            // FormNavi_Loaded is attached only if the window handle already exists when Init runs.
            if (IsHandleCreated)
                base.Load += FormNavi_Load;
            try
            {
                ChartMapInit();
                if (proMapLayer != null)
                    { proMapLayerData.LoadData(); proMapLayer.Redraw(); }
            }
            catch (Exception ex)
            {
                string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string errorSource = string.Concat(new string[5] { namespaceName, ".", typeName, ".", methodName });
                // Init errors are passed on under a "namespace.type.method" name instead of being
                // thrown, so a failed chart setup does not end the thread.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(errorSource, ex);
            }
        }

        protected void CursorLayer_RedrawEvent(object sender, EventArgs e)
        {
            switch (chartLayersViewer.CurrentOperation)
            {
                case Operation.ToolPan:
                    UpdateViewerCursor();
                    break;
                case Operation.ToolSwitch:
                    UpdateViewerCursor();
                    break;
                case Operation.ToolAddLine:
                    LineDrawLayer_CursorRedraw();
                    break;
                case Operation.ToolEditLine:
                    LineEditLayer_CursorRedraw();
                    break;
                case Operation.ToolDeleteNavi:
                    MarkLayer_CursorRedraw_Delete();
                    break;
                case Operation.ToolMeasure:
                    MeasureLayer_CursorRedraw();
                    break;
                case Operation.ToolSelectLine:
                    DrawCursorSelectRect();
                    break;
                case Operation.LineLayout:
                    LineLayoutLayer_CursorRedraw();
                    break;
            }
        }
        #endregion FormLoad

        /// <summary>
        /// 导入数据重置地图图层
        /// </summary>
        public void ResetMapImport()
        {
            // The old layer is taken off the viewer before it is disposed, so the viewer never
            // draws a disposed layer.
            chartLayersViewer.RemoveLayer(proMapLayer);
            if (proMapLayer != null)
            {
                proMapLayer.Dispose();
            }
            proMapLayerData = new ProMapManager();
            proMapLayer = new ProMapLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, proMapLayerData);
            chartLayersViewer.AddLayer(proMapLayer);
            proMapLayerData.LoadData();
        }

        #region 获取两区域的并集
        //获取两区域的并集
        AreaRect finalAreaRect(AreaRect rect1, AreaRect rect2)
        {
            AreaRect finalRect = new AreaRect();
            //如果两个区域都为空，则返回一个为空的区域
            if (rect1.IsEmpty && rect2.IsEmpty)
            {
                // When both areas are empty the result is the default AreaRect, not the empty
                // rectangle made above.
                return default(AreaRect);
            }
            else if (rect1.IsEmpty)//如果只有一个区域为空，则返回另一个区域的值
            {
                return rect2;
            }
            else if (rect2.IsEmpty)
            {
                return rect1;
            }
            else
            {
                //获取最终区域的四条边
                finalRect.ToEast = rect1.ToEast > rect2.ToEast ? rect1.ToEast : rect2.ToEast;
                finalRect.ToNorth = rect1.ToNorth > rect2.ToNorth ? rect1.ToNorth : rect2.ToNorth;
                finalRect.ToWest = rect1.ToWest < rect2.ToWest ? rect1.ToWest : rect2.ToWest;
                finalRect.ToSouth = rect1.ToSouth < rect2.ToSouth ? rect1.ToSouth : rect2.ToSouth;
                return finalRect;
            }
        }
        #endregion
    }
}
