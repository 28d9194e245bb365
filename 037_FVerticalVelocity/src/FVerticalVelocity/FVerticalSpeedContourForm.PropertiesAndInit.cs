/*
 * Drives the vertical speed contour form's property-page workflow and its lifetime. Outside one
 * survey status, a right-click on the main plot opens a context menu. Its item fills curProperty
 * from the plot's current ranges and gradient colors, then shows a PropertyForm. That form calls
 * back into Update, which stores the returned current and original property sets and dispatches to
 * a range, depth or color change. Closing the form unsubscribes handlers attached outside this
 * file, and InitializeComponent builds the menu, a second line plot (pvVel) and a panel.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity.Properties;
using FSurvey.Controls.MDIChild;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FVerticalVelocity
{
    public partial class FVerticalSpeedContourForm : BaseGraphViewer
    {
        /// <summary>
        /// The range from the property page is always saved into curProperty. When recover is true,
        /// the plot shows oriProperty's depth range instead. isY keeps which of the two is active.
        /// </summary>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            isY = recover;
            curProperty.MinY = top;
            this.curProperty.MaxY = bottom;

            if (!isY)
            {
                this.plotViewer1.MinY = curProperty.MinY;
                this.plotViewer1.MaxY = this.curProperty.MaxY;
            }
            else
            {
                this.plotViewer1.MinY = oriProperty.MinY;
                this.plotViewer1.MaxY = this.oriProperty.MaxY;
            }

            this.plotViewer1.Refresh();
        }

        /// <summary>
        /// The menu is suppressed while the global task status is Un_ReDataView.
        /// Control.MousePosition is in screen coordinates, which is what ContextMenuStrip.Show
        /// expects.
        /// </summary>
        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            //如果为右键显示工具条
            if (FCollector.DataStruct.IFlowSys.IFowTask.CShipCurStatus != SurveyStatusType.Un_ReDataView)
            {
                if (e.Button == MouseButtons.Right)
                {
                    this.cmsAttribute.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        private void tsmProperty_Click(object sender, EventArgs e)
        {
            //初始化属性页控件
            curProperty.MinX = this.plotViewer1.MinX;
            curProperty.MaxX = this.plotViewer1.MaxX;

            curProperty.MinY = this.plotViewer1.MinY;
            curProperty.MaxY = this.plotViewer1.MaxY;

            // The color bounds are read from histogramData's gradient, not from plotViewer1.
            curProperty.MinData = histogramData.Gradientcolor.MinColor;
            curProperty.MaxData = histogramData.Gradientcolor.MaxColor;

            // Each click builds a new PropertyForm and subscribes Update to it.
            property = new FSurvey.Controls.MDIChild.PropertyForm(curProperty, oriProperty, ImageCategory.Vertical);
            property.UpdateMDIChild += new PropertyForm.UpdadeData(Update);

            property.Show();//弹出属性页
        }

        /// <summary>
        /// cur and ori replace the fields before the switch, so the helpers read the new values.
        /// Any other operation only stores them.
        /// </summary>
        private void Update(Operation operation, FSurvey.Controls.MDIChild.PropertyData cur, FSurvey.Controls.MDIChild.PropertyData ori, bool check)
        {
            curProperty = cur;
            oriProperty = ori;

            switch (operation)
            {
                case FSurvey.Controls.MDIChild.Operation.Range:

                    this.ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case FSurvey.Controls.MDIChild.Operation.Depth:

                    this.ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                case FSurvey.Controls.MDIChild.Operation.Color:

                    this.ChangeColor(curProperty.MinData, curProperty.MaxData, check);
                    break;
            }
        }


        /// <summary>
        /// After storing the bounds and the isColor flag, the redraw is done by rerunning the
        /// data-change handler on the current survey line.
        /// </summary>
        private void ChangeColor(float min, float max, bool recover)
        {
            isColor = recover;
            this.curProperty.MaxData = max;
            this.curProperty.MinData = min;
            SurveyLine_OnCurDataChange(surveyLine);
        }

        /// <summary>
        /// Detaches handlers so the form stops receiving plot, unit and survey-line events once it
        /// closes. HideOnClose is set in InitializeComponent.
        /// </summary>
        private void FVerticalSpeedContourForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.plotViewer1.MouseDown -= new PlotViewer.MouseDownEventHandle(MouseMsg);
            this.plotViewer1.TooltipChanged -= new PlotViewer.TooltipChangedEventHandler(MouseMoveTooltipMsg);
            this.plotViewer1.MouseDoubleClick -= new PlotViewer.MouseDoubleClickEventHandle(PlotViewer1_DoubleClickMsg);
            FCollector.DataStruct.IFlowSys.IFowTask.OnUnitTypeChange -= new Action(ChangeUnitLabelInfos);

            // surveyLine may never have been bound, so its handler is only removed when it exists.
            if (this.surveyLine != null)
            {
                this.surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurDataChange);
            }
            this.pvVel.TooltipChanged -= MouseMoveTooltipMsgVel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// plotViewer1 is configured here but not constructed. Each SetChildIndex(..., 0) call
        /// moves its control to the front, so plotViewer1 ends first in z-order, then pvVel, then
        /// panFlow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalSpeedContourForm));
            GradientColor gradientColor1 = new GradientColor();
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
            this.plotViewer1.HRuler = FCollector.Controls.HRulerType.Bottom;
            this.plotViewer1.HRulerLabel = "水深(米)";
            this.plotViewer1.HRulerScale = 6.88F;
            this.plotViewer1.MarkVisible = true;
            this.plotViewer1.RulerVisible = true;
            this.plotViewer1.ReverseY = true;
            this.plotViewer1.MaxX = 100F;
            this.plotViewer1.ReferImage = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.ReferImage")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.Mode = FCollector.Controls.OperationModeType.Show;
            this.plotViewer1.VRuler = FCollector.Controls.VRulerType.Left;
            this.plotViewer1.VRulerLabel = "水深(米)";
            this.plotViewer1.VRulerScale = 11.4F;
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
            this.pvVel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pvVel, "pvVel");
            this.pvVel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvVel.ColorTip = false;
            this.pvVel.CoordMode = FCollector.Controls.CoordModeType.Relative;
            this.pvVel.MarkLocation = ((System.Drawing.PointF)(resources.GetObject("pvVel.MarkLocation")));
            this.pvVel.BlankDepth = 0.075F;
            this.pvVel.InfoImage = null;
            this.pvVel.InfoText = "";
            this.pvVel.TimeRangeEnable = true;
            this.pvVel.Gradientcolor = gradientColor1;
            this.pvVel.HRuler = FCollector.Controls.HRulerType.Bottom;
            this.pvVel.HRulerLabel = "水深(米)";
            this.pvVel.HRulerScale = 1F;
            this.pvVel.MarkVisible = false;
            this.pvVel.RelativeRulerVisible = false;
            this.pvVel.ReverseY = true;
            this.pvVel.MaxX = 0F;
            this.pvVel.MaxY = 0F;
            this.pvVel.ReferImage = ((System.Drawing.Bitmap)(resources.GetObject("pvVel.ReferImage")));
            this.pvVel.Name = "pvVel";
            this.pvVel.PlotType = FCollector.DataStruct.PlotType.Line;
            this.pvVel.TabLineVisible = false;
            this.pvVel.ToolMsgList = null;
            this.pvVel.VRuler = FCollector.Controls.VRulerType.Left;
            this.pvVel.VRulerLabel = "水深(米)";
            this.pvVel.VRulerScale = 1F;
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
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pvVel);
            this.Controls.Add(this.panFlow);
            this.AutoScroll = true;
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

        /// <summary>
        /// Redraws the bound survey line on demand. It does nothing when no line is set.
        /// </summary>
        private void RefreshSurveyLine(object sender, EventArgs e)
        {
            if (this.surveyLine == null)
                return;

            this.SurveyLine_OnCurDataChange(surveyLine);
        }
    }
}
