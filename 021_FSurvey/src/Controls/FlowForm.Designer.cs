namespace FSurvey.Controls
{
    partial class FlowForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FCollector.Controls.PlotViewer pvFlow;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowForm));
            FCollector.Controls.GradientColor gradientColor2 = new FCollector.Controls.GradientColor();
            this.pvFlow = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // pvFlow
            // 
            this.pvFlow.BackColor = System.Drawing.SystemColors.Window;
            this.pvFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvFlow.Checked = false;
            this.pvFlow.CoordMode = FCollector.Controls.CoordModeType.Linear;
            this.pvFlow.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvFlow.CurserPoint")));
            this.pvFlow.DADCP = 0.075F;
            this.pvFlow.Data = null;
            this.pvFlow.DisplayName = "";
            this.pvFlow.Extremum = true;
            this.pvFlow.GradationData = gradientColor2;
            this.pvFlow.HRulerDisplay = FCollector.Controls.HRulerType.Top;
            this.pvFlow.HRulerFormat = "0.00";
            resources.ApplyResources(this.pvFlow, "pvFlow");
            this.pvFlow.HScale = 7.54F;
            this.pvFlow.IsCursor = false;
            this.pvFlow.IsMove = false;
            this.pvFlow.IsToolTip = false;
            this.pvFlow.MaxX = 100F;
            this.pvFlow.MaxY = 10F;
            this.pvFlow.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvFlow.MergeViewer")));
            this.pvFlow.Name = "pvFlow";
            this.pvFlow.PlotMode = FCollector.DataStruct.PlotType.Default;
            this.pvFlow.TabStop = false;
            this.pvFlow.ToolMsgList = null;
            this.pvFlow.VectorColor = System.Drawing.Color.Blue;
            this.pvFlow.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.pvFlow.VRulerFormat = "0.00";
            this.pvFlow.VRulerMarkUnit = "(m)";
            this.pvFlow.VScale = 4.7F;
            this.pvFlow.SizeChanged += new System.EventHandler(this.pvFlow_SizeChanged);
            // 
            // FlowForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvFlow);
            this.DoubleBuffered = true;
            this.Name = "FlowForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlowForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvFlow)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
