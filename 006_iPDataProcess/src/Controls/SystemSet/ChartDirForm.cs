/*
 * A window holding one fast-line chart whose series "lsFlow" starts with a single empty point.
 * Closing the window only hides it and then calls the ChangeMenuView delegate.
 */
using FCollector.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;

namespace iPDataProcess.Controls.SystemSet
{
    public class ChartDirForm : BaseWindow
    {
        public MethodInvoker ChangeMenuView;
        private IContainer components;
        public Chart chartDir;

        public ChartDirForm()
        {
            InitializeComponent();
        }

        private void ChartDirForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // Cancelling the close keeps the form alive so it can be shown again, so
            // ChangeMenuView must be assigned before the user closes it.
            e.Cancel = true;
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

        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartDirForm));
            Series series = new Series();
            DataPoint dataPoint = new DataPoint(0.0, 0.0);
            this.chartDir = new Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chartDir)).BeginInit();
            this.SuspendLayout();
            this.chartDir.BackColor = System.Drawing.Color.Transparent;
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
            this.chartDir.ChartAreas.Add(chartArea);
            resources.ApplyResources(this.chartDir, "chartDir");
            this.chartDir.Name = "chartDir";
            series.ChartArea = "ChartArea1";
            series.ChartType = SeriesChartType.FastLine;
            series.Name = "lsFlow";
            dataPoint.IsEmpty = true;
            series.Points.Add(dataPoint);
            this.chartDir.Series.Add(series);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartDir);
            this.Name = "ChartDirForm";
            this.ShowIcon = false;
            base.FormClosing += ChartDirForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)(this.chartDir)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
