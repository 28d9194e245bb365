namespace FVerticalVelocity
{
    partial class FVerticalProfileForm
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

        #region 代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalProfileForm));
            this.cmsDataType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tslEcho = new System.Windows.Forms.ToolStripMenuItem();
            this.tslCorr = new System.Windows.Forms.ToolStripMenuItem();
            this.tslBeamSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBtmFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsDataType.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Position2;
            this.plotViewer1.HRulerFormat = "0.0";
            this.plotViewer1.HScale = 1.458824F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 255F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.MeasureMode;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Position1;
            this.plotViewer1.VRulerFormat = "0.0";
            this.plotViewer1.VScale = 23.2F;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsDataType
            // 
            this.cmsDataType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslEcho,
            this.tslCorr,
            this.tslBeamSpeed,
            this.tsmiBtmFilter,
            this.tsmProperty});
            this.cmsDataType.Name = "cmsDataType";
           
            resources.ApplyResources(this.cmsDataType, "cmsDataType");
            // 
            // tslEcho
            // 
            
            this.tslEcho.Name = "tslEcho";
            resources.ApplyResources(this.tslEcho, "tslEcho");
            this.tslEcho.Click += new System.EventHandler(this.tslEcho_Click);
            // 
            // tslCorr
            // 
            
            this.tslCorr.Name = "tslCorr";
            resources.ApplyResources(this.tslCorr, "tslCorr");
            this.tslCorr.Click += new System.EventHandler(this.tslCorr_Click);
            // 
            // tslBeamSpeed
            // 
            
            this.tslBeamSpeed.Name = "tslBeamSpeed";
            resources.ApplyResources(this.tslBeamSpeed, "tslBeamSpeed");
            this.tslBeamSpeed.Click += new System.EventHandler(this.tslBeamSpeed_Click);
            // 
            // tsmiBtmFilter
            // 

            this.tsmiBtmFilter.Name = "tsmiBtmFilter";
            resources.ApplyResources(this.tsmiBtmFilter, "tsmiBtmFilter");
            this.tsmiBtmFilter.Click += new System.EventHandler(this.tsmiBtmFilter_Click);
            // 
            // tsmProperty
            // 
          
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);

            // 
            // FSslFlowVelocityViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FSslFlowVelocityViewer";
            this.DockStateChanged += new System.EventHandler(this.FVerticalProfileForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalProfileForm_FormClosing);
            this.Shown += new System.EventHandler(this.FVerticalProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsDataType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsDataType;
        private System.Windows.Forms.ToolStripMenuItem tslEcho;
        private System.Windows.Forms.ToolStripMenuItem tslCorr;
        private System.Windows.Forms.ToolStripMenuItem tslBeamSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmiBtmFilter;
    }
}
