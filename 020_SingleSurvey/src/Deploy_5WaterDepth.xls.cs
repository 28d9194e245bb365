using System;
using Survey;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SurveyLib;
using ControlLib;
using Crom.Controls.Docking;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.IO.Ports;
using Collector;
using HCollector.DataSturct;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 刷新船只状态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSounderStatus(object sender, EventArgs e)
        {
            // The boat picture is only redrawn when the display config asks for survey status;
            // otherwise the chart is left untouched and no repaint is requested.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShowSurveyStatus)
            {
                shipLayer.Invalidate();
                chartLayersViewer.Invalidate();
            }
        }


        /// <summary>
        /// 将可能有国际化问题的内容转化为需要的String
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ConvertTypeToString(HCollector.DataSturct.GPSInfo.GPSQuality type)
        {
            // Maps each fix-quality code to a localised resource string so the status text follows
            // the UI language rather than the enum names.
            switch (type)
            {
                case HCollector.DataSturct.GPSInfo.GPSQuality.Invalid:
                    return Resources.NoLocationValueChanged;
                case HCollector.DataSturct.GPSInfo.GPSQuality.Autonomous:
                    return Resources.SingleMode;
                case HCollector.DataSturct.GPSInfo.GPSQuality.Differential:
                    return Resources.Diffrential;
                case HCollector.DataSturct.GPSInfo.GPSQuality.Fixed:
                    return Resources.RTKFixed;
                case HCollector.DataSturct.GPSInfo.GPSQuality.PPP_Fixed:
                    return Resources.XingmingCenter;
                case HCollector.DataSturct.GPSInfo.GPSQuality.Estimated:
                    return Resources.PureIntegrat;
                case HCollector.DataSturct.GPSInfo.GPSQuality.Manual:
                    return Resources.ManualMode;
                // Any quality code not listed here falls back to the same text as NoLocation, so a
                // new or unexpected code shows as no fix instead of throwing.
                default:
                    return Resources.NoLocationValueChanged;
            }
        }

        /// <summary>
        /// 绘制姿态指针
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="rectDisplay"></param>
        /// <param name="MaxDistance"></param>
        /// <param name="MinDistance"></param>
        /// <param name="CurrentDistance"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawYawStatusBar(System.IntPtr hdc, System.Drawing.Rectangle rectDisplay, double MaxDistance, double MinDistance, double CurrentDistance)
        {
            // The gauge is inset 20 px left and right and 15 px top and bottom, leaving room for
            // the pointer head above and the tick labels below. Example: a 840x100 area gives an
            // 800x70 bar.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectDisplay.X + 20, rectDisplay.Y + 15, rectDisplay.Width - 40, rectDisplay.Height - 30);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hdc);
            try
            {
                #region 状态栏绘制
                // The left half of the bar is the beach and the right half is the ocean; the
                // pointer maths below assumes this split at the middle.
                using (System.Drawing.Brush beach = new System.Drawing.SolidBrush(System.Drawing.Color.SaddleBrown))//沙滩
                {
                    g.FillRectangle(beach, new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height));
                }
                using (System.Drawing.Brush ocean = new System.Drawing.SolidBrush(System.Drawing.Color.CadetBlue))//海洋
                {
                    g.FillRectangle(ocean, new System.Drawing.Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height));
                }
                g.DrawRectangle(System.Drawing.Pens.Black, rect);
                //刻度
                double volume = rect.Width / 80d;//占据长度单位
                //刻度
                using (System.Drawing.Font fontScale = new System.Drawing.Font(Resources._111, 9))
                {
                    System.Drawing.PointF pointScaleFrom;
                    System.Drawing.PointF pointScaleTo;
                    double value;
                    string valueString;
                    // The loop runs to 80 inclusive, so both ends of the bar get a tick (81 ticks
                    // in all).
                    for (int i = 0; i <= 80; i++)
                    {
                        double scaleHeight = 0.75;
                        // Every tenth tick runs from the bottom up to half height; the others only
                        // reach three quarters, so major ticks stand out.
                        if (i % 10 == 0)
                        {
                            scaleHeight = 0.5;
                        }
                        pointScaleFrom = new System.Drawing.PointF((float)(rect.X + volume * i), rect.Y + rect.Height);
                        pointScaleTo = new System.Drawing.PointF((float)(rect.X + volume * i), (float)(rect.Y + rect.Height * scaleHeight));
                        g.DrawLine(System.Drawing.Pens.Black, pointScaleFrom, pointScaleTo);
                        // Reset each pass so ticks without a label draw an empty string.
                        valueString = "";
                        if (i == 0)
                        {
                            // The left side is labelled from MinDistance (full, /10, /100 towards
                            // the centre) and the right side from MaxDistance (/100, /10, full
                            // towards the edge), matching the bands used to place the pointer.
                            valueString = MinDistance.ToString(Resources._112);
                        }
                        else if (i == 10)
                        {
                            value = MinDistance / 10;
                            valueString = value.ToString(Resources._112);
                        }
                        else if (i == 20)
                        {
                            //小端
                            value = MinDistance / 100;
                            valueString = value.ToString(Resources._112);
                        }
                        else if (i == 40)
                        {
                            valueString = Resources._112;
                        }
                        else if (i == 60)
                        {
                            //大端
                            value = MaxDistance / 100;
                            valueString = value.ToString(Resources._112);
                        }
                        else if (i == 70)
                        {
                            value = MaxDistance / 10;
                            valueString = value.ToString(Resources._112);
                        }
                        else if (i == 80)
                        {
                            valueString = MaxDistance.ToString(Resources._112);
                        }
                        // The label is shifted left about 4 px per character to sit roughly
                        // centred under its tick.
                        g.DrawString(valueString, fontScale, System.Drawing.Brushes.Black, new System.Drawing.PointF(pointScaleFrom.X - valueString.Length * 4, pointScaleFrom.Y));
                    }
                }
                #endregion
                #region 指针动画
                double x;
                // The band is chosen from the value returned by ConvertHighToScale, while the
                // position inside the band uses CurrentDistance itself.
                double ValueScale = ConvertHighToScale(CurrentDistance);
                if (ValueScale >= 0 && ValueScale <= MaxDistance / 100)
                {
                    // The first band spans a quarter of the width from the centre for 0 to
                    // MaxDistance/100. Example: width 800, MaxDistance 1000, CurrentDistance 5
                    // gives 400 + 200/10*5 = 500 px past rect.X. rect.Width/4 is integer division.
                    x = rect.X + rect.Width / 2d + rect.Width / 4 / (MaxDistance / 100d) * CurrentDistance;
                }
                else if (ValueScale > (MaxDistance / 100) && ValueScale <= (MaxDistance / 10))
                {
                    if (CurrentDistance > 0)
                    {
                        // The second band fills the next eighth, starting at 3/4 width for
                        // positive values; negative values use the mirrored eighth starting at 1/4
                        // width, offset from MinDistance/100.
                        x = rect.X + rect.Width * 3 / 4d + rect.Width / 8 / (MaxDistance / 10d - MaxDistance / 100d) * (CurrentDistance - MaxDistance / 100d);
                    }
                    else
                    {
                        x = rect.X + rect.Width / 4d + rect.Width / 8 / (MaxDistance / 10d - MaxDistance / 100d) * (CurrentDistance - MinDistance / 100d);
                    }
                }
                else if (ValueScale > (MaxDistance / 10) && ValueScale <= MaxDistance)
                {
                    if (CurrentDistance > 0)
                    {
                        // The third band covers the outer eighth, starting at 7/8 width (or 1/8
                        // width on the negative side).
                        x = rect.X + rect.Width * 7 / 8d + rect.Width / 8 / (MaxDistance - MaxDistance / 10d) * (CurrentDistance - MaxDistance / 10d);
                    }
                    else
                    {
                        x = rect.X + rect.Width / 8d + rect.Width / 8 / (MaxDistance - MaxDistance / 10d) * (CurrentDistance - MinDistance / 10d);
                    }
                }
                else
                {
                    // Values outside every band pin the pointer to the right or left edge of the
                    // bar by sign.
                    if (CurrentDistance > 0)
                    {
                        x = rect.X + rect.Width;
                    }
                    else
                    {
                        x = rect.X;
                    }
                }
                //指针
                System.Drawing.PointF[] pointsCurrentValue = new System.Drawing.PointF[5];
                // The pointer is a five-point shape: its tip on the bar's bottom edge at x,
                // widening to a 20 px head that sticks 10 px above the bar.
                pointsCurrentValue[0] = new System.Drawing.PointF((float)x, rect.Y + rect.Height);
                pointsCurrentValue[1] = new System.Drawing.PointF((float)x - 10, rect.Y);
                pointsCurrentValue[2] = new System.Drawing.PointF((float)x - 10, rect.Y - 10);
                pointsCurrentValue[3] = new System.Drawing.PointF((float)x + 10, rect.Y - 10);
                pointsCurrentValue[4] = new System.Drawing.PointF((float)x + 10, rect.Y);
                g.FillPolygon(System.Drawing.Brushes.Brown, pointsCurrentValue);
                g.DrawPolygon(System.Drawing.Pens.Black, pointsCurrentValue);
                string strCurrentWaterValue = Resources.DistanceLanguage + "";
                // Large values are shown divided by 1000 with a different format and unit
                // resource; otherwise the raw value is shown with its own unit.
                if (ConvertHighToScale(CurrentDistance) > 1000d)
                {
                    strCurrentWaterValue = strCurrentWaterValue + (CurrentDistance / 1000d).ToString(Resources._108) + Resources._109;
                }
                else
                {
                    strCurrentWaterValue = strCurrentWaterValue + (CurrentDistance).ToString(Resources._110) + Resources._95;
                }
                using (System.Drawing.Font fontTitle = new System.Drawing.Font(Resources._111, 14, System.Drawing.FontStyle.Bold))
                {
                    // The title is centred over the bar at about 5 px per character and drawn 10
                    // px above the display area.
                    g.DrawString(strCurrentWaterValue, fontTitle, System.Drawing.Brushes.Black, new System.Drawing.PointF(rect.X + rect.Width / 2f - strCurrentWaterValue.Length * 5, rectDisplay.Y - 10));
                }
                #endregion
            }
            finally
            {
                // The Graphics was made from a caller-supplied device context, so it is disposed
                // here even if drawing throws.
                g.Dispose();
            }
        }

