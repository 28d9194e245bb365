/*
 * Refreshes the heading, motion (heave, pitch, roll, draught) and auxiliary-device indicators of a
 * docked status window from the shared surveyInfo snapshot. Each source counts as stale once its
 * Flag tick stamp lags Environment.TickCount by a set number of milliseconds. The heading and
 * motion updaters walk SelectedInfo, write Value and ViewValue into the entry at index
 * info.Number, and copy the text into the grid row with that same index, so list positions and
 * grid rows must stay aligned. UpdateAssistStatus switches two status lights and uses each label's
 * Tag as the last shown state.
 */
using System;
using System.Windows.Forms;
using HCollector;
using HCollector.DataSturct;
using SingleSurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using SurveyLib;
using SingleSurvey.Properties;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 数据状态窗口
    /// </summary>
    public partial class StatusInfo : DockContent
    {
        #region "私有变量"
        /// <summary>
        /// 更新航向状态
        /// </summary>
        private void UpdateHeadingStatus()
        {
            // With no heading object yet, the rows are left exactly as they were.
            if (surveyInfo.Heading == null)
            {
                return;
            }
            // Flag holds the TickCount of the last heading update. For example, Flag 10000 and now
            // 12500 gives 2500, which is at least 2000, so the heading is treated as timed out.
            if (Environment.TickCount - surveyInfo.Heading.Flag >= 2000)//航向数据超时
            {
                foreach (var info in SelectedInfo)
                {
                    if (info.Name == AllInfo.Heading)
                    {
                        // On timeout the value is zeroed and the text becomes DBNull's string
                        // form, which leaves the cell blank.
                        SelectedInfo[info.Number].Value = 0;
                        SelectedInfo[info.Number].ViewValue = DBNull.Value.ToString();
                        dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_GpsValue;
                        // Reads info.ViewValue, so this relies on info being the same entry as
                        // SelectedInfo[info.Number].
                        dataGridView1.Rows[info.Number].Cells[1].Value = info.ViewValue;
                    }
                }
                // Returning here keeps stale data from being reported with a quality label below.
                return;
            }
            double val = surveyInfo.Heading.Heading;//航向角
            // For true north the offset is subtracted and the result is folded back by one turn.
            // For example, heading 5 with offset 10 gives -5, which becomes 355. An exact 360 is
            // left unchanged.
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
            {
                val = val - azimuthOffset;
                if (val < 0)
                {
                    val = val + 360;
                }
                else if (val > 360)
                {
                    val = val - 360;
                }
            }
            foreach (var info in SelectedInfo)
            {
                if (info.Name != AllInfo.Heading)
                {
                    continue;
                }
                SelectedInfo[info.Number].Value = val;
                // One decimal place followed by a double-quote character, so 355 shows as 355.0".
                SelectedInfo[info.Number].ViewValue = val.ToString("F1") + "\"";
                dataGridView1.Rows[info.Number].Cells[1].Value = info.ViewValue;
                // The solution quality decides the text in column 0. The number itself always goes
                // to column 1.
                switch (surveyInfo.Heading.Quality)
                {
                    case HeadingInfo.HeadingQuality.RTKFixedSolution:
                    case HeadingInfo.HeadingQuality.PPPFixedSolution:
                        dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_RtkHighValue;
                        // For an integrated device the fixed-solution label is replaced, not added
                        // to.
                        if (HiMaxSys.ProjectTask.IsIntegratedDeviece)
                        {
                            dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_IntegratedValue;
                        }
                        break;
                    case HeadingInfo.HeadingQuality.RTKFloatSolution:
                        dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_RTKValue;
                        break;
                    case HeadingInfo.HeadingQuality.RTKNoCal:
                        dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_RtkNocalcludValue;
                        break;
                    // Every other quality shows the same GPS label that the timeout path uses.
                    default:
                        dataGridView1.Rows[info.Number].Cells[0].Value = Resources.Device_Status_GpsValue;
                        break;
                }
            }
        }
        /// <summary>
        /// 更新横摇，升沉，纵摇数据
        /// </summary>
        private void UpdateRPHStatus()
        {
            // With no motion object yet, the motion rows keep their last content.
            if (surveyInfo.RPH == null)
            {
                return;
            }

            // Motion data goes stale after 1000 ms, half the heading limit.
            if (Environment.TickCount - surveyInfo.RPH.Flag < 1000)
            {
                foreach (var info in SelectedInfo)
                {
                    switch (info.Name)
                    {
                        case AllInfo.Heave:
                            SelectedInfo[info.Number].Value = surveyInfo.RPH.Heave;
                            // Heave uses the distance-unit format string, while pitch and roll
                            // below use the coordinate-unit format.
                            SelectedInfo[info.Number].ViewValue = surveyInfo.RPH.Heave.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                            break;
                        case AllInfo.Pitch://纵摇
                            SelectedInfo[info.Number].Value = surveyInfo.RPH.Pitch;
                            SelectedInfo[info.Number].ViewValue = surveyInfo.RPH.Pitch.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit);
                            break;
                        case AllInfo.Roll://横摇
                            SelectedInfo[info.Number].Value = surveyInfo.RPH.Roll;
                            SelectedInfo[info.Number].ViewValue = surveyInfo.RPH.Roll.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit);
                            break;
                        case AllInfo.Draught://吃水
                            // Value keeps the raw heave, but the text shows its negation. For
                            // example, a heave of 0.25 is displayed as -0.25 in the distance
                            // format.
                            SelectedInfo[info.Number].Value = surveyInfo.RPH.Heave;
                            SelectedInfo[info.Number].ViewValue = (-surveyInfo.RPH.Heave).ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                            break;
                        default:
                            // Rows that are not motion items skip the grid write after the switch.
                            continue;
                    }

                    dataGridView1.Rows[info.Number].Cells[1].Value = info.ViewValue;
                }
            }
            else
            {
                // When stale, only the four motion rows are cleared. Their column 0 is not
                // touched.
                foreach (var info in SelectedInfo)
                {
                    switch (info.Name)
                    {
                        case AllInfo.Heave:
                        case AllInfo.Pitch://纵摇
                        case AllInfo.Roll://横摇
                        case AllInfo.Draught://吃水
                            SelectedInfo[info.Number].Value = 0;
                            SelectedInfo[info.Number].ViewValue = DBNull.Value.ToString();
                            dataGridView1.Rows[info.Number].Cells[1].Value = info.ViewValue;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新辅助时间列表
        /// </summary>
        private void UpdateAssistStatus()
        {
            // One local is reused for both lights so each block reads the same way.
            ToolStripStatusLabel AssistLight = tslblAssistLight;
            // An opened device lights red when silent for 1000 ms or more and green otherwise. A
            // closed device lights grey.
            if (surveyInfo.AssistDeviceOpened == true)
            {
                if (Environment.TickCount - surveyInfo.AssistFlag >= 1000)//如果辅助设备没有发送信号
                {
                    // Comparing Tag first means the image is replaced only when the state changes.
                    // Tag must already hold a DeviceStatus before the first call, because Equals
                    // is called on it.
                    if (AssistLight.Tag.Equals(DeviceStatus.Error) == false)
                    {
                        AssistLight.Image = Resources.ledred;
                        AssistLight.Tag = DeviceStatus.Error;
                    }
                }
                else
                {
                    if (AssistLight.Tag.Equals(DeviceStatus.Normal) == false)
                    {
                        AssistLight.Image = Resources.ledgreen;
                        AssistLight.Tag = DeviceStatus.Normal;
                    }
                }
            }
            else
            {
                if (AssistLight.Tag.Equals(DeviceStatus.Invalid) == false)
                {
                    AssistLight.Image = Resources.ledgray;
                    AssistLight.Tag = DeviceStatus.Invalid;
                }
            }
            // Second light, same rules, driven by AssistDevice2Opened and Assist2Flag.
            AssistLight = tslblAssistLight2;
            if (surveyInfo.AssistDevice2Opened == true)
            {
                if (Environment.TickCount - surveyInfo.Assist2Flag >= 1000)//如果辅助设备2没有发送信号
                {
                    if (AssistLight.Tag.Equals(DeviceStatus.Error) == false)
                    {
                        AssistLight.Image = Resources.ledred;
                        AssistLight.Tag = DeviceStatus.Error;
                    }
                }
                else
                {
                    if (AssistLight.Tag.Equals(DeviceStatus.Normal) == false)
                    {
                        AssistLight.Image = Resources.ledgreen;
                        AssistLight.Tag = DeviceStatus.Normal;
                    }
                }
            }
            else
            {
                if (AssistLight.Tag.Equals(DeviceStatus.Invalid) == false)
                {
                    AssistLight.Image = Resources.ledgray;
                    AssistLight.Tag = DeviceStatus.Invalid;
                }
            }
        }
        #endregion

        #region "私有函数"
        /// <summary>
        /// 计算声速
        /// </summary>
        /// <returns></returns>
        /// <param name="Temperature"></param>
        /// <param name="Salinity"></param>
        private double ComulateSounderV(double Temperature, double Salinity)
        {
            // Quadratic in temperature plus a linear salinity term centred on 35. For example,
            // T=10 and S=35 gives 1450 + 42.06 - 3.66 + 0 = 1488.4.
            return 1450 + 4.206 * Temperature - 0.0366 * Temperature * Temperature + 1.137 * (Salinity - 35);
        }

        #endregion
    }
}
