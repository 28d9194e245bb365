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
    }
}
