using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using SurveyLib;
using PlanLine.FunctionClass;

namespace PlanLine
{
    /// <summary>
    /// 扇形基线的参数窗体: 中心点由图上点取，角度、半径和间隔角在此设置
    /// </summary>
    public class SectorBaseLineForm : Survey.Controls.PlanDrawForm
    {
        private Panel panelParam;
        private NumericUpDown nudStartAngle;
        private NumericUpDown nudEndAngle;
        private NumericUpDown nudInnerRadius;
        private NumericUpDown nudOutterRadius;
        private NumericUpDown nudIntervalAngle;
        private Label lblCenter;
        private Button btnOK;
        /// <summary>
        /// Row 0 holds lblCenter, so the parameter rows start at 1. Each AddRow call moves rows on
        /// by one.
        /// </summary>
        private int rows;

        public SectorBaseLineForm(SectorBaseLine line)
        {
            baseline = line;
            panelParam = new Panel();
            panelParam.Dock = DockStyle.Bottom;
            panelParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panelParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            lblCenter = new Label();
            lblCenter.AutoSize = true;
            lblCenter.Location = new Point(6, 6);
            panelParam.Controls.Add(lblCenter);
            rows = 1;
            nudStartAngle = AddRow("起始角(°)", 0, 360, line.StartAngle);
            nudEndAngle = AddRow("终止角(°)", 0, 360, line.EndAngle);
            nudInnerRadius = AddRow("内半径(m)", 0, 100000, line.InnerRadius);
            nudOutterRadius = AddRow("外半径(m)", 0, 100000, line.OutterRadius);
            nudIntervalAngle = AddRow("间隔角(°)", 0.01, 360, line.IntervalAngle);
            btnOK = new Button();
            btnOK.Text = "OK";
            // After five rows, rows is 6, so OK sits at y=6+6*28=174 and the panel is 40+168=208
            // high.
            btnOK.Location = new Point(120, 6 + rows * 28);
            btnOK.Click += new EventHandler(Save);
            panelParam.Controls.Add(btnOK);
            panelParam.Height = 40 + rows * 28;
            this.Controls.Add(panelParam);
            // The width is at least 240, and the height grows by the panel.
            this.ClientSize = new Size(Math.Max(this.ClientSize.Width, 240), this.ClientSize.Height + panelParam.Height);
            UpdateUI(line);
        }

        private NumericUpDown AddRow(string text, double min, double max, double value)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            label.Location = new Point(6, 9 + rows * 28);
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = 2;
            nud.Minimum = (decimal)min;
            nud.Maximum = (decimal)max;
            // The value is clamped into range, because NumericUpDown.Value throws outside
            // Minimum..Maximum.
            nud.Value = (decimal)Math.Max(min, Math.Min(max, value));
            nud.Location = new Point(120, 6 + rows * 28);
            nud.Size = new Size(100, 21);
            panelParam.Controls.Add(label);
            panelParam.Controls.Add(nud);
            rows++;
            return nud;
        }

        /// <summary>
        /// 图上取的点作为扇形中心
        /// </summary>
        public override void AddPoint(PointXY point)
        {
            SectorBaseLine line = (SectorBaseLine)baseline;
            line.CenterCoord = point;
            // The picked center replaces all base points, so the line keeps exactly one.
            line.BasePointClear();
            line.AddBasePoint(point);
            CoordChenged = true;
            ShowCenter(point);
            OnLinePointsChanged(this, line.BaseLines);
        }

        /// <summary>
        /// 写回参数并重算测线; 外半径须大于内半径
        /// </summary>
        public override void Save()
        {
            SectorBaseLine line = (SectorBaseLine)baseline;
            // Checked before anything is written back, so a rejected save leaves the line
            // unchanged. Equal radii are rejected too.
            if (nudOutterRadius.Value <= nudInnerRadius.Value)
            {
                MessageBox.Show(Properties.Resources.StringRadiusErr);
                return;
            }
            line.lineName = tbxLineName.Text;
            line.StartAngle = (double)nudStartAngle.Value;
            line.EndAngle = (double)nudEndAngle.Value;
            line.InnerRadius = (double)nudInnerRadius.Value;
            line.OutterRadius = (double)nudOutterRadius.Value;
            line.IntervalAngle = (double)nudIntervalAngle.Value;
            // Recomputed only after every parameter is set.
            line.ReCompute();
            OnDataChanged(baseline, new Survey.Controls.BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });
        }

        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            ShowCenter(((SectorBaseLine)baseline).CenterCoord);
        }

        private void ShowCenter(PointXY center)
        {
            lblCenter.Text = center.dNorth.ToString("F8") + ", " + center.dEast.ToString("F8");
        }
    }
}
