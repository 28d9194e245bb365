using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Survey;
using Survey.Controls;
using SurveyLib;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using SCollector.FunctionClass;
using Collector;
using SCollector;
using SingleSurveyLib;
using SingleSurvey.Controls;
using SingleSurvey.DataStruct;
using DeviceDriver;
using SingleSurvey.Properties;


namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        public void ResetMapImport()
        {
#if OTHER_MAP_ENGINE // ResetMapImport's body is written against another map engine (HiMaxSys.MapImport, IsFirmOpen, LoadingForm, RHelper); the MapImortReset event it is bound to is never raised here
            LoadingForm loadF = new LoadingForm();
            loadF.Text = "正在加载数据，请稍后……";
            loadF.AutoClose = false;
            loadF.StartPosition = FormStartPosition.CenterScreen;
            // The map work runs on a worker thread while ShowDialog below blocks the UI thread.
            // The loading form's own progress controls are handed to the map layer so they can
            // show progress. The worker must end by calling CloseForm, because AutoClose is off
            // and the dialog would otherwise stay open.
            System.Threading.Thread loadT = new System.Threading.Thread(()=>
            {
                #region 清理相关的运算
                // Map data from the previous load is disposed before the cache is reassigned and
                // the files are re-read.
                if (HiMaxSys.IsFirmOpen) 
                    HiMaxSys.MapImport.Dispose();
                HiMaxSys.MapImport.MapHeader.ImportCache = _softImportCache;
                #endregion

                #region 给图元赋值  重新初始化图元
                #region 业务地图
                #region 读取地图文件
                HiMaxSys.MapImport.MapLayer.SetProcessbar(loadF.lbInfo, loadF.pbProcess);
                foreach (string name in HiMaxSys.MapImport.MapFiles)
                {
                    HiMaxSys.MapImport.ReadMapFile(name);
                }
                HiMaxSys.MapImport.MapLayer.SetProcessbar(null, null);
                #endregion

                #region 创建地层数据索引：
                HiMaxSys.MapImport.MapLayer.CreateBlockIndex(Preferences.Resculations.RecurrentTimes, Preferences.Resculations.DepthCopies);
                #endregion

                #region 等待 WMS 数据库的加载完成
                // Intersection and the fallback that adds the firm database both need the database
                // to be open. This loop polls every 200 ms with no timeout, so loading never
                // finishes while IsFirmOpen stays false.
                while (!HiMaxSys.IsFirmOpen)
                {
                    System.Threading.Thread.Sleep(200);
                }
                #endregion

                #region 计算地图相交
                HiMaxSys.MapImport.MapLayer.UpdateIntersection();
                #endregion

                #region 创建地图图元对象
                // Loaded map layers are shifted by the current coordinate offset. Only when no map
                // file produced a layer is the database content added instead.
                if (HiMaxSys.MapImport.MapLayer.Count > 0)
                {
                    HiMaxSys.MapImport.MapLayer.DisplaceCoord(HiMaxSys.CurrentCoord.OffsetX, HiMaxSys.CurrentCoord.OffsetY);
                }
                else if (HiMaxSys.IsFirmOpen)
                {
                    HiMaxSys.MapImport.MapLayer.AddFirm(RHelper.CurrentDB);
                }

                HiMaxSys.MapImport.MapLayer.SetPreDefine(BasicPlatform.Instance.GetRandomColor);
                #endregion 

                #endregion 业务地图
                #endregion

                OnMapReset(loadF.pbProcess, new EventArgs());
                loadF.CloseForm();
            });
            // The worker thread copies the UI thread's culture so that number parsing and texts
            // while reading map files match the UI thread.
            loadT.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            loadT.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            loadT.Start();
            loadF.ShowDialog();
#endif
        }


        /// <summary>
        /// 工具条点击选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSelect_Click(object sender, EventArgs e)
        {
            // The button toggles between the two selection modes. In any other edit mode it does
            // nothing.
            if (this.editMode == EditMode.Line)
            {
                this.editMode = EditMode.LineObject;
                this.toolStripButtonSelectLine.Text = "选择测线对象";
                this.toolStripButtonSelectLine.Image = Properties.Resources.test_img;
                this.toolStripButtonSelectLine.ToolTipText = "选择测线对象";
            }
            else if (this.editMode == EditMode.LineObject)
            {
                this.editMode = EditMode.Line;
                this.toolStripButtonSelectLine.Text = "选择测线";
                this.toolStripButtonSelectLine.Image = Properties.Resources.test_img;
                this.toolStripButtonSelectLine.ToolTipText = "选择测线";
            }
        }

        /// <summary>
        /// 当测线删除的时候，触发事件
        /// </summary>
        /// <param name="line"></param>
        private void PlanManager_BaseLineRemove(BaseLine line)
        {
            if (this.CatchPlanLine != null)
            {
                // The selection is cleared only when the removed base line is the one that
                // contains the caught plan line.
                if (this.CatchPlanLine.Container == line)
                {
                    this.CatchPlanLine = null;

                    // After a deletion the caught line is now null, and passing null clears the
                    // highlighted selection.
                    this.planLineLayer.CatchPlanLine = this.CatchPlanLine;
                }

                this.chartLayersViewer.Invalidate();
            }
        }

        /// <summary>
        /// 工具条上一条设计测线被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonPreLine_Click(object sender, EventArgs e)
        {
            if (CatchPlanLine != null)
            {
                this.CatchPlanLine = this.planLineLayer.PlanManager.GetPreLine(CatchPlanLine);
                this.planLineLayer.CatchPlanLine = CatchPlanLine;
                this.chartLayersViewer.Invalidate();
            }
        }

        /// <summary>
        /// 工具条方向切换测线被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonReverseLine_Click(object sender, EventArgs e)
        {
            if (CatchPlanLine != null)
            {
                this.CatchPlanLine.Reverse();

                this.planLineLayer.CatchPlanLine = CatchPlanLine;

                this.chartLayersViewer.Invalidate();
            }
        }
        /// <summary>
        /// 工具条下一条设计测线被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonNextLine_Click(object sender, EventArgs e)
        {
            if (CatchPlanLine != null)
            {
                // When no line is caught, the current selection (null) is still passed on and the
                // layer is still redrawn, unlike the previous-line button.
                this.CatchPlanLine = this.planLineLayer.PlanManager.GetNextLine(CatchPlanLine);
            }


            this.planLineLayer.CatchPlanLine = CatchPlanLine;
            this.chartLayersViewer.Invalidate();
        }
        /// <summary>
        /// 导航状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void NavigationStateChange(object sender, UserEventArgs e)
        {
            string configPath;
            #region 单机版时读取设备偏移
            //判断是否为单机版
            if (HiMaxSys.SoftwareType == HiMaxType.SingleSurvey)
            {
                // In the single-survey build the device offset is reloaded from the config file on
                // every navigation state change. MeasureDirection 1 and 2 choose between the two
                // work configurations, and any other value means no offset.
                configPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SysCfg\\CorrectEngine.cfg");
                deceiveConfigXML.ReadXML(configPath);
                if (HiMaxSys.MeasureDirection == 1)
                {
                    OffsetX = deceiveConfigXML.cfgWork1.DevicePosx;
                    OffsetY = deceiveConfigXML.cfgWork1.DevicePosy;
                }
                else if (HiMaxSys.MeasureDirection == 2)
                {
                    OffsetX = deceiveConfigXML.cfgWork2.DevicePosx;
                    OffsetY = deceiveConfigXML.cfgWork2.DevicePosy;
                }
                else
                {
                    OffsetX = 0;
                    OffsetY = 0;
                }
            }
            #endregion
            //保存事件传过来的数据
            userEventArgs = e;

            // The handler is always removed before it may be added again. This way repeated state
            // changes never subscribe it twice, and when navigation is closed it stays
            // unsubscribed.
            this.shipLayer.RedrawEvent -= new EventHandler(this.shipLayer_navigation_RedrawEvent);

            if (userEventArgs.IsOpen)
            {
                this.shipLayer.RedrawEvent += new EventHandler(this.shipLayer_navigation_RedrawEvent);
            }
        }



        /// <summary>
        /// 画图画的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shipLayer_navigation_RedrawEvent(object sender, EventArgs e)
        {
            using (Graphics grap = this.chartLayersViewer.CreateGraphics())
            {
                double deviceNorth;
                double deviceEast;
                Collector.PointXY now;
                Collector.PointXY devicepoint;
                heading = this.SurveyInfo.Heading.Heading;
                // Heading is taken in degrees and converted to radians here because Math.Cos and
                // Math.Sin expect radians, for example 90 degrees becomes about 1.5708.
                angle = this.heading / 180 * Math.PI;

                #region 根据设备安装方式计算偏移
                // With any MeasureDirection other than 0, 1 or 2, OffsetX1 and OffsetY1 keep
                // whatever values they had from the previous redraw.
                if (HiMaxSys.MeasureDirection == 1 || HiMaxSys.MeasureDirection == 2)
                {
                    // This rotates the configured device offset (OffsetX as east, OffsetY as north
                    // in the vessel frame) by the heading so it can be added to grid coordinates.
                    // For heading 90 with OffsetX 0 and OffsetY 2, OffsetX1 comes out 2 and
                    // OffsetY1 about 0, so a device 2 m ahead of the antenna lies 2 m to the east.
                    OffsetX1 = OffsetX * Math.Cos(angle) + OffsetY * Math.Sin(angle);
                    OffsetY1 = OffsetY * Math.Cos(angle) - OffsetX * Math.Sin(angle);
                }
                else if (HiMaxSys.MeasureDirection == 0)
                {
                    OffsetX1 = 0;
                    OffsetY1 = 0;
                }
                #endregion

                devicepoint = new Collector.PointXY();
                // The GPS latitude and longitude are projected to plane coordinates first, because
                // the offset is in metres and can only be added in the plane. The result is then
                // projected back to latitude and longitude for the screen transform.
                HiMaxSys.CurrentCoord.BLtoxy(this.SurveyInfo.Position.Latitude, this.SurveyInfo.Position.Longitude, ref devicepoint.dNorth, ref devicepoint.dEast);

                deviceEast = devicepoint.dEast + OffsetX1;
                deviceNorth = devicepoint.dNorth + OffsetY1;

                now = new Collector.PointXY();
                HiMaxSys.CurrentCoord.xytoBL(deviceNorth, deviceEast, ref now.dNorth, ref now.dEast);

                grap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                grap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                grap.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                NaviInfo myNaviInfo = new NaviInfo();
                NaviRender.BoatHeading = this.SurveyInfo.Heading.Heading;
                myNaviInfo.shipPostion = this.chartLayersViewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(now.dNorth, now.dEast));
                // When the device position falls outside the map bounds, nothing is drawn at all,
                // including the navigation target and distance.
                if (!this.IsInScreen(myNaviInfo.shipPostion))
                {
                    return;
                }
                myNaviInfo.naviPostion = this.chartLayersViewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(this.userEventArgs.NavigationCoord.B, this.userEventArgs.NavigationCoord.L));
                myNaviInfo.screenR = this.chartLayersViewer.CoordinateLayer.GetScreenLength(this.userEventArgs.Radius);
                myNaviInfo.distance = HiMaxSys.CurrentCoord.Distance(this.userEventArgs.NavigationCoord.B, this.userEventArgs.NavigationCoord.L, now.dNorth, now.dEast);
                //计算角度
                myNaviInfo.angle = HiMaxSys.CurrentCoord.Azimuth(now.dNorth, now.dEast, this.userEventArgs.NavigationCoord.B, this.userEventArgs.NavigationCoord.L);
                myNaviInfo.time = this.ComputeEvaluateArriveTime(myNaviInfo.distance);
                this.navRender.DrawSingleNavigationArea(grap, myNaviInfo, this.chartLayersViewer.ClientRectangle);
            }
        }
        /// <summary>
        /// 计算航行到终点所需的时间（s）
        /// </summary>
        /// <param name="distance">距离（米）</param>
        /// <returns></returns>
        private int ComputeEvaluateArriveTime(double distance)
        {
            int time;
            // When speed is zero or negative the time is reported as 0 rather than dividing by
            // zero. For example, 300 m at 2.5 gives 120, assuming speed is in metres per second.
            if (this.SurveyInfo.Position.Speed > 0)
            {
                time = (int)(distance / this.SurveyInfo.Position.Speed);
            }
            else
            {
                time = 0;
            }
            return time; 
        }
        /// <summary>
        /// 判断此点是否在屏幕上
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool IsInScreen(Point pt)
        {
            return this.chartLayersViewer.ClientRectangle.Contains(pt);
        }
        /// <summary>
        /// 定位到网格中
        /// </summary>
        /// <param name="rect"></param>
        private void SurveyMainForm_SurveyLineGoto(AreaRect rect)
        {
            this.chartLayersViewer.ZoomView(rect);
        }
        /// <summary>
        /// 网格图层显示状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecordForm_GridShowChanged(object sender, EventArgs e)
        {
            if (this.gridLayer != null)
            {
                this.gridLayer.CanShow = HiMaxSys.CurrentDisplayConfig.IsShowGrid;
                this.gridLayer.CoordType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowBLHGrid ? GridCoordType.GeographicCoord : GridCoordType.LongitudinalCoord;
                this.gridLayer.DrawType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowCrossGrid ? GridDrawType.Cross : GridDrawType.WholeLine;
                this.gridLayer.Invalidate();

                this.chartLayersViewer.Refresh();
            }
        }
 

        /// <summary>
        /// 当相机关闭或者报警信息窗体关闭触发 这里对相应的对象进行销毁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowsView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender == cameraPreview)
            {
                cameraPreview = null;
            }
            else if (sender == alertInfo)
            {
                alertInfo = null;
            }
        }

        /// <summary>
        /// 报警信息工具条按键响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonAlarmInfo_Click(object sender, EventArgs e)
        {
            // Only one alarm window exists at a time. It is not created when there is no survey
            // info or no alarms, and its reference is cleared on close so it can be opened again.
            if (this.alertInfo == null)
            {
                if (SurveyInfo == null)
                {
                    return;
                }
                if (SurveyInfo.AlarmTexts.Length == 0)
                {
                    return;
                }
                this.alertInfo = new AlertInfo(SurveyInfo);
                this.alertInfo.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this.alertInfo.FormClosed += new FormClosedEventHandler(this.WindowsView_FormClosed);
                //触发自定义事件
                if (this.commonEventHandler != null) this.commonEventHandler(this.alertInfo, e);
            }
        }
        /// <summary>
        /// 报警信息触发变更界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SurveyInfo_AlarmChanged(object sender, EventArgs e)
        {
            // Alarm changes can arrive from a non-UI thread, so the UI update is marshalled with
            // Invoke.
            this.Invoke(new EventHandler(OnUIChanged));
        }
        /// <summary>
        /// 录制界面显示改变 这时候界面发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RecordForm_RecordDisplayChanged(object sender, EventArgs e)
        {
            // A call from another thread is marshalled with Invoke. A call already on the UI
            // thread updates the UI directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(OnUIChanged));
            }
            else
            {
                OnUIChanged(sender, e);
            }
        }

        /// <summary>
        /// 船艏向改变
        /// </summary>
        private void SurveyMainForm_NorthChanged(object sender, EventArgs e)
        {
            double offsetRadian;
            offsetRadian = 0;
            // The azimuth offset is applied only in north-up mode. Any other north type resets the
            // rotation to 0 radians.
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.North)
            {
                offsetRadian = this.azimuthOffset / 180 * Math.PI;
            }
            if (this.chartViewerLayer != null)
            {
                this.chartViewerLayer.NorthOffset = offsetRadian;
            }
            this.chartLayersViewer.RotateView(offsetRadian * 180 / Math.PI - this.chartLayersViewer.CoordinateLayer.CurrentAngle, this.chartLayersViewer.ClientCenter);
        }
        #region  图层显示状态改变

        /// <summary>
        /// 测线显示状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SurveyMainForm_LinesVisibleChanged(object sender, EventArgs e)
        {
            if (this.surveyLineLayer != null)
            {
                this.surveyLineLayer.Invalidate();

                this.chartLayersViewer.Refresh();
            }
        }

        #endregion
    }
}
