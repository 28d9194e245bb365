/*
 * Builds the parameter form's display rows from the SelectedInfo array. Each entry is numbered by
 * its position and marked selected. Its name is then matched against a fixed set of parameter
 * names. A match creates an InfoDataStruct from a label, the entry's index and its view value as
 * text. That object is stored in its own m_info field, appended to infoList and passed to
 * infoViewer1 under the Current_Machine, Current_Job or Current_Buoy group. Depth and pulse-length
 * labels get the current unit text appended in parentheses.
 */
using System.Windows.Forms;
using Microsoft.Win32;

using iHCollector;
using iHCollector.DataStruct;

using FCollector.Controls;
using FCollector.DataStruct;
namespace solviRio
{
    public partial class ParameterForm : BaseInfoViewer
    {
        /// <summary>
        /// Walks SelectedInfo once in array order, so rows reach infoList and infoViewer1 in the
        /// order the entries sit in the array. Each m_info field holds only the last entry matching
        /// its name. A repeated name adds a second row to infoList and makes a second SetInfoItem
        /// call, while the field is overwritten by the later entry.
        /// </summary>
        private void DataSet()
        {
            // An empty SelectedInfo leaves infoList, infoViewer1 and every m_info field untouched.
            for (int i = 0; i < SelectedInfo.Length; i++)
            {
                // Number is reset to the array position, replacing any earlier value. The same i
                // is passed to each InfoDataStruct below, so a row and its source entry share one
                // index; for example, the third entry gets Number 2.
                SelectedInfo[i].Number = i;
                // Set before any name test, so every entry ends up selected, including ones whose
                // name matches nothing and get no row.
                SelectedInfo[i].IsSelected = true;

                // Name is compared as text, and the string comparisons below are exact and
                // case-sensitive, so "Hold_Time" would not match "HOLD_TIME".
                string strName = SelectedInfo[i].Name.ToString();

                // Dispatching on the first character limits which exact comparisons run; for
                // example, "HOLD_TIME" goes to case "H". A name whose first letter has no case
                // falls to default. Substring(0, 1) throws ArgumentOutOfRangeException when the
                // name is empty.
                switch (strName.Substring(0, 1))
                {
                    case "C":
                        if (strName == "COMMUNICATION_PROGRESS")
                        {
                            // The value is passed as the text ViewValue yields at this moment,
                            // paired with this entry's index i.
                            m_infoCommunicationProgress = new InfoDataStruct(CommunicationProgress, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoCommunicationProgress);
                            // Communication progress is shown in the Current_Machine group of the
                            // viewer.
                            infoViewer1.SetInfoItem(InfoNameList.Current_Machine, m_infoCommunicationProgress.Name, m_infoCommunicationProgress.Value);
                            // This break leaves the switch, not the for loop, so the loop moves on
                            // to the next entry without testing the remaining names.
                            break;
                        }

                        if (strName == "CONDITIONS")
                        {
                            m_infoConditions = new InfoDataStruct(Condition, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoConditions);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Machine, m_infoConditions.Name, m_infoConditions.Value);
                            break;
                        }

                        if (strName == "CABLE_RECEIVER_SENSOR_DISTANCE")
                        {
                            m_infoCableReceiverSensorDistance = new InfoDataStruct(CableReceiverSensorDistance, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoCableReceiverSensorDistance);
                            // This entry goes to the Current_Job group rather than the machine or
                            // buoy group.
                            infoViewer1.SetInfoItem(InfoNameList.Current_Job, m_infoCableReceiverSensorDistance.Name, m_infoCableReceiverSensorDistance.Value);
                            break;
                        }

                        if (strName == "COVER_DEPTH")
                        {

                            // The label carries the current unit in parentheses; for example, a
                            // label "Cover Depth" with unit text "m" gives the row name "Cover
                            // Depth(m)". The unit is read when the row is built, so later unit
                            // changes do not alter this name.
                            m_infoCoverDepth = new InfoDataStruct(CoverDepth + "(" + iHFlowSys.CurUnit.PolarToString() + ")", i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoCoverDepth);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoCoverDepth.Name, m_infoCoverDepth.Value);
                            break;
                        }

                        // A name starting with "C" that matches none of the four names above ends
                        // here and adds no row.
                        break;
                    case "H":
                        if (strName == "HOLD_TIME")
                        {
                            // Hold time is the only "H" name handled; it is shown under
                            // Current_Machine.
                            m_infoHoldTime = new InfoDataStruct(HoldTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoHoldTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Machine, m_infoHoldTime.Name, m_infoHoldTime.Value);
                            break;
                        }


                        // Any other "H" name produces no row.
                        break;
                    case "S":
                        if (strName == "SOURCE_DEPTH")
                        {

                            // Source depth uses the same label-plus-unit pattern as the other
                            // depth rows, read from iHFlowSys.CurUnit at this moment.
                            m_infoSourceDepth = new InfoDataStruct(SourceDepth + "(" + iHFlowSys.CurUnit.PolarToString() + ")", i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoSourceDepth);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoSourceDepth.Name, m_infoSourceDepth.Value);
                            break;
                        }
                        if (strName == "SHOT_FIRE_TO_BREECH_TIME")
                        {
                            // Unlike the other timing values in this case, this one is grouped
                            // under Current_Machine.
                            m_infoShotFireToBreechTime = new InfoDataStruct(ShotFireToBreechTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoShotFireToBreechTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Machine, m_infoShotFireToBreechTime.Name, m_infoShotFireToBreechTime.Value);
                            break;
                        }
                        if (strName == "SHOT_FIRE_TO_PRIMER_TIME")
                        {
                            m_infoShotFireToPrimerTime = new InfoDataStruct(ShotFireToPrimerTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoShotFireToPrimerTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoShotFireToPrimerTime.Name, m_infoShotFireToPrimerTime.Value);
                            break;
                        }
                        if (strName == "SEPARATION_BETWEEN_TAIL_REFERENCE_AND_BREECH")
                        {
                            m_infoEstimatedCableHeading = new InfoDataStruct(EstimatedCableHeading, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoEstimatedCableHeading);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Job, m_infoEstimatedCableHeading.Name, m_infoEstimatedCableHeading.Value);
                            break;
                        }

