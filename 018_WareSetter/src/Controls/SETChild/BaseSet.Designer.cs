namespace WareSetter.Controls.SETChild
{
    partial class BaseSet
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSet));
            this.rdbCNLanguage = new System.Windows.Forms.RadioButton();
            this.rdbENLanguage = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbDefultLanguage = new System.Windows.Forms.RadioButton();
            this.pbxKeyTips = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxFileAssociate = new System.Windows.Forms.CheckBox();
            this.ttsInfo = new System.Windows.Forms.ToolTip(this.components);
            this.cbxHotKey = new System.Windows.Forms.CheckBox();
            this.cbxRunCheck = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKeyTips)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbCNLanguage
            // 
            resources.ApplyResources(this.rdbCNLanguage, "rdbCNLanguage");
            this.rdbCNLanguage.Name = "rdbCNLanguage";
            this.rdbCNLanguage.TabStop = true;
            this.ttsInfo.SetToolTip(this.rdbCNLanguage, resources.GetString("rdbCNLanguage.ToolTip"));
            this.rdbCNLanguage.UseVisualStyleBackColor = true;
            this.rdbCNLanguage.Click += new System.EventHandler(this.Language_Setting);
            // 
            // rdbENLanguage
            // 
            resources.ApplyResources(this.rdbENLanguage, "rdbENLanguage");
            this.rdbENLanguage.Name = "rdbENLanguage";
            this.rdbENLanguage.TabStop = true;
            this.ttsInfo.SetToolTip(this.rdbENLanguage, resources.GetString("rdbENLanguage.ToolTip"));
            this.rdbENLanguage.UseVisualStyleBackColor = true;
            this.rdbENLanguage.Click += new System.EventHandler(this.Language_Setting);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rdbDefultLanguage);
            this.panel1.Controls.Add(this.rdbCNLanguage);
            this.panel1.Controls.Add(this.rdbENLanguage);
            this.panel1.Name = "panel1";
            this.ttsInfo.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // rdbDefultLanguage
            // 
            resources.ApplyResources(this.rdbDefultLanguage, "rdbDefultLanguage");
            this.rdbDefultLanguage.Name = "rdbDefultLanguage";
            this.rdbDefultLanguage.TabStop = true;
            this.ttsInfo.SetToolTip(this.rdbDefultLanguage, resources.GetString("rdbDefultLanguage.ToolTip"));
            this.rdbDefultLanguage.UseVisualStyleBackColor = true;
            this.rdbDefultLanguage.Click += new System.EventHandler(this.Language_Setting);
            // 
            // pbxKeyTips
            // 
            resources.ApplyResources(this.pbxKeyTips, "pbxKeyTips");
            this.pbxKeyTips.BackgroundImage = global::WareSetter.Properties.Resources.helpLogo;
            this.pbxKeyTips.InitialImage = global::WareSetter.Properties.Resources.helpLogo;
            this.pbxKeyTips.Name = "pbxKeyTips";
            this.pbxKeyTips.TabStop = false;
            this.ttsInfo.SetToolTip(this.pbxKeyTips, resources.GetString("pbxKeyTips.ToolTip"));
            this.pbxKeyTips.MouseHover += new System.EventHandler(this.pbxKeyTips_MouseHover);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.ttsInfo.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // cbxFileAssociate
            // 
            resources.ApplyResources(this.cbxFileAssociate, "cbxFileAssociate");
            this.cbxFileAssociate.Name = "cbxFileAssociate";
            this.ttsInfo.SetToolTip(this.cbxFileAssociate, resources.GetString("cbxFileAssociate.ToolTip"));
            this.cbxFileAssociate.UseVisualStyleBackColor = true;
            this.cbxFileAssociate.Click += new System.EventHandler(this.FileAssociate_Setting);
            // 
            // cbxHotKey
            // 
            resources.ApplyResources(this.cbxHotKey, "cbxHotKey");
            this.cbxHotKey.Name = "cbxHotKey";
            this.ttsInfo.SetToolTip(this.cbxHotKey, resources.GetString("cbxHotKey.ToolTip"));
            this.cbxHotKey.UseVisualStyleBackColor = true;
            this.cbxHotKey.Click += new System.EventHandler(this.HotKey_Setting);
            // 
            // cbxRunCheck
            // 
            resources.ApplyResources(this.cbxRunCheck, "cbxRunCheck");
            this.cbxRunCheck.Name = "cbxRunCheck";
            this.ttsInfo.SetToolTip(this.cbxRunCheck, resources.GetString("cbxRunCheck.ToolTip"));
            this.cbxRunCheck.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.ttsInfo.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.BackColor = System.Drawing.SystemColors.Control;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2")});
            this.comboBox1.Name = "comboBox1";
            this.ttsInfo.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            // 
            // BaseSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxRunCheck);
            this.Controls.Add(this.pbxKeyTips);
            this.Controls.Add(this.cbxHotKey);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxFileAssociate);
            this.Name = "BaseSet";
            this.ShowIcon = false;
            this.ttsInfo.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.BaseSet_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKeyTips)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbCNLanguage;
        private System.Windows.Forms.RadioButton rdbENLanguage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbxKeyTips;
        private System.Windows.Forms.CheckBox cbxFileAssociate;
        private System.Windows.Forms.ToolTip ttsInfo;
        private System.Windows.Forms.CheckBox cbxHotKey;
        private System.Windows.Forms.CheckBox cbxRunCheck;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton rdbDefultLanguage;
    }
}
