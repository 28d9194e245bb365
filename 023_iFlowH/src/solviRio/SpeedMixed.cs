using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHDataProcess;

namespace solviRio
{
    /// <summary>
    /// 叠加流速: the mean velocity of several line files (.PD0) drawn against time in one chart,
    /// one series per file, computed with the current velocity parameters.
    /// </summary>
    public class SpeedMixed : Form
    {
        private Chart chart;
        private Button btnAdd;
        private Button btnClear;

        public SpeedMixed()
        {
            bool zh = iHFlowSys.CurrentLanguage == 0;
            chart = new Chart();
            btnAdd = new Button();
            btnClear = new Button();
            SuspendLayout();
            ChartArea area = new ChartArea("Velocity");
            area.AxisX.LabelStyle.Format = "MM-dd HH:mm";
            area.AxisY.Title = zh ? "平均流速(m/s)" : "Mean velocity (m/s)";
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend("Files"));
            chart.Location = new Point(8, 40);
            chart.Size = new Size(784, 420);
            chart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnAdd.Location = new Point(8, 8);
            btnAdd.Size = new Size(90, 25);
            btnAdd.Text = zh ? "添加文件" : "Add files";
            btnAdd.Click += btnAdd_Click;
            btnClear.Location = new Point(104, 8);
            btnClear.Size = new Size(90, 25);
            btnClear.Text = zh ? "清除" : "Clear";
            btnClear.Click += (s, e) => chart.Series.Clear();
            ClientSize = new Size(800, 468);
            Controls.AddRange(new Control[] { chart, btnAdd, btnClear });
            StartPosition = FormStartPosition.CenterScreen;
            Text = zh ? "叠加流速" : "Velocity overlay";
            ResumeLayout(false);
        }

        /// <summary>
        /// Time and mean velocity of each record of a computed line.
        /// </summary>
        public static List<KeyValuePair<DateTime, double>> GetVelocitySeries(HSurveyLine line)
        {
            List<KeyValuePair<DateTime, double>> points = new List<KeyValuePair<DateTime, double>>();
            foreach (HFlowInfo info in line.HFlowRecordList)
            {
                if (info != null && info.CurHResultData != null)
                    points.Add(new KeyValuePair<DateTime, double>(info.CurHResultData.StartTime, info.CurHResultData.CurAverageVel));
            }
            return points;
        }

        /// <summary>
        /// Adds one series drawn from the points.
        /// </summary>
        public void AddSeries(string name, List<KeyValuePair<DateTime, double>> points)
        {
            Series series = new Series(name) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, ChartArea = "Velocity", Legend = "Files" };
            foreach (KeyValuePair<DateTime, double> p in points)
                series.Points.AddXY(p.Key, p.Value);
            chart.Series.Add(series);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PD0 (*.pd0)|*.pd0|*.*|*.*";
                dialog.Multiselect = true;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                foreach (string file in dialog.FileNames)
                {
                    HSurveyLine line = new HSurveyLine(file);
                    line.CurParam = (VelParam)iHFlowSys.Param.Clone();
                    line.BackParam = (VelParam)iHFlowSys.Param.Clone();
                    if (!line.ReadSurveyFile())
                    {
                        MessageBox.Show(Path.GetFileName(file));
                        continue;
                    }
                    line.GetLineFlowData();
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (chart.Series.IndexOf(name) >= 0)
                        name = file;
                    AddSeries(name, GetVelocitySeries(line));
                }
            }
        }
    }
}
