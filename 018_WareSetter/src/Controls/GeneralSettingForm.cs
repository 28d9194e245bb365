using System;
using System.Drawing;
using System.Windows.Forms;
using WareSetter.Controls.SETChild;

namespace WareSetter.Controls
{
    /// <summary>
    /// 常规设置窗口：基本设置(语言、热键、文件关联)与属性设置(工程保存路径)两页
    /// </summary>
    public class GeneralSettingForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabSetting;
        private System.Windows.Forms.TabPage tpgBaseSet;
        private System.Windows.Forms.TabPage tpgPropSet;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private BaseSet baseSet;
        private PropSet propSet;

        /// <summary>
        /// 所选语言：0 中文，1 英文(取自基本设置页)
        /// </summary>
        public int LanguageIdx
        {
            // Read from the embedded basic settings page, which InitializeComponent creates, so it
            // is valid from construction on.
            get { return baseSet.LanguageIdx; }
        }

        public GeneralSettingForm()
        {
            this.InitializeComponent();
            // The pages are shown when the dialog loads: Mono's modal loop disables every form already shown.
            Load += (s, e) => { ShowPage(baseSet, tpgBaseSet); ShowPage(propSet, tpgPropSet); };
        }

        /// <summary>
        /// 子设置窗口嵌入到页中
        /// </summary>
        private static void ShowPage(Form page, TabPage tabPage)
        {
            // A form must stop being top level before it can be added to another control's
            // Controls, or Add throws.
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            tabPage.Controls.Add(page);
            // An embedded form stays hidden until shown.
            page.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel close the dialog only through their DialogResult; nothing here copies
        /// values out of the pages, so the caller reads them, e.g. LanguageIdx.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSetting = new System.Windows.Forms.TabControl();
            this.tpgBaseSet = new System.Windows.Forms.TabPage();
            this.tpgPropSet = new System.Windows.Forms.TabPage();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.baseSet = new BaseSet();
            this.propSet = new PropSet();
            this.tabSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSetting
            // 
            this.tabSetting.Controls.Add(this.tpgBaseSet);
            this.tabSetting.Controls.Add(this.tpgPropSet);
            this.tabSetting.Location = new System.Drawing.Point(12, 12);
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.SelectedIndex = 0;
            this.tabSetting.Size = new System.Drawing.Size(460, 300);
            // 
            // tpgBaseSet
            // 
            this.tpgBaseSet.Name = "tpgBaseSet";
            this.tpgBaseSet.Text = "基本设置";
            this.tpgBaseSet.UseVisualStyleBackColor = true;
            // 
            // tpgPropSet
            // 
            this.tpgPropSet.Name = "tpgPropSet";
            this.tpgPropSet.Text = "属性设置";
            this.tpgPropSet.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(316, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GeneralSettingForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralSettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "常规设置";
            this.tabSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
