/*
 * Builds the ordered list of command strings used to send sensor configuration for the 3000K low
 * variant. CR is always sent, and most other settings are added only when their current value
 * differs from the stored low-range default, so unchanged settings are left out. Some groups
 * depend on other state: the W group on whether WM is empty, MZ and MS on the IFlowSys USB disk
 * flags, and the Q group on instrument type and firmware version. The array keeps the order in
 * which the checks run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace FCollector.DataStruct
{
	/// <summary>
	/// 流式下发传感器配置文件用
	/// </summary>	
	public partial class iFlowSendCMD
	{
		/// <summary>
		/// Builds a new list on each call. Each default check is a plain != comparison, so a
		/// setting that currently equals its default is not sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String[] GetCMD_3000K_Low()
		{
			string suffix = "";
			List<String> list = new List<String>();

			// CR comes first and has no default check. Example: if WM is non-empty and differs
			// from its default, both disk flags are off, the Q group is skipped and only CL
			// otherwise differs, the result is CR, CL, WM.
			list.Add(ini_CR_3000k_Low + suffix);
			if (CL != ini_CL_3000K_Low) list.Add(CL + suffix);
			if (WM != ini_WM_3000k_Low) list.Add(WM + suffix);
			if (WX != ini_WX_3000k_Low) list.Add(WX + suffix);
			if (BH != ini_BH_3000k_Low) list.Add(BH + suffix);
			if (BP != ini_BP_3000k_Low) list.Add(BP + suffix);
			if (BR != ini_BR_3000k_Low) list.Add(BR + suffix);
			if (BT != ini_BT_3000k_Low) list.Add(BT + suffix);
			if (CS != ini_CS_3000k_Low) list.Add(CS + suffix);
			if (EA != ini_EA_3000k_Low) list.Add(EA + suffix);
			if (EC != ini_EC_3000k_Low) list.Add(EC + suffix);
			if (ED != ini_ED_3000k_Low) list.Add(ED + suffix);
			if (EH != ini_EH_3000k_Low) list.Add(EH + suffix);
			if (EN != ini_EN_3000k_Low) list.Add(EN + suffix);
			if (EP != ini_EP_3000k_Low) list.Add(EP + suffix);
			if (ER != ini_ER_3000k_Low) list.Add(ER + suffix);
			if (ES != ini_ES_3000k_Low) list.Add(ES + suffix);
			if (ET != ini_ET_3000k_Low) list.Add(ET + suffix);
			if (EV != ini_EV_3000K_Low) list.Add(EV + suffix);
			if (EX != ini_EX_3000k_Low) list.Add(EX + suffix);
			if (EZ != ini_EZ_3000k_Low) list.Add(EZ + suffix);
			if (ME != ini_ME_3000k_Low) list.Add(ME + suffix);
			if (MM != ini_MM_3000k_Low) list.Add(MM + suffix);
			if (MR != ini_MR_3000k_Low) list.Add(MR + suffix);
			if (PA != ini_PA_3000k_Low) list.Add(PA + suffix);
			if (PC != ini_PC_3000k_Low) list.Add(PC + suffix);
			if (PD != ini_PD_3000k_Low) list.Add(PD + suffix);
			if (PS != ini_PS_3000k_Low) list.Add(PS + suffix);
			if (SV != ini_SV_3000k_Low) list.Add(SV + suffix);
			if (PT55 != ini_PT55_3000K_Low) list.Add(PT55 + suffix);
			if (PT56 != ini_PT56_3000K_Low) list.Add(PT56 + suffix);
			if (WA != ini_WA_3000k_Low) list.Add(WA + suffix);
			if (WC != ini_WC_3000k_Low) list.Add(WC + suffix);
			if (WD != ini_WD_3000k_Low) list.Add(WD + suffix);
			if (WE != ini_WE_3000k_Low) list.Add(WE + suffix);
			if (WP != ini_WP_3000k_Low) list.Add(WP + suffix);

			// When WM is empty, WF, WN, WS and WV are all added without any default comparison, so
			// they are sent even when unchanged.
			if (WM.Equals(""))
			{
				list.Add(WF + suffix);
				list.Add(WN + suffix);
				list.Add(WS + suffix);
				list.Add(WV + suffix);
			}
			else if (WM.Equals(""))
			{
				list.Add(KF + suffix);
				list.Add(KN + suffix);
				list.Add(KS + suffix);
				list.Add(KV + suffix);
				if (KP != ini_KP_3000k_Low) list.Add(KP + suffix);
				if (KD != ini_KD_3000k_Low) list.Add(KD + suffix);
				if (WP != "")
				{
					list.Add(WN + suffix);
					list.Add(WV + suffix);
				}
				list.Add(WS + suffix);
			}

			if (WR != ini_WR_3000k_Low) list.Add(WR + suffix);
			if (WB != ini_WB_3000k_Low) list.Add(WB + suffix);
			if (ZD != ini_ZD_3000k_Low) list.Add(ZD + suffix);
			if (ZP != ini_ZP_3000k_Low) list.Add(ZP + suffix);
			if (KP != ini_KP_3000k_Low) list.Add(KP + suffix);
			if (KD != ini_KD_3000k_Low) list.Add(KD + suffix);
			if (GE != ini_GE_3000k_Low) list.Add(GE + suffix);
			if (GT != ini_GT_3000k_Low) list.Add(GT + suffix);

			// MZ and MS have no default check and depend only on the IFlowSys disk flags as they
			// stand when this method is called.
			if (IFlowSys.IsUDiskOrigin) list.Add(MZ + suffix);
			if (IFlowSys.IsUDiskResult) list.Add(this.MS + suffix);

			if (TB != ini_TB_3000k_Low) list.Add(TB + suffix);
			if (TC != ini_TC_3000k_Low) list.Add(TC + suffix);
			if (TE != ini_TE_3000k_Low) list.Add(TE + suffix);
			if (TF != ini_TF_3000k_Low) list.Add(TF + suffix);
			if (TP != ini_TP_3000k_Low) list.Add(TP + suffix);
			// TS is compared with ini_TS rather than with a default carrying the 3000k_Low suffix
			// like the other fields.
			if (TS != ini_TS) list.Add(TS + suffix);

			// Only writes a console trace built from WD and leaves the list unchanged.
			Console.WriteLine(GetStrFromCommand(WD));

			// Q settings are sent only for QFlow instruments. An empty firmware version counts as
			// new enough. Otherwise the version is parsed with the invariant culture: "5.31" sends
			// the group and "5.3" skips it. A non-numeric version throws FormatException.
			if (IFlowSys.IsQFlow && (string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) || Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31))
			{
				if (QA != ini_QA_3000K_Low) list.Add(QA + suffix);
				if (QB != ini_QB_3000K_Low) list.Add(QB + suffix);
				if (QC != ini_QC_3000K_Low) list.Add(QC + suffix);
				if (QD != ini_QD_3000K_Low) list.Add(QD + suffix);
				if (QG != ini_QG_3000K_Low) list.Add(QG + suffix);
				if (QH != ini_QH_3000K_Low) list.Add(QH + suffix);
				if (QK != ini_QK_3000K_Low) list.Add(QK + suffix);
				if (QL != ini_QL_3000K_Low) list.Add(QL + suffix);
				if (QM != ini_QM_3000K_Low) list.Add(QM + suffix);
				if (QN != ini_QN_3000K_Low) list.Add(QN + suffix);
				if (QR != ini_QR_3000K_Low) list.Add(QR + suffix);
				if (QS != ini_QS_3000K_Low) list.Add(QS + suffix);
				if (QV != ini_QV_3000K_Low) list.Add(QV + suffix);
				if (QE != ini_QE_3000K_Low) list.Add(QE + suffix);
			}

			// CR is always at index 0, and the remaining entries follow in the order of the checks
			// above.
			return list.ToArray();
		}
	}
}
