/*
 * Routes mouse, wheel, resize and data-change events of the plot control into recomputing the view
 * region and redrawing it. Several handlers set m_Mouse to true around ChangeRegion and
 * InvalidateViewer when cursor mode (m_cursor) is on, then clear it. m_Move tracks dragging of the
 * cursor line, and mouselsDown tracks a rubber-band zoom. A zoom runs in order: OnMouseDown starts
 * it through DrawStart, OnMouseMove resizes it through ResizeToRectangle, and OnMouseUp turns it
 * into new axis limits. Resizing and tooltip drawing share one throttle through lastUpdateTime and
 * updateTime.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 显示图形的框体
    /// </summary>
    public partial class PlotViewer : PictureBox
    {
        /// <summary>
        /// 当波形图的数据发生了变化时。
        /// </summary>
        void Group_DataChange()
        {
            // With FixView set, the current axis range is kept. Otherwise it is rebuilt from the
            // data before the transform parameters are recomputed.
            if (!FixView)
                GetMaxMin();
            //进行数据转换
            GetTransParam();
            //重新刷新计算数据
            InvalidateViewer();
        }
        /// <summary>
        /// 在脉冲与world信号切换的时候进行数据的处理
        /// </summary>
        public void Group_RulurModeChange()
        {
            if (!m_cursor)
            {
                ChangeRegion();
                InvalidateViewer();
                return;
            }

            // m_Mouse is raised only for this one recompute and redraw pass, then cleared.
            m_Mouse = true;
            ChangeRegion();
            InvalidateViewer();
            m_Mouse = false;
        }
        /// <summary>
        /// 窗体的大小改变的时候进行重新设置
        /// </summary>
        void Group_SizeChange()
        {
            ChangeRegion();
            InvalidateViewer();
        }

        /// <summary>
        /// 当控件的大小发生改变的时候
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // This runs only if more than updateTime ticks have passed since lastUpdateTime. The
            // tooltip code writes the same field, so a recent tooltip can delay a resize redraw
            // and the other way round.
            if (System.Math.Abs(Environment.TickCount - lastUpdateTime) > updateTime)
            {
                m_Mouse = true;
                Group_SizeChange();
                m_Mouse = false;
                lastUpdateTime = Environment.TickCount;
            }
        }

        /// <summary>
        /// 重写鼠标的单击事件的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_Click(object sender, EventArgs e)
        {
            // Every click marks this viewer as checked and passes it to any CheckedChanged
            // subscribers.
            Checked = true;
            if (CheckedChanged != null)
            {
                CheckedChanged(this);
            }
        }
        /// <summary>
        /// 鼠标移动的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseMove(object sender, MouseEventArgs e)
        {
            PointF point;
            if (m_cursor == true)
            {
                // The cursor shape set here is read again in PlotViewer_MouseDown to choose
                // between dragging the cursor line and jumping it to the click.
                if (m_CursorRange.Contains(e.Location))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
                if (m_Move == true)
                {
                    point = GetLocation(e.Location);
                    // The data X value is truncated toward zero, so 12.7 gives 12 and -0.5 gives
                    // 0. DownMsg fires only when this whole number changes, so small moves within
                    // one unit send nothing.
                    int Pingnum = (int)point.X;
                    if (oldPingnum != Pingnum)
                    {
                        m_Mouse = true;
                        m_Point = point;
                        DownMsg(Pingnum);
                        oldPingnum = Pingnum;
                        m_Mouse = false;
                    }
                }
            }

            // The tooltip is redrawn only after a move of more than one pixel on either axis. For
            // example, (10,10) to (11,11) is ignored, while (10,10) to (12,10) counts.
            if (System.Math.Abs(oldPosition.X - e.Location.X) > 1 || System.Math.Abs(oldPosition.Y - e.Location.Y) > 1)
            {
                if (System.Math.Abs(Environment.TickCount - lastUpdateTime) > updateTime)
                {
                    // On these early returns lastUpdateTime and oldPosition stay unchanged, so the
                    // next move is checked again.
                    if (dataViewer == null)
                    {
                        return;
                    }
                    if (!m_isToolTip)
                    {
                        return;
                    }
                    DrawToolTip(e.Location);
                    lastUpdateTime = Environment.TickCount;
                    //鼠标移动的一个位置
                    oldPosition = e.Location;
                }
            }
        }
        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // In Measure mode each press stores the start point and flips drawingDistance, so
            // successive presses alternate its state.
            if (m_OperationMode.Equals(OperationModeType.Measure))
            {
                //设置测量的位置
                startPoint = e.Location;
                drawingDistance = !drawingDistance;
            }
            // A left press over the cursor range, where MouseMove has set SizeWE, starts a drag. A
            // left press elsewhere moves the cursor to the clicked data position.
            if (e.Button == MouseButtons.Left && m_cursor == true && this.Cursor == Cursors.SizeWE)
            {
                m_Move = true;
                return;
            }
            if (e.Button == MouseButtons.Left && m_cursor == true && this.Cursor == Cursors.Arrow)
            {
                m_Point = GetLocation(e.Location);
                m_Mouse = true;
                DownMsg((int)m_Point.X);
                m_Mouse = false;
                return;
            }
            // Any other press, such as the right button or a press with cursor mode off, ends a
            // drag.
            m_Move = false;
        }
        /// <summary>
        /// 鼠标进入到控件上面的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseEnter(object sender, EventArgs e)
        {
            // The status text is cleared both on enter and on leave.
            lblStatus.Text = "";
        }

        /// <summary>
        /// 当鼠标滚轮的时候进行缩放
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // When wheel zoom is off, only the base handler runs.
            if (IsMouseWheel == false)
            {
                return;
            }

            // A positive Delta passes 0.96 and a zero or negative Delta passes 1.03. The pointer
            // position is passed as the anchor point.
            if (e.Delta > 0)
            {
                ChangeScale((float)0.96, e.Location);
            }
            else
            {
                ChangeScale((float)1.03, e.Location);
            }
            // The region is recomputed after the scale change and before the redraw.
            ChangeRegion();
            if (m_cursor == true)
            {
                m_Mouse = true;
                InvalidateViewer();
                m_Mouse = false;
            }
            else
            {
                InvalidateViewer();
            }
        }
        /// <summary>
        /// 鼠标滚轮移动要发生的方法
        /// </summary>
        /// <param name="e"></param>
        public void MouseWheelFunc(MouseEventArgs e)
        {
            // This lets other code forward wheel events, and they take the same path, including
            // the base handler.
            this.OnMouseWheel(e);
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseLeave(object sender, EventArgs e)
        {
            lblStatus.Text = "";

        }
        /// <summary>
        /// 鼠标弹起的时候 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left release ends a drag and restores the Arrow cursor.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            m_Move = false;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 重写父类鼠标双击的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_DoubleClick(object sender, EventArgs e)
        {
            // DoubleClickMsg subscribers are notified before the region is recomputed and redrawn.
            if (DoubleClickMsg != null)
            {
                DoubleClickMsg();
            }
            if (m_cursor == true)
            {
                m_Mouse = true;
                ChangeRegion();
                InvalidateViewer();
                m_Mouse = false;
            }
            else
            {
                ChangeRegion();
                InvalidateViewer();
            }
        }

        /// <summary>
        /// 重置数据视图
        /// </summary>
        public void ResetDataView()
        {
            ChangeRegion();
            InvalidateViewer();
        }
        /// <summary>
        /// 当鼠标按下的时候
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //如果允许拖区放大   
            //当鼠标按下的时候将范围进行改变
            if (e.Button == MouseButtons.Left && this.Cursor.Handle == new IntPtr(40002))
            {
                // A rubber-band selection starts only when the button is left, the cursor handle
                // matches the fixed value, the global FrameSelect flag is set, and the press lies
                // inside rect_Center. In that case base.OnMouseDown is skipped, so MouseDown
                // subscribers get no event for this press.
                if (FCollector.DataStruct.IFlowSys.FrameSelect)
                {
                    if (rect_Center.Contains(e.Location))
                    {
                        mouselsDown = true;
                        //鼠标选择左键按下
                        DrawStart(e.Location);
                        return;
                    }
                }
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// 当鼠标移动的时候
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // During a selection, moves inside rect_Center resize the frame and raise no
                // MouseMove event. Moves outside it go to the base handler.
                if (mouselsDown && rect_Center.Contains(e.Location))//如果左键按下   
                {
                    ResizeToRectangle(e.Location);
                }
                else
                {
                    base.OnMouseMove(e);
                }
            }
            catch { }
        }
        /// <summary>
        /// 当鼠标弹起的时候
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Without an active selection the release is handled normally, which raises MouseUp.
            if (mouselsDown == false)
            {
                base.OnMouseUp(e);
                return;
            }
            // This releases the capture and the cursor clip set in DrawStart.
            this.Capture = false;
            Cursor.Clip = Rectangle.Empty;
            mouselsDown = false;

            // Drawing the reversible frame a second time erases it from the screen.
            DrawRectangle();
            // The start corner comes from mouseRect's origin and the end corner from the release
            // point, both converted to data coordinates.
            PointF fstart = GetLocation(new PointF(mouseRect.X, mouseRect.Y));
            PointF fend = GetLocation(e.Location);
            mouseRect = Rectangle.Empty;
            // A release at the start point leaves the range unchanged. The min and max choices
            // accept a drag in any direction. For example, start (5,20) and end (2,8) give X from
            // 2 to 5 and Y from 8 to 20.
            if (!fstart.Equals(fend))//实现区域放大
            {
                MinX = fstart.X > fend.X ? fend.X : fstart.X;
                MaxX = fstart.X > fend.X ? fstart.X : fend.X;
                MinY = fstart.Y > fend.Y ? fend.Y : fstart.Y;
                MaxY = fstart.Y > fend.Y ? fstart.Y : fend.Y;
                // This reuses the mode-change path, so the redraw sets m_Mouse when cursor mode is
                // on.
                this.Group_RulurModeChange();
            }
        }


        #region "区域放大 DrawSelection;"
        /// <summary>
        /// 绘制起始点
        /// </summary>
        /// <param name="StartPoint"></param>
        private void DrawStart(Point StartPoint)
        {
            // Capturing the mouse keeps move and release events arriving here, and the clip keeps
            // the pointer inside the client area during the drag.
            this.Capture = true;
            //将坐标点从控件的坐标系转换到屏幕坐标系
            Cursor.Clip = RectangleToScreen(new Rectangle(0, 0, ClientSize.Width, ClientSize.Height));
            // The selection starts as a zero-size rectangle at the press point.
            mouseRect = new Rectangle(StartPoint.X, StartPoint.Y, 0, 0);
        }

        /// <summary>
        /// 改变矩形的绘制
        /// </summary>
        /// <param name="p"></param>
        private void ResizeToRectangle(Point p)
        {
            {
                // The old frame is drawn again to erase it, then resized and drawn anew. Width and
                // height go negative when dragging left or up.
                DrawRectangle();
                mouseRect.Width = p.X - mouseRect.Left;
                mouseRect.Height = p.Y - mouseRect.Top;
                DrawRectangle();
            }
        }
        /// <summary>
        /// 绘制矩形框
        /// </summary>
        private void DrawRectangle()
        {

            // DrawReversibleFrame works in screen coordinates, so the rectangle is converted
            // first. Drawing the same rectangle twice restores the screen.
            ControlPaint.DrawReversibleFrame(RectangleToScreen(mouseRect), Color.White, FrameStyle.Dashed);

        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true. The base class is
            // called in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
