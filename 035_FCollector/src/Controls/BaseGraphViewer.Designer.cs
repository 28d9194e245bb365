namespace FCollector.Controls
{
    public partial class BaseGraphViewer : BaseWindow
    {
        private System.ComponentModel.IContainer components;

        private void InvalidateViewer()
        {
        }

        public virtual System.Drawing.Bitmap GetPrintImage()
        {
            return null;
        }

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


        protected PlotViewer plotViewer1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::FCollector.Controls.BaseGraphViewer));
            this.plotViewer1 = new global::FCollector.Controls.PlotViewer(this.components);
            this.notifyIcon1 = new global::System.Windows.Forms.NotifyIcon(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            this.plotViewer1.BackColor = global::System.Drawing.SystemColors.Window;
            this.plotViewer1.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("plotViewer1.BackgroundImage")));
            this.plotViewer1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.plotViewer1.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.plotViewer1.Checked = false;
            this.plotViewer1.Data = null;
            this.plotViewer1.DisplayName = "";
            this.plotViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plotViewer1.HScale = 46.6F;
            this.plotViewer1.Image = ((global::System.Drawing.Image)(resources.GetObject("plotViewer1.Image")));
            this.plotViewer1.IsCursor = false;
            this.plotViewer1.IsToolTip = false;
            this.plotViewer1.Location = new global::System.Drawing.Point(0, 0);
            this.plotViewer1.MaxX = 10F;
            this.plotViewer1.MaxY = 10F;
            this.plotViewer1.MergeViewer = ((global::System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new global::System.Drawing.Size(100, 100);
            this.plotViewer1.Name = "plotViewer1";
            this.plotViewer1.PlotMode = global::FCollector.DataStruct.PlotType.Point;
            this.plotViewer1.Size = new global::System.Drawing.Size(542, 300);
            this.plotViewer1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.plotViewer1.TabIndex = 0;
            this.plotViewer1.TabStop = false;
            this.plotViewer1.ToolMsgList = null;
            this.plotViewer1.VRulerFormat = "";
            this.plotViewer1.VRulerMarkUnit = "";
            this.plotViewer1.VScale = 24.4F;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "FlowColl";
            this.notifyIcon1.Visible = true;
            // 
            // BaseGraphViewer
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new global::System.Drawing.Size(542, 300);
            this.Controls.Add(this.plotViewer1);
            this.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "BaseGraphViewer";
            this.Text = "BaseGraphViewer";
            ((global::System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
