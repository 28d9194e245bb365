using iPCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// 控制点添加: edits the control points (name, E, N, U), the radius around them within which
    /// pings are kept, the coordinate type and the fixed-point flag. A point file holds one point
    /// a line: name,E,N[,U].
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

        public CtrlPointAddForm(List<brateZaPoint> ctrlPoints, float ctrlRange, int coordType, bool fixedPoint)
        {
            InitializeComponent();
            foreach (brateZaPoint point in ctrlPoints)
            {
                dgvPoints.Rows.Add(point.PointName, point.E, point.N, point.U);
            }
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
                if (!double.TryParse(Convert.ToString(row.Cells[1].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out e)
                    || !double.TryParse(Convert.ToString(row.Cells[2].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out n)
                    || double.IsNaN(e) || double.IsNaN(n))
                    continue;
                double.TryParse(Convert.ToString(row.Cells[3].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out u);
                point.PointName = Convert.ToString(row.Cells[0].Value);
                point.E = e;
                point.N = n;
                point.U = u;
                points.Add(point);
            }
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
            dgvPoints.Columns.Add("E", "E");
            dgvPoints.Columns.Add("N", "N");
            dgvPoints.Columns.Add("U", "U");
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
