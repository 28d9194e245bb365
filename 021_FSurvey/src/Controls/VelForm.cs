/*
 * Window holding a single PlotViewer set up for a contour plot. Closing the form only hides it and
 * then calls ChangeMenuView so the owner can update its menu. Each resize of the plot re-runs its
 * ruler mode change.
 */
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using ResourceLibrary.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    public class VelForm : BaseWindow
    {
        public VelForm()
        {
            InitializeComponent();

            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.单站)
            {
                this.Icon = Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// Must be assigned before the user closes the form, because the closing handler invokes it
        /// unconditionally.
        /// </summary>
        public MethodInvoker ChangeMenuView = null;

        private IContainer components;

        public PlotViewer pvVel;

        private void VelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its plot alive so it can be shown again.
            e.Cancel = true;
            Hide();
            ChangeMenuView.Invoke();
        }

        private void pvVel_SizeChanged(object sender, EventArgs e)
        {
            // Re-applies the ruler mode after every size change of the plot.
            pvVel.Group_RulurModeChange();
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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VelForm));
            GradientColor gradientColor = new GradientColor();
            this.pvVel = new PlotViewer(this.components);
            ((ISupportInitialize)this.pvVel).BeginInit();
            this.SuspendLayout();
            // 
            // pvVel
            // 
            this.pvVel.BackColor = SystemColors.Window;
            resources.ApplyResources(this.pvVel, "pvVel");
            this.pvVel.BorderStyle = BorderStyle.FixedSingle;
            this.pvVel.Checked = false;
            this.pvVel.CoordMode = CoordModeType.Relative;
            this.pvVel.CurserPoint = (PointF)resources.GetObject("pvVel.CurserPoint");
            this.pvVel.DADCP = 0.075f;
            this.pvVel.Data = null;
            this.pvVel.DisplayName = "";
            this.pvVel.Extremum = true;
            this.pvVel.GradationData = gradientColor;
            this.pvVel.HRulerDisplay = HRulerType.Bottom;
            this.pvVel.HRulerFormat = "";
            this.pvVel.HScale = 1f;
            this.pvVel.IsCursor = false;
            this.pvVel.IsMove = false;
            this.pvVel.IsToolTip = false;
            this.pvVel.MaxX = 0f;
            this.pvVel.MaxY = 0f;
            this.pvVel.MergeViewer = (Bitmap)resources.GetObject("pvVel.MergeViewer");
            this.pvVel.Name = "pvVel";
            this.pvVel.PlotMode = PlotType.Contour;
            this.pvVel.TabStop = false;
            this.pvVel.ToolMsgList = null;
            this.pvVel.VectorColor = Color.Blue;
            this.pvVel.VRulerDisplay = VRulerType.Left;
            this.pvVel.VRulerFormat = "";
            this.pvVel.VRulerMarkUnit = "";
            this.pvVel.VScale = 1f;
            this.pvVel.SizeChanged += new EventHandler(this.pvVel_SizeChanged);
            // 
            // VelForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.pvVel);
            this.DoubleBuffered = true;
            this.Name = "VelForm";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.VelForm_FormClosing);
            ((ISupportInitialize)this.pvVel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
