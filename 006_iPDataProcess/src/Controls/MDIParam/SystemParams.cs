using System;
using System.Drawing;
using System.Windows.Forms;

using iPCollector.DataStruct;

namespace iPDataProcess.Controls.MDIParam
{
    /// <summary>
    /// 系统参数设置: reference system, heading reference, draught, declination, beam deletion,
    /// sampled depth and river-bed depth range (the fields the other three pages leave).
    /// </summary>
    public partial class SystemParams : Form
    {
        private ParaSetting ParaSet;
        private RadioButton rbBottom;
        private RadioButton rbGGA;
        private RadioButton rbVTG;
        private RadioButton rbNone;
        private RadioButton rbInnerCompass;
        private RadioButton rbOuterCompass;
        private NumericUpDown numDadcp;
        private NumericUpDown numAngle;
        private CheckBox cbDelBeam;
        private ComboBox cbBeam;
        private ComboBox cbDepthSelect;
        private NumericUpDown numRangeMin;
        private NumericUpDown numRangeMax;

        public SystemParams()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The field holds a copy of the struct; edits reach the caller only through GetSetting.
        /// </summary>
        public SystemParams(ParaSetting paraSet) : this()
        {
            ParaSet = paraSet;
            // Any value other than Btm, GGA or VTG shows as None, and GetSetting then saves None.
            switch ((ReferType)ParaSet.Reference)
            {
                case ReferType.Btm:
                    rbBottom.Checked = true;
                    break;
                case ReferType.GGA:
                    rbGGA.Checked = true;
                    break;
                case ReferType.VTG:
                    rbVTG.Checked = true;
                    break;
                default:
                    rbNone.Checked = true;
                    break;
            }
            // 0 means internal compass and any other value means external; GetSetting writes 1 for
            // external.
            rbInnerCompass.Checked = ParaSet.ReferHeading == 0;
            rbOuterCompass.Checked = ParaSet.ReferHeading != 0;
            // NumericUpDown throws if Value is out of range, so stored values are pulled into
            // range. For example, a draught of 150 shows as 100 and a declination of -200 shows as
            // -180. These clamped values are what GetSetting saves.
            numDadcp.Value = Clamp(numDadcp, ParaSet.Draught);
            numAngle.Value = Clamp(numAngle, ParaSet.Declination);
            // This mapping is inverted: 0 means checked, and GetSetting writes 0 back when
            // checked.
            cbDelBeam.Checked = ParaSet.bDelBeam == 0;
            // The index is clamped to the item range; with five depth choices, a DepthSelect of 7
            // selects item 4.
            cbBeam.SelectedIndex = Math.Max(0, Math.Min(cbBeam.Items.Count - 1, ParaSet.DelBeam));
            cbBeam.Enabled = cbDelBeam.Checked;
            cbDepthSelect.SelectedIndex = Math.Max(0, Math.Min(cbDepthSelect.Items.Count - 1, ParaSet.DepthSelect));
            // A null or short DepthRange leaves the range boxes at 0.
            if (ParaSet.DepthRange != null && ParaSet.DepthRange.Length >= ConstParam.RANGE)
            {
                numRangeMin.Value = Clamp(numRangeMin, ParaSet.DepthRange[0]);
                numRangeMax.Value = Clamp(numRangeMax, ParaSet.DepthRange[1]);
            }
        }

        /// <summary>
        /// ParaSet is a struct passed by ref, so the caller's copy is written directly.
        /// </summary>
        public void GetSetting(ref ParaSetting ParaSet)
        {
            if (rbBottom.Checked)
                ParaSet.Reference = (int)ReferType.Btm;
            else if (rbGGA.Checked)
                ParaSet.Reference = (int)ReferType.GGA;
            else if (rbVTG.Checked)
                ParaSet.Reference = (int)ReferType.VTG;
            else
                ParaSet.Reference = (int)ReferType.None;
            ParaSet.ReferHeading = rbInnerCompass.Checked ? 0 : 1;
            ParaSet.Draught = (float)numDadcp.Value;
            ParaSet.Declination = (float)numAngle.Value;
            ParaSet.bDelBeam = cbDelBeam.Checked ? 0 : 1;
            ParaSet.DelBeam = cbBeam.SelectedIndex;
            ParaSet.DepthSelect = cbDepthSelect.SelectedIndex;
            // An existing array is written in place, and arrays are reference types, so any other
            // struct copy holding it sees the change.
            if (ParaSet.DepthRange == null || ParaSet.DepthRange.Length < ConstParam.RANGE)
                ParaSet.DepthRange = new float[ConstParam.RANGE];
            ParaSet.DepthRange[0] = (float)numRangeMin.Value;
            ParaSet.DepthRange[1] = (float)numRangeMax.Value;
        }

