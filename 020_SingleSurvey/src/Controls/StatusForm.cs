using System;
using System.Windows.Forms;

using HCollector.DataSturct;

using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 状态窗口：显示当前图层比例尺，可由用户改变比例尺。
    /// </summary>
    public class StatusForm : DockContent
    {
        /// <summary>
        /// The int is the new n of 1:n.
        /// </summary>
        public event Action<object, int> ScaleChangedEvent;

        private readonly Label labelScale = new Label();
        private double showLayerScale;

        public StatusForm()
        {
            labelScale.Dock = DockStyle.Top;
            Controls.Add(labelScale);
            SetTheme();
        }

        /// <summary>
        /// 当前图层比例尺（1:n 的 n）。
        /// </summary>
        public double ShowLayerScale
        {
            get { return showLayerScale; }
            set
            {
                showLayerScale = value;
                // Only the label is rounded, and Math.Round rounds halves to even: 2500.6 shows
                // 1:2501 and 2500.5 shows 1:2500. The property keeps the exact value.
                labelScale.Text = "1:" + Math.Round(value).ToString();
            }
        }

        /// <summary>
        /// 用户选定新的比例尺时通知主窗口。
        /// </summary>
        public void ChangeScale(int scale)
        {
            // With no listener nothing happens. The label changes only when the owner sets
            // ShowLayerScale.
            if (ScaleChangedEvent != null)
                ScaleChangedEvent(this, scale);
        }

        /// <summary>
        /// Public so the colours can be applied again after the theme changes.
        /// </summary>
        public void SetTheme()
        {
            BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }
    }
}
