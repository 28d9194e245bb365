/*
 * Persists and restores the form's display units and drives step-by-step or timed playback through
 * a survey line's verticals. GettingUnitSetInfos reads integer codes from the config file and
 * hands them to GetLastUnitSetting and then SwitchingUnitSystem, which push the chosen units into
 * the shared IFlowSys.IFowTask and update the unit menu ticks; SavingUnitSetInfos writes the
 * current units back to the same file and keys. The navigation buttons and the timer move
 * surveyLine.CurVerNum, a 1-based position kept between 1 and the vertical count, and show the
 * vertical through EnterNewPoint. Single steps wrap that call in a Continue then Pause survey
 * status, while Play leaves the status at Continue until it is paused or the timer runs past the
 * last vertical.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using IFlow.Properties;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        /// <summary>
        /// Line whose verticals are browsed; every handler that moves the position returns or does
        /// nothing while this is null.
        /// </summary>
        private FSurveyLine surveyLine;

        /// <summary>
        /// True between a Play click that started timer1 and the next Play click or end of the
        /// line; it picks the branch in tsbPlay_Click.
        /// </summary>
        private bool playing;

        private ToolStripMenuItem tsmiUnitNautical;

        private ToolStripMenuItem tsmiUnitMetric;

        private ToolStripMenuItem tsmiUnitCustom;

        private ToolStripMenuItem tsmiUnitEnglish;

        private ToolStripButton tsbPlay;

        private Timer timer1;

        /// <summary>
        /// A negative code returns before any change, so the current unit system and menu ticks
        /// stay as they are. Otherwise all four ticks are cleared first so that exactly one is
        /// ticked afterward; codes above 3 fall to the default branch, which does the same as code
        /// 1.
        /// </summary>
        private void SwitchingUnitSystem(int UnitTypeNum)
        {
            if (UnitTypeNum < 0)
            {
                return;
            }

            tsmiUnitMetric.Checked = false;
            tsmiUnitNautical.Checked = false;
            tsmiUnitCustom.Checked = false;
            tsmiUnitEnglish.Checked = false;

            switch (UnitTypeNum)
            {
                case 0:
                    IFlowSys.IFowTask.UnitTypeSet(UnitType.Metric);
                    tsmiUnitNautical.Checked = true;
                    break;
                case 1:
                    IFlowSys.IFowTask.UnitTypeSet(UnitType.Nautical);
                    tsmiUnitMetric.Checked = true;
                    break;
                case 2:
                    IFlowSys.IFowTask.UnitTypeSet(UnitType.English);
                    tsmiUnitCustom.Checked = true;
                    break;
                case 3:
                    IFlowSys.IFowTask.UnitTypeSet(UnitType.Custom);
                    tsmiUnitEnglish.Checked = true;
                    break;
                default:
                    IFlowSys.IFowTask.UnitTypeSet(UnitType.Nautical);
                    tsmiUnitMetric.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Any negative code leaves every unit unchanged, not just the bad one. Unknown
        /// non-negative codes fall back per quantity: length, area, speed and velocity to the same
        /// setting as code 1, flow to the setting of code 0. For example, codes (7, 2, 0, 1, 5)
        /// give Meter, Kilometer2, Milimeter_Second, Meter_Second_Kilometer and Cubic_Meter_Second.
        /// </summary>
        private void GetLastUnitSetting(int UnitLengthNum, int UnitAreaNum, int UnitSpeedNum, int UnitVelocityNum, int UnitFlowNum)
        {
            if (UnitLengthNum < 0 || UnitAreaNum < 0 || UnitSpeedNum < 0 || UnitVelocityNum < 0 || UnitFlowNum < 0)
            {
                return;
            }

            switch (UnitLengthNum)
            {
                case 0:
                    IFlowSys.IFowTask.CurUnit.LengthUnitSet(LengthUnit.Kilometer);
                    break;
                case 1:
                default:
                    IFlowSys.IFowTask.CurUnit.LengthUnitSet(LengthUnit.Meter);
                    break;
                case 2:
                    IFlowSys.IFowTask.CurUnit.LengthUnitSet(LengthUnit.Centimeter);
                    break;
                case 3:
                    IFlowSys.IFowTask.CurUnit.LengthUnitSet(LengthUnit.Mile);
                    break;
                case 4:
                    IFlowSys.IFowTask.CurUnit.LengthUnitSet(LengthUnit.Foot);
                    break;
            }

            switch (UnitAreaNum)
            {
                case 0:
                    IFlowSys.IFowTask.CurUnit.AreaUnitSet(AreaUnit.Hectare);
                    break;
                case 1:
                default:
                    IFlowSys.IFowTask.CurUnit.AreaUnitSet(AreaUnit.Meter2);
                    break;
                case 2:
                    IFlowSys.IFowTask.CurUnit.AreaUnitSet(AreaUnit.Kilometer2);
                    break;
                case 3:
                    IFlowSys.IFowTask.CurUnit.AreaUnitSet(AreaUnit.VolumeMu);
                    break;
                case 4:
                    IFlowSys.IFowTask.CurUnit.AreaUnitSet(AreaUnit.Mile2);
                    break;
            }

            switch (UnitSpeedNum)
            {
                case 0:
                    IFlowSys.IFowTask.CurUnit.SpeedUnitSet(SpeedUnit.Milimeter_Second);
                    break;
                case 1:
                default:
                    IFlowSys.IFowTask.CurUnit.SpeedUnitSet(SpeedUnit.Meter_Second);
                    break;
                case 2:
                    IFlowSys.IFowTask.CurUnit.SpeedUnitSet(SpeedUnit.Kilometer_Hour);
                    break;
                case 3:
                    IFlowSys.IFowTask.CurUnit.SpeedUnitSet(SpeedUnit.Knot);
                    break;
                case 4:
                    IFlowSys.IFowTask.CurUnit.SpeedUnitSet(SpeedUnit.Mile_Hour);
                    break;
            }

            switch (UnitVelocityNum)
            {
                case 0:
                    IFlowSys.IFowTask.CurUnit.VelocityUnitSet(VelocityUnit.Milimeter_Second_Mile);
                    break;
                case 1:
                default:
                    IFlowSys.IFowTask.CurUnit.VelocityUnitSet(VelocityUnit.Meter_Second_Kilometer);
                    break;
                case 2:
                    IFlowSys.IFowTask.CurUnit.VelocityUnitSet(VelocityUnit.Centimeter_Second_Mile);
                    break;
                case 3:
                    IFlowSys.IFowTask.CurUnit.VelocityUnitSet(VelocityUnit.Meter_Second_Knot);
                    break;
                case 4:
                    IFlowSys.IFowTask.CurUnit.VelocityUnitSet(VelocityUnit.Meter_Second_Mile);
                    break;
            }

            switch (UnitFlowNum)
            {
                case 0:
                default:
                    IFlowSys.IFowTask.CurUnit.FlowUnitSet(FlowUnit.Cubic_Meter_Second);
                    break;
                case 1:
                    IFlowSys.IFowTask.CurUnit.FlowUnitSet(FlowUnit.Cubic_Meter_Minute);
                    break;
            }
        }

        /// <summary>
        /// Each value is the enum cast to int, written under the ConfigInfo section with the same
        /// key names that GettingUnitSetInfos reads.
        /// </summary>
        private void SavingUnitSetInfos()
        {
            LastConfig lastSet = new LastConfig(@"FLINE\IFlow\System.cfg");
            lastSet.WriteString("ConfigInfo", "UnitType", ((int)IFlowSys.IFowTask.UnitType).ToString());
            lastSet.WriteString("ConfigInfo", "UnitLength", ((int)IFlowSys.IFowTask.CurUnit.LengthUnit).ToString());
            lastSet.WriteString("ConfigInfo", "UnitArea", ((int)IFlowSys.IFowTask.CurUnit.AreaUnit).ToString());
            lastSet.WriteString("ConfigInfo", "UnitSpeed", ((int)IFlowSys.IFowTask.CurUnit.SpeedUnit).ToString());
            lastSet.WriteString("ConfigInfo", "UnitVelocity", ((int)IFlowSys.IFowTask.CurUnit.VelocityUnit).ToString());
            lastSet.WriteString("ConfigInfo", "UnitFlow", ((int)IFlowSys.IFowTask.CurUnit.FlowUnit).ToString());
        }

        /// <summary>
        /// A missing key yields "0", but a stored value that is not an integer makes int.Parse
        /// throw before any unit is applied.
        /// </summary>
        private void GettingUnitSetInfos()
        {
            LastConfig lastSet = new LastConfig(@"FLINE\IFlow\System.cfg");
            int iTemp = int.Parse(lastSet.ReadString("ConfigInfo", "UnitType", "0"));
            int UnitLengthNum = int.Parse(lastSet.ReadString("ConfigInfo", "UnitLength", "0"));
            int UnitAreaNum = int.Parse(lastSet.ReadString("ConfigInfo", "UnitArea", "0"));
            int UnitSpeedNum = int.Parse(lastSet.ReadString("ConfigInfo", "UnitSpeed", "0"));
            int UnitVelocityNum = int.Parse(lastSet.ReadString("ConfigInfo", "UnitVelocity", "0"));
            int UnitFlowNum = int.Parse(lastSet.ReadString("ConfigInfo", "UnitFlow", "0"));
            // Per-quantity units are applied before the unit system, so SwitchingUnitSystem is the
            // last call to touch IFowTask here.
            GetLastUnitSetting(UnitLengthNum, UnitAreaNum, UnitSpeedNum, UnitVelocityNum, UnitFlowNum);
            SwitchingUnitSystem(iTemp);
        }

        /// <summary>
        /// Jumps to the first vertical; with no line or no verticals nothing happens.
        /// </summary>
        private void tsbToStart_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            else
            {
                if (surveyLine.VerticalDataList.Count > 0)
                {
                    // Status is set to Continue only for the EnterNewPoint call and put back to
                    // Pause right after, so a manual jump leaves the survey paused.
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Continue);
                    surveyLine.CurVerNum = 1;
                    EnterNewPoint(surveyLine);
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                }
            }
        }

        private void tsbToEnd_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            else
            {
                if (surveyLine.VerticalDataList.Count > 0)
                {
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Continue);
                    // Positions are 1-based, so the count itself is the last vertical.
                    surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
                    EnterNewPoint(surveyLine);
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                }
            }
        }

        private void tsbBackward_Click(object sender, EventArgs e)
        {
            if (surveyLine != null)
            {
                if (surveyLine.VerticalDataList.Count > 0)
                {
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Continue);
                    // Steps back one and clamps at 1; from position 1 the same vertical is shown
                    // again.
                    surveyLine.CurVerNum--;
                    if (surveyLine.CurVerNum < 1)
                    {
                        surveyLine.CurVerNum = 1;
                    }
                    EnterNewPoint(surveyLine);
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                }
            }
        }

        private void tsbForward_Click(object sender, EventArgs e)
        {
            if (surveyLine != null)
            {
                if (surveyLine.VerticalDataList.Count > 0)
                {
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Continue);
                    // Steps forward and clamps to the count; with 5 verticals, position 5 becomes
                    // 6 and is set back to 5.
                    surveyLine.CurVerNum++;
                    if (surveyLine.CurVerNum >= surveyLine.VerticalDataList.Count)
                    {
                        surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
                    }
                    EnterNewPoint(surveyLine);
                    IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                }
            }
        }

        /// <summary>
        /// Toggles playback; no line check is made here because timer1_Tick ignores a null line.
        /// Playback resumes from the current position, so starting at the last vertical stops on
        /// the first tick.
        /// </summary>
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            if (!playing)
            {
                IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Continue);
                timer1.Start();
                tsbPlay.Image = Resources.pause_16;
            }
            else
            {
                IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                timer1.Stop();
                tsbPlay.Image = Resources.play_16;
            }
            // Flipped after either branch so the flag matches the state the timer was just put in.
            playing = !playing;
        }

        /// <summary>
        /// Advances one vertical per tick and shows it. Running past the end undoes the step and
        /// ends playback the same way a Pause click would; with 3 verticals at position 3, the step
        /// to 4 fails the check, the position returns to 3 and the timer stops.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            else
            {
                if (surveyLine.VerticalDataList.Count > 0)
                {
                    surveyLine.CurVerNum++;
                    if (surveyLine.CurVerNum <= surveyLine.VerticalDataList.Count)
                    {
                        EnterNewPoint(surveyLine);
                    }
                    else
                    {
                        surveyLine.CurVerNum--;
                        IFlowSys.IFowTask.SurveyStatusSet(SurveyStatusType.Pause);
                        // Clears the flag set by the Play click, so the next click starts playback
                        // again instead of pausing.
                        playing = !playing;
                        tsbPlay.Image = Resources.play_16;
                        // Setting Enabled to false stops the timer just as timer1.Stop() does in
                        // tsbPlay_Click.
                        timer1.Enabled = false;
                    }
                }
            }
        }
    }
}
