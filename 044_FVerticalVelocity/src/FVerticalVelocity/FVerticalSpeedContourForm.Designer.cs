using FCollector.Controls;
namespace FVerticalVelocity
{
    partial class FVerticalSpeedContourForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalSpeedContourForm));
            FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            this.cmsAttribute = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.pvVel = new FCollector.Controls.PlotViewer(this.components);
            this.panFlow = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsAttribute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pvVel)).BeginInit();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Time;
            this.plotViewer1.HRulerFormat = "";
            this.plotViewer1.HScale = 6.88F;
            this.plotViewer1.IsCursor = true;
            this.plotViewer1.IsGradation = true;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 100F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Cursor;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Local;
            this.plotViewer1.VRulerFormat = "";
            this.plotViewer1.VScale = 11.4F;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsAttribute
            // 
            this.cmsAttribute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmsAttribute.Name = "cmsAttribute";
            resources.ApplyResources(this.cmsAttribute, "cmsAttribute");
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // pvVel
            // 
            this.pvVel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pvVel, "pvVel");
            this.pvVel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvVel.Checked = false;
            this.pvVel.CoordMode = FCollector.Controls.CoordModeType.UP;
            this.pvVel.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvVel.CurserPoint")));
            this.pvVel.DADCP = 0.075F;
            this.pvVel.Data = null;
            this.pvVel.DisplayName = "";
            this.pvVel.Extremum = true;
            this.pvVel.GradationData = gradientColor1;
            this.pvVel.HRulerDisplay = FCollector.Controls.HRulerType.Time;
            this.pvVel.HRulerFormat = "";
            this.pvVel.HScale = 1F;
            this.pvVel.IsCursor = false;
            this.pvVel.IsMove = false;
            this.pvVel.IsToolTip = true;
            this.pvVel.MaxX = 0F;
            this.pvVel.MaxY = 0F;
            this.pvVel.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvVel.MergeViewer")));
            this.pvVel.Name = "pvVel";
            this.pvVel.PlotMode = FCollector.DataStruct.PlotType.XY;
            this.pvVel.TabStop = false;
            this.pvVel.ToolMsgList = null;
            this.pvVel.VectorColor = System.Drawing.Color.Blue;
            this.pvVel.VRulerDisplay = FCollector.Controls.VRulerType.Local;
            this.pvVel.VRulerFormat = "";
            this.pvVel.VRulerMarkUnit = "";
            this.pvVel.VScale = 1F;
            // 
            // panFlow
            // 
            this.panFlow.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panFlow, "panFlow");
            this.panFlow.Name = "panFlow";
            // 
            // FVerticalSpeedContourForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.pvVel);
            this.Controls.Add(this.panFlow);
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FVerticalSpeedContourForm";
            this.DockStateChanged += new System.EventHandler(this.FVerticalSpeedContourForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalSpeedContourForm_FormClosing);
            this.Shown += new System.EventHandler(this.FVerticalSpeedContourForm_Shown);
            this.Controls.SetChildIndex(this.panFlow, 0);
            this.Controls.SetChildIndex(this.pvVel, 0);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsAttribute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pvVel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsAttribute;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        protected FCollector.Controls.PlotViewer pvVel;
        private System.Windows.Forms.Panel panFlow;
    }
}
