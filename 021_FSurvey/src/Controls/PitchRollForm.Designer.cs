namespace FSurvey.Controls
{
    partial class PitchRollForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PitchRollForm));
            FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            this.pvPitchRoll = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvPitchRoll)).BeginInit();
            this.SuspendLayout();
            // 
            // pvPitchRoll
            // 
            this.pvPitchRoll.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pvPitchRoll, "pvPitchRoll");
            this.pvPitchRoll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvPitchRoll.Checked = false;
            this.pvPitchRoll.CoordMode = FCollector.Controls.CoordModeType.Vector360;
            this.pvPitchRoll.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvPitchRoll.CurserPoint")));
            this.pvPitchRoll.DADCP = 0.075F;
            this.pvPitchRoll.Data = null;
            this.pvPitchRoll.DisplayName = "";
            this.pvPitchRoll.Extremum = true;
            this.pvPitchRoll.GradationData = gradientColor1;
            this.pvPitchRoll.HRulerDisplay = FCollector.Controls.HRulerType.None;
            this.pvPitchRoll.HRulerFormat = "F2";
            this.pvPitchRoll.HScale = 1F;
            this.pvPitchRoll.IsCursor = false;
            this.pvPitchRoll.IsMove = false;
            this.pvPitchRoll.IsToolTip = false;
            this.pvPitchRoll.MaxX = 0F;
            this.pvPitchRoll.MaxY = 0F;
            this.pvPitchRoll.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvPitchRoll.MergeViewer")));
            this.pvPitchRoll.Name = "pvPitchRoll";
            this.pvPitchRoll.PlotMode = FCollector.DataStruct.PlotType.XYData;
            this.pvPitchRoll.TabStop = false;
            this.pvPitchRoll.ToolMsgList = null;
            this.pvPitchRoll.VectorColor = System.Drawing.Color.Blue;
            this.pvPitchRoll.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.pvPitchRoll.VRulerFormat = "F2";
            this.pvPitchRoll.VRulerMarkUnit = "";
            this.pvPitchRoll.VScale = 1F;
            this.pvPitchRoll.SizeChanged += new System.EventHandler(this.pvPitchRoll_SizeChanged);
            // 
            // PitchRollForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvPitchRoll);
            this.DoubleBuffered = true;
            this.Name = "PitchRollForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PitchRollForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvPitchRoll)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public FCollector.Controls.PlotViewer pvPitchRoll;
        private System.ComponentModel.IContainer components;
    }
}
