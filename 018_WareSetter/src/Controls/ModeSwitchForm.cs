/*
 * Shows a small dialog that lets the user switch a developer-mode flag on or off and reports the
 * chosen value through CurSet. On load, the check box and CurSet take the value of
 * FCollector.DataStruct.iFlowWareSetting.DeveloperMode. After that, CurSet changes either through
 * the DeveloperKey dialog, when turning the mode on, or through CheckedChanged. The form does not
 * write the setting itself, and closing always yields DialogResult.OK, so a caller reads CurSet
 * and compares it with the setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WareSetter.Controls.SETChild;
using System.Runtime.CompilerServices;

namespace WareSetter.Controls
{
    /// <summary>
    /// 开发模式切换窗口
    /// </summary>
    public class ModeSwitchForm : Form
    {
        /// <summary>
        /// Value the caller reads after the dialog closes; it starts as the saved setting and then
        /// follows the check box or a granted key.
        /// </summary>
        public bool CurSet { get { return curSet; } }
        private bool curSet = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbxDeveloperMode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblTips;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModeSwitchForm()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeveloperMode_Load(object sender, System.EventArgs e)
        {
            // When the saved value is true, assigning Checked here raises CheckedChanged, which
            // clears lblTips; the green text below is set afterwards so that clearing does not
            // wipe it.
            this.cbxDeveloperMode.Checked = FCollector.DataStruct.iFlowWareSetting.DeveloperMode;
            this.curSet = FCollector.DataStruct.iFlowWareSetting.DeveloperMode;

            if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
            {
                this.lblTips.Text = WareSetter.Properties.Resources.strOnDevelopMode;
                this.lblTips.ForeColor = System.Drawing.Color.Green;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxDeveloperMode_MouseDown(object sender, MouseEventArgs e)
        {
            // In the four survey states listed below, a message is shown and this handler stops
            // before the key dialog is offered.
            switch ((FCollector.DataStruct.IFlowSys.IFowTask).SurveyStatus)
            {
                case FCollector.Functions.SurveyStatusType.Idle:
                case FCollector.Functions.SurveyStatusType.Preview:
                case FCollector.Functions.SurveyStatusType.Aiming:
                case FCollector.Functions.SurveyStatusType.Gathering:
                    MessageBox.Show(WareSetter.Properties.Resources.strUnSupportChange);
                    return;

            }
            // MouseDown fires before the click toggles the box, so an unchecked box here means the
            // user is turning the mode on. CurSet becomes true only when DeveloperKey returns OK
            // with ACCESS set, and the form then closes at once.
            if (!this.cbxDeveloperMode.Checked)
            {
                using (DeveloperKey developerKey = new DeveloperKey())
                {
                    if (developerKey.ShowDialog() == DialogResult.OK && developerKey.ACCESS)
                    {
                        this.curSet = true;
                        this.Close();
                    }
                }
                return;
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxDeveloperMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Tips are cleared when the box matches the saved setting and shown in red when it
            // differs; for example, saved true with the box unchecked shows the close tip.
            if (this.cbxDeveloperMode.Checked == FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
            {
                this.lblTips.Text = "";
            }
            else
            {
                this.lblTips.ForeColor = System.Drawing.Color.Red;
                this.lblTips.Text = WareSetter.Properties.Resources.strCloseTips;
            }
            // CurSet follows the box, so unchecking it is enough to report the mode as off.
            this.curSet = this.cbxDeveloperMode.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeveloperMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path, including the title-bar button, reports OK, so DialogResult alone
            // does not tell whether anything changed.
            this.DialogResult = DialogResult.OK;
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
            ComponentResourceManager m = new ComponentResourceManager(typeof(WareSetter.Controls.ModeSwitchForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDeveloperMode = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            m.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblTips);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbxDeveloperMode);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblTips
            // 
            m.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Name = "lblTips";
            // 
            // label1
            // 
            m.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbxDeveloperMode
            // 
            m.ApplyResources(this.cbxDeveloperMode, "cbxDeveloperMode");
            this.cbxDeveloperMode.CheckedChanged += new System.EventHandler(this.cbxDeveloperMode_CheckedChanged);
            this.cbxDeveloperMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbxDeveloperMode_MouseDown);
            this.cbxDeveloperMode.Name = "cbxDeveloperMode";
            this.cbxDeveloperMode.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            m.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ModeSwitchForm
            // 
            m.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModeSwitchForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeveloperMode_FormClosing);
            this.Load += new System.EventHandler(this.DeveloperMode_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
