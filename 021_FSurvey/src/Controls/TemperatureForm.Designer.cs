namespace FSurvey.Controls
{
    partial class TemperatureForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperatureForm));
            FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            FCollector.Controls.GradientColor gradientColor2 = new FCollector.Controls.GradientColor();
            this.pvCompass = new FCollector.Controls.PlotViewer(this.components);
            this.pvTemperature = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvCompass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pvTemperature)).BeginInit();
            this.SuspendLayout();
            // 
            // pvCompass
            // 
            resources.ApplyResources(this.pvCompass, "pvCompass");
            this.pvCompass.BackColor = System.Drawing.SystemColors.Window;
            this.pvCompass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvCompass.Checked = false;
            this.pvCompass.CoordMode = FCollector.Controls.CoordModeType.Rule;
            this.pvCompass.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvCompass.CurserPoint")));
            this.pvCompass.DADCP = 0.075F;
            this.pvCompass.Data = null;
            this.pvCompass.DisplayName = "";
            this.pvCompass.Extremum = true;
            this.pvCompass.GradationData = gradientColor1;
            this.pvCompass.HRulerDisplay = FCollector.Controls.HRulerType.None;
            this.pvCompass.HRulerFormat = "";
            this.pvCompass.HRulerHeight = 12;
            this.pvCompass.HScale = 1F;
            this.pvCompass.IsCursor = false;
            this.pvCompass.IsMouse = false;
            this.pvCompass.IsMouseWheel = true;
            this.pvCompass.IsMove = false;
            this.pvCompass.IsToolTip = false;
            this.pvCompass.MaxX = 0F;
            this.pvCompass.MaxY = 0F;
            this.pvCompass.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvCompass.MergeViewer")));
            this.pvCompass.Name = "pvcompass";
            this.pvCompass.PlotMode = FCollector.DataStruct.PlotType.Dot;
            this.pvCompass.TabStop = false;
            this.pvCompass.ToolMsgList = null;
            this.pvCompass.VectorColor = System.Drawing.Color.Blue;
            this.pvCompass.VRulerDisplay = FCollector.Controls.VRulerType.Attatch;
            this.pvCompass.VRulerFormat = "";
            this.pvCompass.VRulerMarkUnit = "";
            this.pvCompass.VScale = 1F;
            // 
            // pvTemperature
            // 
            resources.ApplyResources(this.pvTemperature, "pvTemperature");
            this.pvTemperature.BackColor = System.Drawing.SystemColors.Window;
            this.pvTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvTemperature.Checked = false;
            this.pvTemperature.CoordMode = FCollector.Controls.CoordModeType.Rule;
            this.pvTemperature.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvTemperature.CurserPoint")));
            this.pvTemperature.DADCP = 0.075F;
            this.pvTemperature.Data = null;
            this.pvTemperature.DisplayName = "";
            this.pvTemperature.Extremum = true;
            this.pvTemperature.GradationData = gradientColor2;
            this.pvTemperature.HRulerDisplay = FCollector.Controls.HRulerType.Attatch;
            this.pvTemperature.HRulerFormat = "";
            this.pvTemperature.HScale = 1F;
            this.pvTemperature.IsCursor = false;
            this.pvTemperature.IsMouse = false;
            this.pvTemperature.IsMouseWheel = true;
            this.pvTemperature.IsMove = false;
            this.pvTemperature.IsToolTip = false;
            this.pvTemperature.MaxX = 0F;
            this.pvTemperature.MaxY = 0F;
            this.pvTemperature.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvTemperature.MergeViewer")));
            this.pvTemperature.Name = "pvTemperature";
            this.pvTemperature.PlotMode = FCollector.DataStruct.PlotType.Dot;
            this.pvTemperature.TabStop = false;
            this.pvTemperature.ToolMsgList = null;
            this.pvTemperature.VectorColor = System.Drawing.Color.Blue;
            this.pvTemperature.VRulerDisplay = FCollector.Controls.VRulerType.Attatch;
            this.pvTemperature.VRulerFormat = "";
            this.pvTemperature.VRulerMarkUnit = "";
            this.pvTemperature.VScale = 1F;
            this.pvTemperature.SizeChanged += new System.EventHandler(this.pvTemperature_SizeChanged);
            // 
            // TemperatureForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvTemperature);
            this.Controls.Add(this.pvCompass);
            this.DoubleBuffered = true;
            this.Name = "TemperatureForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemperatureForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvCompass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pvTemperature)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private FCollector.Controls.PlotViewer pvCompass;
        public FCollector.Controls.PlotViewer pvTemperature;
    }
}
