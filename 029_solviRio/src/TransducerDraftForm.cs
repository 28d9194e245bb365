/*
 * Window that shows a single plot viewer; closing it only hides the form, so the same instance and
 * its plot can be shown again, and the owner is told through ChangeMenuView.
 */
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;

namespace solviRio
{
    public class TransducerDraftForm : FCollector.Controls.BaseWindow
    {   
        public MethodInvoker ChangeMenuView; // 改变菜单栏视图

        private System.ComponentModel.IContainer components;

        public FCollector.Controls.PlotViewer pvTransducerDraft;

        public TransducerDraftForm()
        {
            InitializeComponent();  
        }

        private void TransducerDraftForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and plot alive; ChangeMenuView must already be
            // set, since invoking a null delegate throws.
            e.Cancel = true;
            Hide();
            ChangeMenuView.Invoke();
        }

        // 释放所有正在使用的资源。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransducerDraftForm));
            FCollector.Controls.GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            this.pvTransducerDraft = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvTransducerDraft)).BeginInit();
            this.SuspendLayout();
            // 
            // pvTransducerDraft
            // 
            resources.ApplyResources(this.pvTransducerDraft, "pvTransducerDraft");
            this.pvTransducerDraft.BackColor = System.Drawing.SystemColors.Window;
            this.pvTransducerDraft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvTransducerDraft.Checked = false;
            this.pvTransducerDraft.CoordMode = FCollector.Controls.CoordModeType.DirectMode;
            this.pvTransducerDraft.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvTransducerDraft.CurserPoint")));
            this.pvTransducerDraft.DADCP = 0.075F;
            this.pvTransducerDraft.Data = null;
            this.pvTransducerDraft.DisplayName = "";
            this.pvTransducerDraft.Extremum = true;
            this.pvTransducerDraft.GradationData = gradientColor1;
            this.pvTransducerDraft.HRulerDisplay = FCollector.Controls.HRulerType.RulerBottom;
            this.pvTransducerDraft.HRulerFormat = resources.GetString("pvTransducerDraft.HRulerFormat");
            this.pvTransducerDraft.HScale = 1F;
            this.pvTransducerDraft.IsCursor = false;
            this.pvTransducerDraft.IsMouse = false;
            this.pvTransducerDraft.IsMouseWheel = true;
            this.pvTransducerDraft.IsMove = false;
            this.pvTransducerDraft.IsToolTip = false;
            this.pvTransducerDraft.MaxX = 0F;
            this.pvTransducerDraft.MaxY = 0F;
            this.pvTransducerDraft.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvTransducerDraft.MergeViewer")));
            this.pvTransducerDraft.Name = "pvTransducerDraft";
            this.pvTransducerDraft.PlotMode = FCollector.DataStruct.PlotType.Plot;
            this.pvTransducerDraft.TabStop = false;
            this.pvTransducerDraft.ToolMsgList = null;
            this.pvTransducerDraft.VectorColor = System.Drawing.Color.Blue;
            this.pvTransducerDraft.VRulerDisplay = FCollector.Controls.VRulerType.RulerLeft;
            this.pvTransducerDraft.VRulerFormat = resources.GetString("pvTransducerDraft.VRulerFormat");
            this.pvTransducerDraft.VRulerMarkUnit = resources.GetString("pvTransducerDraft.VRulerMarkUnit");
            this.pvTransducerDraft.VScale = 1F;
            // 
            // TransducerDraftForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvTransducerDraft);
            this.DoubleBuffered = true;
            this.Name = "TransducerDraftForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransducerDraftForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvTransducerDraft)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
    
}
