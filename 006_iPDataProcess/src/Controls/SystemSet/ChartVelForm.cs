using FCollector.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;

namespace iPDataProcess.Controls.SystemSet
{
    /// <summary>
    /// The velocity time-series chart panel docked in TimeSeriesForm, made like ChartDirForm.
    /// </summary>
    public class ChartVelForm : BaseWindow
    {
        public MethodInvoker ChangeMenuView;
        private IContainer components;
        public Chart chartVel;

        public ChartVelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every close request, whatever its CloseReason, becomes a hide.
        /// </summary>
        private void ChartVelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // Cancelling the close keeps the form and its chart alive for reuse, so it can be
            // shown again; without it the form would be disposed.
            e.Cancel = true;
            // Throws if ChangeMenuView was never assigned, because it is invoked without a null
            // check.
            ChangeMenuView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The series binds to its area by the name "ChartArea1", so both strings must change
        /// together. It starts with one point flagged empty, so Points.Count is 1 before data is
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();
            Series series = new Series();
            DataPoint dataPoint = new DataPoint(0.0, 0.0);
            this.chartVel = new Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chartVel)).BeginInit();
            this.SuspendLayout();
            this.chartVel.BackColor = System.Drawing.Color.Transparent;
            chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.Enabled = false;
            chartArea.AxisX.MinorTickMark.Enabled = true;
            chartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            chartArea.Name = "ChartArea1";
            this.chartVel.ChartAreas.Add(chartArea);
            this.chartVel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartVel.Name = "chartVel";
            series.ChartArea = "ChartArea1";
            series.ChartType = SeriesChartType.FastLine;
            series.Name = "lsFlow";
            dataPoint.IsEmpty = true;
            series.Points.Add(dataPoint);
            this.chartVel.Series.Add(series);
            this.ClientSize = new System.Drawing.Size(600, 200);
            this.Text = "Velocity";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartVel);
            this.Name = "ChartVelForm";
            this.ShowIcon = false;
            base.FormClosing += ChartVelForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)(this.chartVel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
