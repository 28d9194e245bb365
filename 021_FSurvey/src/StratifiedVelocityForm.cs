/*
 * Shows stratified velocity data for the current survey line in a dockable graph view. Each time
 * the line or its current info changes, the form subscribes to the new line, resets the plot's X
 * range, converts the ADCP distance and every depth in the line's depth list into the task's
 * current length unit, and stores them. A right-click opens a context menu whose property item
 * shows a PropertyForm seeded with the plot's live ranges. That form calls back into Update, which
 * sends each operation to a handler that applies either the user's range or the original one, then
 * calls Group_RulurModeChange. Unit changes in the task rerun the same rebuild on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using WeifenLuo.WinFormsUI.Docking;
using FSurvey.Controls.MDIChild;
using ResourceLibrary.Properties;

namespace FSurvey
{
    public partial class StratifiedVelocityForm : BaseGraphViewer
    {
        private FSurveyLine surveyLine;
        private List<DisplayBaseData> dataList;
        private List<PointF> pointLine;
        private Color[] echoColor;
        public MethodInvoker ChangeMenuView;
        private List<PointF> currentVel;
        private List<PointF> averageVel;
        private List<float> depthList;
        private object locker;
        private PropertyForm property;
        /// <summary>
        /// Original ranges, used whenever an axis is restored; Update replaces this reference with
        /// the one the property form passes back.
        /// </summary>
        private PropertyData oriProperty;
        /// <summary>
        /// Ranges chosen by the user, also replaced wholesale by Update.
        /// </summary>
        private PropertyData curProperty;
        /// <summary>
        /// True means the Y axis follows oriProperty; false means it follows curProperty.
        /// </summary>
        private bool isY;
        private bool isX;
        private bool isCell;
        /// <summary>
        /// Clone of the previous line, taken just before the form switches to a new one.
        /// </summary>
        private FSurveyLine oldline;

        public StratifiedVelocityForm()
        {
            dataList = new List<DisplayBaseData>();

            echoColor = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Yellow };

            oriProperty = new PropertyData();

            curProperty = new PropertyData();

            isCell = true;

            isY = isX = true;

            currentVel = new List<PointF>();

            averageVel = new List<PointF>();

            pointLine = new List<PointF>();

            locker = new object();

            depthList = new List<float>();

            InitializeComponent();

            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.ADCPDsg)
            {
                Icon = Resource.SLHydroFlow;
            }

            // The handler marshals onto the UI thread with Invoke, because this event can arrive
            // from outside it.
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
        }

        /// <summary>
        /// 当前测线改变时
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored, so the previous line and its subscription stay in place.
            if (line == null)
                return;
            if (surveyLine != null)
            {
                // The clone is taken before unsubscribing, so that events from the previous line
                // no longer rebuild this view.
                oldline = surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            // Runs the rebuild at once, so the view reflects the new line without waiting for its
            // first event.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            // du and CurrentLineChange both pass surveyLine here, so this check only filters other
            // senders.
            if (!(sender is FSurveyLine))
                return;

            if (flowInfo == null)
                return;

            // The lists are cleared before the early returns below, so a null CurSingleData or an
            // empty depth list leaves them empty rather than stale.
            currentVel.Clear();
            averageVel.Clear();
            depthList.Clear();
            dataList.Clear();

            // The X range is reset to 0..1 on every rebuild, which drops any user X range still
            // shown.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 1;

            float distance = surveyLine.BackPara.Dadcp;
            // An invalid distance is passed to DADCP unconverted.
            if (FMath.IsValid(distance))
            {
                distance = (float)iFlowUnit.ChangeLengthUnit(distance,
                IFlowSys.IFowTask.CurUnit.Lengthunit);
            }
            plotViewer1.DADCP = distance;

            if (flowInfo.CurSingleData == null)
                return;

            if (flowInfo.DepthList.Count <= 0)
                return;

            // Depths of [0.5, invalid, 1.5] give three entries, with only the first and last
            // converted.
            foreach (float v in flowInfo.DepthList)
            {
                float data = v;
                // Only valid depths are converted; invalid ones are still added, keeping depthList
                // the same length and order as flowInfo.DepthList.
                if (FMath.IsValid(data))
                {
                    data = (float)iFlowUnit.ChangeLengthUnit(data,
                    IFlowSys.IFowTask.CurUnit.Lengthunit);
                }
                this.depthList.Add(data);
            }
        }

        public override Bitmap GetPrintImage()
        {
            // The base result is discarded; the merged plot bitmap is what gets printed.
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }

        private void MouseMoveTooltipMsg(PointF position)
        {
        }

        private void SpeedProfileForm_Shown(object sender, EventArgs e)
        {
            // Runs once when the form is first shown.
            plotViewer1.Group_RulurModeChange();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel input goes only to the plot; the base handler is not called.
            plotViewer1.MouseWheelFunc(e);
        }

        private void PlotViewer1_DoubleClickMsg()
        {
            // Restores all four limits from the original ranges.
            this.plotViewer1.MinY = this.oriProperty.MinY;
            this.plotViewer1.MaxY = this.oriProperty.MaxY;
            this.plotViewer1.MinX = this.oriProperty.MinX;
            this.plotViewer1.MaxX = this.oriProperty.MaxX;
        }

        /// <summary>
        /// 更改点列表
        /// </summary>
        private void ChangeRangeCell(int CellNum, int StartLy, int EndLy, bool recover)
        {
            // Only stores the values and the flag; no plot range is changed here.
            this.curProperty.CellNum = CellNum;
            this.curProperty.StartLy = StartLy;
            this.curProperty.EndLy = EndLy;
            this.isCell = recover;
            this.plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 更改深度
        /// </summary>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            this.curProperty.MinY = top;
            this.curProperty.MaxY = bottom;
            this.isY = recover;
            // With recover false and top 2, bottom 10, the plot shows depths 2 to 10; with recover
            // true it returns to oriProperty.
            if (!this.isY)
            {
                this.plotViewer1.MinY = this.curProperty.MinY;
                this.plotViewer1.MaxY = this.curProperty.MaxY;
            }
            else
            {
                this.plotViewer1.MinY = this.oriProperty.MinY;
                this.plotViewer1.MaxY = this.oriProperty.MaxY;
            }
            this.plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 更改距离范围
        /// </summary>
        private void ChangeXRange(float start, float end, bool recover)
        {
            curProperty.MinX = start;
            curProperty.MaxX = end;
            this.isX = recover;
            // Same rule as ChangeDepth, but applied to the X axis.
            if (!this.isX)
            {
                this.plotViewer1.MinX = this.curProperty.MinX;
                this.plotViewer1.MaxX = this.curProperty.MaxX;
            }
            else
            {
                this.plotViewer1.MinX = this.oriProperty.MinX;
                this.plotViewer1.MaxX = this.oriProperty.MaxX;
            }
            this.plotViewer1.Group_RulurModeChange();
        }

        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // References are swapped before dispatch, so the handlers read the dialog's objects;
            // WaterVelVector and Gradation only store them.
            this.oriProperty = ori;
            this.curProperty = cur;
            switch (operation)
            {
                case Operation.StratyVel:
                    ChangeRangeCell(this.curProperty.CellNum, this.curProperty.StartLy, this.curProperty.EndLy, check);
                    break;
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case Operation.Yaxis:
                    ChangeDepth(this.curProperty.MinY, this.curProperty.MaxY, check);
                    break;
                case Operation.WaterVelVector:

                    break;
                case Operation.Gradation:

                    break;
            }
        }

        #region ChangeParams
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // Seeded from the live plot so the dialog opens showing what is on screen.
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;

            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;

            curProperty.MinX = this.plotViewer1.MinX;
            curProperty.MaxX = this.plotViewer1.MaxX;

            // A new modal dialog is created on each click, and its Updatedata callback is bound to
            // Update.
            this.property = new PropertyForm(curProperty, oriProperty, ImageCategory.StratifyVel);
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }

        #endregion

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Shown at the screen cursor position, not relative to the plot.
            if (e.Button == MouseButtons.Right)
                contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition.X,
                    System.Windows.Forms.Control.MousePosition.Y);
        }

        private void ChangeUnitLabelInfos()
        {
            // Invoke needs a window handle; unit changes that arrive before the handle exists are
            // skipped.
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(du));
        }

        private void du(object a, EventArgs b)
        {
            // Nothing is rebuilt until a line has been set.
            if (surveyLine == null)
                return;
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        private void StratifiedVelocityForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                // ChangeMenuView must be assigned before the form can be hidden, since it is
                // invoked without a check.
                this.ChangeMenuView();
            }
        }

        private void StratifiedVelocityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled and the form is only hidden, so the same instance and
            // its subscriptions live on.
            this.Hide();
            e.Cancel = true;
        }
    }
}
