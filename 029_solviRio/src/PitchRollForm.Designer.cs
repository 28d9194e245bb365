namespace solviRio {
	partial class PitchRollForm {
		private System.ComponentModel.IContainer components;
		public FCollector.Controls.PlotViewer pvPitchRoll;

		#region Windows Form Designer generated code

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PitchRollForm));
			FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
			this.pvPitchRoll = new FCollector.Controls.PlotViewer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pvPitchRoll)).BeginInit();
			this.SuspendLayout();

			#region Meter data control initialisation
			// 
			// pitchRollPlotViewer
			// 
			resources.ApplyResources(this.pvPitchRoll, "pitchRollPlotViewer");
			this.pvPitchRoll.BackColor = System.Drawing.SystemColors.Window;
			this.pvPitchRoll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pvPitchRoll.Checked = false;
			this.pvPitchRoll.CoordMode = FCollector.Controls.CoordModeType.COORD_CUSTOM;
			this.pvPitchRoll.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pitchRollPlotViewer.CurserPoint")));
			this.pvPitchRoll.DADCP = 0.075F;
			this.pvPitchRoll.Data = null;
			this.pvPitchRoll.DisplayName = "";
			this.pvPitchRoll.Extremum = true;
			this.pvPitchRoll.GradationData = gradientColor1;
			this.pvPitchRoll.HRulerDisplay = FCollector.Controls.HRulerType.HORIZ_ON;
			this.pvPitchRoll.HRulerFormat = resources.GetString("pitchRollPlotViewer.HRulerFormat");
			this.pvPitchRoll.HScale = 1F;
			this.pvPitchRoll.IsCursor = false;
			this.pvPitchRoll.IsMouse = false;
			this.pvPitchRoll.IsMouseWheel = true;
			this.pvPitchRoll.IsMove = false;
			this.pvPitchRoll.IsToolTip = false;
			this.pvPitchRoll.MaxX = 0F;
			this.pvPitchRoll.MaxY = 0F;
			this.pvPitchRoll.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pitchRollPlotViewer.MergeViewer")));
			this.pvPitchRoll.Name = "pitchRollPlotViewer";
			this.pvPitchRoll.PlotMode = FCollector.DataStruct.PlotType.AUTO_COLOR;
			this.pvPitchRoll.TabStop = false;
			this.pvPitchRoll.ToolMsgList = null;
			this.pvPitchRoll.VectorColor = System.Drawing.Color.Blue;
			this.pvPitchRoll.VRulerDisplay = FCollector.Controls.VRulerType.VERT_ON_RIGHT;
			this.pvPitchRoll.VRulerFormat = resources.GetString("pitchRollPlotViewer.VRulerFormat");
			this.pvPitchRoll.VRulerMarkUnit = resources.GetString("pitchRollPlotViewer.VRulerMarkUnit");
			this.pvPitchRoll.VScale = 1F;

			#endregion Meter data control initialisation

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
	}
}
