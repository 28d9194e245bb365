namespace FVerticalVelocity
{
    partial class FVerticalProjectInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalProjectInfo));
            this.projectTreeView = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newLine = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLine1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDataSegment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOperaReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMBDetect = new System.Windows.Forms.ToolStripMenuItem();
            this.tspTop = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.newProject = new System.Windows.Forms.ToolStripButton();
            this.tsbDelLine = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectTreeView
            // 
            this.projectTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.projectTreeView, "projectTreeView");
            this.projectTreeView.ForeColor = System.Drawing.Color.Black;
            this.projectTreeView.HotTracking = true;
            this.projectTreeView.LineColor = System.Drawing.Color.Black;
            this.projectTreeView.Name = "projectTreeView";
            this.projectTreeView.ContextMenuStripChanged += new System.EventHandler(this.projectTreeView_ContextMenuStripChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLine,
            this.deleteLine,
            this.deleteLine1,
            this.tsmDataSegment,
            this.tsmSaveAs,
            this.tsmAverage,
            this.tsmOperaReset,
            this.tsmiMBDetect});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // newLine
            // 
            resources.ApplyResources(this.newLine, "newLine");
            this.newLine.Name = "newLine";
            // 
            // deleteLine
            // 
            resources.ApplyResources(this.deleteLine, "deleteLine");
            this.deleteLine.Name = "deleteLine";
            this.deleteLine.Click += new System.EventHandler(this.deleteLine_Click);
            // 
            // deleteLine1
            // 
            this.deleteLine1.Name = "deleteLine1";
            resources.ApplyResources(this.deleteLine1, "deleteLine1");
            this.deleteLine1.Click += new System.EventHandler(this.deleteLine_Click);
            // 
            // tsmDataSegment
            // 
            this.tsmDataSegment.Name = "tsmDataSegment";
            resources.ApplyResources(this.tsmDataSegment, "tsmDataSegment");
            // 
            // tsmSaveAs
            // 
            this.tsmSaveAs.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsmSaveAs.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.tsmSaveAs.Name = "tsmSaveAs";
            resources.ApplyResources(this.tsmSaveAs, "tsmSaveAs");
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmSaveAs_Click);
            // 
            // tsmAverage
            // 
            this.tsmAverage.Name = "tsmAverage";
            resources.ApplyResources(this.tsmAverage, "tsmAverage");
            this.tsmAverage.Click += new System.EventHandler(this.tsmAverage_Click);
            // 
            // tsmOperaReset
            // 
            this.tsmOperaReset.Name = "tsmOperaReset";
            resources.ApplyResources(this.tsmOperaReset, "tsmOperaReset");
            this.tsmOperaReset.Click += new System.EventHandler(this.tsmOperaReset_Click);
            // 
            // tsmiMBDetect
            // 
            this.tsmiMBDetect.Name = "tsmiMBDetect";
            resources.ApplyResources(this.tsmiMBDetect, "tsmiMBDetect");
            this.tsmiMBDetect.Click += new System.EventHandler(this.tsmiMBDetect_Click);
            // 
            // tspTop
            // 
            resources.ApplyResources(this.tspTop, "tspTop");
            this.tspTop.Controls.Add(this.toolStrip1);
            this.tspTop.Name = "tspTop";
            this.tspTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspTop.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsnOpenProject,
            this.newProject,
            this.tsbDelLine});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsnOpenProject
            // 
            this.tsnOpenProject.AutoToolTip = false;
            this.tsnOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsnOpenProject.Image = global::FVerticalVelocity.Properties.Resources.open;
            this.tsnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(this.tsnOpenProject, "tsnOpenProject");
            this.tsnOpenProject.Name = "tsnOpenProject";
            // 
            // newProject
            // 
            this.newProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newProject.Image = global::FVerticalVelocity.Properties.Resources.newsurvey;
            this.newProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(this.newProject, "newProject");
            this.newProject.Name = "newProject";
            this.newProject.Click += new System.EventHandler(this.newProject_Click);
            // 
            // tsbDelLine
            // 
            this.tsbDelLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelLine.Image = global::FVerticalVelocity.Properties.Resources.delete;
            this.tsbDelLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelLine.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.tsbDelLine.Name = "tsbDelLine";
            resources.ApplyResources(this.tsbDelLine, "tsbDelLine");
            this.tsbDelLine.Click += new System.EventHandler(this.deleteLine_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
            // 
            // FVerticalProjectInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tspTop);
            this.Controls.Add(this.projectTreeView);
            this.DoubleBuffered = true;
            this.Name = "FVerticalProjectInfo";
            this.UseSystemMenu = false;
            this.contextMenuStrip1.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.tspTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStripPanel tspTop;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        public System.Windows.Forms.ToolStripButton newProject;
        private System.Windows.Forms.ToolStripButton tsbDelLine;
        private System.Windows.Forms.ToolStripMenuItem tsmDataSegment;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveAs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newLine;
        private System.Windows.Forms.ToolStripMenuItem deleteLine1;
        private System.Windows.Forms.ToolStripMenuItem deleteLine;
        private System.Windows.Forms.ToolStripMenuItem tsmAverage;
        private System.Windows.Forms.ToolStripMenuItem tsmOperaReset;
        public System.Windows.Forms.ToolStripButton tsnOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiMBDetect;
    }
}
