using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 绘图视口控件，绘制曲线 和坐标轴
    /// </summary>
    public partial class PlotViewer : PictureBox
    {
        /// <summary>
        /// 复选框改变事件
        /// </summary>
        /// <param name="sender"></param>
        public delegate void CheckedChangedEventHandler(object sender);
    
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="index"></param>
        public delegate void MouseDownEventHandle(int index);
    
        /// <summary>
        /// 左键双击事件
        /// </summary>
        public delegate void MouseDoubleClickEventHandle();
    
        /// <summary>
        /// 指针位置改变事件
        /// </summary>
        /// <param name="position"></param>
        public delegate void TooltipChangedEventHandler(PointF position);

        // DrawData(Graphics) and DisplaytTooltip below are another version's variant of the drawing
        // (PlotViewer.Drawing.cs) and tooltip (PlotViewer.RulerMarksAndTooltip.cs), written against members of that version
        // that exist nowhere (DrawingSpr, CellInfo.Location/Size/Text, SfText, RulerMark, toolTipDatas...); nothing calls them.
#if OTHER_VERSION
        /// <summary>
        /// 绘制数据
        /// </summary>
        public void DrawData(Graphics graphics)
        {
            //0.管理系统级对象
            Font textFont = new Font("微软雅黑", 7.5F, FontStyle.Regular);
    
            //1.绘制背景
            DrawingSpr.ForEach(spr =>
            {
                var cellSpr = spr as CellInfo;
                if (cellSpr == null || cellSpr.RectSize.IsEmpty) return;
                var brush = new SolidBrush(cellSpr.Fillcolor);
                graphics.FillRectangle(brush,
                    cellSpr.Location.X, cellSpr.Location.Y, cellSpr.Size.Width, cellSpr.Size.Height);
                // Dash pattern of three 3-pixel segments gives evenly spaced dashes and gaps.
                var pen = new Pen(Color.DarkGray) { DashPattern = new float[] { 3, 3, 3 } };
                if(ShowGrid) graphics.DrawRectangle(pen,
                    cellSpr.Location.X, cellSpr.Location.Y, cellSpr.Size.Width, cellSpr.Size.Height);
                // Grid outline and fill are drawn even for empty cells; only the label is skipped.
                if (cellSpr.IsEmpty) return;
                graphics.DrawString(cellSpr.Text, textFont, SystemBrushes.ControlText, new RectangleF(
                    cellSpr.Location.X + 1, cellSpr.Location.Y + 1,
                    cellSpr.Size.Width - 1, cellSpr.Size.Height - 1), SfText);
            });

            //2.清容器 绘制Y轴
            yRulerMarkers.Clear();
            // Y ticks run from the top value down and include startPoint.Y; a tickY of zero or
            // below never ends the loop.
            for (var value = endPoint.Y; value >= startPoint.Y; value -= tickY)
            {
                yRulerMarkers.Add(new RulerMark
                {
                    PlotRect = cellRect,
                    Value = value,
                });
                var pen = new Pen(Color.Gray);
                // The mark just added supplies the line ends and label, so it must be read after
                // Add.
                var last = yRulerMarkers[yRulerMarkers.Count - 1];
                graphics.DrawLine(pen, last.StartPoint.X, last.StartPoint.Y,
                    last.EndPoint.X, last.EndPoint.Y);
                // Label is raised 9 pixels so it sits above its tick line.
                graphics.DrawString(last.Label, textFont, SystemBrushes.ControlText,
                    last.StartPoint.X, last.StartPoint.Y - 9);
            }

            //3.清容器 绘制X轴
            xRulerMarkers.Clear();
            // X ticks stop before endPoint.X, so the last value gets no mark; tickX must be
            // positive or the loop never ends.
            for (var value = startPoint.X; value < endPoint.X; value += tickX)
            {
                xRulerMarkers.Add(new RulerMark
                {
                    PlotRect = cellRect,
                    Value = value,
                    RulerType = RulerType.XRuler,
                });
                var pen = new Pen(Color.Gray);
                var last = xRulerMarkers[xRulerMarkers.Count - 1];
                graphics.DrawLine(pen, last.StartPoint.X, last.StartPoint.Y,
                    last.EndPoint.X, last.EndPoint.Y);
            }
        }

        /// <summary>
        /// 显示状态文本
        /// </summary>
        /// <param name="position"></param>
        private void DisplaytTooltip(PointF position)
        {
            // With no tooltip data or an empty position the status text is cleared; Aggregate
            // joins items with single spaces.
            var displayData = toolTipDatas.Count <= 0 || position.IsEmpty ? string.Empty :
                toolTipDatas.Select(item => 
                    $"{item.Name}:{item.Data}{item.Unit}").Aggregate((a, b) => $"{a} {b}");

            // Before the label's handle exists Invoke cannot marshal, so the text is set directly.
            if (!lblStatus.IsHandleCreated)
            {
                lblStatus.Text = displayData; 
                return;
            }
            // Invoke blocks until the UI thread sets the text, so callers off the UI thread wait
            // for it.
            lblStatus.Invoke(new EventHandler((sender, e) => lblStatus.Text = displayData));
        }
#endif
    }
}
