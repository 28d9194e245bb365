/*
 * Computes and shows a compass correction between a chosen position track and the bottom track for
 * the survey line passed to CurrentLineChange. Each time that line raises OnCurIflowInfoChange,
 * GetCompassCorrectInfo picks the tracks, headings and distances that match the current record's
 * reference. CalcCompassCorrectInfo then stores four values in shared fields: vector size, vector
 * direction, angle correction and correction rate. UpdataCompassCorrectInfo relabels the captions
 * for that reference and writes the values into read-only boxes on the UI thread. Load repeats
 * this for the line already set, and a unit change rewrites the unit caption.
 */
using FCollector.DataStruct;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ResourceLibrary;
using FCollector.Functions;
using FSurvey.Properties;
namespace FSurvey.Controls
{
    //单站磨合差更正计算表
    public partial class CompassCorrect1Form : System.Windows.Forms.Form
    {
        public CompassCorrect1Form()
        {
            // Subscribes before the controls exist; ChangeUnitLabelInfos skips the update until a
            // window handle has been created.
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            InitializeComponent();
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.Depth)
            {
                Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        //行导航线改变
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null) return;
            // Unhooks the previous line first, so a form that moves between lines only reacts to
            // the current one.
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;

        }


        FSurveyLine surveyLine = null;
        FSurveyLine line = null;

