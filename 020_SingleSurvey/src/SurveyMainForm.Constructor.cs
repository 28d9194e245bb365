using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Survey;
using SurveyLib;
using Survey.Controls;
using HCollector.DataSturct;
using Collector;
using HCollector;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using WindowsAPI;
using HCameraFuction;
using WeifenLuo.WinFormsUI.Docking;
using SingleSurvey.Controls;
using System.Threading;
using HCollector.FunctionClass;
using HCollector.Controls;

namespace SingleSurvey
{
    /// <summary>
    ///     Sampling实现类
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SurveyMainForm()
        {
            layoutPersistor = new LayoutPersistor();
            alarm = HiMaxSys.CurrentDisplayConfig.AlarmsParam;
            deceiveConfigXML = new OperateDeceiveConfigXML();
            IsNorthUp = true;
            IsLineUp = true;
            FollowBoat = true;
            headingType = HeadingType.headingOther;
            currentTask = HiMaxSys.ProjectTask;
            currentPPS = new PPSInfo();
            IsNeedSynchronizedClock = true;
            outPutFormatList = new List<OutPortFormat>();
            userEventArgs = new Survey.Controls.UserEventArgs();
            alldata = new Survey.Controls.UserEventArgs[0];
            navRender = new SingleSurvey.DataStruct.NaviRender();
            timerSimulate = new System.Windows.Forms.Timer();
            gpsHitTimer = new System.Windows.Forms.Timer();
            // Manual reset keeps the watchdog signal set until it is reset explicitly.
            checkDogEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            currentCultureInfo = Thread.CurrentThread.CurrentCulture;
            currentUICultureInfo = Thread.CurrentThread.CurrentUICulture;
            updateBoatSpace = 200;
            sb = new StringBuilder();
            chartLayerList = new List<ChartLayer>();
            chartLayerListDefult = new List<ChartLayer>();
            yawData = new SingleSurvey.DataStruct.YawData();
            proMapLayerData = new SurveyLib.ProMapManager();
            IsSingleSurvey = true;
            // Starts at the largest int so the first value compared against it always counts as
            // smaller.
            lastMinScree = int.MaxValue;

            this.ChildType = 1;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            InitializeComponent();

            this.toolStripButtonStop.Visible = false;
            this.chartLayersViewer.RedrawEvent += new ControlLib.LayerViewer.Redraw(chartLayersViewer_RedrawEvent);
            this.toolStripButtonZoomAll.Click += new EventHandler(this.toolStripButtonZoomAll_Click);
            this.SurveyInfo = new SingleSurveyLib.SingleSurveyInfo();
            surveyLineManager = new SingleSurveyLineManager();
            chartLayersViewer.MouseWheelFrequencyLimit = 50;

            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
            {
                // The toolbar icon follows the current theme; Image.FromFile throws if the file is
                // missing under the app folder.
                toolStripButtonThemeChange.Image = Image.FromFile(Path.Combine(HiMaxSys.PathSys.AppFolder, "Res/Icon/mainbar/ui/布局.png"));
            }
            else
            {
                toolStripButtonThemeChange.Image = Image.FromFile(Path.Combine(HiMaxSys.PathSys.AppFolder, "Res/Icon/mainbar/ui/工具布局.png"));
            }
        }

        #endregion

