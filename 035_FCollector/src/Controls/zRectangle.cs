using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// Rubber-band rectangle kept in client coordinates of one control. It is drawn as an XOR frame
    /// on the screen, so drawing the same rectangle twice erases it.
    /// </summary>
    public class zRectangle
    {

        private Control _MouseControl; // 存储 Control 对象的私有字段
        private System.Drawing.Rectangle _MouseRect; // 存储当前 Rectangle 对象的私有字段

        // 构造函数，用于初始化 Control 和 Rectangle 对象
        // 参数:
        //   InitControl: 初始化用的 Control 对象
        //   InitRectangle: 初始化用的 Rectangle 对象
        public zRectangle(Control InitControl, Rectangle InitRectangle)
        {
            _MouseControl = InitControl; // 将传入的 Control 对象赋值给 _MouseControl
            _MouseRect = InitRectangle; // 将传入的 Rectangle 对象赋值给 _MouseRect
        }

        // 按鼠标位置更新矩形的宽度和高度
        // 如果更新后的宽度和高度都不为 0，则返回 true，否则返回 false
        public bool isDrawRect(Point p)
        {
            bool f;
            // Width and height may go negative when the cursor moves left of or above the start
            // point.
            _MouseRect.Width = p.X - _MouseRect.Left;
            _MouseRect.Height = p.Y - _MouseRect.Top;
            // A selection with zero width or zero height is rejected, so a plain click draws
            // nothing.
            if (_MouseRect.Width == 0)
            {
                f = false;
            }
            else if (_MouseRect.Height != 0)
            {
                f = true;
            }
            else
            {
                f = false;
            }

            return f;
        }


        // 重新调整矩形大小以匹配指定的鼠标坐标
        // 先擦除原来的矩形，再按新位置计算宽度和高度并重新绘制
        // 参数 p 表示用户鼠标的新位置，用于设置矩形右下角的坐标
        public void ResizeToRectangle(Point p)
        {
            // 擦除原来的矩形
            DrawRect();

            // 计算右侧 X 坐标与左侧 X 坐标的差值，即为矩形的宽度
            _MouseRect.Width = p.X - _MouseRect.Left;

            // 计算底部 Y 坐标与顶部 Y 坐标的差值，即为矩形的高度
            _MouseRect.Height = p.Y - _MouseRect.Top;

            // 绘制矩形
            DrawRect();
        }


        // 重绘所选矩形的方法
        // 该方法先将矩形转换为屏幕坐标系的矩形，然后使用 ControlPaint.DrawReversibleFrame 在屏幕上绘制或擦除可逆的虚线框
        public void DrawRect()
        {
            Rectangle rc = _MouseControl.RectangleToScreen(_MouseRect);
            ControlPaint.DrawReversibleFrame(rc, Color.White, FrameStyle.Dashed);
        }

        // 绘制起始点的方法
        // 该方法会捕获鼠标，将鼠标限制在控件区域内，并标记鼠标起始位置
        // 参数:
        //   StartPoint - 鼠标起始点的位置
        public void DrawStart(Point StartPoint)
        {
            _MouseControl.Capture = true; // 捕获鼠标事件
            // The cursor stays clipped until ReleaseCursor runs, so every DrawStart needs a
            // matching release.
            Cursor.Clip = _MouseControl.RectangleToScreen(new Rectangle(0, 0, _MouseControl.ClientSize.Width, _MouseControl.ClientSize.Height)); // 将鼠标限制在控件区域内
            // The start point becomes the fixed corner, and later calls change only the width and
            // height.
            _MouseRect = new Rectangle(StartPoint.X, StartPoint.Y, 0, 0); // 设置鼠标矩形范围
        }

        // 释放鼠标的方法
        // 该方法将光标的剪辑区域重置为空矩形
        public void ReleaseCursor()
        {
            // Only the clip is cleared here. Capture stays as set in DrawStart.
            Cursor.Clip = Rectangle.Empty; // 重置光标剪辑区域
        }
    }
}
