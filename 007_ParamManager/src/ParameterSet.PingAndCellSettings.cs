/*
 * Keeps a device command object, an INI file and the form's ping and cell-size controls in step.
 * WriteValue reads each current setting back from iflowSendCMD and writes it as a key/value pair
 * into the INI file under the given section. The ping combo box handlers send the selected or
 * typed ping value to iflowSendCMD, and the VisibleChanged handler fills in default selections.
 * The two cell handlers convert blind range, cell size and distance from the display unit to
 * metric, send them, run CalcWorkingParam through unmanaged buffers, and then show and send the
 * cell count and fuzzy speed it returns.
 */
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using HCollector;
using NPOI.XSSF.UserModel;
using ParamManager.Properties;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace ParamManager
{
    public partial class ParameterSet : Form
    {
        /// <summary>
        /// Nearly every key comes from the matching getter on iflowSendCMD, formatted with its
        /// default ToString; SaveResultOrigin comes from IFlowSys, and the last key comes from the
        /// distance field. Any exception while opening or writing is swallowed, so a failure
        /// partway leaves the earlier keys written and the later ones not.
        /// </summary>
        private void WriteValue(string section)
        {
            try
            {
                // The path is fixed relative to the executable's folder, so every section is
                // written into the same file.
                var lastConfig = new LastConfig(Application.StartupPath + "/會쉕姜匡夆.ini");

                lastConfig.INIWriteValue(section, "Ping杵닸", $"{this.iflowSendCMD.GetPingInterval()}");
                lastConfig.INIWriteValue(section, "廬뗍읹몽촤", $"{this.iflowSendCMD.GetBreakthroughCount()}");
                lastConfig.INIWriteValue(section, "界엥", $"{this.iflowSendCMD.GetOffline()}");
                lastConfig.INIWriteValue(section, "땲相", $"{this.iflowSendCMD.GetMemOrdWatIntensity()}");
                lastConfig.INIWriteValue(section, "땲相횅", $"{this.iflowSendCMD.GetMemOrdWatMul()}");
                lastConfig.INIWriteValue(section, "渴놔", $"{this.iflowSendCMD.GetFilterCoe()}");
                lastConfig.INIWriteValue(section, "침湳暠", $"{this.iflowSendCMD.GetGetWaterSpeed()}");
                lastConfig.INIWriteValue(section, "뗍땲친駕", $"{this.iflowSendCMD.GetImpulseNumToWater()}");
                lastConfig.INIWriteValue(section, "넋埼꼇횅", $"{this.iflowSendCMD.GetVerticalMul()}");
                lastConfig.INIWriteValue(section, "TMSages", $"{this.iflowSendCMD.GetTMSAgeS()}");
                lastConfig.INIWriteValue(section, "緞奎鸞뵀", $"{this.iflowSendCMD.GetCorAutoThreshold()}");
                lastConfig.INIWriteValue(section, "齡똘듐", $"{this.iflowSendCMD.GetWideCorMinCor()}");
                lastConfig.INIWriteValue(section, "HokuyoZeroHeight", $"{this.iflowSendCMD.GetHokuyoZeroHeight()}");
                lastConfig.INIWriteValue(section, "XOffsetDirSign", $"{this.iflowSendCMD.GetXOffsetDirSign()}");
                lastConfig.INIWriteValue(section, "婁똑殿隙", $"{this.iflowSendCMD.GetWaterSpeedMode()}");
                lastConfig.INIWriteValue(section, "럽宅화긍", $"{this.iflowSendCMD.GetQueryAngle()}");
                lastConfig.INIWriteValue(section, "궐藁斂뻠蕨", $"{this.iflowSendCMD.GetBottomSmooth()}");
                lastConfig.INIWriteValue(section, "游턍怜뇹잿잼솰", $"{this.iflowSendCMD.GetBottomProcessNumber()}");
                lastConfig.INIWriteValue(section, "꼇땡듐", $"{this.iflowSendCMD.GetWTCorMinCor()}");
                lastConfig.INIWriteValue(section, "땍屢꼇땡檄죗", $"{this.iflowSendCMD.GetWTCorTime()}");
                lastConfig.INIWriteValue(section, "SaveResultOrigin", $"{IFlowSys.SaveResultOrigin}");
                lastConfig.INIWriteValue(section, "딥珂浬鱗", $"{this.iflowSendCMD.GetBinHRatio()}");
                lastConfig.INIWriteValue(section, "槨君黨밑앙", $"{this.iflowSendCMD.GetProfileNum()}");
                lastConfig.INIWriteValue(section, "鑒퐈杵닸", $"{this.iflowSendCMD.GetCellCountToSec()}");
                lastConfig.INIWriteValue(section, "홈꽝鑒", $"{this.iflowSendCMD.GetCellSize()}");
                lastConfig.INIWriteValue(section, "FuzzySpeed", $"{this.iflowSendCMD.GetWorkingFuzzySpeed()}");
                // distance holds the metric value cached by cboCellSizeK_SelectedIndexChanged,
                // scaled by 100 after the fixed prefix, so 2.5 is stored as the prefix followed by
                // 250.
                lastConfig.INIWriteValue(section, "낀폅景", "낀폅景" + $"{this.distance * 100f}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs only when the list selection changes; text typed into the box is sent by
        /// cboPingSurface_Leave instead.
        /// </summary>
        private void cboPingSurface_SelectedIndexChanged(object sender, EventArgs e) {
            this.iflowSendCMD.SetPingInterval("뗍땲친駕" + this.cboPingSurface.SelectedItem.ToString());
        }
        private void cboPingSurface_Leave(object sender, EventArgs e)
        {
            // Empty text is ignored, so clearing the box and leaving it keeps the interval last
            // sent to iflowSendCMD.
            if (this.cboPingSurface.Text == "")
                return;
            this.iflowSendCMD.SetPingInterval("뗍땲친駕" + this.cboPingSurface.Text);
        }
        /// <summary>
        /// VisibleChanged fires on hide as well as show. Defaults are set only where the text is
        /// empty, so a choice the user already made survives a reshow. Indexes 2 and 1 require the
        /// lists to hold at least three and two items.
        /// </summary>
        private void ParameterSet_VisibleChanged(object sender, EventArgs e)
        {
            // Skips control changes when the form is hosted in the designer.
            if (this.DesignMode)
                return;
            if (this.cboImpulseNumToWater.Text == "")
                this.cboImpulseNumToWater.SelectedIndex = 2;
            if (this.cboTimeOfDataArray.Text == "")
                this.cboTimeOfDataArray.SelectedIndex = 1;
        }

        /// <summary>
        /// All three inputs are required because CalcWorkingParam uses blind range, cell size and
        /// distance together. The whole body is wrapped in a catch-all, so a parse failure or a
        /// NumericUpDown value outside its range ends the method silently. Values already sent to
        /// iflowSendCMD before the failure stay sent.
        /// </summary>
        private void cboBlindRangeK_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cboBlindRangeK.Text == "")
                    return;
                if (this.cboCellSizeK.Text == "")
                    return;
                if (this.numDistance.Value == 0)
                    return;

                // The text is parsed as a number in the current display unit and converted to
                // metric. The value sent is that result times 100 after a fixed prefix, so 0.5 is
                // sent as the prefix plus 50.
                float fBlindRange =
                    (float) UnitHelper.ToMetric(Convert.ToDouble(this.cboBlindRangeK.Text),
                        UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
                this.iflowSendCMD.SetWorkingBlindZone("홈꽝鑒" + (fBlindRange * 100f).ToString());
                // This is a local. Unlike the cell-size handler, it does not update the distance
                // field that WriteValue persists.
                float fDistance =
                    (float) UnitHelper.ToMetric(Convert.ToSingle(this.numDistance.Value),
                        UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
                float fCellSizeK =
                    (float) UnitHelper.ToMetric(Convert.ToDouble(this.cboCellSizeK.Text),
                        UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
                this.iflowSendCMD.SetWorkingCellSize("鑒퐈杵닸" + (fCellSizeK * 100f).ToString());
                // paraSet is a form-level struct, so the blind range and cell size set here stay
                // in it for the next calculation.
                paraSet.WF_kp = fBlindRange;
                paraSet.WS_kp = fCellSizeK;

                float fCellCount = 0f;
                float fFuzzySpeed = 0f;
                // Four unmanaged buffers hold a copy of paraSet, the two zero-filled outputs and
                // the distance, which is both an input and an output. fDeleteOld is false because
                // the buffers are newly allocated and hold nothing to release.
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(paraSet));
                IntPtr intPtr2 = Marshal.AllocHGlobal(Marshal.SizeOf(fCellCount));
                IntPtr intPtr3 = Marshal.AllocHGlobal(Marshal.SizeOf(fFuzzySpeed));
                Marshal.StructureToPtr(paraSet, intPtr, false);
                IntPtr intPtr4 = Marshal.AllocHGlobal(Marshal.SizeOf(fDistance));

                Marshal.StructureToPtr(fCellCount, intPtr2, false);
                Marshal.StructureToPtr(fFuzzySpeed, intPtr3, false);
                Marshal.StructureToPtr(fDistance, intPtr4, false);

                float fWFKp = 0f;

                // Picks a work-mode-specific constant for the third argument of CalcWorkingParam.
                // All the listed modes that are not given their own value share the default of
                // 1200000.
                switch (IFlowSys.WorkMode)
                {
                    case iFlowWorkMode.DoubleHorizStreamPro:
                        fWFKp = 300000f;
                        break;
                    case iFlowWorkMode.DoubleVerticalTransducer:
                        fWFKp = 600000f;
                        break;
                    case iFlowWorkMode.HorizHigh:
                        fWFKp = 3000000f;
                        break;
                    case iFlowWorkMode.DoubleHorizStreamProBackward:
                        fWFKp = 1000000f;
                        break;
                    case iFlowWorkMode.DoubleAutoTrack:
                    case iFlowWorkMode.Fixed:
                    case iFlowWorkMode.HorizStreamPro:
                    case iFlowWorkMode.HorizOnVessel:
                    case iFlowWorkMode.DoubleHorizOnVessel:
                    case iFlowWorkMode.HorizLow:
                    case iFlowWorkMode.HorizStreamProTop:
                    default:
                        fWFKp = 1200000f;
                        break;
                }

                // The results are copied back out of the buffers before they are freed; reading
                // them after FreeHGlobal would read released memory.
                CalcWorkingParam(intPtr, intPtr4, fWFKp, intPtr2, intPtr3);

                fCellCount = (float) Marshal.PtrToStructure(intPtr2, typeof(float));
                fFuzzySpeed = (float) Marshal.PtrToStructure(intPtr3, typeof(float));
                fDistance = (float) Marshal.PtrToStructure(intPtr4, typeof(float));

                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(intPtr2);
                Marshal.FreeHGlobal(intPtr3);
                Marshal.FreeHGlobal(intPtr4);

                // A result of zero or less is replaced with 1, so 0 or -3 shows 1. The value sent
                // on the next step is read from the control, not from the raw result.
                if (fCellCount > 0)
                {
                    this.nudCellCountK.Value = Convert.ToDecimal(fCellCount);
                }
                else
                {
                    nudCellCountK.Value = 1;
                }

                this.iflowSendCMD.SetCellCountToSec("槨君黨밑앙" + this.nudCellCountK.Value.ToString());

                // Fuzzy speed is shown converted into the current speed unit but sent to the
                // device as the metric value times 100.
                this.nudFuzzySpeedK.Value = Convert.ToDecimal(UnitHelper.FromMetric(fFuzzySpeed,
                    UnitHelper.GetSpeedUnit(IFlowSys.IFowTask.CurUnit)));
                this.iflowSendCMD.SetWorkingFuzzySpeed("FuzzySpeed" + (fFuzzySpeed * 100f).ToString());

                // numDistance receives the distance exactly as CalcWorkingParam left it in the
                // buffer.
                this.numDistance.Value = Convert.ToDecimal(fDistance);
            }
            catch{}
        }

        /// <summary>
        /// Follows the same calculation as cboBlindRangeK_SelectedIndexChanged but has no catch.
        /// Parse or range exceptions therefore propagate out of the event handler. It also stores
        /// the distance in the form field that WriteValue later persists.
        /// </summary>
        private void cboCellSizeK_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboBlindRangeK.Text == "")
                return;
            if (this.cboCellSizeK.Text == "")
                return;
            if (this.numDistance.Value == 0)
                return;

            // Reads SelectedItem rather than Text, so only a chosen list entry is used.
            // Convert.ToSingle turns a null item into 0.
            float fCellSizeInput = Convert.ToSingle(this.cboCellSizeK.SelectedItem);
            float fCellSize = (float) UnitHelper.ToMetric(fCellSizeInput,
                UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
            this.iflowSendCMD.SetWorkingCellSize("鑒퐈杵닸" + (fCellSize * 100f).ToString());
            // Overwrites the distance field with the metric distance before the calculation.
            distance = (float) UnitHelper.ToMetric(Convert.ToSingle(this.numDistance.Value),
                UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
            float fBlindRange =
                (float) UnitHelper.ToMetric(Convert.ToDouble(cboBlindRangeK.Text),
                    UnitHelper.GetLengthUnit(IFlowSys.IFowTask.CurUnit));
            paraSet.WF_kp = fBlindRange;
            paraSet.WS_kp = fCellSize;

            float fCellCount = 0f;
            float fFuzzySpeed = 0f;
            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(paraSet));
            IntPtr intPtr2 = Marshal.AllocHGlobal(Marshal.SizeOf(fCellCount));
            IntPtr intPtr3 = Marshal.AllocHGlobal(Marshal.SizeOf(fFuzzySpeed));
            IntPtr intPtr4 = Marshal.AllocHGlobal(Marshal.SizeOf(distance));

            Marshal.StructureToPtr(paraSet, intPtr, false);
            Marshal.StructureToPtr(fCellCount, intPtr2, false);
            Marshal.StructureToPtr(fFuzzySpeed, intPtr3, false);
            Marshal.StructureToPtr(distance, intPtr4, false);

            float fWFKp = 0f;
            // Has the same mode-to-constant mapping as the blind-range handler. A change to one
            // table must be repeated in the other, or the two handlers will compute different
            // results.
            switch (IFlowSys.WorkMode)
            {
                case iFlowWorkMode.DoubleAutoTrack:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.Fixed:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.HorizStreamPro:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.DoubleHorizStreamPro:
                    fWFKp = 300000f;
                    break;
                case iFlowWorkMode.HorizOnVessel:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.DoubleHorizOnVessel:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.DoubleVerticalTransducer:
                    fWFKp = 600000f;
                    break;
                case iFlowWorkMode.HorizHigh:
                    fWFKp = 3000000f;
                    break;
                case iFlowWorkMode.HorizLow:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.HorizStreamProTop:
                    fWFKp = 1200000f;
                    break;
                case iFlowWorkMode.DoubleHorizStreamProBackward:
                    fWFKp = 1000000f;
                    break;
                default:
                    fWFKp = 1200000f;
                    break;
            }

            CalcWorkingParam(intPtr, intPtr4, fWFKp, intPtr2, intPtr3);

            fCellCount = (float) Marshal.PtrToStructure(intPtr2, typeof(float));
            fFuzzySpeed = (float) Marshal.PtrToStructure(intPtr3, typeof(float));
            // The distance field takes the calculated value, so a later WriteValue call persists
            // what CalcWorkingParam returned rather than what was typed.
            distance = (float) Marshal.PtrToStructure(intPtr4, typeof(float));

            Marshal.FreeHGlobal(intPtr);
            Marshal.FreeHGlobal(intPtr2);
            Marshal.FreeHGlobal(intPtr3);
            Marshal.FreeHGlobal(intPtr4);

            // The same rule applies: a result of zero or less shows 1.
            if (fCellCount > 0)
            {
                this.nudCellCountK.Value = Convert.ToDecimal(fCellCount);
            }
            else
            {
                nudCellCountK.Value = 1;
            }

            // Sends the count held by the control after the fallback, so 1 is sent when the
            // calculation gave zero or less.
            this.iflowSendCMD.SetCellCountToSec("槨君黨밑앙" + this.nudCellCountK.Value.ToString());

            this.nudFuzzySpeedK.Value = Convert.ToDecimal(UnitHelper.FromMetric(fFuzzySpeed,
                UnitHelper.GetSpeedUnit(IFlowSys.IFowTask.CurUnit)));
            // The speed is sent in metric times 100, for example 0.05 is sent as the prefix plus
            // 5.
            this.iflowSendCMD.SetWorkingFuzzySpeed("FuzzySpeed" + (fFuzzySpeed * 100f).ToString());

            this.numDistance.Value = Convert.ToDecimal(distance);
        }
    }
}
