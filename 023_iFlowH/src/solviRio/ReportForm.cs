using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iHCollector.Controls;
using iHCollector.DataStruct;

namespace solviRio
{
    /// <summary>
    /// 测验报表: one row per selected line with its time span, record count and the mean water
    /// level, area, velocity and discharge of its records, with the volume passed in that span;
    /// the table can be saved as CSV text.
    /// </summary>
    public class ReportForm : Form
    {
        private readonly List<HSurveyLine> lines;
        private DataGridView dgvReport;
        private Button btnSave;
        private Button btnClose;

        public ReportForm(List<HSurveyLine> lines)
        {
            this.lines = lines ?? new List<HSurveyLine>();
            dgvReport = new DataGridView();
            btnSave = new Button();
            btnClose = new Button();
            SuspendLayout();
            dgvReport.Location = new Point(8, 8);
            dgvReport.Size = new Size(784, 380);
            dgvReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            btnSave.Location = new Point(632, 396);
            btnSave.Size = new Size(75, 25);
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Text = iHFlowSys.CurrentLanguage == 0 ? "导出" : "Export";
            btnSave.Click += btnSave_Click;
            btnClose.Location = new Point(717, 396);
            btnClose.Size = new Size(75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Text = iHFlowSys.CurrentLanguage == 0 ? "关闭" : "Close";
            btnClose.Click += (s, e) => Close();
            ClientSize = new Size(800, 430);
            Controls.Add(dgvReport);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            Text = iHFlowSys.CurrentLanguage == 0 ? "流量报表" : "Flow report";
            ResumeLayout(false);
            dgvReport.DataSource = BuildReport(this.lines);
        }

        /// <summary>
        /// The report table of the lines, one row each.
        /// </summary>
        public static DataTable BuildReport(IEnumerable<HSurveyLine> lines)
        {
            bool zh = iHFlowSys.CurrentLanguage == 0;
            DataTable table = new DataTable("Report");
            table.Columns.Add(zh ? "测线" : "Line", typeof(string));
            table.Columns.Add(zh ? "开始时间" : "Start", typeof(string));
            table.Columns.Add(zh ? "结束时间" : "End", typeof(string));
            table.Columns.Add(zh ? "记录数" : "Records", typeof(int));
            table.Columns.Add(zh ? "平均水位(m)" : "Mean level (m)", typeof(double));
            table.Columns.Add(zh ? "平均面积(m²)" : "Mean area (m²)", typeof(double));
            table.Columns.Add(zh ? "平均流速(m/s)" : "Mean velocity (m/s)", typeof(double));
            table.Columns.Add(zh ? "平均流量(m³/s)" : "Mean discharge (m³/s)", typeof(double));
            table.Columns.Add(zh ? "径流量(m³)" : "Volume (m³)", typeof(double));
            foreach (HSurveyLine line in lines)
            {
                List<HResultData> results = new List<HResultData>();
                foreach (HFlowInfo info in line.HFlowRecordList)
                {
                    if (info != null && info.CurHResultData != null)
                        results.Add(info.CurHResultData);
                }
                double level = 0, area = 0, vel = 0, q = 0;
                foreach (HResultData r in results)
                {
                    level += r.CurLevel;
                    area += r.CurArea;
                    vel += r.CurAverageVel;
                    q += r.TotalFlow;
                }
                int n = results.Count;
                double seconds = n > 1 ? (results[n - 1].StartTime - results[0].StartTime).TotalSeconds : 0;
                table.Rows.Add(line.FileName,
                    n > 0 ? results[0].StartTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "",
                    n > 0 ? results[n - 1].StartTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "",
                    n,
                    n > 0 ? Math.Round(level / n, 3) : 0,
                    n > 0 ? Math.Round(area / n, 3) : 0,
                    n > 0 ? Math.Round(vel / n, 3) : 0,
                    n > 0 ? Math.Round(q / n, 3) : 0,
                    n > 0 ? Math.Round(q / n * seconds, 1) : 0);
            }
            return table;
        }

        /// <summary>
        /// The table as comma separated text, header first.
        /// </summary>
        public static string ToCsv(DataTable table)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
                sb.Append(c == 0 ? "" : ",").Append(table.Columns[c].ColumnName);
            sb.AppendLine();
            foreach (DataRow row in table.Rows)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                    sb.Append(c == 0 ? "" : ",").Append(Convert.ToString(row[c], CultureInfo.InvariantCulture));
                sb.AppendLine();
            }
            return sb.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv";
                dialog.FileName = "FlowReport.csv";
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                File.WriteAllText(dialog.FileName, ToCsv((DataTable)dgvReport.DataSource), Encoding.UTF8);
                MessageBox.Show(MessageInfo.SaveFileSucceed);
            }
        }
    }
}
