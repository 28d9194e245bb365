namespace Survey.Controls
{
    partial class PlanDrawForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanDrawForm));
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.tbxLineName = new System.Windows.Forms.TextBox();
            this.cbxDrawMode = new System.Windows.Forms.ComboBox();
            this.lblNunberTxt = new System.Windows.Forms.Label();
            this.dgvMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModiy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLineNum = new System.Windows.Forms.Label();
            this.btnCoordLib = new System.Windows.Forms.Button();
            this.dgvMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleDescription = null;
            this.btnDelete.AccessibleName = null;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackgroundImage = null;
            this.btnDelete.Font = null;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblName
            // 
            this.lblName.AccessibleDescription = null;
            this.lblName.AccessibleName = null;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Font = null;
            this.lblName.Name = "lblName";
            // 
            // tbxLineName
            // 
            this.tbxLineName.AccessibleDescription = null;
            this.tbxLineName.AccessibleName = null;
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            this.tbxLineName.BackgroundImage = null;
            this.tbxLineName.Font = null;
            this.tbxLineName.Name = "tbxLineName";
            // 
            // cbxDrawMode
            // 
            this.cbxDrawMode.AccessibleDescription = null;
            this.cbxDrawMode.AccessibleName = null;
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            this.cbxDrawMode.BackgroundImage = null;
            this.cbxDrawMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDrawMode.Font = null;
            this.cbxDrawMode.FormattingEnabled = true;
            this.cbxDrawMode.Items.AddRange(new object[] {
            resources.GetString("cbxDrawMode.Items"),
            resources.GetString("cbxDrawMode.Items1")});
            this.cbxDrawMode.Name = "cbxDrawMode";
            // 
            // lblNunberTxt
            // 
            this.lblNunberTxt.AccessibleDescription = null;
            this.lblNunberTxt.AccessibleName = null;
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            this.lblNunberTxt.Font = null;
            this.lblNunberTxt.Name = "lblNunberTxt";
            // 
            // dgvMenu
            // 
            this.dgvMenu.AccessibleDescription = null;
            this.dgvMenu.AccessibleName = null;
            resources.ApplyResources(this.dgvMenu, "dgvMenu");
            this.dgvMenu.BackgroundImage = null;
            this.dgvMenu.Font = null;
            this.dgvMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDelete,
            this.tsmiModiy,
            this.tsmiInsert});
            this.dgvMenu.Name = "dgvMenu";
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.AccessibleDescription = null;
            this.tsmiDelete.AccessibleName = null;
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.BackgroundImage = null;
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.ShortcutKeyDisplayString = null;
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // tsmiModiy
            // 
            this.tsmiModiy.AccessibleDescription = null;
            this.tsmiModiy.AccessibleName = null;
            resources.ApplyResources(this.tsmiModiy, "tsmiModiy");
            this.tsmiModiy.BackgroundImage = null;
            this.tsmiModiy.Name = "tsmiModiy";
            this.tsmiModiy.ShortcutKeyDisplayString = null;
            this.tsmiModiy.Click += new System.EventHandler(this.tsmiModiy_Click);
            // 
            // tsmiInsert
            // 
            this.tsmiInsert.AccessibleDescription = null;
            this.tsmiInsert.AccessibleName = null;
            resources.ApplyResources(this.tsmiInsert, "tsmiInsert");
            this.tsmiInsert.BackgroundImage = null;
            this.tsmiInsert.Name = "tsmiInsert";
            this.tsmiInsert.ShortcutKeyDisplayString = null;
            this.tsmiInsert.Click += new System.EventHandler(this.tsmiInsert_Click);
            // 
            // lblLineNum
            // 
            this.lblLineNum.AccessibleDescription = null;
            this.lblLineNum.AccessibleName = null;
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            this.lblLineNum.Font = null;
            this.lblLineNum.Name = "lblLineNum";
            // 
            // btnCoordLib
            // 
            this.btnCoordLib.AccessibleDescription = null;
            this.btnCoordLib.AccessibleName = null;
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            this.btnCoordLib.BackgroundImage = null;
            this.btnCoordLib.Font = null;
            this.btnCoordLib.Name = "btnCoordLib";
            this.btnCoordLib.UseVisualStyleBackColor = true;
            this.btnCoordLib.Click += new System.EventHandler(this.btnCoordLib_Click);
            // 
            // PlanDrawForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCoordLib);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblLineNum);
            this.Controls.Add(this.tbxLineName);
            this.Controls.Add(this.cbxDrawMode);
            this.Controls.Add(this.lblNunberTxt);
            this.Icon = null;
            this.Name = "PlanDrawForm";
            this.ShowIcon = false;
            this.dgvMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected System.Windows.Forms.Button btnDelete;
        protected System.Windows.Forms.Label lblName;
        protected System.Windows.Forms.TextBox tbxLineName;
        protected System.Windows.Forms.ComboBox cbxDrawMode;
        protected System.Windows.Forms.Label lblNunberTxt;
        protected System.Windows.Forms.Label lblLineNum;
        protected System.Windows.Forms.Button btnCoordLib;
        protected System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        protected System.Windows.Forms.ToolStripMenuItem tsmiInsert;
        protected System.Windows.Forms.ToolStripMenuItem tsmiModiy;
        protected System.Windows.Forms.ContextMenuStrip dgvMenu;
    }
}