        #region  GPS测试用

#if OTHER_MAP_ENGINE // GetTargetPosition: only Position_GetNewData(GpsPoint) (out) calls it; MakeUTMCoord/LLFromUTM are no members here
        private GPSInfo GetTargetPosition(GPSInfo[] buffer, DateTime time)
        {
            // With fewer than two fixes the first is returned as is; an empty buffer throws here
            // rather than returning null.
            if (buffer.Length < 2)
            {
                return buffer[0];
            }

            GPSInfo gps1 = null;
            GPSInfo gps2 = null;
            // Scans from the newest fix backwards, so gps2 ends as the closest fix at or after the
            // moment and gps1 as the closest fix before it; fixes with no quality are skipped.
            for (int i = buffer.Length - 1; i >= 0; i--)
            {
                if (buffer[i].Quality == GPSInfo.GPSQuality.None)
                    continue;

                TimeSpan ts = buffer[i].Time.Subtract(time);
                if (ts.TotalMilliseconds >= 0)
                    gps2 = buffer[i];
                else
                    gps1 = buffer[i];

                // Stops once both sides are found, since older fixes only lie further from the
                // moment.
                if (gps1 != null && gps2 != null)
                    break;
            }

            // When the moment lies outside the usable fixes, the nearest fix on the one side found
            // is returned uncorrected; if every fix has no quality, the result is null.
            if (gps1 == null)
                return gps2;

            if (gps2 == null)
                return gps1;

            //插时间
            TimeSpan ts1 = gps2.Time.Subtract(time);
            TimeSpan ts2 = time.Subtract(gps1.Time);
            double t1 = ts1.TotalMilliseconds;
            double t2 = ts2.TotalMilliseconds;

            // Fixes under a millisecond apart would make the weights divide by nearly zero, so a
            // copy of the earlier fix is used instead.
            if ((t1 + t2) < 1)
                return (GPSInfo)gps1.Clone();

            // Both fixes are projected with the zone set by gps1's longitude, so the blend is done
            // in metres on one grid and then turned back into latitude and longitude.
            HCollector.FunctionClass.CoordConvert CoordConvert = new HCollector.FunctionClass.CoordConvert(gps1.Longitude);
            Collector.PointXY p1 = MakeUTMCoord(CoordConvert, gps1.Latitude, gps1.Longitude);
            Collector.PointXY p2 = MakeUTMCoord(CoordConvert, gps2.Latitude, gps2.Longitude);

            double height = (gps1.Heigh * t1 + gps2.Heigh * t2) / (t1 + t2);

            Collector.PointXY pos = new Collector.PointXY();
            pos.dNorth = (p1.dNorth * t1 + p2.dNorth * t2) / (t1 + t2);
            pos.dEast = (p1.dEast * t1 + p2.dEast * t2) / (t1 + t2);

            Collector.PointXY gpsPos = LLFromUTM(CoordConvert, pos.dNorth, pos.dEast);

            return new GPSInfo()
            {
                Time = time,
                Quality = gps2.Quality,
                Speed = gps2.Speed,
                StarNum = gps2.StarNum,
                PDOP = gps2.PDOP,
                Flag = (int)(gps2.Flag - t1),
                Latitude = gpsPos.dNorth,
                Longitude = gpsPos.dEast,
                Heigh = height
            };
        }
#endif
        #endregion

        #region 事件

        /// <summary>
        ///   定义自己的事件，自己的事件时SurveyEventHandler类型的事件
        /// </summary>
        public event SurveyEventHandler SurveyEvent
        {
            add { surveyEventHandler += value; }
            remove { surveyEventHandler -= value; }
        }

        /// <summary>
        ///   定于自己的事件，自己的事件时SurveyEventHandler类型的事件
        ///   发送六个数值、一个单波束仪器类型、其收到的数据
        /// </summary>
        public event YawEventHandler YawEvent
        {
            add { yawEventHandler += value; }
            remove { yawEventHandler -= value; }
        }

        /// <summary>
        ///   定义自己的事件，将艇姿数据传出去
        /// </summary>
        public event DogEventHandler DogEvent
        {
            add { dogEventHandler += value; }
            remove { dogEventHandler -= value; }
        }

        public event MyOwn ThemeChange
        {
            add { myOwn += value; }
            remove { myOwn -= value; }
        }

        #region 单波束头的方向显示。

        /// <summary>
        /// 船头显示样式
        /// </summary>
        public DisplayMode IsSimpleMode
        {
            get { return isSimpleMode; }
            // Setting the style applies the layout at once; any value not listed falls back to the
            // default layout.
            set
            {
                isSimpleMode = value;
                switch (isSimpleMode)
                {
                    case DisplayMode.Defualt:
                        setDefaultMode();
                        break;
                    case DisplayMode.OnlyText:
                        {
                            DisplayText(true);
                        }
                        break;
                    case DisplayMode.OnlyIcon:
                        // Icon-only mode shows the heading icon at 23 by 22 pixels.
                        DisplayIcon(new Size(23, 22), false);

                        break;
                    default:
                        setDefaultMode();
                        break;
                }
            }
        }

        #endregion

        #endregion
    }
}
