namespace FSurvey
{
    partial class SpeedContourForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip cmsAttribute;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedContourForm));
            this.cmsAttribute = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsAttribute.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.MeasureRuler;
            this.plotViewer1.HRulerFormat = "F2";
            this.plotViewer1.HScale = 6.82F;
            this.plotViewer1.IsCursor = true;
            this.plotViewer1.IsGradation = true;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 100F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.RotationMove;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.MeasureRuler;
            this.plotViewer1.VRulerFormat = "F2";
            this.plotViewer1.VScale = 16.6F;
            this.plotViewer1.SizeChanged += new System.EventHandler(this.plotViewer1_SizeChanged);
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsAttribute
            // 
            resources.ApplyResources(this.cmsAttribute, "cmsAttribute");
            this.cmsAttribute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmsAttribute.Name = "cmsAttribute";
            // 
            // tsmProperty
            // 
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // SpeedContourForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "SpeedContourForm";
            this.DockStateChanged += new System.EventHandler(this.SpeedContourForm_DockStateChanged);
            this.Load += new System.EventHandler(this.SpeedContourForm_Load);
            this.Shown += new System.EventHandler(this.SpeedContourForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsAttribute.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
