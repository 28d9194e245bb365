/*
 * A dialog for choosing a minimum and maximum for a color gradation, or for going back to the
 * original range, reports the choice to subscribers through ColorChange. OK and Apply share the
 * same logic: if the check box is ticked they raise the event with recover set to true and reset
 * the spinners to oriMin and oriMax; otherwise they check that min is below max, store the values
 * in curMin and curMax, and raise the event with recover set to false. OK and Cancel hide the form
 * rather than close it, so the instance and its fields stay available for the next showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    public class GradationForm : Form
    {
        /// <summary>
        /// When recover is true, the receiver gets curMin and curMax as arguments, not the original
        /// values.
        /// </summary>
        public delegate void ColorChangedEventHandler(float min, float max, bool recover);
      
        float oriMin;
        float oriMax;
        /// <summary>
        /// Holds the last range that passed the check; the spinners fall back to it when a new
        /// entry is rejected.
        /// </summary>
        float curMin;
        float curMax;
        public event ColorChangedEventHandler ColorChange;

        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private NumericUpDown numMax;
        private NumericUpDown numMin;
        private CheckBox cbOriginal;
        public Button btApply;
        public Button btCancel;
        public Button btOK;
        
        public GradationForm()
        {
            InitializeComponent();
        }
        
        private void btOK_Click(object sender, EventArgs e)
        {
            if (this.cbOriginal.Checked)
            {
                if (ColorChange != null)
                    ColorChange(curMin, curMax, true);
                numMin.Value = (decimal)oriMin;
                numMax.Value = (decimal)oriMax;
                this.Hide();
            }
            else
            {
                // Equal values are rejected too: min 5 and max 5 shows the message, puts the
                // spinners back to curMin and curMax, and raises no event.
                if ((float.Parse(numMin.Text) >= float.Parse(numMax.Text)))
                {
                    MessageBox.Show(Properties.Resources.strRange);
                    numMin.Value = (decimal)curMin;
                    numMax.Value = (decimal)curMax;
                    return;
                }
                // Stored only after the check passes, so a rejected entry never replaces the last
                // good range.
                curMin = float.Parse(numMin.Text);
                curMax = float.Parse(numMax.Text);
                if (ColorChange != null)
                    ColorChange(curMin, curMax, false);
                this.Hide();
            }
        }

        /// <summary>
        /// While recovery is chosen, the spinners are locked, since their values are ignored in
        /// that case.
        /// </summary>
        private void cbOriginal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbOriginal.Checked)
            {
                this.numMin.Enabled = false;
                this.numMax.Enabled = false;
            }
            else
            {
                this.numMin.Enabled = true;
                this.numMax.Enabled = true;
            }
        }

        /// <summary>
        /// Load runs only on the first showing, so after a Hide the spinners keep whatever they
        /// last held.
        /// </summary>
        private void GradationForm_Load(object sender, EventArgs e)
        {
            numMin.Value = (decimal)this.curMin;
            numMax.Value = (decimal)this.curMax;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Same as OK except that the form stays open after a change is applied.
        /// </summary>
        public void btApply_Click(object sender, EventArgs e)
        {
            if (this.cbOriginal.Checked)
            {
                if (ColorChange != null)
                    ColorChange(curMin, curMax, true);
                numMin.Value = (decimal)oriMin;
                numMax.Value = (decimal)oriMax;
                return;
            }
            else
            {
                if ((float.Parse(numMin.Text) >= float.Parse(numMax.Text)))
                {
                    MessageBox.Show(Properties.Resources.strRange);
                    numMin.Value = (decimal)curMin;
                    numMax.Value = (decimal)curMax;
                    return;
                }
                curMin = float.Parse(numMin.Text);
                curMax = float.Parse(numMax.Text);
                if (ColorChange != null)
                    ColorChange(curMin, curMax, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GradationForm));
            this.btOK = new Button();
            this.groupBox1 = new GroupBox();
            this.numMax = new NumericUpDown();
            this.numMin = new NumericUpDown();
            this.cbOriginal = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btCancel = new Button();
            this.btApply = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.numMax).BeginInit();
            ((ISupportInitialize)this.numMin).BeginInit();
            this.SuspendLayout();
            // btOK
            this.btOK.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // groupBox1
            this.groupBox1.Controls.Add(this.numMax);
            this.groupBox1.Controls.Add(this.numMin);
            this.groupBox1.Controls.Add(this.cbOriginal);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // numMax
            this.numMax.DecimalPlaces = 2;
            resources.ApplyResources(this.numMax, "numMax");
            this.numMax.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.numMax.Name = "numMax";
            // numMin
            this.numMin.DecimalPlaces = 2;
            resources.ApplyResources(this.numMin, "numMin");
            this.numMin.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.numMin.Name = "numMin";
            // cbOriginal
            resources.ApplyResources(this.cbOriginal, "cbOriginal");
            this.cbOriginal.Name = "cbOriginal";
            this.cbOriginal.UseVisualStyleBackColor = true;
            this.cbOriginal.CheckedChanged += new EventHandler(this.cbOriginal_CheckedChanged);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // btCancel
            this.btCancel.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // btApply
            this.btApply.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = false;
            this.btApply.Click += new EventHandler(this.btApply_Click);
            // GradationForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "GradationForm";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.GradationForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.numMax).EndInit();
            ((ISupportInitialize)this.numMin).EndInit();
            this.ResumeLayout(false);
        }
    }
}
