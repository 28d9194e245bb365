/*
 * Builds an iFlowSendCMD by filling its string fields with command text and starting customCMD and
 * projectCMD as empty arrays. Most fields get the result of a LhShguhD7DfO1jdu3EX call with a
 * literal int key, and the rest get "". The fields form families: a plain ini_ field, rate
 * variants suffixed 300K, 600K, 1200k, 3000k_Low and 3000k_High, and often a short name. In most
 * families every member passes the same key. No assignment reads another field, so the order of
 * the lines only decides when each lookup runs.
 */
namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// NoInlining tells the JIT to keep this constructor as a separate call instead of copying
        /// its body into each new iFlowSendCMD() site. The constructor therefore keeps its own
        /// stack frame, and an exception from any lookup below is reported from inside it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public iFlowSendCMD()
        {
            // Each lookup result is cast to string, and an exception from any lookup leaves the
            // constructor, so new iFlowSendCMD() yields no object at all. The EH family is
            // uniform. This field, ini_EH, eh and the 300K, 600K, 1200k and 3000k_High variants
            // all pass 21946.
            ini_EH_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21946);
            // The BR family is uniform as well. ini_BR, br and all five rate variants pass 21858,
            // so editing one of these seven keys separates that single field from the rest of the
            // family.
            ini_BR_3000k_High = (string)LhShguhD7DfO1jdu3EX(21858);
            // Every PT56 member is set to "" and never looked up: ini_PT56, pt56 and the 300K,
            // 600K, 1200K and both 3000K fields. Their Length is 0, so concatenating them adds
            // nothing.
            ini_PT56_3000K_Low = "";
            // PT22 has no plain ini_ field and no short name here. Its five rate fields all pass
            // 22890. PT11 through PT18, PT20, PT21, PT30 and PT31 follow the same shape: five rate
            // fields sharing one key per family.
            ini_PT22_1200K = (string)LhShguhD7DfO1jdu3EX(22890);
            // EA is uniform at 21894. ini_EA, ea and the 300K, 600K, 1200k and both 3000k fields
            // all use it.
            ini_EA = (string)LhShguhD7DfO1jdu3EX(21894);
            // EN is uniform at 21964 across ini_EN, en and its five rate variants.
            ini_EN = (string)LhShguhD7DfO1jdu3EX(21964);
            // EV uses 22036 throughout, but the spellings differ: ini_EV_1200K and
            // ini_EV_3000K_Low use capital K, while ini_EV_3000k_High uses lowercase. C# names are
            // case-sensitive, so new code must copy each suffix exactly as declared.
            ini_EV = (string)LhShguhD7DfO1jdu3EX(22036);
            // ini_QS and the uppercase short name QS both pass 22690, as do all five QS rate
            // fields. QN and QR also use uppercase short names, while the other Q families use
            // lowercase ones such as qa and qm.
            ini_QS = (string)LhShguhD7DfO1jdu3EX(22690);
            // customCMD and projectCMD both start as zero-length arrays, through two different syntaxes. Callers
            // can read Length and enumerate them without a null check. Arrays have a fixed length,
            // so adding items means assigning a new array.
            customCMD = new string[] { };
            // Many of the short-named fields reuse a key that an ini_ channel field also uses. ws
            // shares 23190 with ini_WS_600K, cr shares 21874 with the CR group, and sv shares
            // 22146 with the SV group. Changing the key for either name leaves the other
            // unchanged.
            ws = (string)LhShguhD7DfO1jdu3EX(23190);
            ini_EA_300K = (string)LhShguhD7DfO1jdu3EX(21894);
            // MM is uniform at 21192 across ini_MM, mm and all five rate variants.
            ini_MM_300K = (string)LhShguhD7DfO1jdu3EX(21192);
            cr = (string)LhShguhD7DfO1jdu3EX(21874);
            // QH is uniform at 22616 across ini_QH, qh and all five rate variants.
            ini_QH_1200K = (string)LhShguhD7DfO1jdu3EX(22616);
            ini_PD_1200k = (string)LhShguhD7DfO1jdu3EX(22116);
            // QD is uniform at 22580 across ini_QD, qd and all five rate variants.
            ini_QD = (string)LhShguhD7DfO1jdu3EX(22580);
            // EB sets only its 300K and 600K fields, both with 22730. It has no plain field, no
            // short name and no 1200k or 3000k field here. SB, SD and SE0 have the same two-field
            // shape.
            ini_EB_300K = (string)LhShguhD7DfO1jdu3EX(22730);
            // QE is uniform at 22710 across ini_QE, qe and all five rate variants.
            ini_QE_600K = (string)LhShguhD7DfO1jdu3EX(22710);
            // GT is uniform at 22096 across ini_GT, gt and all five rate variants.
            ini_GT_300K = (string)LhShguhD7DfO1jdu3EX(22096);
            // EZ is split. ez and the five rate variants pass 22748, but the plain ini_EZ passes
            // 22064, so ini_EZ and ez are not interchangeable.
            ini_EZ_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22748);
            QN = (string)LhShguhD7DfO1jdu3EX(22662);
            // EP is uniform at 21974 across ini_EP, ep and all five rate variants.
            ini_EP_3000k_High = (string)LhShguhD7DfO1jdu3EX(21974);
            // WC is split. wc and all five rate fields pass 23032, while the plain ini_WC passes
            // 22288.
            ini_WC_1200k = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_SV = (string)LhShguhD7DfO1jdu3EX(22146);
            ini_CR_600K = (string)LhShguhD7DfO1jdu3EX(21874);
            sv = (string)LhShguhD7DfO1jdu3EX(22146);
            // PT17 passes 22842 for all five of its rate fields.
            ini_PT17_1200K = (string)LhShguhD7DfO1jdu3EX(22842);
            // EX is uniform at 22046 across ini_EX, ex and all five rate variants.
            ini_EX_3000k_High = (string)LhShguhD7DfO1jdu3EX(22046);
            // ER is uniform at 21992 across ini_ER, er and all five rate variants.
            ini_ER_300K = (string)LhShguhD7DfO1jdu3EX(21992);
            // SC is uniform at 22136 across ini_SC, sc and all five rate variants.
            ini_SC = (string)LhShguhD7DfO1jdu3EX(22136);
            // GE is uniform at 22086 across ini_GE, ge and all five rate variants.
            ini_GE_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22086);
            // Every MS member is set to "" and never looked up: ini_MS, ms and all five rate
            // fields.
            ini_MS_3000k_Low = "";
            ini_EV_300K = (string)LhShguhD7DfO1jdu3EX(22036);
            // PS is uniform at 22126 across ini_PS, ps and all five rate variants.
            ini_PS = (string)LhShguhD7DfO1jdu3EX(22126);
            // QC is uniform at 22570 across ini_QC, qc and all five rate variants.
            ini_QC = (string)LhShguhD7DfO1jdu3EX(22570);
            // reset passes 23358, a key that no other field here uses. cb, cv and eu likewise each
            // have a key of their own, so changing one of them affects only that field.
            reset = (string)LhShguhD7DfO1jdu3EX(23358);
            // QL is uniform at 22636 across ini_QL, ql and all five rate variants.
            ini_QL = (string)LhShguhD7DfO1jdu3EX(22636);
            // QR is uniform at 22674 across ini_QR, the uppercase QR and all five rate variants.
            ini_QR_600K = (string)LhShguhD7DfO1jdu3EX(22674);
            // QM is uniform at 22652 across ini_QM, qm and all five rate variants.
            qm = (string)LhShguhD7DfO1jdu3EX(22652);
            // CL is uniform at 21884 across ini_CL, cl and all five rate variants.
            cl = (string)LhShguhD7DfO1jdu3EX(21884);
            // KP is uniform at 22474, but its 300k and 600k fields are spelled with a lowercase k,
            // unlike the KS, KN and KV rate fields.
            ini_KP = (string)LhShguhD7DfO1jdu3EX(22474);
            ini_SC_3000k_High = (string)LhShguhD7DfO1jdu3EX(22136);
            // MR is uniform at 22106 across ini_MR, mr and all five rate variants.
            ini_MR = (string)LhShguhD7DfO1jdu3EX(22106);
            // ZD is mixed. The 300K and 600K fields are "", while ini_ZD, zd, 1200k and both 3000k
            // fields pass 22438. A caller that picks a ZD field by rate gets empty text for the
            // two lowest rates.
            ini_ZD_300K = "";
            // nl, ne, mb, nf, nn, ptxx, my, mw and mx are set to "" rather than looked up. They are
            // never null after construction.
            tf = "";
            // UF has no plain ini_ field. uf and its five rate fields all pass 23012.
            ini_UF_1200K = (string)LhShguhD7DfO1jdu3EX(23012);
            // WS uses four keys. The 3000k_Low and 1200k fields share 23250. ini_WS and the
            // 3000k_High field share 22402. ini_WS_300K alone passes 23100.
            ini_WS_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23250);
            // SP has no plain field and no short name. The 300K field passes 22944 and the 600K
            // field passes 23164, while the 1200k and both 3000k fields are "".
            ini_SP_300K = (string)LhShguhD7DfO1jdu3EX(22944);
            // ZP passes 22464 for ini_ZP, zp and the 300K, 600K and 1200k fields. Both 3000k
            // fields pass 23304 instead.
            ini_ZP = (string)LhShguhD7DfO1jdu3EX(22464);
            // QV is uniform at 22700 across ini_QV, qv and all five rate variants.
            ini_QV_3000K_High = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_BR = (string)LhShguhD7DfO1jdu3EX(21858);
            // TB is uniform at 22156 across ini_TB, tb and all five rate variants.
            ini_TB_300K = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_QV_600K = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_CL_300K = (string)LhShguhD7DfO1jdu3EX(21884);
            ini_EV_600K = (string)LhShguhD7DfO1jdu3EX(22036);
            ini_QC_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22570);
            // ES is uniform at 22010 across ini_ES, es and all five rate variants.
            ini_ES_600K = (string)LhShguhD7DfO1jdu3EX(22010);
            // Every PT55 member is "" with no lookup: pt55, ini_PT55 and all five rate fields.
            pt55 = "";
            ini_CL_600K = (string)LhShguhD7DfO1jdu3EX(21884);
            ini_QL_3000K_High = (string)LhShguhD7DfO1jdu3EX(22636);
            // WB passes 22414 for ini_WB, the uppercase WB and all five rate variants. No
            // lowercase wb is set here.
            ini_WB_1200K = (string)LhShguhD7DfO1jdu3EX(22414);
            // KD passes 22484 for ini_KD, kd, the 1200k field and both 3000k fields. No KD 300K or
            // 600K field is set here.
            ini_KD_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22484);
            ini_KP_600k = (string)LhShguhD7DfO1jdu3EX(22474);
            // QG is uniform at 22598 across ini_QG, qg and all five rate variants.
            ini_QG_600K = (string)LhShguhD7DfO1jdu3EX(22598);
            // EC is uniform at 21912 across ini_EC, ec and all five rate variants.
            ini_EC_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21912);
            ini_WV_3000k_High = (string)LhShguhD7DfO1jdu3EX(23114);
            ini_PT17_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22842);
            ini_QN_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22662);
            ini_SC_1200k = (string)LhShguhD7DfO1jdu3EX(22136);
            ini_EP_600K = (string)LhShguhD7DfO1jdu3EX(21974);
            // KS is the most scattered family. Only the 1200K and 3000k_Low fields share a key,
            // 23262. The 300K field passes 23128, 600K passes 23202, 3000K_High passes 23324,
            // ini_KS passes 22538 and ks passes 23422, so each one must be edited on its own.
            ini_KS_1200K = (string)LhShguhD7DfO1jdu3EX(23262);
            ini_PT13_3000K_High = (string)LhShguhD7DfO1jdu3EX(22794);
            // projectCMD is the second empty list, built with new string[0]. It has the same length-zero
            // result as customCMD.
            projectCMD = new string[0];
            ini_ER_3000k_High = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_GE_300K = (string)LhShguhD7DfO1jdu3EX(22086);
            ini_SV_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22146);
            ql = (string)LhShguhD7DfO1jdu3EX(22636);
            ini_WX_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23294);
            // BH is uniform at 21822 across ini_BH, bh and all five rate variants.
            ini_BH_3000k_High = (string)LhShguhD7DfO1jdu3EX(21822);
            // TP is uniform at 22230 across ini_TP, tp and all five rate variants.
            ini_TP_3000k_High = (string)LhShguhD7DfO1jdu3EX(22230);
            ini_PT13_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22794);
            // PT30 passes 22902 for all five of its rate fields.
            ini_PT30_300K = (string)LhShguhD7DfO1jdu3EX(22902);
            // ME is uniform at 21184 across ini_ME, me and all five rate variants.
            ini_ME_300K = (string)LhShguhD7DfO1jdu3EX(21184);
            ini_WB_3000K_High = (string)LhShguhD7DfO1jdu3EX(22414);
            qc = (string)LhShguhD7DfO1jdu3EX(22570);
            // ck is set to "" with no lookup, and no ini_CK field is assigned here.
            ck = "";
            // WE is uniform at 22334 across ini_WE, we and all five rate variants.
            ini_WE_600K = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_EN_1200k = (string)LhShguhD7DfO1jdu3EX(21964);
            // WF uses five keys. ini_WF passes 22350 and the 300K field passes 23076. The 600K
            // field and wf share 23178, the 1200k and 3000k_Low fields share 23238, and 3000k_High
            // passes 23282.
            ini_WF = (string)LhShguhD7DfO1jdu3EX(22350);
            ini_EB_600K = (string)LhShguhD7DfO1jdu3EX(22730);
            ini_PT55_3000K_High = "";
            // PT15 passes 22818 for all five of its rate fields.
            ini_PT15_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22818);
            qh = (string)LhShguhD7DfO1jdu3EX(22616);
            ini_WB_600K = (string)LhShguhD7DfO1jdu3EX(22414);
            ini_MS_1200k = "";
            en = (string)LhShguhD7DfO1jdu3EX(21964);
            // WP is uniform at 22376 across ini_WP, wp and all five rate variants.
            ini_WP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22376);
            // ET is uniform at 22020 across ini_ET, et and all five rate variants.
            ini_ET_600K = (string)LhShguhD7DfO1jdu3EX(22020);
            kf = (string)LhShguhD7DfO1jdu3EX(22510);
            ini_ES_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22010);
            ini_MR_1200k = (string)LhShguhD7DfO1jdu3EX(22106);
            // PT21 passes 22878 for all five of its rate fields.
            ini_PT21_300K = (string)LhShguhD7DfO1jdu3EX(22878);
            ini_QR_3000K_High = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_SB_300K = (string)LhShguhD7DfO1jdu3EX(22958);
            ini_QN_300K = (string)LhShguhD7DfO1jdu3EX(22662);
            ini_EX = (string)LhShguhD7DfO1jdu3EX(22046);
            // PA is uniform at 21224 across ini_PA, pa and all five rate variants.
            ini_PA_300K = (string)LhShguhD7DfO1jdu3EX(21224);
            ini_PS_600K = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_BH = (string)LhShguhD7DfO1jdu3EX(21822);
            // Every TS member is "" with no lookup: ini_TS, ts and all five rate fields.
            ini_TS_600K = "";
            // wn uses 16730, the same key as ini_WN_600K. It does not use 16742, the key shared by
            // the other WN rates.
            wn = (string)LhShguhD7DfO1jdu3EX(16730);
            ini_ME_600K = (string)LhShguhD7DfO1jdu3EX(21184);
            es = (string)LhShguhD7DfO1jdu3EX(22010);
            cb = (string)LhShguhD7DfO1jdu3EX(23376);
            ini_EC = (string)LhShguhD7DfO1jdu3EX(21912);
            // te and the five TE rate fields pass 22980, while the plain ini_TE passes 22198.
            te = (string)LhShguhD7DfO1jdu3EX(22980);
            // TC is uniform at 22188 across ini_TC, tc and all five rate variants.
            ini_TC = (string)LhShguhD7DfO1jdu3EX(22188);
            ini_PT22_3000K_High = (string)LhShguhD7DfO1jdu3EX(22890);
            ini_PT15_3000K_High = (string)LhShguhD7DfO1jdu3EX(22818);
            ini_MM_3000k_High = (string)LhShguhD7DfO1jdu3EX(21192);
            ini_WP_300K = (string)LhShguhD7DfO1jdu3EX(22376);
            ini_PA_600K = (string)LhShguhD7DfO1jdu3EX(21224);
            ini_WC_3000k_High = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_BR_1200k = (string)LhShguhD7DfO1jdu3EX(21858);
            // CS is uniform at 21048 across ini_CS, cs and all five rate variants.
            ini_CS_600K = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_QG_3000K_High = (string)LhShguhD7DfO1jdu3EX(22598);
            // QK is uniform at 22626 across ini_QK, qk and all five rate variants.
            ini_QK_1200K = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_PD_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22116);
            // KN has no plain ini_ field. kn passes 23434, the 300K field 23140, the 600K field
            // 23214, the 1200K and 3000k_Low fields 23272, and the 3000K_High field 23334.
            kn = (string)LhShguhD7DfO1jdu3EX(23434);
            ec = (string)LhShguhD7DfO1jdu3EX(21912);
            ini_MM_1200k = (string)LhShguhD7DfO1jdu3EX(21192);
            eh = (string)LhShguhD7DfO1jdu3EX(21946);
            ini_PT22_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22890);
            ini_BH_1200k = (string)LhShguhD7DfO1jdu3EX(21822);
            // Every MT member is "" with no lookup: ini_MT, mt and all five rate fields.
            ini_MT_600K = "";
            ini_BR_300K = (string)LhShguhD7DfO1jdu3EX(21858);
            ini_SB_600K = (string)LhShguhD7DfO1jdu3EX(22958);
            ini_QR_1200K = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_PT17_600K = (string)LhShguhD7DfO1jdu3EX(22842);
            ini_PT13_300K = (string)LhShguhD7DfO1jdu3EX(22794);
            ini_WE = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_QC_300K = (string)LhShguhD7DfO1jdu3EX(22570);
            ini_EA_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21894);
            ini_WP_3000k_High = (string)LhShguhD7DfO1jdu3EX(22376);
            // PC is uniform at 21232 across ini_PC, pc and all five rate variants.
            ini_PC_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_MM = (string)LhShguhD7DfO1jdu3EX(21192);
            // WA is uniform at 22276 across ini_WA, wa and all five rate variants.
            ini_WA = (string)LhShguhD7DfO1jdu3EX(22276);
            ini_TC_3000k_High = (string)LhShguhD7DfO1jdu3EX(22188);
            // wd and the five WD rate fields pass 23044, while the plain ini_WD passes 22302.
            ini_WD_600K = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_EH_1200k = (string)LhShguhD7DfO1jdu3EX(21946);
            // QA is uniform at 22550 across ini_QA, qa and all five rate variants.
            ini_QA_300K = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_CS_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_ES_1200k = (string)LhShguhD7DfO1jdu3EX(22010);
            ini_WC = (string)LhShguhD7DfO1jdu3EX(22288);
            ini_MS = "";
            ini_TB_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_PT55 = "";
            wp = (string)LhShguhD7DfO1jdu3EX(22376);
            ini_WV_300K = (string)LhShguhD7DfO1jdu3EX(23114);
            // SD sets only its 300K and 600K fields, both with 22926.
            ini_SD_600K = (string)LhShguhD7DfO1jdu3EX(22926);
            ini_KS_300K = (string)LhShguhD7DfO1jdu3EX(23128);
            ini_EV_3000k_High = (string)LhShguhD7DfO1jdu3EX(22036);
            QS = (string)LhShguhD7DfO1jdu3EX(22690);
            ini_KS_3000K_High = (string)LhShguhD7DfO1jdu3EX(23324);
            // UD is uniform at 22256 across ini_UD, ud and all five rate variants.
            ini_UD_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_TE_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22980);
            ini_QH_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22616);
            ini_WF_300K = (string)LhShguhD7DfO1jdu3EX(23076);
            ini_MM_600K = (string)LhShguhD7DfO1jdu3EX(21192);
            ini_PA_3000k_High = (string)LhShguhD7DfO1jdu3EX(21224);
            // ED is uniform at 21928 across ini_ED, ed and all five rate variants.
            ini_ED_3000k_High = (string)LhShguhD7DfO1jdu3EX(21928);
            qa = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_EN_600K = (string)LhShguhD7DfO1jdu3EX(21964);
            ini_QG = (string)LhShguhD7DfO1jdu3EX(22598);
            ini_WM_600K = (string)LhShguhD7DfO1jdu3EX(23090);
            ini_WA_600K = (string)LhShguhD7DfO1jdu3EX(22276);
            ini_CS_3000k_High = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_QN_1200K = (string)LhShguhD7DfO1jdu3EX(22662);
            // PT18 passes 22854 for all five of its rate fields.
            ini_PT18_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22854);
            ini_EZ_3000k_High = (string)LhShguhD7DfO1jdu3EX(22748);
            ini_PS_3000k_High = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_PT55_300K = "";
            ini_WB_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22414);
            ini_QK_3000K_High = (string)LhShguhD7DfO1jdu3EX(22626);
            // BT is uniform at 21848 across ini_BT, bt and all five rate variants.
            bt = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_EX_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22046);
            ini_PT14_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22806);
            ini_ET = (string)LhShguhD7DfO1jdu3EX(22020);
            ini_ET_1200k = (string)LhShguhD7DfO1jdu3EX(22020);
            ini_PT16_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22830);
            ini_WE_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_PT31_300K = (string)LhShguhD7DfO1jdu3EX(22914);
            ini_TB_3000k_High = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_TC_300K = (string)LhShguhD7DfO1jdu3EX(22188);
            ini_WV_1200k = (string)LhShguhD7DfO1jdu3EX(23114);
            ini_PT56 = "";
            // bp and the five BP rate fields pass 22720, while the plain ini_BP passes 21834.
            ini_BP_600K = (string)LhShguhD7DfO1jdu3EX(22720);
            ini_ES_3000k_High = (string)LhShguhD7DfO1jdu3EX(22010);
            wa = (string)LhShguhD7DfO1jdu3EX(22276);
            // ini_WN passes 22366, a key that none of the other WN fields use.
            ini_WN = (string)LhShguhD7DfO1jdu3EX(22366);
            ini_MS_3000k_High = "";
            // The plain ini_WM uses 20992, the same key as wm. All WM rate variants use 23090.
            ini_WM = (string)LhShguhD7DfO1jdu3EX(20992);
            zd = (string)LhShguhD7DfO1jdu3EX(22438);
            ini_TS_3000k_Low = "";
            // Every MZ member is "" with no lookup: ini_MZ, mz and all five rate fields.
            ini_MZ = "";
            tc = (string)LhShguhD7DfO1jdu3EX(22188);
            ini_CR_1200k = (string)LhShguhD7DfO1jdu3EX(21874);
            ini_KN_3000K_High = (string)LhShguhD7DfO1jdu3EX(23334);
            ini_WV_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23114);
            ini_ME_3000k_High = (string)LhShguhD7DfO1jdu3EX(21184);
            // PT12 passes 22782 for all five of its rate fields.
            ini_PT12_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22782);
            ini_MR_300K = (string)LhShguhD7DfO1jdu3EX(22106);
            tb = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_PT21_1200K = (string)LhShguhD7DfO1jdu3EX(22878);
            ini_QD_3000K_High = (string)LhShguhD7DfO1jdu3EX(22580);
            ini_QG_300K = (string)LhShguhD7DfO1jdu3EX(22598);
            ud = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_PT21_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22878);
            ini_SV_3000k_High = (string)LhShguhD7DfO1jdu3EX(22146);
            ini_PT20_600K = (string)LhShguhD7DfO1jdu3EX(22866);
            ini_WN_3000k_Low = (string)LhShguhD7DfO1jdu3EX(16742);
            kp = (string)LhShguhD7DfO1jdu3EX(22474);
            ini_QK_600K = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_PT56_1200K = "";
            ini_MT_300K = "";
            ini_EZ_300K = (string)LhShguhD7DfO1jdu3EX(22748);
            ini_PC_300K = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_CS = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_EX_600K = (string)LhShguhD7DfO1jdu3EX(22046);
            ini_ET_3000k_High = (string)LhShguhD7DfO1jdu3EX(22020);
            ini_SV_600K = (string)LhShguhD7DfO1jdu3EX(22146);
            ini_PT30_1200K = (string)LhShguhD7DfO1jdu3EX(22902);
            et = (string)LhShguhD7DfO1jdu3EX(22020);
            ini_QH_600K = (string)LhShguhD7DfO1jdu3EX(22616);
            // QB is uniform at 22560 across ini_QB, qb and all five rate variants.
            ini_QB = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_PS_1200k = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_KP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22474);
            ini_ZD_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22438);
            wf = (string)LhShguhD7DfO1jdu3EX(23178);
            ini_WS_1200k = (string)LhShguhD7DfO1jdu3EX(23250);
            ini_PT55_600K = "";
            ini_BT_600K = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_WD_3000k_High = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_QS_1200K = (string)LhShguhD7DfO1jdu3EX(22690);
            // KV uses five keys. The 300K field passes 23150. The 600K, 1200K and 3000k_Low fields
            // share 23224. 3000K_High passes 23344, ini_KV passes 22522 and kv passes 23410.
            ini_KV_300K = (string)LhShguhD7DfO1jdu3EX(23150);
            // PT11 passes 22770 for all five of its rate fields.
            ini_PT11_300K = (string)LhShguhD7DfO1jdu3EX(22770);
            ini_PT14_1200K = (string)LhShguhD7DfO1jdu3EX(22806);
            ini_QA = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_WX_3000k_High = (string)LhShguhD7DfO1jdu3EX(23294);
            ini_BH_600K = (string)LhShguhD7DfO1jdu3EX(21822);
            ini_KP_3000k_High = (string)LhShguhD7DfO1jdu3EX(22474);
            // WR is uniform at 22386 across ini_WR, wr and all five rate variants.
            wr = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_WV_600K = (string)LhShguhD7DfO1jdu3EX(23114);
            ini_WR_600K = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_QA_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_WF_3000k_High = (string)LhShguhD7DfO1jdu3EX(23282);
            ini_PD_300K = (string)LhShguhD7DfO1jdu3EX(22116);
            ini_KD_3000k_High = (string)LhShguhD7DfO1jdu3EX(22484);
            ini_QN_3000K_High = (string)LhShguhD7DfO1jdu3EX(22662);
            ini_PC_3000k_High = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_PT12_600K = (string)LhShguhD7DfO1jdu3EX(22782);
            ini_PT15_600K = (string)LhShguhD7DfO1jdu3EX(22818);
            ini_PT11_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22770);
            ini_PT16_3000K_High = (string)LhShguhD7DfO1jdu3EX(22830);
            ini_KN_1200K = (string)LhShguhD7DfO1jdu3EX(23272);
            ini_QR = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_PT22_600K = (string)LhShguhD7DfO1jdu3EX(22890);
            ini_MM_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21192);
            ini_KD_1200k = (string)LhShguhD7DfO1jdu3EX(22484);
            ini_QH_300K = (string)LhShguhD7DfO1jdu3EX(22616);
            pt56 = "";
            qd = (string)LhShguhD7DfO1jdu3EX(22580);
            ini_KF_600K = (string)LhShguhD7DfO1jdu3EX(22510);
            ini_QS_300K = (string)LhShguhD7DfO1jdu3EX(22690);
            ini_QK = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_WR_1200k = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_GT_600K = (string)LhShguhD7DfO1jdu3EX(22096);
            ini_ED_600K = (string)LhShguhD7DfO1jdu3EX(21928);
            ini_TE_1200k = (string)LhShguhD7DfO1jdu3EX(22980);
            mm = (string)LhShguhD7DfO1jdu3EX(21192);
            ini_EZ_600K = (string)LhShguhD7DfO1jdu3EX(22748);
            ini_QE_1200K = (string)LhShguhD7DfO1jdu3EX(22710);
            ini_PA = (string)LhShguhD7DfO1jdu3EX(21224);
            ini_EX_300K = (string)LhShguhD7DfO1jdu3EX(22046);
            ini_QE_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22710);
            ini_WM_1200k = (string)LhShguhD7DfO1jdu3EX(23090);
            ini_WN_1200k = (string)LhShguhD7DfO1jdu3EX(16742);
            WB = (string)LhShguhD7DfO1jdu3EX(22414);
            ini_EH = (string)LhShguhD7DfO1jdu3EX(21946);
            ini_CS_1200k = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_ES = (string)LhShguhD7DfO1jdu3EX(22010);
            ini_BP_1200k = (string)LhShguhD7DfO1jdu3EX(22720);
            ini_ZD_3000k_High = (string)LhShguhD7DfO1jdu3EX(22438);
            ini_TB = (string)LhShguhD7DfO1jdu3EX(22156);
            gt = (string)LhShguhD7DfO1jdu3EX(22096);
            ini_WF_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23238);
            ini_QD_300K = (string)LhShguhD7DfO1jdu3EX(22580);
            ini_KN_300K = (string)LhShguhD7DfO1jdu3EX(23140);
            ini_ZD_1200k = (string)LhShguhD7DfO1jdu3EX(22438);
            ini_ME_1200k = (string)LhShguhD7DfO1jdu3EX(21184);
            ini_KN_600K = (string)LhShguhD7DfO1jdu3EX(23214);
            ini_PA_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21224);
            ini_QS_600K = (string)LhShguhD7DfO1jdu3EX(22690);
            ini_PT12_3000K_High = (string)LhShguhD7DfO1jdu3EX(22782);
            ini_CL_3000K_Low = (string)LhShguhD7DfO1jdu3EX(21884);
            ini_TS = "";
            ini_PT13_600K = (string)LhShguhD7DfO1jdu3EX(22794);
            ini_QM_3000K_High = (string)LhShguhD7DfO1jdu3EX(22652);
            ini_WM_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23090);
            ini_QD_1200K = (string)LhShguhD7DfO1jdu3EX(22580);
            ts = "";
            ini_EA_600K = (string)LhShguhD7DfO1jdu3EX(21894);
            ini_KD = (string)LhShguhD7DfO1jdu3EX(22484);
            ini_PT21_600K = (string)LhShguhD7DfO1jdu3EX(22878);
            ep = (string)LhShguhD7DfO1jdu3EX(21974);
            ini_CL_1200K = (string)LhShguhD7DfO1jdu3EX(21884);
            pd = (string)LhShguhD7DfO1jdu3EX(22116);
            ini_UF_300K = (string)LhShguhD7DfO1jdu3EX(23012);
            ini_MS_600K = "";
            ini_UD_3000k_High = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_TP = (string)LhShguhD7DfO1jdu3EX(22230);
            ini_PT12_1200K = (string)LhShguhD7DfO1jdu3EX(22782);
            ini_ER_1200k = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_WF_600K = (string)LhShguhD7DfO1jdu3EX(23178);
            ini_BT_3000k_High = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_PT55_3000K_Low = "";
            ini_TE_300K = (string)LhShguhD7DfO1jdu3EX(22980);
            ini_PT21_3000K_High = (string)LhShguhD7DfO1jdu3EX(22878);
            ini_QV = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_ZP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23304);
            ini_SC_300K = (string)LhShguhD7DfO1jdu3EX(22136);
            ini_QR_300K = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_ZP_3000k_High = (string)LhShguhD7DfO1jdu3EX(23304);
            ini_GT_3000k_High = (string)LhShguhD7DfO1jdu3EX(22096);
            ini_ED = (string)LhShguhD7DfO1jdu3EX(21928);
            me = (string)LhShguhD7DfO1jdu3EX(21184);
            ini_EX_1200k = (string)LhShguhD7DfO1jdu3EX(22046);
            ini_QC_3000K_High = (string)LhShguhD7DfO1jdu3EX(22570);
            ini_WB_300K = (string)LhShguhD7DfO1jdu3EX(22414);
            ini_PT16_600K = (string)LhShguhD7DfO1jdu3EX(22830);
            ini_WN_600K = (string)LhShguhD7DfO1jdu3EX(16730);
            ini_KN_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23272);
            ini_PT18_300K = (string)LhShguhD7DfO1jdu3EX(22854);
            ini_GE_1200k = (string)LhShguhD7DfO1jdu3EX(22086);
            ini_QL_600K = (string)LhShguhD7DfO1jdu3EX(22636);
            ini_TF_600K = "";
            ini_QM_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22652);
            ini_ME = (string)LhShguhD7DfO1jdu3EX(21184);
            ini_ET_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22020);
            wx = (string)LhShguhD7DfO1jdu3EX(23294);
            ini_KV_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23224);
            ini_TB_1200k = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_BP = (string)LhShguhD7DfO1jdu3EX(21834);
            ini_MS_300K = "";
            ini_QB_1200K = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_ET_300K = (string)LhShguhD7DfO1jdu3EX(22020);
            ini_QB_300K = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_UD_1200k = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_QG_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22598);
            tp = (string)LhShguhD7DfO1jdu3EX(22230);
            ini_SP_1200k = "";
            mr = (string)LhShguhD7DfO1jdu3EX(22106);
            ini_PD_3000k_High = (string)LhShguhD7DfO1jdu3EX(22116);
            qv = (string)LhShguhD7DfO1jdu3EX(22700);
            qb = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_KV_1200K = (string)LhShguhD7DfO1jdu3EX(23224);
            ini_QB_600K = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_PT20_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22866);
            ini_QD_600K = (string)LhShguhD7DfO1jdu3EX(22580);
            ini_PT14_300K = (string)LhShguhD7DfO1jdu3EX(22806);
            ini_EC_300K = (string)LhShguhD7DfO1jdu3EX(21912);
            ini_TS_1200k = "";
            ini_CL_3000K_High = (string)LhShguhD7DfO1jdu3EX(21884);
            ini_MT_3000k_Low = "";
            ini_MZ_3000k_Low = "";
            ini_GT = (string)LhShguhD7DfO1jdu3EX(22096);
            ini_QE = (string)LhShguhD7DfO1jdu3EX(22710);
            ini_UD_600K = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_WA_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22276);
            qk = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_PT18_1200K = (string)LhShguhD7DfO1jdu3EX(22854);
            ini_WA_1200k = (string)LhShguhD7DfO1jdu3EX(22276);
            ini_BT_1200k = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_WR_300K = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_KS_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23262);
            ini_ER_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_ED_300K = (string)LhShguhD7DfO1jdu3EX(21928);
            ini_ME_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21184);
            ini_TP_600K = (string)LhShguhD7DfO1jdu3EX(22230);
            // ptxx is "" with no lookup, and no other PTXX field is assigned here.
            ptxx = "";
            wv = (string)LhShguhD7DfO1jdu3EX(23114);
            wc = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_EA_3000k_High = (string)LhShguhD7DfO1jdu3EX(21894);
            ini_EP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21974);
            ini_PD = (string)LhShguhD7DfO1jdu3EX(22116);
            ini_TS_300K = "";
            ini_BT = (string)LhShguhD7DfO1jdu3EX(21848);
            sc = (string)LhShguhD7DfO1jdu3EX(22136);
            ini_UF_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23012);
            ea = (string)LhShguhD7DfO1jdu3EX(21894);
            ini_PT17_300K = (string)LhShguhD7DfO1jdu3EX(22842);
            mt = "";
            ini_UF_600K = (string)LhShguhD7DfO1jdu3EX(23012);
            ini_MR_600K = (string)LhShguhD7DfO1jdu3EX(22106);
            ini_MZ_3000k_High = "";
            ini_BH_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21822);
            ini_WM_3000k_High = (string)LhShguhD7DfO1jdu3EX(23090);
            ini_WS_600K = (string)LhShguhD7DfO1jdu3EX(23190);
            ini_EP_1200k = (string)LhShguhD7DfO1jdu3EX(21974);
            ini_ZP_600K = (string)LhShguhD7DfO1jdu3EX(22464);
            ini_GE_600K = (string)LhShguhD7DfO1jdu3EX(22086);
            ini_EP = (string)LhShguhD7DfO1jdu3EX(21974);
            ini_SC_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22136);
            ini_EV_1200K = (string)LhShguhD7DfO1jdu3EX(22036);
            ini_ES_300K = (string)LhShguhD7DfO1jdu3EX(22010);
            ini_GE_3000k_High = (string)LhShguhD7DfO1jdu3EX(22086);
            ini_QB_3000K_High = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_KP_300k = (string)LhShguhD7DfO1jdu3EX(22474);
            ini_QC_1200K = (string)LhShguhD7DfO1jdu3EX(22570);
            ini_TF_1200k = "";
            bp = (string)LhShguhD7DfO1jdu3EX(22720);
            qg = (string)LhShguhD7DfO1jdu3EX(22598);
            ini_PT14_3000K_High = (string)LhShguhD7DfO1jdu3EX(22806);
            ini_QA_600K = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_PT31_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22914);
            ini_QK_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_PT17_3000K_High = (string)LhShguhD7DfO1jdu3EX(22842);
            ini_PT20_300K = (string)LhShguhD7DfO1jdu3EX(22866);
            ms = "";
            cv = (string)LhShguhD7DfO1jdu3EX(23390);
            ini_WB = (string)LhShguhD7DfO1jdu3EX(22414);
            eu = (string)LhShguhD7DfO1jdu3EX(23400);
            ini_CR_3000k_High = (string)LhShguhD7DfO1jdu3EX(21874);
            ini_WD_1200k = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_WS_3000k_High = (string)LhShguhD7DfO1jdu3EX(22402);
            ini_EZ = (string)LhShguhD7DfO1jdu3EX(22064);
            ini_QB_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22560);
            ini_WE_1200k = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_UD = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_BR_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21858);
            ini_WA_300K = (string)LhShguhD7DfO1jdu3EX(22276);
            ini_WD = (string)LhShguhD7DfO1jdu3EX(22302);
            ini_PT12_300K = (string)LhShguhD7DfO1jdu3EX(22782);
            ini_GE = (string)LhShguhD7DfO1jdu3EX(22086);
            ini_ER_600K = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_EV_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22036);
            ini_EH_3000k_High = (string)LhShguhD7DfO1jdu3EX(21946);
            ini_WC_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_WC_300K = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_EH_300K = (string)LhShguhD7DfO1jdu3EX(21946);
            ini_CR_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21874);
            ini_TF_3000k_High = "";
            ini_WS = (string)LhShguhD7DfO1jdu3EX(22402);
            ini_BH_300K = (string)LhShguhD7DfO1jdu3EX(21822);
            QR = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_KS = (string)LhShguhD7DfO1jdu3EX(22538);
            ini_WD_300K = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_PT55_1200K = "";
            pa = (string)LhShguhD7DfO1jdu3EX(21224);
            ini_SC_600K = (string)LhShguhD7DfO1jdu3EX(22136);
            ini_TC_1200k = (string)LhShguhD7DfO1jdu3EX(22188);
            // The plain ini_WX is "", but both 3000k levels use 23294, the same key as wx. WX has
            // no 300K, 600K or 1200k field here.
            ini_WX = "";
            ini_PA_1200k = (string)LhShguhD7DfO1jdu3EX(21224);
            zp = (string)LhShguhD7DfO1jdu3EX(22464);
            // SE0 sets only its 300K and 600K fields, both with 22934. SE0 has no plain field and
            // no short name here.
            ini_SE0_600K = (string)LhShguhD7DfO1jdu3EX(22934);
            ini_PT11_1200K = (string)LhShguhD7DfO1jdu3EX(22770);
            ini_PC_1200k = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_EN_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21964);
            ini_KP_1200k = (string)LhShguhD7DfO1jdu3EX(22474);
            ge = (string)LhShguhD7DfO1jdu3EX(22086);
            pc = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_PS_300K = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_QM_300K = (string)LhShguhD7DfO1jdu3EX(22652);
            qe = (string)LhShguhD7DfO1jdu3EX(22710);
            ez = (string)LhShguhD7DfO1jdu3EX(22748);
            ini_WP_1200k = (string)LhShguhD7DfO1jdu3EX(22376);
            ini_PT56_300K = "";
            ini_SP_600K = (string)LhShguhD7DfO1jdu3EX(23164);
            ini_KV_600K = (string)LhShguhD7DfO1jdu3EX(23224);
            ini_MZ_300K = "";
            ini_MT = "";
            ini_GT_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22096);
            ps = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_BP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22720);
            ini_MT_1200k = "";
            ini_EP_300K = (string)LhShguhD7DfO1jdu3EX(21974);
            ini_PC = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_PT31_600K = (string)LhShguhD7DfO1jdu3EX(22914);
            ini_PT31_1200K = (string)LhShguhD7DfO1jdu3EX(22914);
            ini_TP_300K = (string)LhShguhD7DfO1jdu3EX(22230);
            wm = (string)LhShguhD7DfO1jdu3EX(20992);
            ini_GT_1200k = (string)LhShguhD7DfO1jdu3EX(22096);
            ini_QR_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22674);
            ini_QL_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22636);
            ini_EZ_1200k = (string)LhShguhD7DfO1jdu3EX(22748);
            ini_PT56_600K = "";
            we = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_PT11_3000K_High = (string)LhShguhD7DfO1jdu3EX(22770);
            ini_WC_600K = (string)LhShguhD7DfO1jdu3EX(23032);
            ini_WN_3000k_High = (string)LhShguhD7DfO1jdu3EX(16742);
            ini_MT_3000k_High = "";
            ini_TP_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22230);
            ini_KF_300K = (string)LhShguhD7DfO1jdu3EX(22510);
            ini_UF_3000K_High = (string)LhShguhD7DfO1jdu3EX(23012);
            ini_WA_3000k_High = (string)LhShguhD7DfO1jdu3EX(22276);
            // ks and kv pass keys that no ini_ field uses, so they do not follow their KS and KV
            // families.
            ks = (string)LhShguhD7DfO1jdu3EX(23422);
            kv = (string)LhShguhD7DfO1jdu3EX(23410);
            ini_TF = "";
            ini_QL_1200K = (string)LhShguhD7DfO1jdu3EX(22636);
            ini_KF_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22510);
            ini_PT56_3000K_High = "";
            ini_WP = (string)LhShguhD7DfO1jdu3EX(22376);
            ini_PT13_1200K = (string)LhShguhD7DfO1jdu3EX(22794);
            ini_QK_300K = (string)LhShguhD7DfO1jdu3EX(22626);
            ini_TC_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22188);
            ini_TF_300K = "";
            ini_BT_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_MZ_600K = "";
            ini_SE0_300K = (string)LhShguhD7DfO1jdu3EX(22934);
            ini_SP_3000k_High = "";
            // The plain ini_WV uses 22424. All WV variants use 23114, the same key as wv.
            ini_WV = (string)LhShguhD7DfO1jdu3EX(22424);
            ini_QV_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_TF_3000k_Low = "";
            ini_QC_600K = (string)LhShguhD7DfO1jdu3EX(22570);
            ini_TC_600K = (string)LhShguhD7DfO1jdu3EX(22188);
            ini_EH_600K = (string)LhShguhD7DfO1jdu3EX(21946);
            er = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_PD_600K = (string)LhShguhD7DfO1jdu3EX(22116);
            // KF 3000K_High uses 23314. The plain KF field and the 300K, 600K, 1200K and 3000k_Low
            // variants use 22510, as does kf.
            ini_KF_3000K_High = (string)LhShguhD7DfO1jdu3EX(23314);
            ini_ED_1200k = (string)LhShguhD7DfO1jdu3EX(21928);
            ini_KV = (string)LhShguhD7DfO1jdu3EX(22522);
            br = (string)LhShguhD7DfO1jdu3EX(21858);
            ini_QM_1200K = (string)LhShguhD7DfO1jdu3EX(22652);
            ini_ZD = (string)LhShguhD7DfO1jdu3EX(22438);
            ini_WE_300K = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_QS_3000K_High = (string)LhShguhD7DfO1jdu3EX(22690);
            ini_TS_3000k_High = "";
            ini_TP_1200k = (string)LhShguhD7DfO1jdu3EX(22230);
            ini_QL_300K = (string)LhShguhD7DfO1jdu3EX(22636);
            // ini_WN_300K passes 16756, a key that no other field here passes.
            ini_WN_300K = (string)LhShguhD7DfO1jdu3EX(16756);
            ini_BT_300K = (string)LhShguhD7DfO1jdu3EX(21848);
            ini_WF_1200k = (string)LhShguhD7DfO1jdu3EX(23238);
            ini_PT11_600K = (string)LhShguhD7DfO1jdu3EX(22770);
            ini_ZP_1200k = (string)LhShguhD7DfO1jdu3EX(22464);
            ini_ER = (string)LhShguhD7DfO1jdu3EX(21992);
            ini_PT30_600K = (string)LhShguhD7DfO1jdu3EX(22902);
            ini_PT22_300K = (string)LhShguhD7DfO1jdu3EX(22890);
            ini_MR_3000k_High = (string)LhShguhD7DfO1jdu3EX(22106);
            ini_QD_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22580);
            ini_UD_300K = (string)LhShguhD7DfO1jdu3EX(22256);
            ini_QH_3000K_High = (string)LhShguhD7DfO1jdu3EX(22616);
            ini_WR = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_PT30_3000K_High = (string)LhShguhD7DfO1jdu3EX(22902);
            ini_PT20_1200K = (string)LhShguhD7DfO1jdu3EX(22866);
            ini_PT20_3000K_High = (string)LhShguhD7DfO1jdu3EX(22866);
            ini_TE_600K = (string)LhShguhD7DfO1jdu3EX(22980);
            ed = (string)LhShguhD7DfO1jdu3EX(21928);
            ini_WE_3000k_High = (string)LhShguhD7DfO1jdu3EX(22334);
            ini_TB_600K = (string)LhShguhD7DfO1jdu3EX(22156);
            ini_KF = (string)LhShguhD7DfO1jdu3EX(22510);
            kd = (string)LhShguhD7DfO1jdu3EX(22484);
            ini_MR_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22106);
            ini_BP_3000k_High = (string)LhShguhD7DfO1jdu3EX(22720);
            ini_KS_600K = (string)LhShguhD7DfO1jdu3EX(23202);
            ini_EN_3000k_High = (string)LhShguhD7DfO1jdu3EX(21964);
            ini_QS_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22690);
            ini_PS_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22126);
            ini_KV_3000K_High = (string)LhShguhD7DfO1jdu3EX(23344);
            ini_SV_1200k = (string)LhShguhD7DfO1jdu3EX(22146);
            ini_PT31_3000K_High = (string)LhShguhD7DfO1jdu3EX(22914);
            ini_WP_600K = (string)LhShguhD7DfO1jdu3EX(22376);
            ini_QN = (string)LhShguhD7DfO1jdu3EX(22662);
            ini_EN_300K = (string)LhShguhD7DfO1jdu3EX(21964);
            ini_EC_3000k_High = (string)LhShguhD7DfO1jdu3EX(21912);
            ini_KF_1200K = (string)LhShguhD7DfO1jdu3EX(22510);
            cs = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_QH = (string)LhShguhD7DfO1jdu3EX(22616);
            ini_EA_1200k = (string)LhShguhD7DfO1jdu3EX(21894);
            ini_WD_3000k_Low = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_SV_300K = (string)LhShguhD7DfO1jdu3EX(22146);
            ev = (string)LhShguhD7DfO1jdu3EX(22036);
            ini_QE_3000K_High = (string)LhShguhD7DfO1jdu3EX(22710);
            ini_CR_300K = (string)LhShguhD7DfO1jdu3EX(21874);
            ini_TE = (string)LhShguhD7DfO1jdu3EX(22198);
            ini_PT16_1200K = (string)LhShguhD7DfO1jdu3EX(22830);
            ini_BP_300K = (string)LhShguhD7DfO1jdu3EX(22720);
            mz = "";
            ini_CS_300K = (string)LhShguhD7DfO1jdu3EX(21048);
            ini_WM_300K = (string)LhShguhD7DfO1jdu3EX(23090);
            ini_ZP_300K = (string)LhShguhD7DfO1jdu3EX(22464);
            ini_QA_1200K = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_QV_300K = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_QA_3000K_High = (string)LhShguhD7DfO1jdu3EX(22550);
            ini_EC_1200k = (string)LhShguhD7DfO1jdu3EX(21912);
            ex = (string)LhShguhD7DfO1jdu3EX(22046);
            ini_BR_600K = (string)LhShguhD7DfO1jdu3EX(21858);
            ini_QG_1200K = (string)LhShguhD7DfO1jdu3EX(22598);
            ini_PT15_1200K = (string)LhShguhD7DfO1jdu3EX(22818);
            ini_PT30_3000K_Low = (string)LhShguhD7DfO1jdu3EX(22902);
            ini_QN_600K = (string)LhShguhD7DfO1jdu3EX(22662);
            uf = (string)LhShguhD7DfO1jdu3EX(23012);
            ini_ED_3000k_Low = (string)LhShguhD7DfO1jdu3EX(21928);
            ini_PT15_300K = (string)LhShguhD7DfO1jdu3EX(22818);
            ini_WR_3000k_High = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_EC_600K = (string)LhShguhD7DfO1jdu3EX(21912);
            ini_PT18_3000K_High = (string)LhShguhD7DfO1jdu3EX(22854);
            ini_QV_1200K = (string)LhShguhD7DfO1jdu3EX(22700);
            ini_CR = (string)LhShguhD7DfO1jdu3EX(21874);
            ini_SD_300K = (string)LhShguhD7DfO1jdu3EX(22926);
            ini_QM = (string)LhShguhD7DfO1jdu3EX(22652);
            ini_CL = (string)LhShguhD7DfO1jdu3EX(21884);
            bh = (string)LhShguhD7DfO1jdu3EX(21822);
            ini_PT18_600K = (string)LhShguhD7DfO1jdu3EX(22854);
            ini_PT16_300K = (string)LhShguhD7DfO1jdu3EX(22830);
            ini_PC_600K = (string)LhShguhD7DfO1jdu3EX(21232);
            ini_WR_3000k_Low = (string)LhShguhD7DfO1jdu3EX(22386);
            ini_TE_3000k_High = (string)LhShguhD7DfO1jdu3EX(22980);
            ini_ZD_600K = "";
            wd = (string)LhShguhD7DfO1jdu3EX(23044);
            ini_SP_3000k_Low = "";
            ini_QM_600K = (string)LhShguhD7DfO1jdu3EX(22652);
            ini_QE_300K = (string)LhShguhD7DfO1jdu3EX(22710);
            ini_MZ_1200k = "";
            // Nothing in this constructor runs after this assignment. customCMD and projectCMD
            // still hold their empty starting arrays when the new object is returned.
            ini_WS_300K = (string)LhShguhD7DfO1jdu3EX(23100);
            ini_PT14_600K = (string)LhShguhD7DfO1jdu3EX(22806);
        }
    }
}
