/*
 * Hosts a single PlotViewer in a window that survives being closed: closing only hides it and
 * tells the owner through ChangeMenuView, and each resize of the plot calls its
 * Group_RulurModeChange.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FCollector.Controls;
using FCollector.DataStruct;
using ResourceLibrary.Properties;
using WeifenLuo.WinFormsUI.Docking;


namespace FSurvey.Controls
{
    public class CompassForm : BaseWindow
    {
        /// <summary>
        /// Must be assigned before the form is first closed, because FormClosing invokes it without
        /// a null check.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private System.ComponentModel.IContainer components;
        public FCollector.Controls.PlotViewer pvCompass;

        public CompassForm()
        {
            // Both branches run InitializeComponent, and the HydroFlow case also replaces the
            // window icon.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.HydroFlow)
            {
                InitializeComponent();
                this.Icon = Resource.SLHydroFlow;
            }
            else
            {
                InitializeComponent();
            }
        }

        private void CompassForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling the close keeps the form and its plot alive, so it can be shown again
            // later.
            e.Cancel = true;
            ChangeMenuView();
        }


        private void pvCompass_SizeChanged(object sender, EventArgs e)
        {
            this.pvCompass.Group_RulurModeChange();
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompassForm));
            GradientColor gradientColor1 = new FCollector.Controls.GradientColor();
            this.pvCompass = new FCollector.Controls.PlotViewer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pvCompass)).BeginInit();
            this.SuspendLayout();
            // 
            // pvCompass
            // 
            this.pvCompass.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pvCompass, "pvCompass");
            this.pvCompass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvCompass.Checked = false;
            this.pvCompass.CoordMode = CoordModeType.UserCoord;
            this.pvCompass.CurserPoint = ((System.Drawing.PointF)(resources.GetObject("pvCompass.CurserPoint")));
            this.pvCompass.DADCP = 0.075F;
            this.pvCompass.Data = null;
            this.pvCompass.DisplayName = "";
            this.pvCompass.Extremum = true;
            this.pvCompass.GradationData = gradientColor1;
            this.pvCompass.HRulerDisplay = FCollector.Controls.HRulerType.Bottom;
            this.pvCompass.HRulerFormat = "0";
            this.pvCompass.HScale = 1F;
            this.pvCompass.IsCursor = false;
            this.pvCompass.IsMove = false;
            this.pvCompass.IsToolTip = false;
            this.pvCompass.MaxX = 0F;
            this.pvCompass.MaxY = 0F;
            this.pvCompass.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("pvCompass.MergeViewer")));
            this.pvCompass.Name = "pvCompass";
            this.pvCompass.PlotMode = FCollector.DataStruct.PlotType.Line;
            this.pvCompass.TabStop = false;
            this.pvCompass.ToolMsgList = null;
            this.pvCompass.VectorColor = System.Drawing.Color.Blue;
            this.pvCompass.VRulerDisplay = FCollector.Controls.VRulerType.Full;
            this.pvCompass.VRulerFormat = "0";
            this.pvCompass.VRulerMarkUnit = "";
            this.pvCompass.VScale = 1F;
            this.pvCompass.SizeChanged += new System.EventHandler(this.pvCompass_SizeChanged);
            // 
            // CompassForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pvCompass);
            this.DoubleBuffered = true;
            this.Name = "CompassForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompassForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pvCompass)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
