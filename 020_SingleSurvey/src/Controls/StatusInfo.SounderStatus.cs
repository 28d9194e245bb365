/*
 * Drives the sounder part of the status panel. Each call to UpdateSounderStatus reads the shared
 * surveyInfo, sets the sounder light to gray, red or green, and refreshes the SelectedInfo rows of
 * dataGridView1 that concern the sounder. When the sounder is closed, only the light changes. When
 * its last data is a second or more old, the light turns red and the depth values are cleared.
 * Otherwise the reading's data type decides whether Depth[0], Depth[1] or both fill the high and
 * low depth rows, and those values are also kept in HighDepth and LowDepth.
 */
namespace SingleSurvey.Controls
{
    using HCollector.DataSturct;
    using SingleSurvey.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// Checks run in a fixed order: closed, then no sounder object, then stale data, then the
        /// current data type. Only the first one that matches acts. A DepthDiff, Temp or
        /// SoundVolocity row is written in every branch except the closed and null-sounder cases,
        /// so those rows track the newest reading as well.
        /// </summary>
        private void UpdateSounderStatus()
        {
            // A closed sounder skips all row updates and falls through to the gray light at the
            // end.
            if (surveyInfo.SounderOpened)
            {
                // With the sounder open but no reading object yet, nothing is changed: neither the
                // light nor the grid.
                if (surveyInfo.SingleSounder == null)
                    return;
                // Flag is compared with the millisecond tick count, so data one second old or more
                // counts as lost. For example, Flag 5000 and TickCount 6200 give 1200, which means
                // error; TickCount 5800 gives 800, which means normal.
                if (Environment.TickCount - surveyInfo.SingleSounder.Flag >= 1000)
                {
                    // The Tag remembers the light's current state, so the image is only swapped
                    // when the state changes rather than on every call. Tag must already hold a
                    // DeviceStatus, since Equals is called on it.
                    if (!tslblSounderLight.Tag.Equals(DeviceStatus.Error))
                    {
                        tslblSounderLight.BackgroundImage = Resources.AlarmRed;
                        tslblSounderLight.Tag = DeviceStatus.Error;
                    }
                    // In the error state, each depth row is reset to 0.0 with no text. The rows
                    // for temperature, sound velocity and depth difference are still filled from
                    // surveyInfo.
                    foreach (BaseStruct baseStruct in SelectedInfo)
                    {
                        switch (baseStruct.Name)
                        {
                            case AllInfo.HighDepth:
                                // Number indexes SelectedInfo and also names the grid row, so a
                                // BaseStruct's Number must match its position in SelectedInfo and
                                // its row in dataGridView1.
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // Column 1 of the grid holds the value text, and row Number is the
                                // row for this item.
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                // Only HighDepth is cleared here; LowDepth keeps whatever value it
                                // last held.
                                HighDepth = 0.0;
                                continue;
                            case AllInfo.LowDepth:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.Temp:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // The temperature row shows surveyInfo.Temp directly, with no
                                // FormatDistance-style formatting, while the item's own Value is
                                // reset to 0.0.
                                dataGridView1[1, baseStruct.Number].Value = surveyInfo.Temp;
                                continue;
                            case AllInfo.SoundVolocity:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // The sound velocity shown is whatever ComulateSounderV returns
                                // for the current temperature with 0.0 as its second argument.
                                dataGridView1[1, baseStruct.Number].Value = ComulateSounderV(surveyInfo.Temp, 0.0);
                                continue;
                            case AllInfo.DepthDiff:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // For the SoudingMachine family, the row shows the gap between the
                                // two depth channels; any other family shows Depth[0] alone.
                                if (HiMaxSys.ProjectTask.DeviceSounder.Family == SounderDevice.SounderFamily.SoudingMachine)
                                {
                                    // This reads both Depth[0] and Depth[1], so the array needs at
                                    // least two entries for this family.
                                    double depthDifference = surveyInfo.SingleSounder.Depth[1] - surveyInfo.SingleSounder.Depth[0];
                                    // A negative gap is shown as zero. For example, Depth {12.4,
                                    // 12.9} gives 0.5, while {12.9, 12.4} gives -0.5, which is
                                    // clamped to 0.
                                    if (depthDifference < 0.0)
                                        depthDifference = 0.0;
                                    dataGridView1[1, baseStruct.Number].Value = depthDifference;
                                }
                                else
                                {
                                    // With no depth values there is nothing to show, so this row
                                    // keeps its previous cell value.
                                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                                        continue;
                                    dataGridView1[1, baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                    // The stale-data path ends here, so the green light below is only reached with
                    // fresh data.
                    return;
                }
                // Fresh data turns the light green, again only when its state is changing.
                if (!tslblSounderLight.Tag.Equals(DeviceStatus.Normal))
                {
                    tslblSounderLight.BackgroundImage = Resources.AlarmGreen;
                    tslblSounderLight.Tag = DeviceStatus.Normal;
                }
                // A high-frequency reading carries one depth, in Depth[0]. It fills the high depth
                // row and clears the low depth row.
                if (surveyInfo.SingleSounder.Type == SounderInfo.SounderDataType.HighFrequency)
                {
                    // Without any depth value the grid is left as it was, though the light has
                    // already turned green.
                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                        return;
                    foreach (BaseStruct baseStruct in SelectedInfo)
                    {
                        switch (baseStruct.Name)
                        {
                            case AllInfo.HighDepth:
                                SelectedInfo[baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                // The depth is formatted in the distance unit from the current
                                // display settings; the raw metres-or-other value stays in Value.
                                SelectedInfo[baseStruct.Number].ViewValue = FormatDistance(surveyInfo.SingleSounder.Depth[0], HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                // HighDepth follows the shown value so it holds the latest
                                // high-frequency depth.
                                HighDepth = surveyInfo.SingleSounder.Depth[0];
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.LowDepth:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // The low depth row is emptied because a high-frequency reading
                                // has no low channel.
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.Temp:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = surveyInfo.Temp;
                                continue;
                            case AllInfo.SoundVolocity:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = ComulateSounderV(surveyInfo.Temp, 0.0);
                                continue;
                            case AllInfo.DepthDiff:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // The same depth-difference rule applies as in the stale branch: a
                                // gap clamped at zero for SoudingMachine, otherwise Depth[0].
                                if (HiMaxSys.ProjectTask.DeviceSounder.Family == SounderDevice.SounderFamily.SoudingMachine)
                                {
                                    double depthDifference = surveyInfo.SingleSounder.Depth[1] - surveyInfo.SingleSounder.Depth[0];
                                    if (depthDifference < 0.0)
                                        depthDifference = 0.0;
                                    dataGridView1[1, baseStruct.Number].Value = depthDifference;
                                }
                                else
                                {
                                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                                        continue;
                                    dataGridView1[1, baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                else if (surveyInfo.SingleSounder.Type == SounderInfo.SounderDataType.LowFrequency)
                {
                    // At least one depth value is needed before Depth[0] is read below.
                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                        return;
                    foreach (BaseStruct baseStruct in SelectedInfo)
                    {
                        switch (baseStruct.Name)
                        {
                            case AllInfo.HighDepth:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.LowDepth:
                                SelectedInfo[baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                SelectedInfo[baseStruct.Number].ViewValue = FormatDistance(surveyInfo.SingleSounder.Depth[0], HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                // LowDepth is updated, while HighDepth is left untouched in this
                                // branch.
                                LowDepth = surveyInfo.SingleSounder.Depth[0];
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.Temp:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = surveyInfo.Temp;
                                continue;
                            case AllInfo.SoundVolocity:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = ComulateSounderV(surveyInfo.Temp, 0.0);
                                continue;
                            case AllInfo.DepthDiff:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                if (HiMaxSys.ProjectTask.DeviceSounder.Family == SounderDevice.SounderFamily.SoudingMachine)
                                {
                                    double depthDifference = surveyInfo.SingleSounder.Depth[1] - surveyInfo.SingleSounder.Depth[0];
                                    if (depthDifference < 0.0)
                                        depthDifference = 0.0;
                                    dataGridView1[1, baseStruct.Number].Value = depthDifference;
                                }
                                else
                                {
                                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                                        continue;
                                    dataGridView1[1, baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                else if (surveyInfo.SingleSounder.Type == SounderInfo.SounderDataType.DualFrequency)
                {
                    // Both indexes are read below, so fewer than two values leave the grid
                    // unchanged.
                    if (surveyInfo.SingleSounder.Depth.Length <= 1)
                        return;
                    foreach (BaseStruct baseStruct in SelectedInfo)
                    {
                        switch (baseStruct.Name)
                        {
                            case AllInfo.HighDepth:
                                SelectedInfo[baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                SelectedInfo[baseStruct.Number].ViewValue = FormatDistance(surveyInfo.SingleSounder.Depth[0], HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                HighDepth = surveyInfo.SingleSounder.Depth[0];
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.LowDepth:
                                // The low depth comes from the second entry; for Depth {8.2, 8.9},
                                // HighDepth becomes 8.2 and LowDepth becomes 8.9.
                                SelectedInfo[baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[1];
                                SelectedInfo[baseStruct.Number].ViewValue = FormatDistance(surveyInfo.SingleSounder.Depth[1], HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                LowDepth = surveyInfo.SingleSounder.Depth[1];
                                dataGridView1[1, baseStruct.Number].Value = baseStruct.ViewValue;
                                continue;
                            case AllInfo.Temp:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = surveyInfo.Temp;
                                continue;
                            case AllInfo.SoundVolocity:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                dataGridView1[1, baseStruct.Number].Value = ComulateSounderV(surveyInfo.Temp, 0.0);
                                continue;
                            case AllInfo.DepthDiff:
                                SelectedInfo[baseStruct.Number].Value = 0.0;
                                SelectedInfo[baseStruct.Number].ViewValue = null;
                                // This depth-difference rule is identical to the other branches,
                                // so Depth {8.2, 8.9} on a SoudingMachine shows 0.7 here.
                                if (HiMaxSys.ProjectTask.DeviceSounder.Family == SounderDevice.SounderFamily.SoudingMachine)
                                {
                                    double depthDifference = surveyInfo.SingleSounder.Depth[1] - surveyInfo.SingleSounder.Depth[0];
                                    if (depthDifference < 0.0)
                                        depthDifference = 0.0;
                                    dataGridView1[1, baseStruct.Number].Value = depthDifference;
                                }
                                else
                                {
                                    if (surveyInfo.SingleSounder.Depth.Length == 0)
                                        continue;
                                    dataGridView1[1, baseStruct.Number].Value = surveyInfo.SingleSounder.Depth[0];
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                // Data types other than the three handled leave the grid unchanged, with the light
                // still set to green.
                return;
            }
            // The sounder is closed at this point. If the light is already gray, nothing more is
            // needed.
            if (tslblSounderLight.Tag.Equals(DeviceStatus.Invalid))
                return;
            // The gray light and the Invalid tag mark a closed sounder. The grid rows keep the
            // last values they were given.
            tslblSounderLight.BackgroundImage = Resources.AlarmGray;
            tslblSounderLight.Tag = DeviceStatus.Invalid;
        }
    }
}
