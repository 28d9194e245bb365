/*
 * Shows, for one bound survey line, the bottom-track velocity and depth of four beams in the
 * task's current speed and length units, plus one text box that joins four sampling values. A
 * caller binds a line through CurrentLineChange or ResetFormToInitState; each rebinding detaches
 * from the previous line's OnCurIflowInfoChange, attaches to the new one and refreshes at once.
 * Once the window handle exists, text writes go through Invoke. Unit labels are set on Load and
 * again on each task unit change, and hiding the panel runs ChangeMenuView.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using ResourceLibrary.Properties;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    public partial class BottomTrackForm : DockContent
    {
        public delegate void BottomStates();
        FSurveyLine surveyLine;
        public event BottomStates formState;
        /// <summary>
        /// Optional callback, run from BottomTrackForm_DockStateChanged when the panel becomes
        /// hidden; it may be left null.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        public BottomTrackForm()
        {
            InitializeComponent();

            // Unit labels follow every later unit change; the first labels are written in
            // BottomTrackForm_Load.
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            // For this system type the icon set in the designer is replaced.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.Instrument)
            {
                this.Icon = Resource.SLHydroFlow;
            }
        }

        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;
            // Detaching first keeps the old line from still pushing its readings into these boxes
            // alongside the new line.
            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;
            if (surveyLine != null)
            {

                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                // The immediate call fills the boxes with the line's present reading instead of
                // leaving them blank until its next change.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);//必须有
            }
        }

        public void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            // Whichever line raised the event becomes the bound line, so the field always tracks
            // the latest sender.
            surveyLine = sender as FSurveyLine;
            if (surveyLine == null || flowInfo == null) return;
            // The readings come from surveyLine.CurIflowInfo, and flowInfo is used only for its null
            // check.
            iFlowInfo info = surveyLine.CurIflowInfo;
            BeamStruct velocity = new BeamStruct();
            // Unit conversion is applied to the object returned by Clone, not to Bottom.Velocity
            // itself.
            velocity = info.OriADPData.Bottom.Velocity.Clone() as BeamStruct;
            // Each beam is converted into the task's current speed unit and narrowed back to
            // float.
            velocity.Beam1 = (float)iFlowUnit.ChangeSpeedUnit(velocity.Beam1, IFlowSys.IFowTask.CurUnit.Speedunit);
            velocity.Beam2 = (float)iFlowUnit.ChangeSpeedUnit(velocity.Beam2, IFlowSys.IFowTask.CurUnit.Speedunit);
            velocity.Beam3 = (float)iFlowUnit.ChangeSpeedUnit(velocity.Beam3, IFlowSys.IFowTask.CurUnit.Speedunit);
            velocity.Beam4 = (float)iFlowUnit.ChangeSpeedUnit(velocity.Beam4, IFlowSys.IFowTask.CurUnit.Speedunit);
            BeamStruct depth = new BeamStruct();
            depth = info.OriADPData.Bottom.Depth.Clone() as BeamStruct;
            // Depths use the length unit, not the speed unit.
            depth.Beam1 = (float)iFlowUnit.ChangeLengthUnit(depth.Beam1, IFlowSys.IFowTask.CurUnit.Lengthunit);
            depth.Beam2 = (float)iFlowUnit.ChangeLengthUnit(depth.Beam2, IFlowSys.IFowTask.CurUnit.Lengthunit);
            depth.Beam3 = (float)iFlowUnit.ChangeLengthUnit(depth.Beam3, IFlowSys.IFowTask.CurUnit.Lengthunit);
            depth.Beam4 = (float)iFlowUnit.ChangeLengthUnit(depth.Beam4, IFlowSys.IFowTask.CurUnit.Lengthunit);
            // Invoke throws when no handle exists yet, so before that the boxes are written
            // directly; afterwards Invoke runs the writes on the handle's thread and waits for
            // them.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, a) =>
                {
                    // The format keeps up to four decimals and drops trailing zeros: 1.23456 shows
                    // as 1.2346 and 2 shows as 2.
                    txtVel1.Text = velocity.Beam1.ToString("0.####");
                    txtVel2.Text = velocity.Beam2.ToString("0.####");
                    txtVel3.Text = velocity.Beam3.ToString("0.####");
                    txtVel4.Text = velocity.Beam4.ToString("0.####");
                    txtDepth1.Text = depth.Beam1.ToString("0.####");
                    txtDepth2.Text = depth.Beam2.ToString("0.####");
                    txtDepth3.Text = depth.Beam3.ToString("0.####");
                    txtDepth4.Text = depth.Beam4.ToString("0.####");
                    // Reads the surveyLine field when the delegate runs; four values a, b, c, d
                    // appear as a][b][c][d.
                    textBox1.Text = surveyLine.CurIflowInfo.OriADPData.DownSampling.data
                             + "][" + surveyLine.CurIflowInfo.OriADPData.BottomSampling.data
                             + "][" + surveyLine.CurIflowInfo.OriADPData.VerSampling.data
                             + "][" + surveyLine.CurIflowInfo.OriADPData.SurfaceSampling.data;
                }));
            }
            else
            {
                txtVel1.Text = velocity.Beam1.ToString("0.####");
                txtVel2.Text = velocity.Beam2.ToString("0.####");
                txtVel3.Text = velocity.Beam3.ToString("0.####");
                txtVel4.Text = velocity.Beam4.ToString("0.####");
                txtDepth1.Text = depth.Beam1.ToString("0.####");
                txtDepth2.Text = depth.Beam2.ToString("0.####");
                txtDepth3.Text = depth.Beam3.ToString("0.####");
                txtDepth4.Text = depth.Beam4.ToString("0.####");
                textBox1.Text = surveyLine.CurIflowInfo.OriADPData.DownSampling.data
                         + "][" + surveyLine.CurIflowInfo.OriADPData.BottomSampling.data
                         + "][" + surveyLine.CurIflowInfo.OriADPData.VerSampling.data
                         + "][" + surveyLine.CurIflowInfo.OriADPData.SurfaceSampling.data;
            }
        }

        //重置剖面仪器的属性值列表
        public void ResetFormToInitState(FSurveyLine line)
        {
            // A null line skips rebinding, and only the clearing below runs.
            if (line != null)
            {
                if (surveyLine != null)
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;

                surveyLine = line;
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                    SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);//必须有
                }
            }
            // Clearing runs after the rebinding refresh, so the boxes stay empty until the line
            // raises its next change.
            txtVel1.Text = string.Empty;
            txtVel2.Text = string.Empty;
            txtVel3.Text = string.Empty;
            txtVel4.Text = string.Empty;
            txtDepth1.Text = string.Empty;
            txtDepth2.Text = string.Empty;
            txtDepth3.Text = string.Empty;
            txtDepth4.Text = string.Empty;
            textBox1.Text = "";
        }

        private void ChangeUnitLabelInfos()
        {
            // Skipped before the handle exists because Invoke would throw; Load calls this again
            // once it does.
            if (!this.IsHandleCreated) return;
            this.Invoke(new EventHandler((a, b) => {
                lblBtmSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
                lblBeamDeepUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            }));
        }

        private void BottomTrackForm_Load(object sender, EventArgs e)
        {
            ChangeUnitLabelInfos();
            // Shows a line that was bound before the handle existed, when only direct writes were
            // possible.
            if (surveyLine != null)
                this.SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        private void BottomTrackForm_DockStateChanged(object sender, EventArgs e)
        {
            // True also after closing, because HideOnClose hides the panel instead of disposing
            // it.
            if (this.IsHidden)
                ChangeMenuView?.Invoke();
        }
    }
}
