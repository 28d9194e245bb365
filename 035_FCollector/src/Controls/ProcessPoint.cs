using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 处理点相关的工具
    /// </summary>
    public static class ProcessPoint
    {
        // 定义一个名为 GetMousePoint 的静态方法
        // 接受两个参数：
        // 1. point 是引用类型的 Point 结构体，用于接收处理后的鼠标坐标（按引用传递）
        // 2. e 是 MouseEventArgs 类型的参数，包含了鼠标事件相关的数据
        public static void GetMousePoint(ref System.Drawing.Point point, MouseEventArgs e)
        {
            // Coordinates are relative to the control that raised the event, not to the screen.
            point.X = e.X; // e.X: 鼠标事件中鼠标的 X 坐标，赋值给 point.X 表示鼠标在控件上的横坐标
            point.Y = e.Y; // e.Y: 鼠标事件中鼠标的 Y 坐标，赋值给 point.Y 表示鼠标在控件上的纵坐标
        }

        // 定义一个名为 ResetLocation 的静态方法
        // 这个方法接收两个 Point 对象，并将它们重置到初始位置
        public static void ResetLocation(ref System.Drawing.Point StartPoint, ref System.Drawing.Point EndPoint)
        {
            // int.MinValue on both coordinates of both points marks "no selection". A real mouse
            // position from MouseEventArgs is never this value, so callers can test for it.
            StartPoint.X = int.MinValue; // 起始点横坐标设置为最小值
            // 解释：int.MinValue 是 C# 中表示 32 位整数的最小值的常量（-2,147,483,648）
            // ref 参数使得调用者和被调用方法共享同一变量的引用

            StartPoint.Y = int.MinValue; // 起始点纵坐标设置为最小值
            // 解释：同样地，Y 坐标也被初始化为最小值

            EndPoint.X = int.MinValue; // 结束点横坐标设置为最小值
            // 解释：同理处理结束点的坐标

            EndPoint.Y = int.MinValue; // 结束点纵坐标设置为最小值
            // 解释：最后对结束点的纵坐标进行重置
        }
    }
}
