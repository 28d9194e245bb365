using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
	public partial class iFlowSendCMD
	{
#if REPEAT_OF_iFlowSendCMD_cs // the members below repeat iFlowSendCMD.cs/.CommandProperties.cs; one copy is built
		private string ini_TS;

		private string ini_BH_3000k_High;

		private string ini_BP_3000k_High;

		private string ini_BT_3000k_High;

		private string ini_BR_3000k_High;

		private string ini_CR_3000k_High;

		private string ini_CL_3000K_High;

		private string ini_CS_3000k_High;

		private string ini_EA_3000k_High;

		private string ini_EC_3000k_High;

		private string ini_ED_3000k_High;

		private string ini_EH_3000k_High;

		private string ini_EN_3000k_High;

		private string ini_EP_3000k_High;

		private string ini_ER_3000k_High;

		private string ini_ES_3000k_High;

		private string ini_ET_3000k_High;

		private string ini_EV_3000k_High;

		private string ini_EX_3000k_High;

		private string ini_EZ_3000k_High;

		private string ini_GE_3000k_High;

		private string ini_GT_3000k_High;

		private string ini_ME_3000k_High;

		private string ini_MM_3000k_High;

		private string ini_MR_3000k_High;

		private string ini_PA_3000k_High;

		private string ini_PC_3000k_High;

		private string ini_PD_3000k_High;

		private string ini_PS_3000k_High;

		private string ini_PT55_3000K_High;

		private string ini_PT56_3000K_High;

		private string ini_SV_3000k_High;

		private string ini_TB_3000k_High;

		private string ini_TC_3000k_High;

		private string ini_TE_3000k_High;

		private string ini_TF_3000k_High;

		private string ini_TP_3000k_High;

		private string ini_WA_3000k_High;

		private string ini_WC_3000k_High;

		private string ini_WD_3000k_High;

		private string ini_WE_3000k_High;

		private string ini_WM_3000k_High;

		private string ini_WP_3000k_High;

		private string ini_WR_3000k_High;

		private string ini_WB_3000K_High;

		private string ini_WX_3000k_High;

		private string ini_ZD_3000k_High;

		private string ini_ZP_3000k_High;

		private string ini_KP_3000k_High;

		private string ini_KD_3000k_High;

		private string ini_QA_3000K_High;

		private string ini_QB_3000K_High;

		private string ini_QC_3000K_High;

		private string ini_QD_3000K_High;

		private string ini_QG_3000K_High;

		private string ini_QH_3000K_High;

		private string ini_QK_3000K_High;

		private string ini_QL_3000K_High;

		private string ini_QM_3000K_High;

		private string ini_QN_3000K_High;

		private string ini_QR_3000K_High;

		private string ini_QS_3000K_High;

		private string ini_QV_3000K_High;

		private string ini_QE_3000K_High;

		public string WB;

		public string BH
		{
			get;
			set;
		}

		public string BP
		{
			get;
			set;
		}

		public string BT
		{
			get;
			set;
		}

		public string BR
		{
			get;
			set;
		}

		public string CS
		{
			get;
			set;
		}

		public string CL
		{
			get;
			set;
		}

		public string EA
		{
			get;
			set;
		}

		public string EC
		{
			get;
			set;
		}

		public string ED
		{
			get;
			set;
		}

		public string EH
		{
			get;
			set;
		}

		public string EN
		{
			get;
			set;
		}

		public string EP
		{
			get;
			set;
		}

		public string ER
		{
			get;
			set;
		}

		public string ES
		{
			get;
			set;
		}

		public string ET
		{
			get;
			set;
		}

		public string EV
		{
			get;
			set;
		}

		public string EX
		{
			get;
			set;
		}

		public string EZ
		{
			get;
			set;
		}

		public string ME
		{
			get;
			set;
		}

		public string MM
		{
			get;
			set;
		}

		public string MR
		{
			get;
			set;
		}

		public string MS
		{
			get;
			set;
		}

		public string MZ
		{
			get;
			set;
		}

		public string PA
		{
			get;
			set;
		}

		public string PC
		{
			get;
			set;
		}

		public string PD
		{
			get;
			set;
		}

		public string PS
		{
			get;
			set;
		}

		public string PT55
		{
			get;
			set;
		}

		public string PT56
		{
			get;
			set;
		}

		public string SV
		{
			get;
			set;
		}

		public string TB
		{
			get;
			set;
		}

		public string TC
		{
			get;
			set;
		}

		public string TE
		{
			get;
			set;
		}

		public string TF
		{
			get;
			set;
		}

		public string TP
		{
			get;
			set;
		}

		public string TS
		{
			get;
			set;
		}

		public string WA
		{
			get;
			set;
		}

		public string WC
		{
			get;
			set;
		}

		public string WD
		{
			get;
			set;
		}

		public string WE
		{
			get;
			set;
		}

		public string WF
		{
			get;
			set;
		}

		public string WM
		{
			get;
			set;
		}

		public string WN
		{
			get;
			set;
		}

		public string WP
		{
			get;
			set;
		}

		public string WR
		{
			get;
			set;
		}

		public string WS
		{
			get;
			set;
		}

		public string WV
		{
			get;
			set;
		}

		public string WX
		{
			get;
			set;
		}

		public string ZD
		{
			get;
			set;
		}

		public string ZP
		{
			get;
			set;
		}

		public string KP
		{
			get;
			set;
		}

		public string KD
		{
			get;
			set;
		}

		public string KF
		{
			get;
			set;
		}

		public string KV
		{
			get;
			set;
		}

		public string KS
		{
			get;
			set;
		}

		public string KN
		{
			get;
			set;
		}

		public string GT
		{
			get;
			set;
		}

		public string GE
		{
			get;
			set;
		}

		public string QA
		{
			get;
			set;
		}

		public string QB
		{
			get;
			set;
		}

		public string QC
		{
			get;
			set;
		}

		public string QD
		{
			get;
			set;
		}

		public string QG
		{
			get;
			set;
		}

		public string QH
		{
			get;
			set;
		}

		public string QK
		{
			get;
			set;
		}

		public string QL
		{
			get;
			set;
		}

		public string QM
		{
			get;
			set;
		}

		public string QN
		{
			get;
			set;
		}

		public string QR
		{
			get;
			set;
		}

		public string QS
		{
			get;
			set;
		}

		public string QV
		{
			get;
			set;
		}

		public string QE
		{
			get;
			set;
		}

#endif
		/// <summary>
		/// Builds the commands in send order. Most settings are added only when their current value
		/// differs from the initial value kept in the matching ini_ field. The comparison is by
		/// string content, so a setting that is null and whose initial value is also null is left
		/// out. The mode, storage and version rules below add entries whatever their values are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string[] GetCMD_3000K_High()
		{
			// Every entry gets this suffix. Concatenating null yields just the suffix, so an unset
			// property that is added unconditionally becomes an entry with only the suffix.
			string suffix = (string)LhShguhD7DfO1jdu3EX(9378);
			List<string> list = new List<string>();
			// The initial CR value is always the first entry, whether or not anything else
			// changed. So the array is never empty, even when no setting has been modified.
			list.Add(ini_CR_3000k_High + suffix);
			if (CL != ini_CL_3000K_High)
			{
				list.Add(CL + suffix);
			}
			if (WM != ini_WM_3000k_High)
			{
				list.Add(WM + suffix);
			}
			if (WX != ini_WX_3000k_High)
			{
				list.Add(WX + suffix);
			}
			if (BH != ini_BH_3000k_High)
			{
				list.Add(BH + suffix);
			}
			if (BP != ini_BP_3000k_High)
			{
				list.Add(BP + suffix);
			}
			if (BR != ini_BR_3000k_High)
			{
				list.Add(BR + suffix);
			}
			if (BT != ini_BT_3000k_High)
			{
				list.Add(BT + suffix);
			}
			if (CS != ini_CS_3000k_High)
			{
				list.Add(CS + suffix);
			}
			if (EA != ini_EA_3000k_High)
			{
				list.Add(EA + suffix);
			}
			if (EC != ini_EC_3000k_High)
			{
				list.Add(EC + suffix);
			}
			if (ED != ini_ED_3000k_High)
			{
				list.Add(ED + suffix);
			}
			if (EH != ini_EH_3000k_High)
			{
				list.Add(EH + suffix);
			}
			if (EN != ini_EN_3000k_High)
			{
				list.Add(EN + suffix);
			}
			if (EP != ini_EP_3000k_High)
			{
				list.Add(EP + suffix);
			}
			if (ER != ini_ER_3000k_High)
			{
				list.Add(ER + suffix);
			}
			if (ES != ini_ES_3000k_High)
			{
				list.Add(ES + suffix);
			}
			if (ET != ini_ET_3000k_High)
			{
				list.Add(ET + suffix);
			}
			if (EV != ini_EV_3000k_High)
			{
				list.Add(EV + suffix);
			}
			if (EX != ini_EX_3000k_High)
			{
				list.Add(EX + suffix);
			}
			if (EZ != ini_EZ_3000k_High)
			{
				list.Add(EZ + suffix);
			}
			if (ME != ini_ME_3000k_High)
			{
				list.Add(ME + suffix);
			}
			if (MM != ini_MM_3000k_High)
			{
				list.Add(MM + suffix);
			}
			if (MR != ini_MR_3000k_High)
			{
				list.Add(MR + suffix);
			}
			if (PA != ini_PA_3000k_High)
			{
				list.Add(PA + suffix);
			}
			if (PC != ini_PC_3000k_High)
			{
				list.Add(PC + suffix);
			}
			if (PD != ini_PD_3000k_High)
			{
				list.Add(PD + suffix);
			}
			if (PS != ini_PS_3000k_High)
			{
				list.Add(PS + suffix);
			}
			if (SV != ini_SV_3000k_High)
			{
				list.Add(SV + suffix);
			}
			if (PT55 != ini_PT55_3000K_High)
			{
				list.Add(PT55 + suffix);
			}
			if (PT56 != ini_PT56_3000K_High)
			{
				list.Add(PT56 + suffix);
			}
			if (WA != ini_WA_3000k_High)
			{
				list.Add(WA + suffix);
			}
			if (WC != ini_WC_3000k_High)
			{
				list.Add(WC + suffix);
			}
			if (WD != ini_WD_3000k_High)
			{
				list.Add(WD + suffix);
			}
			if (WE != ini_WE_3000k_High)
			{
				list.Add(WE + suffix);
			}
			if (WP != ini_WP_3000k_High)
			{
				list.Add(WP + suffix);
			}
			// The measurement mode selected by WM decides which extra settings go out. In either
			// of these two modes the listed settings are sent even when unchanged. In any other
			// mode none of them are added.
			if (string.Equals(WM, (string)LhShguhD7DfO1jdu3EX(20992)))
			{
				list.Add(WF + suffix);
				list.Add(WN + suffix);
				list.Add(WS + suffix);
				list.Add(WV + suffix);
			}
			else if (string.Equals(WM, (string)LhShguhD7DfO1jdu3EX(21004)))
			{
				list.Add(KF + suffix);
				list.Add(KN + suffix);
				list.Add(KS + suffix);
				list.Add(KV + suffix);
				if (KP != ini_KP_3000k_High)
				{
					list.Add(KP + suffix);
				}
				if (KD != ini_KD_3000k_High)
				{
					list.Add(KD + suffix);
				}
				// In this mode WN and WV are sent only when WP differs from this value. WS is
				// always sent, and it comes after KP and KD.
				if (WP != (string)LhShguhD7DfO1jdu3EX(20932))
				{
					list.Add(WN + suffix);
					list.Add(WV + suffix);
				}
				list.Add(WS + suffix);
			}
			if (WR != ini_WR_3000k_High)
			{
				list.Add(WR + suffix);
			}
			if (WB != ini_WB_3000K_High)
			{
				list.Add(WB + suffix);
			}
			if (ZD != ini_ZD_3000k_High)
			{
				list.Add(ZD + suffix);
			}
			if (ZP != ini_ZP_3000k_High)
			{
				list.Add(ZP + suffix);
			}
			if (GE != ini_GE_3000k_High)
			{
				list.Add(GE + suffix);
			}
			if (GT != ini_GT_3000k_High)
			{
				list.Add(GT + suffix);
			}
			// The storage flags add MZ and MS unconditionally, without comparing them to an
			// initial value.
			if (IFlowSys.IsUDiskOrigin)
			{
				list.Add(MZ + suffix);
			}
			if (IFlowSys.IsUDiskResult)
			{
				list.Add(MS + suffix);
			}
			if (TB != ini_TB_3000k_High)
			{
				list.Add(TB + suffix);
			}
			if (TC != ini_TC_3000k_High)
			{
				list.Add(TC + suffix);
			}
			if (TE != ini_TE_3000k_High)
			{
				list.Add(TE + suffix);
			}
			if (TF != ini_TF_3000k_High)
			{
				list.Add(TF + suffix);
			}
			if (TP != ini_TP_3000k_High)
			{
				list.Add(TP + suffix);
			}
			// TS is compared with ini_TS, the only initial value here without the 3000k suffix.
			if (TS != ini_TS)
			{
				list.Add(TS + suffix);
			}
			// The dialog shows text derived from WD, not the last list entry. It blocks until the
			// user closes it, so the array is returned only after that.
			MessageBox.Show(GetStrFromCommand(WD));
			// Instruments for which IsQFlow is false never receive the Q settings, whatever their
			// values.
			if (!IFlowSys.IsQFlow)
			{
				return list.ToArray();
			}
			if (!string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) && !(Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31))
			{
				return list.ToArray();
			}
			// The Q settings follow the same changed-only rule and always come after every other
			// entry.
			if (QA != ini_QA_3000K_High)
			{
				list.Add(QA + suffix);
			}
			if (QB != ini_QB_3000K_High)
			{
				list.Add(QB + suffix);
			}
			if (QC != ini_QC_3000K_High)
			{
				list.Add(QC + suffix);
			}
			if (QD != ini_QD_3000K_High)
			{
				list.Add(QD + suffix);
			}
			if (QG != ini_QG_3000K_High)
			{
				list.Add(QG + suffix);
			}
			if (QH != ini_QH_3000K_High)
			{
				list.Add(QH + suffix);
			}
			if (QK != ini_QK_3000K_High)
			{
				list.Add(QK + suffix);
			}
			if (QL != ini_QL_3000K_High)
			{
				list.Add(QL + suffix);
			}
			if (QM != ini_QM_3000K_High)
			{
				list.Add(QM + suffix);
			}
			if (QN != ini_QN_3000K_High)
			{
				list.Add(QN + suffix);
			}
			if (QR != ini_QR_3000K_High)
			{
				list.Add(QR + suffix);
			}
			if (QS != ini_QS_3000K_High)
			{
				list.Add(QS + suffix);
			}
			if (QV != ini_QV_3000K_High)
			{
				list.Add(QV + suffix);
			}
			if (QE != ini_QE_3000K_High)
			{
				list.Add(QE + suffix);
			}
			return list.ToArray();
		}
	}
}
