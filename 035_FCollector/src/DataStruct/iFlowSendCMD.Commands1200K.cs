/*
 * Builds the ordered list of command strings for the 1200K setting set by comparing each current
 * command field of the partial class with its matching ini_ default. A setting goes into the list
 * only when its value differs from that default, so settings left at their defaults are not sent.
 * Some groups follow other rules: the W/K block chooses between two fixed sets, MZ and MS follow
 * the IFlowSys disk flags, and the Q group appears only when a character inside WD is '1'. The
 * order of the regions below is the order of the returned array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// Returns a new array on each call. Every region uses string != against its default, which
        /// in C# is an ordinal, case-sensitive value comparison. For example, if only WM and TB
        /// differ from their defaults and the WD test fails, the result is the CR entry, WM, then
        /// the W/K block's entries, then TB.
        /// </summary>
        public string[] GetCMD_1200K()
        {
            string newString = @"";
            // The list keeps insertion order, and the final copy preserves it, so moving a region
            // changes the position of that command in the output.
            List<string> CmdList = new List<string>();//定义命令数组

            // This is the only entry added without any comparison, so the array is never empty and
            // this value always comes first.
            CmdList.Add(ini_CR_600K + newString);

            #region CL
            // A field that holds a different value from its default, including null against a
            // non-null default, is appended. Two equal strings are skipped even if they were set
            // separately.
            if (CL != ini_CL_1200K)
            {
                CmdList.Add(CL + newString);
            }
            #endregion

            #region WM
            if (WM != ini_WM_1200k)
            {
                CmdList.Add(WM + newString);
            }
            #endregion

            #region BH
            if (BH != ini_BH_1200k)
            {
                CmdList.Add(BH + newString);
            }
            #endregion

            #region BP
            if (BP != ini_BP_1200k)
            {
                CmdList.Add(BP + newString);
            }
            #endregion

            #region BR
            if (BR != ini_BR_1200k)
            {
                CmdList.Add(BR + newString);
            }
            #endregion

            #region BT
            if (BT != ini_BT_1200k)
            {
                CmdList.Add(BT + newString);
            }
            #endregion

            #region CS
            if (CS != ini_CS_1200k)
            {
                CmdList.Add(CS + newString);
            }
            #endregion

            #region EA
            if (EA != ini_EA_1200k)
            {
                CmdList.Add(EA + newString);
            }
            #endregion

            #region EC
            if (EC != ini_EC_1200k)
            {
                CmdList.Add(EC + newString);
            }
            #endregion

            #region ED
            if (ED != ini_ED_1200k)
            {
                CmdList.Add(ED + newString);
            }
            #endregion

            #region EH
            if (EH != ini_EH_1200k)
            {
                CmdList.Add(EH + newString);
            }
            #endregion

            #region EN
            if (EN != ini_EN_1200k)
            {
                CmdList.Add(EN + newString);
            }
            #endregion

            #region EP
            if (EP != ini_EP_1200k)
            {
                CmdList.Add(EP + newString);
            }
            #endregion

            #region ER
            if (ER != ini_ER_1200k)
            {
                CmdList.Add(ER + newString);
            }
            #endregion

            #region ES
            if (ES != ini_ES_1200k)
            {
                CmdList.Add(ES + newString);
            }
            #endregion

            #region ET
            if (ET != ini_ET_1200k)
            {
                CmdList.Add(ET + newString);
            }
            #endregion

            #region EV
            if (EV != ini_EV_1200K)
            {
                CmdList.Add(EV + newString);
            }
            #endregion

            #region EX
            if (EX != ini_EX_1200k)
            {
                CmdList.Add(EX + newString);
            }
            #endregion

            #region EZ
            if (EZ != ini_EZ_1200k)
            {
                CmdList.Add(EZ + newString);
            }
            #endregion

            #region ME
            if (ME != ini_ME_1200k)
            {
                CmdList.Add(ME + newString);
            }
            #endregion

            #region MM
            if (MM != ini_MM_1200k)
            {
                CmdList.Add(MM + newString);
            }
            #endregion

            #region MR
            if (MR != ini_MR_1200k)
            {
                CmdList.Add(MR + newString);
            }
            #endregion

            #region PA
            if (PA != ini_PA_1200k)
            {
                CmdList.Add(PA + newString);
            }
            #endregion

            #region PC
            if (PC != ini_PC_1200k)
            {
                CmdList.Add(PC + newString);
            }
            #endregion

            #region PD
            if (PD != ini_PD_1200k)
            {
                CmdList.Add(PD + newString);
            }
            #endregion

            #region PS
            if (PS != ini_PS_1200k)
            {
                CmdList.Add(PS + newString);
            }
            #endregion

            #region SV
            // SV is compared with ini_SV, whose name has no 1200K suffix. WA and TS below are
            // handled the same way.
            if (SV != ini_SV)
            {
                CmdList.Add(SV + newString);
            }
            #endregion

            #region PT55
            if (PT55 != ini_PT55_1200K)
            {
                CmdList.Add(PT55 + newString);
            }
            #endregion

            #region PT56
            if (PT56 != ini_PT56_1200K)
            {
                CmdList.Add(PT56 + newString);
            }
            #endregion

            #region WA
            if (WA != ini_WA)
            {
                CmdList.Add(WA + newString);
            }
            #endregion

            #region WC
            if (WC != ini_WC_1200k)
            {
                CmdList.Add(WC + newString);
            }
            #endregion

            #region WD
            if (WD != ini_WD_1200k)
            {
                CmdList.Add(WD + newString);
            }
            #endregion

            #region WE
            if (WE != ini_WE_1200k)
            {
                CmdList.Add(WE + newString);
            }
            #endregion

            #region WP
            if (WP != ini_WP_1200k)
            {
                CmdList.Add(WP + newString);
            }
            #endregion

            #region WF WN WS WV / KF KN KS KV
            // Unlike the regions around it, both branches of this block append their W or K
            // commands as a fixed set without comparing them to defaults. The block's position,
            // after WP and before WR, fixes where these entries fall in the output.
            if (WM.Contains(""))
            {
                // WF, WN, WS and WV are added together in this order.
                CmdList.Add(WF + newString);
                CmdList.Add(WN + newString);
                CmdList.Add(WS + newString);
                CmdList.Add(WV + newString);
            }
            else if (WM.Contains(""))
            {
                // The K-group branch adds KF, KN, KS and KV as a set, then the optional KP and KD,
                // then WN and WV when WP is set, and WS last.
                CmdList.Add(KF + newString);
                CmdList.Add(KN + newString);
                CmdList.Add(KS + newString);
                CmdList.Add(KV + newString);

                // KP and KD use the same default comparisons as their own regions further down.
                // When they differ and this branch runs, they are appended here as well as there.
                if (KP != ini_KP_1200k)
                {
                    CmdList.Add(KP + newString);
                }

                if (KD != ini_KD_1200k)
                {
                    CmdList.Add(KD + newString);
                }

                // WN and WV are added only when WP is not empty. WS is appended after this check
                // whatever WP holds.
                if (WP != "")
                {
                    CmdList.Add(WN + newString);
                    CmdList.Add(WV + newString);
                }

                CmdList.Add(WS + newString);
            }
            #endregion

            #region WR
            if (WR != ini_WR_1200k)
            {
                CmdList.Add(WR + newString);
            }
            #endregion

            #region WB
            if (WB != ini_WB_1200K)
            {
                CmdList.Add(WB + newString);
            }
            #endregion

            #region ZD
            if (ZD != ini_ZD_1200k)
            {
                CmdList.Add(ZD + newString);
            }
            #endregion

            #region ZP
            if (ZP != ini_ZP_1200k)
            {
                CmdList.Add(ZP + newString);
            }
            #endregion

            #region KP
            if (KP != ini_KP_1200k)
            {
                CmdList.Add(KP + newString);
            }
            #endregion

            #region KD
            if (KD != ini_KD_1200k)
            {
                CmdList.Add(KD + newString);
            }
            #endregion

            #region GE
            if (GE != ini_GE_1200k)
            {
                CmdList.Add(GE + newString);
            }
            #endregion

            #region GT
            if (GT != ini_GT_1200k)
            {
                CmdList.Add(GT + newString);
            }
            #endregion

            #region MZ MS
            // MZ and MS ignore their own values and defaults. They are included only when the
            // matching IFlowSys flag is true, and each flag is checked on its own, so either, both
            // or neither may appear.
            if (IFlowSys.IsUDiskOrigin)
            {
                CmdList.Add(MZ + newString);
            }
            if (IFlowSys.IsUDiskResult)
            {
                CmdList.Add(MS + newString);
            }
            #endregion

            #region TB
            if (TB != ini_TB_1200k)
            {
                CmdList.Add(TB + newString);
            }
            #endregion

            #region TC
            if (TC != ini_TC_1200k)
            {
                CmdList.Add(TC + newString);
            }
            #endregion

            #region TE
            if (TE != ini_TE_1200k)
            {
                CmdList.Add(TE + newString);
            }
            #endregion

            #region TF
            if (TF != ini_TF_1200k)
            {
                CmdList.Add(TF + newString);
            }
            #endregion

            #region TP
            if (TP != ini_TP_1200k)
            {
                CmdList.Add(TP + newString);
            }
            #endregion

            #region TS
            if (TS != ini_TS)
            {
                CmdList.Add(TS + newString);
            }
            #endregion

            // The WD field's text, as returned by GetStrFromCommand, is split into characters so
            // that one fixed position can be tested. This is the WD value after any change, not
            // its default.
            char[] wdChars = GetStrFromCommand(WD).ToCharArray();
            // The length check comes first so that a short result skips the Q group instead of
            // throwing IndexOutOfRangeException. With twelve or more characters and '1' at index
            // 11 the Q regions run. With eleven characters, or any other character at that index,
            // none of QA through QE is considered.
            if (wdChars.Length > 11 && wdChars[11] == '1')
            {
                #region QA
                // Inside the Q group each field still needs to differ from its ini_ 1200K default.
                // Passing the WD test alone adds nothing.
                if (QA != ini_QA_1200K)
                {
                    CmdList.Add(QA + newString);
                }
                #endregion

                #region QB
                if (QB != ini_QB_1200K)
                {
                    CmdList.Add(QB + newString);
                }
                #endregion

                #region QC
                if (QC != ini_QC_1200K)
                {
                    CmdList.Add(QC + newString);
                }
                #endregion

                #region QD
                if (QD != ini_QD_1200K)
                {
                    CmdList.Add(QD + newString);
                }
                #endregion

                #region QG
                if (QG != ini_QG_1200K)
                {
                    CmdList.Add(QG + newString);
                }
                #endregion

                #region QH
                if (QH != ini_QH_1200K)
                {
                    CmdList.Add(QH + newString);
                }
                #endregion

                #region QK
                if (QK != ini_QK_1200K)
                {
                    CmdList.Add(QK + newString);
                }
                #endregion

                #region QL
                if (QL != ini_QL_1200K)
                {
                    CmdList.Add(QL + newString);
                }
                #endregion

                #region QM
                if (QM != ini_QM_1200K)
                {
                    CmdList.Add(QM + newString);
                }
                #endregion

                #region QN
                if (QN != ini_QN_1200K)
                {
                    CmdList.Add(QN + newString);
                }
                #endregion

                #region QR
                if (QR != ini_QR_1200K)
                {
                    CmdList.Add(QR + newString);
                }
                #endregion

                #region QS
                if (QS != ini_QS_1200K)
                {
                    CmdList.Add(QS + newString);
                }
                #endregion

                #region QV
                if (QV != ini_QV_1200K)
                {
                    CmdList.Add(QV + newString);
                }
                #endregion

                #region QE
                if (QE != ini_QE_1200K)
                {
                    CmdList.Add(QE + newString);
                }
                #endregion
            }

            // The list is copied into an array of the same length, element by element, so the
            // indexes match the order in which regions appended their commands.
            string[] CmdString = new string[CmdList.Count];
            for (int i = 0; i < CmdList.Count; i++)
            {
                CmdString[i] = CmdList[i];
            }
            // The caller receives only the changed or forced commands, with the CR entry at index
            // 0.
            return CmdString;
        }
    }
}
