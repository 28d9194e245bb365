/*
 * Lets a user edit five float thresholds of a ParaSetting in a fixed tool window. The settings
 * constructor loads each value into a numeric box, clamped to that box's range, and GetSetting
 * later copies the boxes back into a caller's ParaSetting, so the form never writes to the object
 * it was given.
 */
using iPCollector.DataStruct;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iPDataProcess.Controls.MDIParam
{
    public class ThreshlodSetting : Form
    {
        private ParaSetting ParaSet;
        private IContainer components;
        private NumericUpDown numWaterMaxVel;
        private NumericUpDown numBtmMaxVel;
        private NumericUpDown numBtmErrVel;
        private NumericUpDown numSpeedErr;
        private NumericUpDown numVerVel;
        private Label label11;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label3;

        public ThreshlodSetting()
        {
            InitializeComponent();
        }

        public ThreshlodSetting(ParaSetting paraSet) : this()
        {
            ParaSet = paraSet;
            numBtmErrVel.Value = Limit(numBtmErrVel, ParaSet.BtmErrVel);
            numVerVel.Value = Limit(numVerVel, ParaSet.MaxVerVel);
            numSpeedErr.Value = Limit(numSpeedErr, ParaSet.MaxErrVel);
            numBtmMaxVel.Value = Limit(numBtmMaxVel, ParaSet.BtmMaxVel);
            numWaterMaxVel.Value = Limit(numWaterMaxVel, ParaSet.WaterMaxVel);
        }

        /// <summary>
        /// Clamps into Minimum..Maximum because setting an out-of-range NumericUpDown Value throws;
        /// with Maximum 10, a stored 12.5 shows as 10. A NaN or infinite float throws
        /// OverflowException in the decimal cast.
        /// </summary>
        private static decimal Limit(NumericUpDown upDown, float value)
        {
            return System.Math.Max(upDown.Minimum, System.Math.Min(upDown.Maximum, (decimal)value));
        }

        /// <summary>
        /// The parameter hides the ParaSet field, so values go only to what the caller passes.
        /// </summary>
        public void GetSetting(ref ParaSetting ParaSet)
        {
            ParaSet.BtmErrVel = (float)numBtmErrVel.Value;
            ParaSet.MaxVerVel = (float)numVerVel.Value;
            ParaSet.MaxErrVel = (float)numSpeedErr.Value;
            ParaSet.BtmMaxVel = (float)numBtmMaxVel.Value;
            ParaSet.WaterMaxVel = (float)numWaterMaxVel.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ThreshlodSetting));
            this.numWaterMaxVel = new NumericUpDown();
            this.numBtmMaxVel = new NumericUpDown();
            this.numBtmErrVel = new NumericUpDown();
            this.numSpeedErr = new NumericUpDown();
            this.numVerVel = new NumericUpDown();
            this.label11 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label3 = new Label();
            ((ISupportInitialize)(this.numWaterMaxVel)).BeginInit();
            ((ISupportInitialize)(this.numBtmMaxVel)).BeginInit();
            ((ISupportInitialize)(this.numBtmErrVel)).BeginInit();
            ((ISupportInitialize)(this.numSpeedErr)).BeginInit();
            ((ISupportInitialize)(this.numVerVel)).BeginInit();
            this.SuspendLayout();
            // 
            // numWaterMaxVel
            // 
            this.numWaterMaxVel.DecimalPlaces = 3;
            resources.ApplyResources(this.numWaterMaxVel, "numWaterMaxVel");
            this.numWaterMaxVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numWaterMaxVel.Name = "numWaterMaxVel";
            // 
            // numBtmMaxVel
            // 
            this.numBtmMaxVel.DecimalPlaces = 3;
            resources.ApplyResources(this.numBtmMaxVel, "numBtmMaxVel");
            this.numBtmMaxVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBtmMaxVel.Name = "numBtmMaxVel";
            // 
            // numBtmErrVel
            // 
            this.numBtmErrVel.DecimalPlaces = 4;
            resources.ApplyResources(this.numBtmErrVel, "numBtmErrVel");
            this.numBtmErrVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBtmErrVel.Name = "numBtmErrVel";
            // 
            // numSpeedErr
            // 
            this.numSpeedErr.DecimalPlaces = 4;
            resources.ApplyResources(this.numSpeedErr, "numSpeedErr");
            this.numSpeedErr.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numSpeedErr.Name = "numSpeedErr";
            // 
            // numVerVel
            // 
            this.numVerVel.DecimalPlaces = 4;
            resources.ApplyResources(this.numVerVel, "numVerVel");
            this.numVerVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numVerVel.Name = "numVerVel";
            this.numVerVel.Value = new decimal(new int[] { 10000, 0, 0, 262144 });
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ThreshlodSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.numWaterMaxVel);
            this.Controls.Add(this.numBtmMaxVel);
            this.Controls.Add(this.numBtmErrVel);
            this.Controls.Add(this.numSpeedErr);
            this.Controls.Add(this.numVerVel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThreshlodSetting";
            ((ISupportInitialize)(this.numWaterMaxVel)).EndInit();
            ((ISupportInitialize)(this.numBtmMaxVel)).EndInit();
            ((ISupportInitialize)(this.numBtmErrVel)).EndInit();
            ((ISupportInitialize)(this.numSpeedErr)).EndInit();
            ((ISupportInitialize)(this.numVerVel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
