namespace FSurvey
{
    partial class SpeedProfileForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedProfileForm));
            this.cmdProperty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmdProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.TopoutByLineUnit;
            this.plotViewer1.HScale = 99F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 2F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.MinX = -2F;
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.MouseRegionParameter;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Fliperight;
            this.plotViewer1.VRulerFormat = "F0";
            this.plotViewer1.VScale = 27F;
            this.plotViewer1.SizeChanged += new System.EventHandler(this.plotViewer1_SizeChanged);
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmdProperty
            // 
            resources.ApplyResources(this.cmdProperty, "cmdProperty");
            this.cmdProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmdProperty.Name = "cmdProperty";
            // 
            // tsmProperty
            // 
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // SpeedProfileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "SpeedProfileForm";
            this.DockStateChanged += new System.EventHandler(this.SpeedProfileForm_DockStateChanged);
            this.Shown += new System.EventHandler(this.SpeedProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmdProperty.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ContextMenuStrip cmdProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;

    }
}
