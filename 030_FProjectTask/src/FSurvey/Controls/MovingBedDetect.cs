using FCollector.DataStruct;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls
{
    /// <summary>
    /// Moving-bed test of a survey line: the bed velocity is the GPS boat velocity minus the
    /// bottom-track boat velocity (bottom tracking sees the boat relative to the moving bed). The
    /// user chooses whether and how the flow calculation corrects for it; BackPara holds the
    /// choice. OK: apply and recompute; Store (Yes): keep the values only; Cancel: nothing.
    /// </summary>
    public class MovingBedDetect : Form
    {
        /// <summary>
        /// The line's parameters with the moving-bed fields as chosen.
        /// </summary>
        public ParaSet BackPara;

        private CheckBox cbxCorrect;
        private ComboBox cboMethod;
        private ComboBox cboMeanMethod;
        private NumericUpDown[] numVMean;
        private Button btnOK;
        private Button btnStore;
        private Button btnCancel;

        public MovingBedDetect(ParaSet para, BoatPara boatPara, BasePara basePara)
        {
            BackPara = para;
            // The loop below reads four entries from shown. A null or shorter MB_VMean is replaced
            // by four zeros first.
            if (BackPara.MB_VMean == null || BackPara.MB_VMean.Length < 4)
                BackPara.MB_VMean = new float[4];
            InitializeComponent();
            float[] measured = BedVelocity(basePara);
            bool hasGps = measured != null;
            // GGA_Exist is written before any button is pressed, so Cancel does not undo it.
            BackPara.GGA_Exist = hasGps ? 1 : 0;
            float[] shown = hasGps ? measured : BackPara.MB_VMean;
            for (int i = 0; i < 4; i++)
                numVMean[i].Value = Math.Max(numVMean[i].Minimum, Math.Min(numVMean[i].Maximum, (decimal)shown[i]));
            cbxCorrect.Checked = BackPara.MB_Flag != 0;
            // An out-of-range method index shows the nearest item, and Store writes that index
            // back.
            cboMethod.SelectedIndex = Math.Max(0, Math.Min(cboMethod.Items.Count - 1, BackPara.MB_Method));
            cboMeanMethod.SelectedIndex = Math.Max(0, Math.Min(cboMeanMethod.Items.Count - 1, BackPara.MB_VMean_Method));
        }

        /// <summary>
        /// East and north bed velocity, its speed and its direction (degrees clockwise from north),
        /// from the mean GPS and bottom-track boat velocities; null without GPS velocity.
        /// </summary>
        public static float[] BedVelocity(BasePara basePara)
        {
            if (basePara.Vgps == null || basePara.Vb_earth == null || basePara.Vgps.Length < 2 || basePara.Vb_earth.Length < 2)
                return null;
            // Exactly zero on both GPS components counts as no GPS velocity, so a boat truly at
            // rest also returns null.
            if (basePara.Vgps[0] == 0f && basePara.Vgps[1] == 0f)
                return null;
            float ve = basePara.Vgps[0] - basePara.Vb_earth[0];
            float vn = basePara.Vgps[1] - basePara.Vb_earth[1];
            float speed = (float)Math.Sqrt(ve * ve + vn * vn);
            // Atan2(east, north) gives a bearing clockwise from north. For example, ve=1, vn=0
            // gives 90, and ve=-1, vn=0 gives -90, which becomes 270.
            float dir = (float)(Math.Atan2(ve, vn) * 180.0 / Math.PI);
            if (dir < 0f)
                dir += 360f;
            return new float[] { ve, vn, speed, dir };
        }

        private void Store()
        {
            BackPara.MB_Flag = cbxCorrect.Checked ? 1 : 0;
            BackPara.MB_Method = cboMethod.SelectedIndex;
            BackPara.MB_VMean_Method = cboMeanMethod.SelectedIndex;
            BackPara.MB_VMean = new float[4];
            for (int i = 0; i < 4; i++)
                BackPara.MB_VMean[i] = (float)numVMean[i].Value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Store();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnStore_Click(object sender, EventArgs e)
        {
            Store();
            // Yes tells the caller the values were stored without recomputing. OK and Store save
            // the same fields.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void InitializeComponent()
        {
            cbxCorrect = new CheckBox();
            cboMethod = new ComboBox();
            cboMeanMethod = new ComboBox();
            numVMean = new NumericUpDown[4];
            btnOK = new Button();
            btnStore = new Button();
            btnCancel = new Button();
            SuspendLayout();
            cbxCorrect.AutoSize = true;
            cbxCorrect.Location = new Point(16, 14);
            cbxCorrect.Text = "Correct for moving bed";
            Controls.Add(cbxCorrect);
            cboMethod.Items.AddRange(new object[] { "Loop", "Stationary", "GPS" });
            cboMeanMethod.Items.AddRange(new object[] { "Measured", "Entered" });
            string[] texts = { "Method", "Mean velocity", "East velocity", "North velocity", "Speed", "Direction" };
            Control[] boxes = new Control[6];
            boxes[0] = cboMethod;
            boxes[1] = cboMeanMethod;
            for (int i = 0; i < 4; i++)
            {
                numVMean[i] = new NumericUpDown();
                numVMean[i].DecimalPlaces = 3;
                numVMean[i].Minimum = -1000;
                numVMean[i].Maximum = 1000;
                boxes[i + 2] = numVMean[i];
            }
            numVMean[3].Minimum = 0;
            numVMean[3].Maximum = 360;
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label { AutoSize = true, Location = new Point(16, 47 + 30 * i), Text = texts[i] };
                boxes[i].Location = new Point(130, 44 + 30 * i);
                boxes[i].Size = new Size(120, 21);
                if (boxes[i] is ComboBox)
                    ((ComboBox)boxes[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            btnOK.Location = new Point(14, 230);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnStore.Location = new Point(95, 230);
            btnStore.Text = "Store";
            btnStore.Click += new EventHandler(btnStore_Click);
            btnCancel.Location = new Point(176, 230);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Size = btnStore.Size = btnCancel.Size = new Size(75, 25);
            Controls.AddRange(new Control[] { btnOK, btnStore, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new Size(266, 268);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MovingBedDetect";
            Text = "Moving bed";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
