/*
 * Builds the ordered set of command strings to send for the 600K variant, each made of one field's
 * value followed by the same fixed suffix. The ini_CR_600K entry always comes first. Most later
 * entries are added only when a field differs from its ini_ counterpart, so unchanged settings are
 * left out. Other entries depend on state: WM picks an extra block, two IFlowSys flags add MZ and
 * MS, and one character of the decoded WD value turns on the Q group.
 */
using System.Collections.Generic;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// Returns the entries in the order they were checked, and always at least one entry, so
        /// callers can send them in sequence.
        /// </summary>
        public string[] GetCMD_600K()
        {
            // Every entry ends with this suffix, so changing it changes every command produced
            // here.
            string addr = "9378";
            List<string> list = new List<string>();

            #region=====发送命令解码====
            // Added without any check, which keeps the result from ever being empty.
            list.Add(ini_CR_600K + addr);

            // Each pair below follows one rule: a field is appended only when it differs from its
            // ini_ value. CS, SV, WA and TS are compared with ini_ fields that have no _600K
            // suffix.
            if (CL != ini_CL_600K)
                list.Add(CL + addr);
            if (WM != ini_WM_600K)
                list.Add(WM + addr);
            if (BH != ini_BH_600K)
                list.Add(BH + addr);
            if (BP != ini_BP_600K)
                list.Add(BP + addr);
            if (BR != ini_BR_600K)
                list.Add(BR + addr);
            if (BT != ini_BT_600K)
                list.Add(BT + addr);
            if (CS != ini_CS)
                list.Add(CS + addr);
            if (EA != ini_EA_600K)
                list.Add(EA + addr);
            if (EC != ini_EC_600K)
                list.Add(EC + addr);
            if (ED != ini_ED_600K)
                list.Add(ED + addr);
            if (EH != ini_EH_600K)
                list.Add(EH + addr);
            if (EN != ini_EN_600K)
                list.Add(EN + addr);
            if (EP != ini_EP_600K)
                list.Add(EP + addr);
            if (ER != ini_ER_600K)
                list.Add(ER + addr);
            if (ES != ini_ES_600K)
                list.Add(ES + addr);
            if (ET != ini_ET_600K)
                list.Add(ET + addr);
            if (EV != ini_EV_600K)
                list.Add(EV + addr);
            if (EX != ini_EX_600K)
                list.Add(EX + addr);
            if (EZ != ini_EZ_600K)
                list.Add(EZ + addr);
            if (ME != ini_ME_600K)
                list.Add(ME + addr);
            if (MM != ini_MM_600K)
                list.Add(MM + addr);
            if (MR != ini_MR_600K)
                list.Add(MR + addr);
            if (PA != ini_PA_600K)
                list.Add(PA + addr);
            if (PC != ini_PC_600K)
                list.Add(PC + addr);
            if (PD != ini_PD_600K)
                list.Add(PD + addr);
            if (PS != ini_PS_600K)
                list.Add(PS + addr);
            if (SV != ini_SV)
                list.Add(SV + addr);
            if (PT55 != ini_PT55_600K)
                list.Add(PT55 + addr);
            if (PT56 != ini_PT56_600K)
                list.Add(PT56 + addr);
            if (WA != ini_WA)
                list.Add(WA + addr);
            if (WC != ini_WC_600K)
                list.Add(WC + addr);
            if (WD != ini_WD_600K)
                list.Add(WD + addr);
            if (WE != ini_WE_600K)
                list.Add(WE + addr);
            if (WP != ini_WP_600K)
                list.Add(WP + addr);

            #region===一体机模式===
            // WM is checked against two literal values. Inside the chosen branch, most fields are
            // appended without comparing them to ini_ values. If WM matches neither value, none of
            // these fields are added.
            if (WM == "20992")
            {
                list.Add(WF + addr);
                list.Add(WN + addr);
                list.Add(WS + addr);
                list.Add(WV + addr);
            }
            else if (WM == "21004")
            {
                list.Add(KF + addr);
                list.Add(KN + addr);
                list.Add(KS + addr);
                list.Add(KV + addr);
                if (KP != ini_KP_600k)
                    list.Add(KP + addr);
                // WN and WV are added only when WP is not this literal. WS is added in either
                // case, after them.
                if (WP != "20932")
                {
                    list.Add(WN + addr);
                    list.Add(WV + addr);
                }
                list.Add(WS + addr);
            }
            #endregion

            // From here on, the plain rule applies again: a field is added only when it differs
            // from its ini_ value.
            if (WR != ini_WR_600K)
                list.Add(WR + addr);
            if (WB != ini_WB_600K)
                list.Add(WB + addr);
            if (KP != ini_KP_600k)
                list.Add(KP + addr);
            if (GT != ini_GT_600K)
                list.Add(GT + addr);
            if (GE != ini_GE_600K)
                list.Add(GE + addr);
            // MZ and MS depend on these IFlowSys flags rather than on a comparison with an ini_
            // value.
            if (IFlowSys.IsUDiskOrigin)
                list.Add(MZ + addr);
            if (IFlowSys.IsUDiskResult)
                list.Add(MS + addr);
            if (TB != ini_TB_600K)
                list.Add(TB + addr);
            if (TC != ini_TC_600K)
                list.Add(TC + addr);
            if (TE != ini_TE_600K)
                list.Add(TE + addr);
            if (TF != ini_TF_600K)
                list.Add(TF + addr);
            if (TP != ini_TP_600K)
                list.Add(TP + addr);
            if (TS != ini_TS)
                list.Add(TS + addr);

            // The Q group is enabled by the twelfth character (index 11) of the string decoded
            // from WD. The length check stops a shorter string from throwing. For example, an
            // 11-character result skips the whole group.
            char[] ch = GetStrFromCommand(this.WD).ToCharArray();
            if (ch.Length > 11 && ch[11] == '1')
            {
                if (QA != ini_QA_600K)
                    list.Add(QA + addr);
                if (QB != ini_QB_600K)
                    list.Add(QB + addr);
                if (QC != ini_QC_600K)
                    list.Add(QC + addr);
                if (QD != ini_QD_600K)
                    list.Add(QD + addr);
                if (QG != ini_QG_600K)
                    list.Add(QG + addr);
                if (QH != ini_QH_600K)
                    list.Add(QH + addr);
                if (QK != ini_QK_600K)
                    list.Add(QK + addr);
                if (QL != ini_QL_600K)
                    list.Add(QL + addr);
                if (QM != ini_QM_600K)
                    list.Add(QM + addr);
                if (QN != ini_QN_600K)
                    list.Add(QN + addr);
                if (QR != ini_QR_600K)
                    list.Add(QR + addr);
                if (QS != ini_QS_600K)
                    list.Add(QS + addr);
                if (QV != ini_QV_600K)
                    list.Add(QV + addr);
                if (QE != ini_QE_600K)
                    list.Add(QE + addr);
            }
            #endregion

            // The List keeps insertion order, so the array keeps the check order above.
            return list.ToArray();
        }
    }
}