        /// <summary>
        /// Reads the sender's CurIflowInfo instead of the flowInfo argument, and does nothing
        /// unless the sender is an FSurveyLine.
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            line = sender as FSurveyLine;
            if (line == null) return;
            var pinData = line.CurIflowInfo;
            if (pinData == null) return;
            GetCompassCorrectInfo(pinData);
            ResultData REData = (ResultData)pinData.CurSingleData.Clone();
            UpdataCompassCorrectInfo(REData.Reference);
        }


        /// <summary>
        /// These four results are written by CalcCompassCorrectInfo and read by
        /// UpdataCompassCorrectInfo inside Invoke, so the calculation must finish before the
        /// display call.
        /// </summary>
        float MGSize = 0;
        float MGDirect = 0;
        float AngleCorrect = 0; // curHeading - curBtmHeading;
        float CorrectRate = 0; // btmLength/length;

        private void GetCompassCorrectInfo(iFlowInfo pinData)
        {
            if (pinData == null) return;
            ResultData resultData = (ResultData)pinData.CurSingleData.Clone();
            if (resultData == null) return;
            object[] results = pinData.CurResultData;
            // The record at index 0 is used as the bottom record, and indices 1 to 3 as the GGA,
            // VTG and None records.
            ResultData btmData = (ResultData)results[0];
            ResultData ggaData = (ResultData)results[1];
            ResultData vtgData = (ResultData)results[2];
            ResultData noneData = (ResultData)results[3];
            // X and Y are both taken from the reference-specific record in results; the four
            // tracks below follow the same pattern.
            PointF btm = new PointF(btmData.BottomPosTrack[0], btmData.BottomPosTrack[1]);
            PointF ggaTrack = new PointF(ggaData.GGAPosTrack[0], ggaData.GGAPosTrack[1]);
            PointF vtgTrack = new PointF(vtgData.VTGPosTrack[0], vtgData.VTGPosTrack[1]);
            PointF noneTrack = new PointF(noneData.NonePosTrack[0], noneData.NonePosTrack[1]);
            float heading = resultData.Drtrack;
            float btmHeading = btmData.Drtrack;
            float ggaHeading = ggaData.Drtrack;
            float disLine = resultData.Disline;
            float btmDisLine = btmData.Disline;
            float ggaDisLine = ggaData.Disline;
            // A zero distance on the current record stops the calculation here, so the previous
            // values stay in the fields.
            if (disLine == 0.0f) return;
            switch (resultData.Reference)
            {
                // With a bottom reference the bottom track is compared against GGA, using GGA
                // heading and distance, and that distance must be nonzero because it becomes the
                // divisor.
                case ReferType.Bottom:
                    if (ggaDisLine == 0.0f) return;
                    CalcCompassCorrectInfo(ggaTrack, btm, ggaHeading, btmHeading, ggaDisLine, btmDisLine);
                    break;
                case ReferType.VTG:
                    CalcCompassCorrectInfo(vtgTrack, btm, heading, btmHeading, disLine, btmDisLine);
                    break;
                case ReferType.None:
                    CalcCompassCorrectInfo(noneTrack, btm, heading, btmHeading, disLine, btmDisLine);
                    break;
                // GGA and any other reference compare the GGA track against the bottom track,
                // using the current record's heading and distance.
                default:
                    CalcCompassCorrectInfo(ggaTrack, btm, heading, btmHeading, disLine, btmDisLine);
                    break;
            }
        }

        //计算磨合差更正
        private void CalcCompassCorrectInfo(PointF track, PointF btmtrack, float heading, float btmheading, float disLine, float btmdisLine)
        {
            float xInterval = track.X - btmtrack.X;
            float yInterval = track.Y - btmtrack.Y;
            //更正角
            AngleCorrect = heading - btmheading;
            // Keeps the angle non-negative when the bottom heading is larger, e.g. heading 10 and
            // bottom heading 350 give -340 + 360 = 20.
            if (btmheading > heading)
                AngleCorrect += 360;
            //底高更正率
            CorrectRate = (btmdisLine / disLine);
            // The division above has already run, so a zero distance replaces its result with
            // -32768.
            if (disLine == 0) CorrectRate = -32768f;
            if (yInterval != 0)
            {
                //计算磨合示向角
                MGDirect = (float)(Math.Atan(xInterval / yInterval) * 180.0 / Math.PI);
                // Shifts the result into the 0 to 360 range, e.g. x = -1, y = 1 gives -45 and then
                // 315, while x = 1, y = -1 gives -45 and then 180 - 45 = 135.
                if (yInterval > 0)
                {
                    if (xInterval < 0)
                    {
                        MGDirect += 360.0f;
                    }
                }
                else
                {
                    MGDirect = 180.0f + MGDirect;
                }
            }
            else
            {
                // With no Y difference the direction is fixed to 90 for a positive X difference,
                // 270 for a negative one and 0 when both points coincide.
                if (xInterval > 0)
                {
                    MGDirect = 90.0f;
                }
                else if (xInterval < 0)
                {
                    MGDirect = 270.0f;
                }
                else
                {
                    MGDirect = 0.0f;
                }
            }

            //计算磨合向量
            MGSize = (float)Math.Sqrt(Math.Pow(xInterval, 2) + Math.Pow(yInterval, 2));

            //转换为当前长度单位
            MGSize = (float)iFlowUnit.ChangeLengthUnit(MGSize, IFlowSys.IFowTask.CurUnit.Lengthunit);
        }



        //控件实际更新数据
        private void UpdataCompassCorrectInfo(ReferType reference)
        {
            // Without a window handle no update happens; when there is one, Invoke runs the update
            // on the thread that owns the controls.
            if (this.IsHandleCreated)
                Invoke(new EventHandler(delegate (object a, EventArgs b)
                {
                    switch (reference)
                    {
                        case ReferType.GGA:
                        // GGA and any unlisted reference, including Bottom, share the GGA
                        // captions.
                        default:
                            lblMGSize.Text = Resources.strBGMGSize;
                            lblMGDirect.Text = Resources.strBGMGDirection;
                            lblAngleCorrect.Text = "GGA" + Resources.strPositionAngleCorrect;
                            lblCorrectRate.Text = Resources.strDepthCorrectRate;
                            break;
                        case ReferType.VTG:
                            lblMGSize.Text = Resources.strBVMGSize;
                            lblMGDirect.Text = Resources.strBVMGDirection;
                            lblAngleCorrect.Text = "VTG" + Resources.strPositionAngleCorrect;
                            lblCorrectRate.Text = Resources.strDepthCorrectRate;
                            break;
                        case ReferType.None:
                            lblMGSize.Text = Resources.strBNMGSize;
                            lblMGDirect.Text = Resources.strBNMGDirection;
                            lblAngleCorrect.Text = Resources.strFSurveyAngleCorrect;
                            lblCorrectRate.Text = Resources.strDistanceCorrectRate;
                            break;
                    }
                    // Values that FMath.IsValid rejects are shown as "NA"; the rate uses three
                    // decimals, the others two.
                    tbxMGSize.Text = FMath.IsValid(MGSize) ? MGSize.ToString("F2") : "NA";
                    tbxMGDirect.Text = FMath.IsValid(MGDirect) ? MGDirect.ToString("F2") : "NA";
                    tbxAngleCorrect.Text = FMath.IsValid(AngleCorrect) ? AngleCorrect.ToString("F2") : "NA";
                    tbxCorrectRate.Text = FMath.IsValid(CorrectRate) ? CorrectRate.ToString("F3") : "NA";
                }));
        }

        /// <summary>
        /// Covers a line assigned before the form was shown, because that line's earlier change
        /// events were dropped while no handle existed.
        /// </summary>
        private void CompassCorrect1Form_Load(object sender, EventArgs e)
        {
            iFlowInfo pData = null;
            if (surveyLine != null)
            {
                pData = surveyLine.CurIflowInfo;
                if (pData != null)
                {
                    GetCompassCorrectInfo(pData);
                    UpdataCompassCorrectInfo(surveyLine.CurIflowInfo.CurSingleData.Reference);
                }
            }
            ChangeUnitLabelInfos();

        }

        private void Label_MouseHover(object sender, EventArgs e)
        {
            Label label = null;
            if (sender is Label)
            {
                label = sender as Label;

            }

            if (label == null) return;
            // Matching on Name picks the help text for each of the four captions wired to this
            // handler.
            if (label.Name == lblMGSize.Name)
            {
                tips.Show(Resources.strMGSizeTips, label);
            }
            else if (label.Name == lblMGDirect.Name)
            {
                tips.Show(Resources.strMGDirectTips, label);
            }
            else if (label.Name == lblAngleCorrect.Name)
            {
                tips.Show(Resources.strDirectDifferTips, label);
            }
            else if (label.Name == lblCorrectRate.Name)
            {
                tips.Show(Resources.strRouteRateTips, label);
            }
        }

        private void ChangeUnitLabelInfos()
        {
            if (this.IsHandleCreated)
                Invoke(new EventHandler(delegate (object a, EventArgs b)
                {
                    // Appends the unit name in parentheses to the size caption, so it follows the
                    // task's current length unit.
                    label5.Text = Resources.strBGMGSize + $"({ UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)})";
                }));
        }

        protected override void Dispose(bool disposing)
        {
            // The usual designer dispose: releases components when called from Dispose, then lets
            // the base form free its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