        private static decimal Clamp(NumericUpDown upDown, float value)
        {
            // A NaN or infinite float throws OverflowException on the decimal cast.
            return Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, (decimal)value));
        }

        private void cbDelBeam_CheckedChanged(object sender, EventArgs e)
        {
            cbBeam.Enabled = cbDelBeam.Checked;
        }

        private void InitializeComponent()
        {
            GroupBox gbxRefer = new GroupBox { Text = "Reference", Location = new Point(12, 8), Size = new Size(360, 50) };
            rbBottom = new RadioButton { Name = "rbBottom", Text = "Bottom", Location = new Point(10, 20), AutoSize = true };
            rbGGA = new RadioButton { Name = "rbGGA", Text = "GGA", Location = new Point(95, 20), AutoSize = true };
            rbVTG = new RadioButton { Name = "rbVTG", Text = "VTG", Location = new Point(170, 20), AutoSize = true };
            rbNone = new RadioButton { Name = "rbNone", Text = "None", Location = new Point(245, 20), AutoSize = true };
            gbxRefer.Controls.AddRange(new Control[] { rbBottom, rbGGA, rbVTG, rbNone });

            GroupBox gbxHeading = new GroupBox { Text = "Heading", Location = new Point(12, 64), Size = new Size(360, 50) };
            rbInnerCompass = new RadioButton { Name = "rbInnerCompass", Text = "Internal compass", Location = new Point(10, 20), AutoSize = true, Checked = true };
            rbOuterCompass = new RadioButton { Name = "rbOuterCompass", Text = "External compass", Location = new Point(170, 20), AutoSize = true };
            gbxHeading.Controls.AddRange(new Control[] { rbInnerCompass, rbOuterCompass });

            Label lblDraught = new Label { Text = "Draught (m)", Location = new Point(12, 126), AutoSize = true };
            numDadcp = new NumericUpDown { Name = "numDadcp", Location = new Point(200, 122), Size = new Size(120, 21), DecimalPlaces = 2, Maximum = 100 };
            Label lblAngle = new Label { Text = "Declination (°)", Location = new Point(12, 154), AutoSize = true };
            numAngle = new NumericUpDown { Name = "numAngle", Location = new Point(200, 150), Size = new Size(120, 21), DecimalPlaces = 2, Minimum = -180, Maximum = 180 };
            cbDelBeam = new CheckBox { Name = "cbDelBeam", Text = "Beam deletion from layer", Location = new Point(12, 180), AutoSize = true };
            cbDelBeam.CheckedChanged += new EventHandler(cbDelBeam_CheckedChanged);
            cbBeam = new ComboBox { Name = "cbBeam", Location = new Point(200, 178), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            for (int i = 0; i < ConstParam.CELLCOUNT; i++)
                cbBeam.Items.Add(i.ToString());
            cbBeam.SelectedIndex = 0;
            Label lblDepthSelect = new Label { Text = "Sampled depth", Location = new Point(12, 210), AutoSize = true };
            cbDepthSelect = new ComboBox { Name = "cbDepthSelect", Location = new Point(200, 206), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbDepthSelect.Items.AddRange(new object[] { "Beam average", "Beam 1", "Beam 2", "Beam 3", "Beam 4" });
            cbDepthSelect.SelectedIndex = 0;
            Label lblRange = new Label { Text = "River-bed depth range (m)", Location = new Point(12, 238), AutoSize = true };
            numRangeMin = new NumericUpDown { Name = "numRangeMin", Location = new Point(200, 234), Size = new Size(80, 21), DecimalPlaces = 2, Maximum = 1000 };
            numRangeMax = new NumericUpDown { Name = "numRangeMax", Location = new Point(290, 234), Size = new Size(80, 21), DecimalPlaces = 2, Maximum = 1000 };

            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(384, 270);
            this.Controls.AddRange(new Control[] { gbxRefer, gbxHeading, lblDraught, numDadcp, lblAngle, numAngle, cbDelBeam, cbBeam, lblDepthSelect, cbDepthSelect, lblRange, numRangeMin, numRangeMax });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemParams";
            this.Text = "SystemParams";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
