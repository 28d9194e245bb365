/*
 * A WinForms user control for editing the left and right counts and intervals of a ParalleLine
 * object. The constructor builds the layout, copies the object's current values into four
 * spinners, and colors the panel with the shared theme. Each spinner's ValueChanged handler writes
 * its value straight back into that same object, so the caller's instance changes as the user
 * edits.
 */
namespace PlanLine.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class UcParalleLineParameter : UserControl
    {
        private PlanLine.FunctionClass.ParalleLine paralleLine = new PlanLine.FunctionClass.ParalleLine();
        private IContainer components;
        private Panel panel1;
        private Label label6;
        private Label label4;
        private Label label5;
        private Label label1;
        private NumericUpDown nudRightCount;
        private NumericUpDown nudRightInterval;
        private NumericUpDown nudLeftInterval;
        private NumericUpDown nudLeftCount;
        private Label label3;
        private Label label2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UcParalleLineParameter(PlanLine.FunctionClass.ParalleLine pl)
        {
            this.InitializeComponent();
            // This runs after InitializeComponent, whose default values fire the handlers, so
            // those defaults go to the initializer's instance and not to pl.
            this.paralleLine = pl;
            // Setting Value fires the handler, which writes the same value back into pl. A value
            // outside the spinner's Minimum–Maximum range (1 to 1000 for the intervals) throws
            // here.
            this.nudLeftInterval.Value = (decimal)this.paralleLine.ParalleLeftInterval;
            this.nudRightInterval.Value = (decimal)this.paralleLine.ParalleRightInterval;
            this.nudRightCount.Value = paralleLine.ParalleRightCount;
            this.nudLeftCount.Value = paralleLine.ParalleLeftCount;
            this.panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            // Only the panel's direct children are visited, so only its labels and spinners get
            // the theme colors.
            foreach (Control control in this.panel1.Controls)
            {
                if (control is Label)
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
                if (control is NumericUpDown)
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void nudLeftCount_ValueChanged(object sender, EventArgs e)
        {
            // The (int) cast drops any fractional part of the decimal.
            this.paralleLine.ParalleLeftCount = (int)this.nudLeftCount.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void nudRightCount_ValueChanged(object sender, EventArgs e)
        {
            this.paralleLine.ParalleRightCount = (int)this.nudRightCount.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void nudLeftInterval_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is converted back to double, which may round a value that has two
            // decimal places.
            this.paralleLine.ParalleLeftInterval = (double)this.nudLeftInterval.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void nudRightInterval_ValueChanged(object sender, EventArgs e)
        {
            this.paralleLine.ParalleRightInterval = (double)this.nudRightInterval.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UcParalleLineParameter));
            this.panel1 = new Panel();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.nudRightCount = new NumericUpDown();
            this.nudRightInterval = new NumericUpDown();
            this.nudLeftInterval = new NumericUpDown();
            this.nudLeftCount = new NumericUpDown();
            this.label3 = new Label();
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            this.nudRightCount.BeginInit();
            this.nudRightInterval.BeginInit();
            this.nudLeftInterval.BeginInit();
            this.nudLeftCount.BeginInit();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.nudRightCount);
            this.panel1.Controls.Add(this.nudRightInterval);
            this.panel1.Controls.Add(this.nudLeftInterval);
            this.panel1.Controls.Add(this.nudLeftCount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.nudRightCount, "nudRightCount");
            this.nudRightCount.Name = "nudRightCount";
            this.nudRightCount.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudRightCount.ValueChanged += new System.EventHandler(this.nudRightCount_ValueChanged);
            this.nudRightInterval.DecimalPlaces = 2;
            resources.ApplyResources(this.nudRightInterval, "nudRightInterval");
            this.nudRightInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudRightInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRightInterval.Name = "nudRightInterval";
            this.nudRightInterval.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudRightInterval.ValueChanged += new System.EventHandler(this.nudRightInterval_ValueChanged);
            this.nudLeftInterval.DecimalPlaces = 2;
            resources.ApplyResources(this.nudLeftInterval, "nudLeftInterval");
            this.nudLeftInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLeftInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLeftInterval.Name = "nudLeftInterval";
            this.nudLeftInterval.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudLeftInterval.ValueChanged += new System.EventHandler(this.nudLeftInterval_ValueChanged);
            resources.ApplyResources(this.nudLeftCount, "nudLeftCount");
            this.nudLeftCount.Name = "nudLeftCount";
            this.nudLeftCount.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudLeftCount.ValueChanged += new System.EventHandler(this.nudLeftCount_ValueChanged);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.panel1);
            base.Name = "UcParalleLineParameter";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.nudRightCount.EndInit();
            this.nudRightInterval.EndInit();
            this.nudLeftInterval.EndInit();
            this.nudLeftCount.EndInit();
            base.ResumeLayout(false);
        }
    }
}
