using System;
using System.Drawing;
using System.Windows.Forms;

namespace ParamManager
{
    partial class CommandPreView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandPreView));
            this.FixedParams = new System.Windows.Forms.ListBox();
            this.UserCommand = new System.Windows.Forms.RichTextBox();
            this.btnGetUserCMD = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEditOrSave = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FixedParams
            // 
            this.FixedParams.BackColor = System.Drawing.Color.White;
            this.FixedParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.FixedParams, "FixedParams");
            this.FixedParams.FormattingEnabled = true;
            this.FixedParams.Name = "FixedParams";
            // 
            // UserCommand
            // 
            this.UserCommand.BackColor = System.Drawing.Color.White;
            this.UserCommand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.UserCommand, "UserCommand");
            this.UserCommand.Name = "UserCommand";
            // 
            // btnGetUserCMD
            // 
            resources.ApplyResources(this.btnGetUserCMD, "btnGetUserCMD");
            this.btnGetUserCMD.Name = "btnGetUserCMD";
            this.btnGetUserCMD.UseVisualStyleBackColor = true;
            this.btnGetUserCMD.Click += new System.EventHandler(this.btnGetUserCMD_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnEditOrSave
            // 
            resources.ApplyResources(this.btnEditOrSave, "btnEditOrSave");
            this.btnEditOrSave.Name = "btnEditOrSave";
            this.btnEditOrSave.UseVisualStyleBackColor = true;
            this.btnEditOrSave.Click += new System.EventHandler(this.btnEditOrSave_Click);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // CommandPreView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnEditOrSave);
            this.Controls.Add(this.btnGetUserCMD);
            this.Controls.Add(this.UserCommand);
            this.Controls.Add(this.FixedParams);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CommandPreView";
            this.ResumeLayout(false);
        }

        #endregion

        public Button btnGetUserCMD;
        private RichTextBox UserCommand;
        private ListBox FixedParams;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        public Button btnEditOrSave;
        public Button btnDefault;
    }
}