#if OTHER_MAP_ENGINE // timerSimulate_Tick: only InitDevices (out) binds it
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timerSimulate_Tick(object sender, EventArgs e)
        {
            Collector.PointXY xy = new Collector.PointXY();
            // Fixed 45 degree course (north is 0, clockwise), so the north and east steps are
            // equal and match the heading of 45 sent below.
            double angel = System.Math.PI / 4;//方向正北方向为0，顺时针方向角度逐渐增大
            // The first tick seeds the simulated fix from the chart's current pointer; later ticks
            // advance from the previous fix.
            if (lastPositionInfo == null)
            {
                lastPositionInfo = new HCollector.DataSturct.GPSInfo();
                xy = planLineLayer.ChangeCoordToXYA(chartLayersViewer.CurrentPointer.dEast, chartLayersViewer.CurrentPointer.dNorth);
            }
            else
            {
                // Each tick adds 10/216000 scaled by cos or sin of the course, about 3.27e-5 to
                // each of north and east.
                xy.dNorth = lastPositionInfo.Latitude + System.Math.Cos(angel) * 10d / 216000;
                xy.dEast = lastPositionInfo.Longitude + System.Math.Sin(angel) * 10d / 216000;
            }

            lastPositionInfo.StatusInfoType = HCollector.DataSturct.GPSInfo.StatusInfoType_GPRMC;
            lastPositionInfo.Latitude = xy.dNorth;
            lastPositionInfo.Longitude = xy.dEast;
            lastPositionInfo.Speed = 5.1;
            lastPositionInfo.Flag = true;
            lastPositionInfo.Heigh = 5;
            lastPositionInfo.PDOP = 1;
            lastPositionInfo.Quality = HCollector.DataSturct.GPSInfo.GPSQuality.Differential;
            lastPositionInfo.StarNum = 8;
            lastPositionInfo.Time = DateTime.Now;

            HCollector.DataSturct.HeadingInfo head = new HCollector.DataSturct.HeadingInfo();
            head.Heading = 45;
            head.Quality = HCollector.DataSturct.HeadingInfo.HeadingQuality.FiberOpticGyro;
            head.Time = DateTime.Now;
            head.Flag = true;
            // Heading is pushed before the position so the record built from this fix uses the
            // simulated heading.
            SurveyInfo.UpdateHeadingInfo(head);
            SurveyInfo.Refresh();

            HCollector.DataSturct.TrackRecord record = SurveyInfo.UpdateRecord(lastPositionInfo);

            // A copy is sent on with the sampled B, L and height from the track record, so
            // lastPositionInfo keeps the raw simulated values for the next step.
            HCollector.DataSturct.GPSInfo gps = (HCollector.DataSturct.GPSInfo)lastPositionInfo.Clone();
            gps.Latitude = record.SampleB;
            gps.Longitude = record.SampleL;
            gps.Heigh = record.Height;
            SurveyInfo.UpdateGPSInfo(gps);
            if (planLineLayer != null && HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
            {
                // A failed catch within 1000 clears the caught line and clears the selection.
                if (!planLineLayer.CatchLine(new Collector.PointXY(SurveyInfo.GetLastGPSInfo().Latitude, SurveyInfo.GetLastGPSInfo().Longitude), 1000, out CatchPlanLine))
                {
                    CatchPlanLine = null;
                    planLineLayer.Select(CatchPlanLine);
                }
            }
            // The boat is drawn at the simulated coordinates with the same 45 degree heading.
            UpdateBoatPos(xy, 45);
        }
#endif

#if OTHER_MAP_ENGINE // checkDogTick: uncalled: only InitDevices (out) starts the dongle check; written against another ship layer (StartRipple) and survey state (UpdateSurveyState, OnCheckDogSucceeded)
        /// <summary>
        /// 检查加密锁线程，单线程检查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkDogTick()
        {
            // Background loop; it ends when the form handle is gone or checkDogEvent is signalled.
            while (this.IsHandleCreated)
            {
                try
                {
                    // Waits up to 60 s between checks; a signalled event stops the thread at once.
                    if (checkDogEvent.WaitOne(1000 * 60, false))//60s自动检查
                        break;

                    // The inner loop repeats the check until it passes or the user chooses No in
                    // the dialog.
                    while (true)
                    {
                        // The check is run against the last fix time when there is one, otherwise
                        // the local clock.
                        DateTime t = DateTime.Now;

                        if (lastPositionInfo != null)
                            t = lastPositionInfo.Time;

                        string msg = "";

                        if (HCollector.DataSturct.HiMaxSys.CurrentDog.CheckDog(t, ref msg))
                        {
                            if (this.IsHandleCreated)
                                this.Invoke(new System.EventHandler(OnCheckDogSucceeded));
                            break;
                        }

                        // The handle is checked again before Invoke, since the form may have
                        // closed while checking.
                        if (!this.IsHandleCreated)
                            break;

                        bool result = false;
                        // Invoke blocks until the UI delegate returns, so result is set before it
                        // is read below.
                        this.Invoke(new System.EventHandler(delegate
                        {
                            dogEventHandler?.Invoke(false);

                            //==以下代码运行在界面线程中==

                            if (shipLayer != null)
                                shipLayer.StartRipple = false;

                            //检查当前的相关测量业务，此过程必须要做
                            toolStripButtonRecord.Visible = false;

                            if (System.Windows.Forms.MessageBox.Show(this,
                                msg + "  " + Resources._357,
                                Resources._353,
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // Choosing Yes only marks the survey as not to be saved; the inner
                                // loop then checks again straight away.
                                IsSave = false;
                            }
                            else
                            {
                                //结束当前测量，并恢复菜单状态
                                UpdateSurveyState(false);

                                SurveyInfo.Recording = false;
                                // Choosing No stops recording and lets the thread go back to the
                                // 60 s wait.
                                result = true;
                            }
                        }));

                        if (result)
                            break;
                    }
                }
                catch
                {

                }
            }
        }
#endif


#if OTHER_MAP_ENGINE // initeCheckDog: uncalled: only InitDevices (out) starts the dongle check; written against another ship layer (StartRipple) and survey state (UpdateSurveyState, OnCheckDogSucceeded)
        /// <summary>
        /// 初始化过程中检查加密锁是否可用    
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initeCheckDog()
        {
            try
            {
                DateTime t = DateTime.Now;

                if (lastPositionInfo != null)
                    t = lastPositionInfo.Time;

                string msg = "";

                // Runs once at start-up on the UI thread, so controls are touched directly.
                if (HCollector.DataSturct.HiMaxSys.CurrentDog.CheckDog(t, ref msg))
                {
                    dogEventHandler?.Invoke(true);

                    //检查当前的相关测量业务，此过程必须要做
                    toolStripButtonRecord.Visible = true;
                    if (shipLayer != null)
                        shipLayer.StartRipple = true;
                }
                else
                {
                    // Recording is stopped and the record button reset to its idle image and text
                    // before the prompt is shown.
                    SurveyInfo.Recording = false;

                    //检查当前的相关测量业务，此过程必须要做
                    toolStripButtonRecord.Visible = false;
                    toolStripButtonRecord.Image = Resources.RecordImage;
                    toolStripButtonRecord.Text = Resources.RecordText;
                    if (shipLayer != null)
                        shipLayer.StartRipple = false;

                    if (System.Windows.Forms.MessageBox.Show(this,
                                   msg + "  " + Resources._357,
                                   Resources._353,
                                   System.Windows.Forms.MessageBoxButtons.YesNo,
                                   System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Yes closes the main window without saving.
                        IsSave = false;
                        this.Close();
                    }
                    else
                    {
                        dogEventHandler?.Invoke(false);
                    }

                    // Marks that the key warning was already shown at start-up.
                    isDogMessboxPop = true;
                }

            }
            catch
            {

            }

        }
#endif

#if OTHER_MAP_ENGINE // realtimeCheckDog: uncalled: only InitDevices (out) starts the dongle check; written against another ship layer (StartRipple) and survey state (UpdateSurveyState, OnCheckDogSucceeded)
        /// <summary>
        /// 开始测量的过程中不断的检查加密锁
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void realtimeCheckDog()
        {
            while (IsHandleCreated)
            {
                try
                {
                    // Checks once a second while surveying; a signalled event ends the loop.
                    if (checkDogEvent.WaitOne(1000, false))//1秒自动检查
                        break;

                    DateTime t = DateTime.Now;

                    if (lastPositionInfo != null)
                        t = lastPositionInfo.Time;

                    string msg = "";

                    if (HCollector.DataSturct.HiMaxSys.CurrentDog.CheckDog(t, ref msg))
                    {
                        dogEventHandler?.Invoke(true);
                        toolStripButtonRecord.Visible = true;
                        if (shipLayer != null)
                            shipLayer.StartRipple = true;
                    }
                    else
                    {
                        // On failure recording is stopped first, then the UI is updated through
                        // Invoke, only while the handle still exists.
                        SurveyInfo.Recording = false;

                        if (IsHandleCreated)
                        {
                            this.Invoke(new System.EventHandler(delegate
                            {
                                dogEventHandler?.Invoke(false);
                                toolStripButtonRecord.Visible = false;
                                if (shipLayer != null)
                                    shipLayer.StartRipple = false;

                                IsSave = false;
                            }));
                        }
                    }
                }
                catch
                {

                }
            }
        }
#endif
    }
}
