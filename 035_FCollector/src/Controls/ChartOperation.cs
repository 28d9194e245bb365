/*
 * ChartOperation turns mouse events on a WinForms Chart into zoom and pan of the four axes (X, X2,
 * Y, Y2) of the chart's first ChartArea. A left drag draws a dashed rectangle through
 * dashRectangle; on release ProcessAxis converts its pixel corners into axis values, which become
 * the new axis bounds, while a drag in the opposite direction restores the bounds saved by
 * RecordAxis. A right drag pans by shifting every axis by the value distance the pointer moved,
 * with CursorOperate locking the cursor to the chart. The wheel narrows or widens every axis by a
 * fixed step, a twentieth of each range as measured at the first wheel event after a restore.
 * Private flags carry the gesture from MouseDown through MouseMove to MouseUp, RecordAxis must run
 * before any restore, and a left MouseClick must give focus before MouseWheel does anything.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;

namespace FCollector.Controls
{
    public class ChartOperation
    {
        /// <summary>
        /// Created anew on each left MouseDown; MouseMove, MouseUp and ReleaseCursor touch it only
        /// while isDrawRStart or isDrawRect is true, and both flags can only become true after such
        /// a press.
        /// </summary>
        dashRectangle drawRectangle;

        /// <summary>
        /// Replaced on every right MouseDown; LockCursor runs during a pan, and ReleaseCursor runs
        /// on every MouseUp and in ReleaseCursor().
        /// </summary>
        CursorOperate cursorOperate = new CursorOperate();

        //坐标轴
        AxisValue startChartAxis;
        /// <summary>
        /// Filled by ProcessAxis.ProcessLocationAxis in MouseUp from StartPoint and EndPoint; the
        /// pair without a 2 gives X and Y values, and the X of the 2 pair feeds AxisX2.
        /// </summary>
        AxisValue endChartAxis;
        AxisValue startChartAxis2;
        AxisValue endChartAxis2;
        /// <summary>
        /// Snapshot written by RecordAxis and read back by recoverImage; only the Min value also
        /// stores the X and Y intervals.
        /// </summary>
        AxisValue initialMinAxis;
        AxisValue initialMaxAxis;

        /// <summary>
        /// Same snapshot for the secondary axes AxisX2 and AxisY2, with their intervals kept on the
        /// Min value.
        /// </summary>
        AxisValue initialMinAxis2;
        AxisValue initialMaxAxis2;


        //姿态坐标
        AxisValue initialMaxAxisPosture;
        AxisValue initialMinAxisPosture;
        AxisValue initialMaxAxisPosture2;
        AxisValue initialMinAxisPosture2;

        public bool isZoom;

        //接收面是否在放大
        public bool isExe;

        /// <summary>
        /// Set by a left MouseClick; IsOperational returns false until then, so the wheel has no
        /// effect before the chart has been clicked.
        /// </summary>
        bool isGetFocus;
        bool isMouseMove;
        /// <summary>
        /// True from a left press until the next MouseUp, right press or ReleaseCursor; while true,
        /// MouseMove resizes the dashed rectangle.
        /// </summary>
        bool isDrawRStart;
        /// <summary>
        /// Becomes true only when the mouse moves during a left press, so a press and release with
        /// no movement never zooms.
        /// </summary>
        bool isDrawRect;
        /// <summary>
        /// recoverImage resets the axes only while this is true, and it clears the flag either way.
        /// </summary>
        bool isExeChange;
        /// <summary>
        /// Panning in MouseMove needs this true and stopMove false; a right press sets both.
        /// </summary>
        bool isMoveStart;

        //放大Y方向
        bool yChartZoom;

        //放大X方向
        bool xChartZoom;

        //放大姿态角
        bool pChartZoom;

        bool isxChartC;
        bool isyChartC;
        bool ispChartC;

        bool isShrink;

        //判断图像是否被放大过
        bool zoom1;

        bool stopMove = true;

        bool play2 = true;
        bool play1 = true;

        bool isxChartR;
        bool isyChartR;
        bool ispChartR;

        /// <summary>
        /// Raised by chart_GetToolTipText when the pointer is over a data point; both cursor events
        /// are invoked directly, so handlers must be attached before tooltips are requested.
        /// </summary>
        public event ChangeCursorHandler ChangeCursor;

        int MouseDownNum;

        public event RecoverCursorHandler RecoverCursor;

        //图像中Y轴的第一个点和最后一个点
        Point StartPoint;
        /// <summary>
        /// Pixel positions of the left press (StartPoint) and the release (EndPoint), later turned
        /// into axis values by ProcessAxis.
        /// </summary>
        Point EndPoint;
        /// <summary>
        /// Pointer position at the previous pan step; MouseMove updates it after each shift, so
        /// every move applies only its own increment.
        /// </summary>
        Point StartLocation;

        /// <summary>
        /// Location of the left press; MouseUp skips zooming when the release happens at this same
        /// point.
        /// </summary>
        Point MoveDownPoint;

        //当前度量比
        double xGain = 1;

        //鼠标右键点击的次数
        int downNumber = 0;
        int downNumber1 = 0;

        int downNumberPosture = 0;

        bool IsReleaseCursor;

        int checkboxCount = 0;
        int checkboxCount2 = 0;
        int displayCount = 0;

        /// <summary>
        /// Counts wheel events since the last restore; only the first computes the step sizes, and
        /// recoverImage sets it back to 0.
        /// </summary>
        int WheelCount;

        /// <summary>
        /// A twentieth of the Y range at the first wheel event, reused unchanged afterwards: Y
        /// 0..100 gives 5, so zooming in gives 5..95, then 10..90.
        /// </summary>
        double stepY;
        double stepX;

        double stepY2;
        double stepX2;

        bool isLableFormatSet;

        /// <summary>
        /// Set whenever the axes are changed by zoom, pan or wheel; cleared by recoverImage and by
        /// a rectangle lying outside the current view.
        /// </summary>
        public bool isModifyImage;

        /// <summary>
        /// Every mouse handler except the tooltip does nothing while this is false.
        /// </summary>
        public bool isOperable;

        /// <summary>
        /// Cleared during each pan step and set again when a right release ends the pan.
        /// </summary>
        public bool isSetChartAttribute = true;

        public delegate void ChangeImage(Chart chart1);

        public delegate void ChangeCursorHandler();
        public delegate void RecoverCursorHandler();

        ChartOperation instance;



        /// <summary>
        /// 单件模式
        /// </summary>
        public ChartOperation Instance
        {
            // Creates a ChartOperation on first access, then returns that same object from this
            // one's field on later calls.
            get
            {
                if (instance == null)
                {
                    instance = new ChartOperation();
                }
                return instance;
            }

        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MouseDown(object sender, MouseEventArgs e)
        {
            //选中了图像
            if (isOperable == true)
            {
                // Handles the event only when the runtime type name of the sender equals the
                // string GetString returns for 39396; the else-if below belongs to this inner if.
                if (sender.GetType().ToString().Equals(GetString(39396)))
                    if (e.Button == MouseButtons.Left)
                    {
                        // Left press: starts a dashed rectangle at the pointer and records the
                        // press as StartPoint for the zoom on release.
                        isDrawRStart = true;
                        drawRectangle = new dashRectangle(sender as Chart, Rectangle.Empty);
                        drawRectangle.DrawStart(e.Location);
                        ProcessPoint.ResetLocation(ref StartPoint, ref EndPoint);
                        ProcessPoint.GetMousePoint(ref StartPoint, e);
                        MoveDownPoint = e.Location;
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // Right press: cancels any rectangle and arms panning from this location
                        // with a fresh CursorOperate.
                        isDrawRStart = false;
                        StartLocation = e.Location;
                        isMoveStart = true;
                        stopMove = false;
                        cursorOperate = new CursorOperate();
                    }

            }
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MouseUp(object sender, MouseEventArgs e)
        {
            if (!isOperable)
            {
                return;
            }
            if (!sender.GetType().ToString().Equals(GetString(39396)))
            {
                return;
            }
            Chart chart = sender as Chart;
            // Stops rectangle resizing at once, whatever button was released.
            isDrawRStart = false;

            if (isDrawRect)
            {
                // A release at the press location is a plain click and leaves the axes as they
                // are.
                if (e.Location != MoveDownPoint)
                {
                    isModifyImage = true;
                    isExeChange = true;
                    chart.Capture = false;
                    drawRectangle.DrawRect();
                    ProcessPoint.GetMousePoint(ref EndPoint, e);
                    ChartArea area = chart.ChartAreas[0];
                    // Converts the pixel corners into axis values for X/Y and for X2, using the
                    // first chart area.
                    ProcessAxis.ProcessLocationAxis(ref startChartAxis, ref endChartAxis, ref startChartAxis2, ref endChartAxis2, area, StartPoint, EndPoint);

                    #region 放大图像

                    // With a reversed Y axis, the top of the plot is the minimum, so a drag from
                    // top-left to bottom-right gives start.Y < end.Y.
                    if (area.AxisY.IsReversed)
                    {
                        // A rectangle lying entirely outside the current ranges changes nothing
                        // and clears the change flags.
                        if (endChartAxis.X <= area.AxisX.Minimum || startChartAxis.Y >= area.AxisY.Maximum
                            || startChartAxis.X >= area.AxisX.Maximum || endChartAxis.Y <= area.AxisY.Minimum)
                        {
                            isExeChange = false;
                            isModifyImage = false;
                        }
                        else if (startChartAxis.Y < endChartAxis.Y && startChartAxis.X < endChartAxis.X
                            && Math.Round(startChartAxis.Y, 2) != Math.Round(endChartAxis.Y, 2))
                        {
                            // Each bound is applied only if that corner lies inside the current
                            // range, so a partly outside rectangle keeps the old bound on that
                            // side: X 0..10 dragged from 4 to 15 gives 4..10; values are rounded
                            // to two decimals.
                            if (startChartAxis.Y >= area.AxisY.Minimum && startChartAxis.Y <= area.AxisY.Maximum)
                            {
                                area.AxisY.Minimum = Math.Round(startChartAxis.Y, 2);
                                isExeChange = true;
                                isModifyImage = true;
                            }
                            if (startChartAxis.X >= area.AxisX.Minimum && startChartAxis.X <= area.AxisX.Maximum
                                && Math.Round(startChartAxis.X, 2) != Math.Round(endChartAxis.X, 2))
                            {
                                area.AxisX.Minimum = Math.Round(startChartAxis.X, 2);
                                // AxisX2 takes its own value at the same pixel column, so the
                                // secondary scale stays aligned with the primary one.
                                area.AxisX2.Minimum = Math.Round(startChartAxis2.X, 2);
                                isExeChange = true;
                                isModifyImage = true;
                            }
                            if (endChartAxis.Y >= area.AxisY.Minimum && endChartAxis.Y <= area.AxisY.Maximum)
                            {
                                area.AxisY.Maximum = Math.Round(endChartAxis.Y, 2);
                                isExeChange = true;
                                isModifyImage = true;
                            }
                            if (endChartAxis.X >= area.AxisX.Minimum && endChartAxis.X <= area.AxisX.Maximum
                                && Math.Round(startChartAxis.X, 2) != Math.Round(endChartAxis.X, 2))
                            {
                                area.AxisX.Maximum = Math.Round(endChartAxis.X, 2);//设置x轴范围
                                area.AxisX2.Maximum = Math.Round(endChartAxis2.X, 2);
                                isExeChange = true;
                                isModifyImage = true;
                            }
                            // Recomputes tick intervals for the narrowed ranges; SetYInterval runs
                            // last and so decides the Y intervals.
                            SetInterval(chart);
                            SetYInterval(chart);
                        }

                        // With reversed Y, a release above and to the left of the press restores
                        // the recorded view.
                        if (endChartAxis.Y <= startChartAxis.Y && endChartAxis.X <= startChartAxis.X)
                        {
                            isExeChange = true;
                            recoverImage(chart);
                            isLableFormatSet = false;
                        }

                        if (isLableFormatSet)
                        {
                            area.AxisX.LabelStyle.Format = GetString(7570);
                            area.AxisX2.LabelStyle.Format = GetString(7570);
                            area.AxisY.LabelStyle.Format = GetString(7570);
                            area.AxisY2.LabelStyle.Format = GetString(7570);
                        }
                    }
                    else
                    {
                        // With normal Y, values grow upward, so a drag from top-left to
                        // bottom-right gives start.Y > end.Y.
                        try
                        {
                            // A rectangle lying entirely outside the current ranges changes
                            // nothing and clears the change flags.
                            if (endChartAxis.X <= area.AxisX.Minimum || endChartAxis.Y >= area.AxisY.Maximum
                                || startChartAxis.X >= area.AxisX.Maximum || startChartAxis.Y <= area.AxisY.Minimum)
                            {
                                isExeChange = false;
                                isModifyImage = false;
                            }
                            else if (startChartAxis.Y > endChartAxis.Y && startChartAxis.X < endChartAxis.X
                                && Math.Round(startChartAxis.Y, 2) != Math.Round(endChartAxis.Y, 2))
                            {
                                if (startChartAxis.Y >= area.AxisY.Minimum && startChartAxis.Y <= area.AxisY.Maximum)
                                {
                                    // Same per-corner rule as the reversed branch, with the roles
                                    // of start and end swapped on the Y axis.
                                    area.AxisY.Maximum = Math.Round(startChartAxis.Y, 2);
                                    isExeChange = true;
                                    isModifyImage = true;
                                }
                                if (startChartAxis.X >= area.AxisX.Minimum && startChartAxis.X <= area.AxisX.Maximum)
                                {
                                    area.AxisX.Minimum = Math.Round(startChartAxis.X, 2);
                                    area.AxisX2.Minimum = Math.Round(startChartAxis2.X, 2);
                                    isExeChange = true;
                                    isModifyImage = true;
                                }
                                if (endChartAxis.Y >= area.AxisY.Minimum && endChartAxis.Y <= area.AxisY.Maximum)
                                {
                                    area.AxisY.Minimum = Math.Round(endChartAxis.Y, 2);
                                    isExeChange = true;
                                    isModifyImage = true;
                                }
                                if (endChartAxis.X >= area.AxisX.Minimum && endChartAxis.X <= area.AxisX.Maximum)
                                {
                                    area.AxisX.Maximum = Math.Round(endChartAxis.X, 2);//设置x轴范围
                                    area.AxisX2.Maximum = Math.Round(endChartAxis2.X, 2);
                                    isExeChange = true;
                                    isModifyImage = true;
                                }
                            }

                            // A release to the left of and above the press (end.Y >= start.Y)
                            // restores the recorded view.
                            if (endChartAxis.Y >= startChartAxis.Y && endChartAxis.X <= startChartAxis.X)
                            {
                                isExeChange = true;
                                recoverImage(chart);
                            }
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                }

                // Cleared so the next release cannot act on this rectangle again.
                isDrawRect = false;
                if (e.Button == MouseButtons.Right)
                {
                    stopMove = true;
                    isMoveStart = false;
                    isSetChartAttribute = true;
                }
            }
            // Cleared on every release, which ends any pan even though stopMove stays false; the
            // next right press sets both flags again.
            isMoveStart = false;
            // Frees the cursor locked by a pan.
            cursorOperate.ReleaseCursor();
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MouseMove(object sender, MouseEventArgs e)
        {
            if (isOperable)
            {
                if (isDrawRStart)
                {
                    // Movement during a left press marks the rectangle as drawn, which MouseUp
                    // requires before it zooms.
                    isDrawRect = true;
                    drawRectangle.ResizeToRectangle(e.Location);
                }
                else
                {
                    isDrawRect = false;
                }

                if (isMoveStart && !stopMove)
                {
                    Chart chart = sender as Chart;
                    cursorOperate.LockCursor(chart);
                    ChartArea area = chart.ChartAreas[0];
                    // a and b are the values under the previous pointer position, c and d the
                    // values under the current one.
                    double a = area.AxisX.PixelPositionToValue(StartLocation.X);
                    double b = area.AxisY.PixelPositionToValue(StartLocation.Y);
                    double c = area.AxisX.PixelPositionToValue(e.X);
                    double d = area.AxisY.PixelPositionToValue(e.Y);
                    // Subtracting (c - a) moves the view so the data follows the pointer: X 0..10
                    // with the pointer moved right by 2 units gives -2..8.
                    area.AxisX.Maximum = Math.Round(area.AxisX.Maximum - c + a, 2);
                    area.AxisX.Minimum = Math.Round(area.AxisX.Minimum - c + a, 2);
                    area.AxisY.Minimum = Math.Round(area.AxisY.Minimum - d + b, 2);
                    area.AxisY.Maximum = Math.Round(area.AxisY.Maximum - d + b, 2);
                    // X2 and Y2 are converted through their own scales, since a pixel distance
                    // stands for a different value distance on each axis.
                    double f = area.AxisX2.PixelPositionToValue(StartLocation.X);
                    double g = area.AxisX2.PixelPositionToValue(e.X);
                    area.AxisX2.Maximum = Math.Round(area.AxisX2.Maximum - g + f, 2);
                    area.AxisX2.Minimum = Math.Round(area.AxisX2.Minimum - g + f, 2);
                    double h = area.AxisY2.PixelPositionToValue(StartLocation.Y);
                    double i = area.AxisY2.PixelPositionToValue(e.Y);
                    area.AxisY2.Maximum = Math.Round(area.AxisY2.Maximum - i + h, 2);
                    area.AxisY2.Minimum = Math.Round(area.AxisY2.Minimum - i + h, 2);
                    // Makes the next MouseMove measure only the movement since this step.
                    StartLocation.X = e.X;
                    StartLocation.Y = e.Y;
                    isExeChange = true;
                    isModifyImage = true;
                    isSetChartAttribute = false;
                }
            }
        }


        /// <summary>
        /// 鼠标滚轮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MouseWheel(object sender, MouseEventArgs e)
        {
            // Requires operable state, a matching sender type and focus from a prior left click.
            if (IsOperational(sender) == false)
            {
                return;

            }

            Chart chart = sender as Chart;
            ++WheelCount;
            ChartArea area = chart.ChartAreas[0];
            // Steps are fixed at the first wheel event after a restore, so repeated zooming moves
            // each bound by the same amount.
            if (WheelCount == 1)
            {
                stepY = (area.AxisY.Maximum - area.AxisY.Minimum) / 20;
                stepX = (area.AxisX.Maximum - area.AxisX.Minimum) / 20;
                stepY2 = (area.AxisY2.Maximum - area.AxisY2.Minimum) / 20;
                stepX2 = (area.AxisX2.Maximum - area.AxisX2.Minimum) / 20;
            }

            // A positive Delta zooms in by moving both bounds inward by one step, but only while
            // the range stays positive: Y 45..55 with step 5 would give 50..50, so Y is left
            // unchanged.
            if (e.Delta > 0)
            {
                double yMax = area.AxisY.Maximum - stepY;
                double yMin = area.AxisY.Minimum + stepY;
                if (yMax > yMin)
                {
                    area.AxisY.Maximum = yMax;
                    area.AxisY.Minimum = yMin;
                    area.AxisY.LabelStyle.Format = GetString(39506);
                }
                double xMax = area.AxisX.Maximum - stepX;
                double xMin = area.AxisX.Minimum + stepX;
                if (xMax > xMin)
                {
                    area.AxisX.Maximum = Math.Round(xMax, 2);
                    area.AxisX.Minimum = Math.Round(xMin, 2);
                    area.AxisX.LabelStyle.Format = GetString(39506);
                }
                double y2Max = area.AxisY2.Maximum - stepY2;
                double y2Min = area.AxisY2.Minimum + stepY2;
                if (y2Max > y2Min)
                {
                    area.AxisY2.Maximum = y2Max;
                    area.AxisY2.Minimum = y2Min;
                    area.AxisY2.LabelStyle.Format = GetString(39506);
                }
                double x2Max = area.AxisX2.Maximum - stepX2;
                double x2Min = area.AxisX2.Minimum + stepX2;
                if (x2Max > x2Min)
                {
                    area.AxisX2.Maximum = Math.Round(x2Max, 2);
                    area.AxisX2.Minimum = Math.Round(x2Min, 2);
                    area.AxisX2.LabelStyle.Format = GetString(39506);
                }
            }
            else
            {
                // Zooming out widens every axis by one step on each side, with no upper limit.
                area.AxisY.Maximum = area.AxisY.Maximum + stepY;
                area.AxisY.Minimum = area.AxisY.Minimum - stepY;
                area.AxisY.LabelStyle.Format = GetString(39506);
                area.AxisX.Maximum = area.AxisX.Maximum + stepX;
                area.AxisX.Minimum = area.AxisX.Minimum - stepX;
                area.AxisX.LabelStyle.Format = GetString(39506);
                area.AxisY2.Maximum = area.AxisY2.Maximum + stepY2;
                area.AxisY2.Minimum = area.AxisY2.Minimum - stepY2;
                area.AxisY2.LabelStyle.Format = GetString(39506);
                area.AxisX2.Maximum = area.AxisX2.Maximum + stepX2;
                area.AxisX2.Minimum = area.AxisX2.Minimum - stepX2;
                area.AxisX2.LabelStyle.Format = GetString(39506);
            }

            SetInterval(chart);
            SetYInterval(chart);
            isExeChange = true;
            // Stops any pan that was in progress when the wheel turned.
            isMoveStart = false;
            isModifyImage = true;
        }

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MouseClick(object sender, MouseEventArgs e)
        {
            //选中图像
            if (isOperable == true)
            {
                // The left click gives the chart focus and sets isGetFocus, which IsOperational
                // needs before MouseWheel acts.
                if (e.Button == MouseButtons.Left)
                {
                    (sender as Chart).Focus();
                    isGetFocus = true;
                }
                return;
            }
        }

        //显示所有点的数值
        public void chart_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Over anything but a data point, RecoverCursor is raised and the tooltip text is left
            // empty.
            if (e.HitTestResult.ChartElementType != ChartElementType.DataPoint)
            {
                RecoverCursor();
                return;
            }
            // PointIndex is the index into the hit series' Points collection.
            int i = e.HitTestResult.PointIndex;
            DataPoint dataPoint = e.HitTestResult.Series.Points[i];
            string legendText = e.HitTestResult.Series.LegendText;
            ChangeCursor();
            // Joins fixed fragments from GetString around the series legend text, the X value and
            // the first Y value, with both numbers formatted by the same format string.
            e.Text = string.Concat(new string[]
            {
                GetString(39212),
                legendText,
                GetString(16774),
                string.Format(GetString(39514), dataPoint.XValue),
                GetString(9146),
                string.Format(GetString(39514), dataPoint.YValues[0]),
                GetString(39218)
            });

        }


        /// <summary>
        /// 记录原本的坐标轴
        /// </summary>
        /// <param name="chart"></param>
        public void RecordAxis(Chart chart)
        {
            // Must run while the chart shows the view to return to; recoverImage restores exactly
            // what was saved here.
            ChartArea area = chart.ChartAreas[0];
            //记录本来的坐标轴数值
            initialMaxAxis.X = area.AxisX.Maximum;
            initialMinAxis.X = area.AxisX.Minimum;
            initialMaxAxis.Y = area.AxisY.Maximum;
            initialMinAxis.Y = area.AxisY.Minimum;

            // Intervals are stored only on the Min snapshot; the Max snapshot holds bounds alone.
            initialMinAxis.XInterval = area.AxisX.Interval;
            initialMinAxis.YInterval = area.AxisY.Interval;

            initialMaxAxis2.X = area.AxisX2.Maximum;
            initialMinAxis2.X = area.AxisX2.Minimum;
            initialMaxAxis2.Y = area.AxisY2.Maximum;
            initialMinAxis2.Y = area.AxisY2.Minimum;

            initialMinAxis2.XInterval = area.AxisX2.Interval;
            initialMinAxis2.YInterval = area.AxisY2.Interval;
        }

        /// <summary>
        /// 恢复原有图像
        /// </summary>
        /// <param name="chart"></param>
        void recoverImage(Chart chart)
        {
            // The axes are reset only after a change; both flags are cleared in every case.
            if (isExeChange)
            {
                ChartArea area = chart.ChartAreas[0];
                // Resets the label formats of X and X2 only; the Y formats are left as the zoom
                // set them.
                area.AxisX.LabelStyle.Format = null;
                area.AxisX2.LabelStyle.Format = GetString(7562);
                area.AxisY.Maximum = initialMaxAxis.Y;
                area.AxisY.Minimum = initialMinAxis.Y;
                area.AxisX.Maximum = initialMaxAxis.X;
                area.AxisX.Minimum = initialMinAxis.X;

                area.AxisX.Interval = initialMinAxis.XInterval;
                area.AxisY.Interval = initialMinAxis.YInterval;

                area.AxisY2.Maximum = initialMaxAxis2.Y;
                area.AxisY2.Minimum = initialMinAxis2.Y;
                area.AxisX2.Maximum = initialMaxAxis2.X;
                area.AxisX2.Minimum = initialMinAxis2.X;

                area.AxisX2.Interval = initialMinAxis2.XInterval;
                area.AxisY2.Interval = initialMinAxis2.YInterval;
                isyChartR = false;
                // Makes the next wheel event recompute its steps from the restored ranges.
                WheelCount = 0;
            }
            isExeChange = false;
            isModifyImage = false;
        }

        void SetIntervalTest(Chart chart)
        {
            ChartArea area = chart.ChartAreas[0];
            if ((area.AxisY.Maximum - area.AxisY.Minimum) / area.AxisY.Interval > 10)
            {
                area.AxisY.Interval = (area.AxisY.Maximum - area.AxisY.Minimum) / 10;
            }
            else
            {
                area.AxisY.Interval = (area.AxisY.Maximum - area.AxisY.Minimum) / 6;
            }
            area.AxisY.LabelStyle.Format = GetString(39506);

            if ((area.AxisY2.Maximum - area.AxisY2.Minimum) / area.AxisY2.Interval > 10)
            {
                area.AxisY2.Interval = (area.AxisY2.Maximum - area.AxisY2.Minimum) / 10;
                area.AxisY2.LabelStyle.Format = GetString(39506);
            }
            else
            {
                area.AxisY2.Interval = (area.AxisY2.Maximum - area.AxisY2.Minimum) / 6;
                area.AxisY2.LabelStyle.Format = GetString(7570);
            }

            if ((area.AxisX.Maximum - area.AxisX.Minimum) / area.AxisX.Interval > 10)
            {
                area.AxisX.Interval = (area.AxisX.Maximum - area.AxisX.Minimum) / 10;
            }
            else
            {
                area.AxisX.Interval = (area.AxisX.Maximum - area.AxisX.Minimum) / 6;
            }
            area.AxisX.LabelStyle.Format = GetString(39506);

            if ((area.AxisX2.Maximum - area.AxisX2.Minimum) / area.AxisX2.Interval > 10)
            {
                area.AxisX2.Interval = (area.AxisX2.Maximum - area.AxisX2.Minimum) / 10;
            }
            else
            {
                area.AxisX2.Interval = (area.AxisX2.Maximum - area.AxisX2.Minimum) / 6;
            }
            area.AxisX2.LabelStyle.Format = GetString(39506);
        }

        /// <summary>
        /// First caps each axis at ten intervals, then shrinks an interval larger than its range
        /// down to the range: Y 0..100 with interval 5 becomes 10, and a range of 2 with interval 5
        /// becomes 2.
        /// </summary>
        void SetInterval(Chart chart)
        {
            ChartArea area = chart.ChartAreas[0];

            // An Interval of 0 makes the ratio infinite, so that axis gets a tenth of its range.
            if ((area.AxisY.Maximum - area.AxisY.Minimum) / area.AxisY.Interval > 10)
            {
                area.AxisY.Interval = (area.AxisY.Maximum - area.AxisY.Minimum) / 10;
                area.AxisY.LabelStyle.Format = GetString(39506);
            }
            if ((area.AxisY2.Maximum - area.AxisY2.Minimum) / area.AxisY2.Interval > 10)
            {
                area.AxisY2.Interval = (area.AxisY2.Maximum - area.AxisY2.Minimum) / 10;
            }
            if ((area.AxisX.Maximum - area.AxisX.Minimum) / area.AxisX.Interval > 10)
            {
                area.AxisX.Interval = (area.AxisX.Maximum - area.AxisX.Minimum) / 10;
            }
            if ((area.AxisX2.Maximum - area.AxisX2.Minimum) / area.AxisX2.Interval > 10)
            {
                area.AxisX2.Interval = (area.AxisX2.Maximum - area.AxisX2.Minimum) / 10;
            }

            if (area.AxisY.Maximum - area.AxisY.Minimum < area.AxisY.Interval)
            {
                area.AxisY.Interval = area.AxisY.Maximum - area.AxisY.Minimum;
                area.AxisY.LabelStyle.Format = GetString(39506);
            }
            if (area.AxisY2.Maximum - area.AxisY2.Minimum < area.AxisY2.Interval)
            {
                area.AxisY2.Interval = area.AxisY2.Maximum - area.AxisY2.Minimum;
            }
            if (area.AxisX.Maximum - area.AxisX.Minimum < area.AxisX.Interval)
            {
                area.AxisX.Interval = area.AxisX.Maximum - area.AxisX.Minimum;
            }
            if (area.AxisX2.Maximum - area.AxisX2.Minimum < area.AxisX2.Interval)
            {
                area.AxisX2.Interval = area.AxisX2.Maximum - area.AxisX2.Minimum;
            }
        }

        /// <summary>
        /// Gives the Y axes a tenth of their range as interval when more than ten would fit,
        /// else a sixth.
        /// </summary>
        void SetYInterval(Chart chart)
        {
            ChartArea area = chart.ChartAreas[0];
            // SetInterval runs before this in MouseUp and MouseWheel and leaves at most ten
            // intervals, so the sixth branch is the one normally taken: Y 0..100 ends with an
            // interval of about 16.67.
            foreach (Axis axis in new[] { area.AxisY, area.AxisY2 })
            {
                double range = axis.Maximum - axis.Minimum;
                axis.Interval = range / axis.Interval > 10 ? range / 10 : range / 6;
            }
        }

        /// <summary>
        /// Determine whether the chart area is operational
        /// </summary>
        /// <returns></returns>
        bool IsOperational(Object sender)
        {
            {
                // Returns true only when the chart is operable, the sender's type name matches and
                // focus was taken by a left click.
                if (isOperable)
                {
                    if (sender.GetType().ToString().Equals(GetString(39396)))
                    {
                        if (isGetFocus)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 释放鼠标
        /// </summary>
        public void ReleaseCursor()
        {
            // Ends any gesture without zooming: a drawn rectangle is finished by DrawRect and the
            // change flags are set, but the axes are not touched.
            isDrawRStart = false;
            if (isDrawRect)
            {
                isModifyImage = true;
                isExeChange = true;
                drawRectangle.DrawRect();
            }
            isDrawRect = false;
            isMoveStart = false;
            // Frees the cursor even when no pan is running.
            cursorOperate.ReleaseCursor();
        }

        static string GetString(int id)
        {
            // Returns the string stored under a numeric id; every label format, tooltip fragment
            // and the compared type name in this class comes from here.
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
