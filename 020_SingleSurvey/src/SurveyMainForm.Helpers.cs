using System;
using SingleSurvey.DataStruct;

namespace SingleSurvey
{
    public partial class SurveyMainForm
    {
        /// <summary>状态文字所用字体</summary>
        private const string YaHeiTypeText = "微软雅黑";

        private readonly ExtendText extendTextInfo = new ExtendText();

        /// <summary>
        /// 图上叠加的文字: 每次重绘时重新列出
        /// </summary>
        public ExtendText ExtendTextInfo
        {
            get
            {
                extendTextInfo.Clear();
                return extendTextInfo;
            }
        }

        /// <summary>角度(度)归到 [0, 360)</summary>
        private static double NormalAngle(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>发出偏航信息 (YawEvent)</summary>
        private void YawProcessEvent(YawData yawData)
        {
            YawEventHandler handler = yawEventHandler;
            if (handler != null)
                handler(yawData);
        }

        /// <summary>报警或记录显示改变后（在界面线程上）重绘测线与地图</summary>
        private void OnUIChanged(object sender, EventArgs e)
        {
            if (surveyLineLayer != null)
                surveyLineLayer.Invalidate();
            chartLayersViewer.Invalidate();
        }

        /// <summary>工具窗体停靠在主窗体内（不是独立的顶层窗口）</summary>
        private bool IsToolFormDocked()
        {
            return currentToolForm != null && !currentToolForm.IsDisposed && !currentToolForm.TopLevel;
        }

        /// <summary>基线中离屏幕点 pt 5 像素内的一条线；没有时为 null</summary>
        private SurveyLib.Line CatchLineOf(SurveyLib.BaseLine baseline, System.Drawing.Point pt)
        {
            SurveyLib.Line[] lines = planLineLayer.CatchLinesInRectangle(new System.Drawing.Rectangle(pt.X - 5, pt.Y - 5, 10, 10), new SurveyLib.BaseLine[] { baseline });
            return lines != null && lines.Length > 0 ? lines[0] : null;
        }

        /// <summary>测量初始化开始: 等待光标</summary>
        private void SurveyInitBegin(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>测线与海图已载入: 重绘</summary>
        private void SurveyInitProgress(object sender, EventArgs e)
        {
            chartLayersViewer.Invalidate();
        }

        /// <summary>测量初始化结束: 恢复光标并重绘</summary>
        private void SurveyInitEnd(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 点 (px, py) 与线段 (x1, y1)-(x2, y2) 的夹角(度): 在 (x1, y1) 处，指向该点与指向线段终点两方向间的角 [0, 180]
        /// </summary>
        private static double GetAngle(double px, double py, double x1, double y1, double x2, double y2)
        {
            double a1 = Math.Atan2(py - y1, px - x1), a2 = Math.Atan2(y2 - y1, x2 - x1);
            double angle = Math.Abs(a1 - a2) * 180 / Math.PI;
            return angle > 180 ? 360 - angle : angle;
        }

        /// <summary>航向更新后（界面线程）按新航向转动船形并重绘</summary>
        private void FollowLine(object sender, EventArgs e)
        {
            shipLayer.Heading = SurveyInfo.Heading.Heading;
            shipLayer.Invalidate();
        }

        /// <summary>
        /// 工具窗口开合后: 工具条上与视图当前操作对应的按钮（Tag 为 Operation）显示为按下，操作为 op 时全部抬起
        /// </summary>
        private void CheckToolStripSelected(ControlLib.LayerViewer viewer, Collector.Operation op)
        {
            foreach (System.Windows.Forms.ToolStripItem item in toolStrip1.Items)
            {
                System.Windows.Forms.ToolStripButton button = item as System.Windows.Forms.ToolStripButton;
                if (button != null && button.Tag is Collector.Operation)
                    button.Checked = viewer.CurrentOperation != op && (Collector.Operation)button.Tag == viewer.CurrentOperation;
            }
        }

        /// <summary>图层窗口开合后: 重绘各图层</summary>
        private void SetChartLayer(ControlLib.LayerViewer viewer)
        {
            viewer.Invalidate();
        }

        /// <summary>偏航条的刻度值: 偏距的大小（左右偏用同一刻度）</summary>
        private static double ConvertHighToScale(double distance)
        {
            return Math.Abs(distance);
        }
    }
}
