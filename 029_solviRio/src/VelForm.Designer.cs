namespace solviRio
{
    partial class VelForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelForm));
            this.pvVel = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvVel)).BeginInit();
            this.SuspendLayout();
            // 
            // pvVel
            // 
            resources.ApplyResources(this.pvVel, "pvVel");
            this.pvVel.BackColor = System.Drawing.SystemColors.Window;
            this.pvVel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvVel.Checked = false;
            this.pvVel.CoordMode = FCollector.Controls.CoordModeType.Default;
            this.pvVel.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvVel.CurserPoint")));
            this.pvVel.DADCP = 0.075F;
            this.pvVel.Data = null;
            this.pvVel.DisplayName = "";
            this.pvVel.Extremum = true;
            this.pvVel.GradationData = new FCollector.Controls.GradientColor();
            this.pvVel.HRulerDisplay = FCollector.Controls.HRulerType.Down;
            this.pvVel.HRulerFormat = "";
            this.pvVel.HScale = 1F;
            this.pvVel.IsCursor = false;
            this.pvVel.IsMouse = false;
            this.pvVel.IsMouseWheel = true;
            this.pvVel.IsMove = false;
            this.pvVel.IsToolTip = false;
            this.pvVel.MaxX = 0F;
            this.pvVel.MaxY = 0F;
            this.pvVel.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvVel.MergeViewer")));
            this.pvVel.Name = "pvVel";
            this.pvVel.PlotMode = FCollector.DataStruct.PlotType.Color;
            this.pvVel.TabStop = false;
            this.pvVel.ToolMsgList = null;
            this.pvVel.VectorColor = System.Drawing.Color.Blue;
            this.pvVel.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.pvVel.VRulerFormat = "";
            this.pvVel.VRulerMarkUnit = "";
            this.pvVel.VScale = 1F;
            // 
            // VelForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvVel);
            this.DoubleBuffered = true;
            this.Name = "VelForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VelForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvVel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