                        // Unmatched "S" names end here without adding a row.
                        break;
                    case "P":
                        if (strName == "PULSE_LENGTH")
                        {

                            // Pulse length also gets the unit suffix, built the same way as the
                            // depth labels.
                            m_infoPulseLength = new InfoDataStruct(PulseLength + "(" + iHFlowSys.CurUnit.PolarToString() + ")", i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoPulseLength);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoPulseLength.Name, m_infoPulseLength.Value);
                            break;
                        }
                        if (strName == "PRIMER_TIME_FROM_FIRE_COMMAND")
                        {
                            m_infoPrimerFromFireCommandTime = new InfoDataStruct(PrimerFromFireCommandTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoPrimerFromFireCommandTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoPrimerFromFireCommandTime.Name, m_infoPrimerFromFireCommandTime.Value);
                            break;
                        }
                        if (strName == "PRIMER_TRIGGER_DELAY")
                        {
                            m_infoPrimerTriggerDelay = new InfoDataStruct(PrimerTriggerDelay, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoPrimerTriggerDelay);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoPrimerTriggerDelay.Name, m_infoPrimerTriggerDelay.Value);
                            break;
                        }
                        // Print option is the only "P" name routed to Current_Machine; the other
                        // three go to Current_Buoy.
                        if (strName == "PRINT_OPTION")
                        {
                            m_infoPrintOption = new InfoDataStruct(PrintOption, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoPrintOption);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Machine, m_infoPrintOption.Name, m_infoPrintOption.Value);
                            break;
                        }

                        // Unmatched "P" names end here without adding a row.
                        break;
                    case "B":
                        if (strName == "BREECH_SWITCH_TIME")
                        {

                            // Breech switch time and bearing below are both grouped under
                            // Current_Buoy.
                            m_infoBreechSwitchTime = new InfoDataStruct(BreechSwitchTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoBreechSwitchTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoBreechSwitchTime.Name, m_infoBreechSwitchTime.Value);
                            break;
                        }

                        if (strName == "BEARING")
                        {
                            m_infoBearing = new InfoDataStruct(Bearing, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoBearing);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoBearing.Name, m_infoBearing.Value);
                            break;
                        }

                        // Unmatched "B" names end here without adding a row.
                        break;

                    case "R":
                        // Both "R" names below create Current_Buoy rows with plain labels and no
                        // unit suffix.
                        if (strName == "REPORT_FIRE_TO_PRIMER_TIME")
                        {
                            m_infoReortFireToPrimerTime = new InfoDataStruct(ReportFireToPrimerTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoReortFireToPrimerTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoReortFireToPrimerTime.Name, m_infoReortFireToPrimerTime.Value);
                            break;
                        }
                        if (strName == "REPORT_FIRE_TO_REFELC_TIME")
                        {
                            m_infoReportFireToRefelcTime = new InfoDataStruct(ReportFireToReflecTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoReportFireToRefelcTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoReportFireToRefelcTime.Name, m_infoReportFireToRefelcTime.Value);
                            break;
                        }

                        // Unmatched "R" names end here without adding a row.
                        break;
                    case "O":
                        if (strName == "OFFSET_DEPTH")
                        {
                            // Offset depth gets the unit suffix in parentheses, like the other
                            // depth rows.
                            m_infoOffsetDepth = new InfoDataStruct(OffsetDepth + "(" + iHFlowSys.CurUnit.PolarToString() + ")", i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoOffsetDepth);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoOffsetDepth.Name, m_infoOffsetDepth.Value);
                            break;
                        }

                        if (strName == "OPS_CABLE_HEADING")
                        {
                            // Cable heading goes to Current_Job, alongside the cable receiver
                            // sensor distance row.
                            m_infoOPSCableHeading = new InfoDataStruct(OPSCableHeading, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoOPSCableHeading);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Job, m_infoOPSCableHeading.Name, m_infoOPSCableHeading.Value);
                            break;
                        }

                        // Unmatched "O" names end here without adding a row.
                        break;

                    case "T":
                        if (strName == "TRIGGER_TO_SHOT_FIRE_TIME")
                        {

                            // This is the only "T" name handled; its row is grouped under
                            // Current_Buoy.
                            m_infoTriggerToShotFireTime = new InfoDataStruct(TriggerToShotFireTime, i, SelectedInfo[i].ViewValue.ToString());
                            infoList.Add(m_infoTriggerToShotFireTime);
                            infoViewer1.SetInfoItem(InfoNameList.Current_Buoy, m_infoTriggerToShotFireTime.Name, m_infoTriggerToShotFireTime.Value);
                            break;
                        }

                        break;

                    // Names with any other first letter still keep the Number and IsSelected
                    // values set above but create no InfoDataStruct.
                    default:

                        break;
                }
            }
        }
    }
}
