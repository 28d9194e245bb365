/*
 * Turns the parameters the user picked into display flags on the shared configuration in
 * iHFlowSys.CurDisplayConfig. Each entry in SelectedInfo is matched by its Name against a fixed
 * set of labels, and the matching status gets isShow set to true. The Pitch entry also has its
 * visible text refreshed from the current sensor data. After every entry is handled, surveyLine is
 * passed once to SurveyLine_OnCurHflowInfoChange, so the handler sees the complete set of flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FCollector;
using FCollector.DataStruct;
using FCollector.Controls;
using FCollector.Functions;
using iHCollector;
using iHCollector.DataStruct;
using iHCollector.Controls;

namespace solviRio
{
    public partial class ParameterForm : BaseInfoViewer
    {
        /// <summary>
        /// Only ever sets flags to true. A status whose label is absent from SelectedInfo keeps the
        /// isShow value it already had, so clearing deselected items has to happen before this
        /// runs.
        /// </summary>
        void RefrashPramsInfos()
        {
            // Walks SelectedInfo by index rather than with foreach, because the Pitch case writes
            // back into SelectedInfo[i]. An empty collection skips the loop but still triggers the
            // refresh call at the end.
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                string name = SelectedInfo[i].Name.ToString();
                // Labels are compared exactly and case-sensitively, so "pitch" or "Pitch " would
                // fall through to default. Renaming a label in the UI means changing the matching
                // case here too.
                switch (name)
                {
                    case "Time":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.TimeStatus.isShow = true;
                        break;
                    case "Roll":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.RollStatus.isShow = true;
                        break;
                    case "Yvel":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.YVelStatus.isShow = true;
                        break;
                    case "Xvel":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.XVelStatus.isShow = true;
                        break;
                    case "Area Mean":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.SumAreaStatus.isShow = true;
                        break;
                    // This label is matched verbatim as written, unlike the English labels around
                    // it. Several labels map to statuses with different names, such as "Area Mean"
                    // to SumAreaStatus and "Fuzzy Velocity" to FuzzySpeedStatus.
                    case "外设类型":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.DadcpStatus.isShow = true;
                        break;
                    case "Cell Size":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.CellSizeStatus.isShow = true;
                        break;
                    case "Pressure":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.PressureStatus.isShow = true;
                        break;
                    // The "Pressure_V" label sets VoltageStatus, not PressureStatus, so the two
                    // pressure entries are controlled separately.
                    case "Pressure_V":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.VoltageStatus.isShow = true;
                        break;
                    case "Pitch":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.PitchStatus.isShow = true;
                        // The degree sign is appended before Convert.ToString runs, so the call
                        // receives a string that is already built. The pitch uses its default
                        // string form in the current culture; for example, a pitch of 2.5 shows as
                        // "2.5°", or "2,5°" under a comma-decimal culture. The only data read in
                        // this method comes from iHFlowSys.CurFlowSysData.QSpec.Sensor.
                        SelectedInfo[i].Text = Convert.ToString(iHFlowSys.CurFlowSysData.QSpec.Sensor.Pitch + "°");
                        break;
                    case "Cur Q total":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.CurQTotalStatus.isShow = true;
                        break;
                    case "Ping Count":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.PingNumStatus.isShow = true;
                        break;
                    case "Time between Pings":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.TimeBetPingsStatus.isShow = true;
                        break;
                    case "Fuzzy Velocity":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.FuzzySpeedStatus.isShow = true;
                        break;
                    case "H Mean":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.HmeanStatus.isShow = true;
                        break;
                    case "Blank":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.BlankStatus.isShow = true;
                        break;
                    case "Bins":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.BinsNumStatus.isShow = true;
                        break;
                    case "Ping Count of No.5 Beam":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.PingNumOfFifthBeamStatus.isShow = true;
                        break;
                    case "ImpulseNum To Water":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.ImpulseNumToWaterStatus.isShow = true;
                        break;
                    case "Orig Ping Num":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.OrigPingNumStatus.isShow = true;
                        break;
                    case "Group Bytes":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.GroupBytesStatus.isShow = true;
                        break;
                    case "Device SerialNumber":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.DeviceSerialNumStatus.isShow = true;
                        break;
                    case "Device Model":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.DeviceModelStatus.isShow = true;
                        break;
                    case "DSP Version":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.DspVersionStatus.isShow = true;
                        break;
                    case "Avg Interval":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.AvgIntervalStatus.isShow = true;
                        break;
                    case "Cur Vel":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.CurVelStatus.isShow = true;
                        break;
                    case "Cur Time":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.CurTimeStatus.isShow = true;
                        break;
                    case "Start Time":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.StartTimeStatus.isShow = true;
                        break;
                    case "Temperature":
                        iHCollector.DataStruct.iHFlowSys.CurDisplayConfig.TemperatureStatus.isShow = true;
                        break;
                    // Names that match no case are ignored without error and change no flag.
                    default:
                        break;
                }
            }

            // Called once after the loop, not once per entry, so it runs with every flag from this
            // pass already applied.
            SurveyLine_OnCurHflowInfoChange(surveyLine);
        }
    }
}
