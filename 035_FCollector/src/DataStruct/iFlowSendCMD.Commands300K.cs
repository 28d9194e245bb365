/*
 * Builds the ordered array of 300K command strings for the micro-channel, and every entry ends
 * with the same suffix. Most command fields of the partial class are added only when they still
 * equal their matching ini_ value. A few are always added: ini_CR_600K, WF, WN, WS and WV. MZ and
 * MS are added only when the matching IFlowSys U-disk flags are set. The list is filled in a fixed
 * sequence, which is also the order of the returned array, and a flag string derived from WD then
 * decides whether the Q-prefixed group is appended or the method returns early.
 */
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 300K流道发往数传、口遥的指令结构
    /// </summary>
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// 微流道300K指令
        /// </summary>
        /// <returns></returns>
        public string[] GetCMD_300K()
        {
            // Entries are appended in the order of the statements below and are never sorted or
            // deduplicated, so two fields holding the same text would both appear in the result.
            List<string> newCMD = new List<string>();
            // 播发
            string end = StringHelper.ASCII16ToStr("8043");

            // 微流道600K
            newCMD.Add(ini_CR_600K + end);

            // CMS数据查询
            if (CL == ini_CL_300K)
            {
                // This is the pattern used throughout: a field is sent only when it equals its
                // ini_ counterpart, and any other value is skipped without notice, so the result
                // can be shorter than the full list of fields.
                newCMD.Add(CL + end);
            }

            // 微流道
            if (WM == ini_WM_300K)
            {
                newCMD.Add(WM + end);
            }

            // 中心业务
            if (BH == ini_BH_300K)
            {
                newCMD.Add(BH + end);
            }

            // 电源
            if (BP == ini_BP_300K)
            {
                newCMD.Add(BP + end);
            }

            // 接收机
            if (BR == ini_BR_300K)
            {
                newCMD.Add(BR + end);
            }

            // 远控
            if (BT == ini_BT_300K)
            {
                newCMD.Add(BT + end);
            }

            // CSM状态
            if (CS == ini_CS)
            {
                // CS is compared with ini_CS, which has no _300K suffix, as are SV, WA and TS
                // further down; each is still checked by plain equality.
                newCMD.Add(CS + end);
            }

            // E-EVT-1
            if (EA == ini_EA_300K)
            {
                newCMD.Add(EA + end);
            }

            // EVT-1
            if (EC == ini_EC_300K)
            {
                newCMD.Add(EC + end);
            }

            // EVT状态
            if (ED == ini_ED_300K)
            {
                newCMD.Add(ED + end);
            }

            // EIS状态
            if (EH == ini_EH_300K)
            {
                newCMD.Add(EH + end);
            }

            // E-EVT-2
            if (EN == ini_EN_300K)
            {
                newCMD.Add(EN + end);
            }

            // EVT 状态
            if (EP == ini_EP_300K)
            {
                newCMD.Add(EP + end);
            }

            // SCM状态
            if (ER == ini_ER_300K)
            {
                newCMD.Add(ER + end);
            }

            // 电子灶状态
            if (ES == ini_ES_300K)
            {
                newCMD.Add(ES + end);
            }

            // ETS状态
            if (ET == ini_ET_300K)
            {
                newCMD.Add(ET + end);
            }

            // EVT 切换
            if (EV == ini_EV_300K)
            {
                newCMD.Add(EV + end);
            }

            // EVT查询
            if (EX == ini_EX_300K)
            {
                newCMD.Add(EX + end);
            }

            // EX控制
            if (EZ == ini_EZ_300K)
            {
                newCMD.Add(EZ + end);
            }

            // 主飞行控制状态
            if (ME == ini_ME_300K)
            {
                newCMD.Add(ME + end);
            }

            // MCS控制指令执行结果遥测
            if (MM == ini_MM_300K)
            {
                newCMD.Add(MM + end);
            }

            // MCS状态
            if (MR == ini_MR_300K)
            {
                newCMD.Add(MR + end);
            }

            // 阵列
            if (PA == ini_PA_300K)
            {
                newCMD.Add(PA + end);
            }

            // PDE状态
            if (PC == ini_PC_300K)
            {
                newCMD.Add(PC + end);
            }

            // PDE详细
            if (PD == ini_PD_300K)
            {
                newCMD.Add(PD + end);
            }

            // 发电机
            if (PS == ini_PS_300K)
            {
                newCMD.Add(PS + end);
            }

            // PTU
            if (PT55 == ini_PT55_300K)
            {
                newCMD.Add(PT55 + end);
            }

            // PTU-2
            if (PT56 == ini_PT56_300K)
            {
                newCMD.Add(PT56 + end);
            }

            // 温控
            if (SV == ini_SV)
            {
                newCMD.Add(SV + end);
            }

            // 姿控
            if (WA == ini_WA)
            {
                newCMD.Add(WA + end);
            }

            // WCS状态
            if (WC == ini_WC_300K)
            {
                newCMD.Add(WC + end);
            }

            // WCS详细
            if (WD == ini_WD_300K)
            {
                newCMD.Add(WD + end);
            }

            // 电子系统
            if (WE == ini_WE_300K)
            {
                newCMD.Add(WE + end);
            }

            // WCS控制指令执行结果遥测
            newCMD.Add(WF + end);

            // WCS控制指令执行结果遥测
            newCMD.Add(WN + end);

            // 电源
            if (WP == ini_WP_300K)
            {
                // WF and WN just above are added with no comparison, as are WS and WV below, so
                // all four appear in every result at fixed positions relative to the conditional
                // entries around them.
                newCMD.Add(WP + end);
            }

            // 接收机
            if (WR == ini_WR_300K)
            {
                newCMD.Add(WR + end);
            }

            // WCS查询数据
            newCMD.Add(WS + end);

            // WB has no label of its own; it follows the same equality rule and, when accepted,
            // lands between WS and WV.
            if (WB == ini_WB_300K)
            {
                newCMD.Add(WB + end);
            }

            // 微控制器
            newCMD.Add(WV + end);

            // 快照
            if (KP == ini_KP_300k)
            {
                newCMD.Add(KP + end);
            }

            // 天线
            if (GT == ini_GT_300K)
            {
                newCMD.Add(GT + end);
            }

            // 天线
            if (GE == ini_GE_300K)
            {
                newCMD.Add(GE + end);
            }

            // 当前接收的是U盘数据
            if (IFlowSys.IsUDiskOrigin)
            {
                // ETM
                newCMD.Add(MZ + end);
            }

            // IsUDiskResult is checked independently of IsUDiskOrigin, so MZ alone, MS alone,
            // both, or neither may be added, always in that order.
            if (IFlowSys.IsUDiskResult)
            {
                // 电源状态
                newCMD.Add(MS + end);
            }

            // 采样器
            if (TB == ini_TB_300K)
            {
                newCMD.Add(TB + end);
            }

            // TCM
            if (TC == ini_TC_300K)
            {
                newCMD.Add(TC + end);
            }

            // TTE状态
            if (TE == ini_TE_300K)
            {
                newCMD.Add(TE + end);
            }

            // TTE详细
            if (TF == ini_TF_300K)
            {
                newCMD.Add(TF + end);
            }

            // TPU
            if (TP == ini_TP_300K)
            {
                newCMD.Add(TP + end);
            }

            // 载荷
            if (TS == ini_TS)
            {
                newCMD.Add(TS + end);
            }

            // The flag text comes from WD no matter what the earlier WD comparison decided, so the
            // Q group can depend on WD even when WD itself was not added.
            char[] flags = GetStrFromCommand(WD).ToCharArray();
            // Index 11 is the twelfth character, and the length test runs first so that short
            // strings do not cause an index error. For example, an 11-character flag string
            // returns here, while a 12-character string whose last character is '1' continues to
            // the Q commands.
            if (flags.Length <= 11 || flags[11] != '1')
            {
                // This early exit returns everything gathered so far and leaves out every
                // Q-prefixed command, whatever their values.
                return newCMD.ToArray();
            }

            // 微流道姿控
            if (QA == ini_QA_300K)
            {
                // From here on, each Q command follows the usual equality rule and is appended
                // after all the earlier commands.
                newCMD.Add(QA + end);
            }

            // 微流道中心业务
            if (QB == ini_QB_300K)
            {
                newCMD.Add(QB + end);
            }

            // 微流道CSM
            if (QC == ini_QC_300K)
            {
                newCMD.Add(QC + end);
            }

            // 微流道ETM
            if (QD == ini_QD_300K)
            {
                newCMD.Add(QD + end);
            }

            // 微流道发电机
            if (QG == ini_QG_300K)
            {
                newCMD.Add(QG + end);
            }

            // 微流道换热状态
            if (QH == ini_QH_300K)
            {
                newCMD.Add(QH + end);
            }

            // 微流道EXT状态
            if (QK == ini_QK_300K)
            {
                newCMD.Add(QK + end);
            }

            // EXT参数及状态
            if (QL == ini_QL_300K)
            {
                newCMD.Add(QL + end);
            }

            // EVT过程
            if (QM == ini_QM_300K)
            {
                newCMD.Add(QM + end);
            }

            // 微流道EVT详细
            if (QN == ini_QN_300K)
            {
                newCMD.Add(QN + end);
            }

            // 接收机状态
            if (QR == ini_QR_300K)
            {
                newCMD.Add(QR + end);
            }

            // 微流道电源过程
            if (QS == ini_QS_300K)
            {
                newCMD.Add(QS + end);
            }

            // 微流道载荷状态
            if (QV == ini_QV_300K)
            {
                newCMD.Add(QV + end);
            }

            // 微流道ETS状态
            if (QE == ini_QE_300K)
            {
                newCMD.Add(QE + end);
            }

            // This line is reached only when flag 11 is '1'; the array then holds the base list
            // followed by whichever Q commands matched their ini_ values.
            return newCMD.ToArray();
        }
    }
}
