using iPCollector.DataStruct;
using iPDataProcess.Function;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// 控制点添加: edits the control points (name and three coordinates), the radius around them
    /// within which pings are kept, the coordinate type and the fixed-point flag. The coordinate
    /// type says what the three columns hold: B,L,H (degrees), earth-centred X,Y,Z or plane E,N,U;
    /// each point is stored with its B/L, which the range rule reads. A point file holds one point
    /// a line: name,c1,c2[,c3].
    /// </summary>
    public class CtrlPointAddForm : Form
    {
        private DataGridView dgvPoints;
        private NumericUpDown nudRange;
        private ComboBox cbCoordType;
        private CheckBox chkFixedPoint;
        private Button btnImport;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Type 0 fills the grid with B/L/H, type 1 with X/Y/Z, and any other type with E/N/U.
        /// </summary>
        public CtrlPointAddForm(List<brateZaPoint> ctrlPoints, float ctrlRange, int coordType, bool fixedPoint)
        {
            InitializeComponent();
            foreach (brateZaPoint point in ctrlPoints)
            {
                if (coordType == 0)
                    dgvPoints.Rows.Add(point.PointName, point.B, point.L, point.H);
                else if (coordType == 1)
                    dgvPoints.Rows.Add(point.PointName, point.X, point.Y, point.Z);
                else
                    dgvPoints.Rows.Add(point.PointName, point.E, point.N, point.U);
            }
            // A Value outside 0..100000 would throw, so it is clamped: -5 becomes 0 and 200000
            // becomes 100000.
            nudRange.Value = (decimal)Math.Max(0f, Math.Min(ctrlRange, (float)nudRange.Maximum));
            cbCoordType.SelectedIndex = (coordType >= 0 && coordType < cbCoordType.Items.Count) ? coordType : 0;
            chkFixedPoint.Checked = fixedPoint;
        }

        /// <summary>
        /// Hands back what the dialog holds; rows whose coordinates are no numbers are left out.
        /// </summary>
        public void GetSetting(ref List<brateZaPoint> ctrlPoints, ref float ctrlRange, ref int coordType, ref bool fixedPoint)
        {
            List<brateZaPoint> points = new List<brateZaPoint>();
            foreach (DataGridViewRow row in dgvPoints.Rows)
            {
                if (row.IsNewRow)
                    continue;
                brateZaPoint point = new brateZaPoint(true);
                double e, n, u = 0;
                // Cells are parsed with the invariant culture: "12.5" is read, while "12,5" fails
                // and the row is skipped. An empty or non-number third cell gives 0.
                if (!double.TryParse(Convert.ToString(row.Cells[1].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out e)
                    || !double.TryParse(Convert.ToString(row.Cells[2].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out n)
                    || double.IsNaN(e) || double.IsNaN(n))
                    continue;
                double.TryParse(Convert.ToString(row.Cells[3].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out u);
                point.PointName = Convert.ToString(row.Cells[0].Value);
                if (cbCoordType.SelectedIndex == 0)
                {
                    point.B = e;
                    point.L = n;
                    point.H = u;
                }
                else if (cbCoordType.SelectedIndex == 1)
                {
                    point.X = e;
                    point.Y = n;
                    point.Z = u;
                    // Each point gets its B/L from X/Y/Z, so every point carries B/L.
                    new CoordConvert().GetBLHByXYZ(ref point);
                }
                else
                {
                    // Plane x is the northing and y the easting.
                    point.E = point.y = e;
                    point.N = point.x = n;
                    point.U = point.h = u;
                    new CoordConvert().GetBLHByxyh(ref point);
                }
                points.Add(point);
            }
            // All four outputs are overwritten whatever the dialog's result.
            ctrlPoints = points;
            ctrlRange = (float)nudRange.Value;
            coordType = cbCoordType.SelectedIndex;
            fixedPoint = chkFixedPoint.Checked;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.txt;*.csv|*.txt;*.csv|*.*|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                foreach (string line in File.ReadAllLines(dlg.FileName))
                {
                    // Fields may be split by commas, tabs or spaces, and a run of them counts as
                    // one, so "P1, 10.5, 20.3" gives three fields. Lines with fewer than three
                    // fields are skipped, and a missing third coordinate becomes "0". Rows are
                    // added after those already in the grid and are parsed only in GetSetting.
                    string[] items = line.Split(new char[] { ',', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length >= 3)
                        dgvPoints.Rows.Add(items[0], items[1], items[2], items.Length > 3 ? items[3] : "0");
                }
            }
        }

        private void InitializeComponent()
        {
            dgvPoints = new DataGridView { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(420, 180), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            dgvPoints.Columns.Add("PointName", "Name");
            dgvPoints.Columns.Add("E", "B / X / E");
            dgvPoints.Columns.Add("N", "L / Y / N");
            dgvPoints.Columns.Add("U", "H / Z / U");
            Label lbRange = new Label { Text = "Range (m)", Location = new System.Drawing.Point(12, 205), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            nudRange = new NumericUpDown { Location = new System.Drawing.Point(90, 202), Size = new System.Drawing.Size(80, 21), DecimalPlaces = 1, Maximum = 100000, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            cbCoordType = new ComboBox { Location = new System.Drawing.Point(180, 202), Size = new System.Drawing.Size(100, 21), DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            cbCoordType.Items.AddRange(new object[] { "BLH", "XYZ", "ENU" });
            chkFixedPoint = new CheckBox { Text = "Fixed point", Location = new System.Drawing.Point(290, 204), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnImport = new Button { Text = "导入", Location = new System.Drawing.Point(12, 235), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(276, 235), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(357, 235), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnImport.Click += btnImport_Click;
            ClientSize = new System.Drawing.Size(444, 270);
            Controls.AddRange(new Control[] { dgvPoints, lbRange, nudRange, cbCoordType, chkFixedPoint, btnImport, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "控制点";
        }
    }
}
