/*
 * Event handlers for a parameter-setting form, all of which push their results to the device as
 * command strings through iflowSendCMD. When the distance spinner changes, the handler converts
 * distance, blind range and cell size through the task's current unit and copies them, with the
 * field paraSet, into unmanaged buffers. It then calls a native routine with a limit chosen by
 * work mode, reads back the cell count, fuzzy speed and distance, and shows and sends them. The
 * surface and water checkboxes enable or disable their controls and keep at least one of the two
 * checked, and several KeyPress handlers limit combo boxes to digits and control keys.
 */
using FCollector.DataStruct;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class ParameterSet : Form
    {
        #region "事件函数"
        private void numDistance_ValueChanged(object sender, EventArgs e)
        {
            if (cboBlindRangeK.Text == "")
            {
                return;
            }
            if (cboCellSizeK.Text == "")
            {
                return;
            }
            if (numDistance.Value == 0)
            {
                return;
            }
            // distance is a field, not a local, so the value converted here is also what the
            // native routine receives and what is written back at the end.
            distance = (float)SystemCommand.CalUnitConvert((double)numDistance.Value, IFlowSys.IFowTask.CurUnit);
            float blindRange = (float)SystemCommand.CalUnitConvert(Convert.ToDouble(cboBlindRangeK.Text), IFlowSys.IFowTask.CurUnit);
            float cellSize = (float)SystemCommand.CalUnitConvert(Convert.ToDouble(cboCellSizeK.Text), IFlowSys.IFowTask.CurUnit);
            // The current combo values overwrite these two paraSet members before the struct is
            // copied, so the native routine always sees the latest selection.
            paraSet.WF_kp = blindRange;
            paraSet.WS_kp = cellSize;
            float cellCount = 0;
            float speedFuzzy = 0;
            // Each buffer is sized from its managed value, a four-byte float for the three
            // outputs, and is freed only after the results are read back.
            IntPtr parraSetIn = Marshal.AllocHGlobal(Marshal.SizeOf(paraSet));
            IntPtr pcellCount = Marshal.AllocHGlobal(Marshal.SizeOf(cellCount));//输出
            IntPtr pspeedFuzzy = Marshal.AllocHGlobal(Marshal.SizeOf(speedFuzzy));//输出
            IntPtr pdistance = Marshal.AllocHGlobal(Marshal.SizeOf(distance));//输出
            // fDeleteOld is false because freshly allocated memory holds no earlier structure to
            // release.
            Marshal.StructureToPtr(paraSet, parraSetIn, false);
            Marshal.StructureToPtr(cellCount, pcellCount, false);
            Marshal.StructureToPtr(speedFuzzy, pspeedFuzzy, false);
            Marshal.StructureToPtr(distance, pdistance, false);
            // The limit is passed by value to the native routine and depends only on the work
            // mode. For example, e_水流单频On gives 600000, while e_未知, the three mixed-frequency
            // sediment modes and any unlisted mode fall to 1200000.
            float limitK = 0;
            iFlowWorkMode mode = IFlowSys.WorkMode;
            switch (mode)
            {
                case iFlowWorkMode.e_水流水体On:
                    limitK = 300000;
                    break;
                case iFlowWorkMode.e_水流单频On:
                    limitK = 600000;
                    break;
                case iFlowWorkMode.e_水温On:
                    limitK = 1200000;
                    break;
                case iFlowWorkMode.e_水体水温On:
                    limitK = 3000000;
                    break;
                case iFlowWorkMode.e_12通道泥沙浓度On:
                    limitK = 1200000;
                    break;
                case iFlowWorkMode.e_水流On:
                    limitK = 1000000;
                    break;
                case iFlowWorkMode.e_水体X方向泥沙混频测量On:
                case iFlowWorkMode.e_水体Y方向泥沙混频测量On:
                case iFlowWorkMode.e_水体Z方向泥沙混频测量On:
                case iFlowWorkMode.e_未知:
                default:
                    limitK = 1200000;
                    break;
            }
            // The routine reads the struct and the distance and writes into the count, speed and
            // distance buffers. All three must be read back before the memory is freed.
            SystemCommand.StuctCoordTransToIntPtr(parraSetIn, pdistance, limitK, pcellCount, pspeedFuzzy);
            cellCount = (float)Marshal.PtrToStructure(pcellCount, typeof(float));
            speedFuzzy = (float)Marshal.PtrToStructure(pspeedFuzzy, typeof(float));
            distance = (float)Marshal.PtrToStructure(pdistance, typeof(float));
            Marshal.FreeHGlobal(parraSetIn);
            Marshal.FreeHGlobal(pcellCount);
            Marshal.FreeHGlobal(pspeedFuzzy);
            Marshal.FreeHGlobal(pdistance);
            // A count of zero or less is shown as 0, and the command is built from the displayed
            // value, so it sends the clamped count. Assigning a value outside the control's
            // Minimum and Maximum throws.
            nudCellCountK.Value = cellCount > 0 ? (decimal)cellCount : 0;
            iflowSendCMD.SendCmd(GetString(4150) + nudCellCountK.Value.ToString());
            // The control shows the fuzzy speed converted through the current unit, but the
            // command sends the unconverted value times 100; for example, 0.25 is sent as "25".
            nudFuzzySpeedK.Value = (decimal)SystemCommand.CalUnitConvert(speedFuzzy, IFlowSys.IFowTask.CurUnit);
            iflowSendCMD.SendCmd(GetString(4174) + (speedFuzzy * 100).ToString());
            // The native routine may change the distance, which is in metres. Writing it back in
            // the task's length unit raises ValueChanged again only if the value differs, so the
            // second pass sends the commands again with the adjusted distance.
            numDistance.Value = Math.Round((decimal)(distance / IFlowSys.IFowTask.CurUnit.LenTimes), numDistance.DecimalPlaces);
            // The zero-count warning is shown only when surface tracking is checked; otherwise the
            // handler ends silently after sending.
            if (!cbSurface.Checked)
            {
                return;
            }
            if (cellCount == 0)
            {
                MessageBox.Show(Properties.Resources.CellCountZero, Properties.Resources.Tips);
            }
        }
        /// <summary>
        /// Returns a copy of strCMD with the character at index replaced; for example, "ABCDEFGH"
        /// with index 7 and '1' gives "ABCDEFG1". An index past the end throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string GetStrReplace(string strCMD, int index, char value)
        {
            char[] StructDataArray = strCMD.ToArray();
            StructDataArray[index] = value;
            return new string(StructDataArray);
        }
        private void cbSality_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the eighth character to '1' or '0' and sends the result. SatelliteswitchData
            // itself is not reassigned, so each toggle starts again from the stored string.
            iflowSendCMD.SendCmd(GetStrReplace(iflowSendCMD.SatelliteswitchData, 7, cbSality.Checked ? '1' : '0'));
        }
        /// <summary>
        /// This handler and the ones after it apply the same filter: Handled set to true discards
        /// the key unless it is a digit or a control key such as Backspace. char.IsNumber also
        /// accepts Unicode numeric characters outside 0–9.
        /// </summary>
        private void cboTimeOfDataArray_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboImpulseNumToWater_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                //其余情况消除操作
                e.Handled = true;
            }

        }
        private void cboImpulseNumToEarth_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            //其余情况消除操作
            else
            {
                e.Handled = true;
            }
        }

        private void cboPingNumOfFifthBeam_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboPingSurface_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboImpulseNumToWaterK_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboImpulseNumToEarthK_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboPingNumOfFifthBeamK_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的是数字
            if (char.IsNumber(e.KeyChar))
            {
                //不采取任何操作
            }
            //如果输入的是功能键Backspace
            else if (char.IsControl(e.KeyChar))
            {
                //不采取任何操作
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Only the modes e_水温On, e_12通道泥沙浓度On and e_水体水温On give the surface settings real effect.
        /// Here the blind-range combo is disabled while both water and surface are checked.
        /// </summary>
        private void cbSurface_CheckedChanged(object sender, EventArgs e)
        {
            switch (IFlowSys.WorkMode)
            {
                case iFlowWorkMode.e_水温On:
                case iFlowWorkMode.e_12通道泥沙浓度On:
                case iFlowWorkMode.e_水体水温On:
                    gbSurfaceSet.Enabled = cbSurface.Checked;
                    if (cbWater.Checked && cbSurface.Checked)
                    {
                        cboBlindRange.Enabled = false;
                    }
                    else
                    {
                        cboBlindRange.Enabled = true;
                    }
                    // Checking surface sends string 4204 and fills the ping combo with string
                    // 4216. Unchecking it resets the combo to string 14, sends 4192 and forces
                    // cbWater on, which raises cbWater_CheckedChanged if water was off.
                    if (cbSurface.Checked)
                    {
                        iflowSendCMD.SendCmd(GetString(4204));
                        cboPingSurface.Text = GetString(4216);
                        cboPingSurface.Enabled = true;
                    }
                    else
                    {
                        cboPingSurface.Enabled = false;
                        cboPingSurface.Text = GetString(14);
                        iflowSendCMD.SendCmd(GetString(4192));
                        cbWater.Checked = true;
                    }
                    break;
                // In every other mode the ping combo is reset and disabled and 4192 is sent
                // whatever the checkbox state, while the group box still follows the checkbox.
                default:
                    cboPingSurface.Text = GetString(14);
                    cboPingSurface.Enabled = false;
                    iflowSendCMD.SendCmd(GetString(4192));
                    gbSurfaceSet.Enabled = cbSurface.Checked;
                    break;
            }
        }

        /// <summary>
        /// Water cannot be left unchecked while surface is unchecked: the else branch sets it back
        /// to true, which re-enters this handler with Checked true before the outer call continues.
        /// </summary>
        private void cbWater_CheckedChanged(object sender, EventArgs e)
        {
            gbWaterSet.Enabled = cbWater.Checked;
            // With water checked and surface unchecked, neither of the first two branches runs and
            // cboBlindRange keeps whatever Enabled state it already had.
            if (cbWater.Checked && cbSurface.Checked)
            {
                cboBlindRange.Enabled = false;
            }
            else if (cbSurface.Checked)
            {
                cboBlindRange.Enabled = true;
            }
            else
            {
                cbWater.Checked = true;
            }
            // The water ping combo follows the checkbox: string 4216 with the combo enabled, or
            // string 14 with it disabled.
            if (cbWater.Checked)
            {
                cboImpulseNumToWater.Text = GetString(4216);
                cboImpulseNumToWater.Enabled = true;
            }
            else
            {
                cboImpulseNumToWater.Enabled = false;
                cboImpulseNumToWater.Text = GetString(14);
            }
        }
        #endregion
    }
}
