/*
 * Builds fixed arrays of command strings for five rate presets (300K, 600K, 1200K, 3000K high and
 * low) plus a base set, joining each ini_ prefix member of this partial class with the Guanbi1
 * suffix. It also returns a fixed table of signed letter-and-number codes, and has a helper that
 * keeps the part of a command from its first digit on. Each builder reads Guanbi1 when it is
 * called, so a change to Guanbi1 only shows in arrays built afterwards. No method depends on
 * another having run first.
 */
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        #region 默认命令
        /// <summary>
        /// Returns the 300K preset set in a fixed order: BP through WV, then KP, then the Q-group
        /// ending with QV and QE. The KP member is spelled with a lower-case k (ini_KP_300k),
        /// unlike its neighbours, so a rename must keep that exact spelling.
        /// </summary>
        public string[] GetDefault_300K()
        {
            // Guanbi1 is read once into a local, so every entry in this array gets the same suffix
            // even if Guanbi1 is a property whose value can change between reads.
            var guanbi = Guanbi1;
            // A new list is built and copied to a new array on each call, so a caller that edits
            // or reorders the returned array does not affect later calls. The entry order here is
            // the order callers receive.
            return new List<string> {
                 ini_BP_300K+guanbi,
                 ini_CR_300K+guanbi,
                 ini_CL_300K+ guanbi,
                 ini_CS_300K+guanbi,
                 ini_EA_300K+guanbi,
                 ini_EC_300K+guanbi,
                 ini_ED_300K+guanbi,
                 ini_EH_300K+guanbi,
                 ini_EP_300K+guanbi,
                 ini_ER_300K+guanbi,
                 ini_ES_300K+guanbi,
                 ini_ET_300K+guanbi,
                 ini_EV_300K+guanbi,
                 ini_EX_300K+guanbi,
                 ini_EZ_300K+guanbi,
                 ini_GT_300K+guanbi,
                 ini_ME_300K+guanbi,
                 ini_MR_300K+guanbi,
                 ini_PS_300K+guanbi,
                 ini_TB_300K+guanbi,
                 ini_TC_300K+guanbi,
                 ini_TE_300K+guanbi,
                 ini_TP_300K+guanbi,
                 ini_WC_300K+guanbi,
                 ini_WD_300K+guanbi,
                 ini_WF_300K+guanbi,
                 ini_WM_300K+guanbi,
                 ini_WN_300K+guanbi,
                 ini_WP_300K+guanbi,
                 ini_WS_300K+guanbi,
                 ini_WV_300K+guanbi,
                 ini_KP_300k+guanbi,
                 ini_QA_300K+guanbi,
                 ini_QB_300K+guanbi,
                 ini_QC_300K+guanbi,
                 ini_QD_300K+guanbi,
                 ini_QG_300K+guanbi,
                 ini_QH_300K+guanbi,
                 ini_QK_300K+guanbi,
                 ini_QL_300K+guanbi,
                 ini_QM_300K+guanbi,
                 ini_QN_300K+guanbi,
                 ini_QR_300K+guanbi,
                 ini_QS_300K+guanbi,
                 ini_QV_300K +guanbi,
                 ini_QE_300K +guanbi

            }.ToArray();
        }

        /// <summary>
        /// Returns the 600K preset set. It uses the same prefixes in the same order as the 300K
        /// set, so the two stay parallel entry for entry, and KP is again spelled with a lower-case
        /// k.
        /// </summary>
        public string[] GetDefault_600K()
        {
            // Captures the suffix once so all entries of this call end the same way.
            var guanbi = Guanbi1;
            // The array is freshly allocated per call, and its order matches GetDefault_300K
            // position by position.
            return new List<string> {
               ini_BP_600K+guanbi,
               ini_CR_600K+guanbi,
               ini_CL_600K+guanbi,
               ini_CS_600K+guanbi,
               ini_EA_600K+guanbi,
               ini_EC_600K+guanbi,
               ini_ED_600K+guanbi,
               ini_EH_600K+guanbi,
               ini_EP_600K+guanbi,
               ini_ER_600K+guanbi,
               ini_ES_600K+guanbi,
               ini_ET_600K+guanbi,
               ini_EV_600K+guanbi,
               ini_EX_600K+guanbi,
               ini_EZ_600K+guanbi,
               ini_GT_600K+guanbi,
               ini_ME_600K+guanbi,
               ini_MR_600K+guanbi,
               ini_PS_600K+guanbi,
               ini_TB_600K+guanbi,
               ini_TC_600K+guanbi,
               ini_TE_600K+guanbi,
               ini_TP_600K+guanbi,
               ini_WC_600K+guanbi,
               ini_WD_600K+guanbi,
               ini_WF_600K+guanbi,
               ini_WM_600K+guanbi,
               ini_WN_600K+guanbi,
               ini_WP_600K+guanbi,
               ini_WS_600K+guanbi,
               ini_WV_600K+guanbi,
               ini_KP_600k+guanbi,
               ini_QA_600K+guanbi,
               ini_QB_600K+guanbi,
               ini_QC_600K+guanbi,
               ini_QD_600K+guanbi,
               ini_QG_600K+guanbi,
               ini_QH_600K+guanbi,
               ini_QK_600K+guanbi,
               ini_QL_600K+guanbi,
               ini_QM_600K+guanbi,
               ini_QN_600K+guanbi,
               ini_QR_600K+guanbi,
               ini_QS_600K+guanbi,
               ini_QV_600K +guanbi,
               ini_QE_600K+guanbi

            }.ToArray();
        }
        /// <summary>
        /// Returns the 1200K preset set. Compared with the 300K and 600K sets, it adds ZD and ZP
        /// after WV and KD after KP, so it is longer and entry positions no longer line up with the
        /// lower-rate arrays past WV. Prefix names mix lower-case k and upper-case K suffixes (for
        /// example ini_CL_1200K and ini_EV_1200K), and each must be referenced exactly as spelled.
        /// </summary>
        public string[] GetDefault_1200K()
        {
            // The suffix is read a single time so the whole array shares one value.
            var guanbi = Guanbi1;
            // The array is built new on every call, so callers get an independent copy they can
            // change freely.
            return new List<string> {
              ini_BP_1200k         + guanbi,
              ini_CR_1200k         + guanbi,
              ini_CL_1200K         + guanbi,
              ini_CS_1200k         + guanbi,
              ini_EA_1200k         + guanbi,
              ini_EC_1200k         + guanbi,
              ini_ED_1200k         + guanbi,
              ini_EH_1200k         + guanbi,
              ini_EP_1200k         + guanbi,
              ini_ER_1200k         + guanbi,
              ini_ES_1200k	       + guanbi,
              ini_ET_1200k	       + guanbi,
              ini_EV_1200K	       + guanbi,
              ini_EX_1200k	       + guanbi,
              ini_EZ_1200k	       + guanbi,
              ini_GT_1200k	       + guanbi,
              ini_ME_1200k	       + guanbi,
              ini_MR_1200k	       + guanbi,
              ini_PS_1200k	       + guanbi,
              ini_TB_1200k	       + guanbi,
              ini_TC_1200k	       + guanbi,
              ini_TE_1200k	       + guanbi,
              ini_TP_1200k	       + guanbi,
              ini_WC_1200k	       + guanbi,
              ini_WD_1200k	       + guanbi,
              ini_WF_1200k	       + guanbi,
              ini_WM_1200k	       + guanbi,
              ini_WN_1200k	       + guanbi,
              ini_WP_1200k	       + guanbi,
              ini_WS_1200k	       + guanbi,
              ini_WV_1200k	       + guanbi,
              ini_ZD_1200k	       + guanbi,
              ini_ZP_1200k	       + guanbi,
              ini_KP_1200k	       + guanbi,
              ini_KD_1200k	       + guanbi,
              ini_QA_1200K	       + guanbi,
              ini_QB_1200K         + guanbi,
              ini_QC_1200K         + guanbi,
              ini_QD_1200K         + guanbi,
              ini_QG_1200K         + guanbi,
              ini_QH_1200K         + guanbi,
              ini_QK_1200K         + guanbi,
              ini_QL_1200K         + guanbi,
              ini_QM_1200K         + guanbi,
              ini_QN_1200K         + guanbi,
              ini_QR_1200K         + guanbi,
              ini_QS_1200K         + guanbi,
              ini_QV_1200K         + guanbi,
              ini_QE_1200K         + guanbi

            }.ToArray();
        }

        /// <summary>
        /// Returns the 3000K high preset set. It contains everything in the 1200K set plus WX,
        /// placed between WV and ZD, which shifts every later position by one relative to the 1200K
        /// array.
        /// </summary>
        public string[] GetDefault_3000K_High()
        {
            // Taking the suffix once keeps all entries consistent within this call.
            var guanbi = Guanbi1;
            // Kept in the same order as GetDefault_3000K_Low, so the high and low arrays pair up
            // index by index.
            return new List<string> {
               ini_BP_3000k_High	 + guanbi,
               ini_CR_3000k_High	 + guanbi,
               ini_CL_3000K_High	 + guanbi,
               ini_CS_3000k_High	 + guanbi,
               ini_EA_3000k_High	 + guanbi,
               ini_EC_3000k_High	 + guanbi,
               ini_ED_3000k_High	 + guanbi,
               ini_EH_3000k_High	 + guanbi,
               ini_EP_3000k_High	 + guanbi,
               ini_ER_3000k_High	 + guanbi,
               ini_ES_3000k_High	 + guanbi,
               ini_ET_3000k_High	 + guanbi,
               ini_EV_3000k_High	 + guanbi,
               ini_EX_3000k_High	 + guanbi,
               ini_EZ_3000k_High	 + guanbi,
               ini_GT_3000k_High	 + guanbi,
               ini_ME_3000k_High	 + guanbi,
               ini_MR_3000k_High	 + guanbi,
               ini_PS_3000k_High	 + guanbi,
               ini_TB_3000k_High	 + guanbi,
               ini_TC_3000k_High	 + guanbi,
               ini_TE_3000k_High	 + guanbi,
               ini_TP_3000k_High	 + guanbi,
               ini_WC_3000k_High	 + guanbi,
               ini_WD_3000k_High	 + guanbi,
               ini_WF_3000k_High	 + guanbi,
               ini_WM_3000k_High	 + guanbi,
               ini_WN_3000k_High	 + guanbi,
               ini_WP_3000k_High	 + guanbi,
               ini_WS_3000k_High	 + guanbi,
               ini_WV_3000k_High	 + guanbi,
               ini_WX_3000k_High	 + guanbi,
               ini_ZD_3000k_High	 + guanbi,
               ini_ZP_3000k_High	 + guanbi,
               ini_KP_3000k_High	 + guanbi,
               ini_KD_3000k_High	 + guanbi,
               ini_QA_3000K_High	 + guanbi,
               ini_QB_3000K_High     + guanbi,
               ini_QC_3000K_High     + guanbi,
               ini_QD_3000K_High     + guanbi,
               ini_QG_3000K_High     + guanbi,
               ini_QH_3000K_High     + guanbi,
               ini_QK_3000K_High     + guanbi,
               ini_QL_3000K_High     + guanbi,
               ini_QM_3000K_High     + guanbi,
               ini_QN_3000K_High     + guanbi,
               ini_QR_3000K_High     + guanbi,
               ini_QS_3000K_High     + guanbi,
               ini_QV_3000K_High     + guanbi,
               ini_QE_3000K_High     + guanbi

            }.ToArray();
        }
        /// <summary>
        /// Returns the 3000K low preset set, mirroring the high set prefix for prefix and in the
        /// same order. Only the _Low member for each code is used. As in the other sets, casing
        /// varies (for example ini_CL_3000K_Low, ini_EV_3000K_Low), so names must be used as
        /// spelled.
        /// </summary>
        public string[] GetDefault_3000K_Low()
        {
            // Suffix is read once so all entries end identically.
            var guanbi = Guanbi1;
            // A fresh array each call. Its index order matches GetDefault_3000K_High.
            return new List<string> {
               ini_BP_3000k_Low	 + guanbi,
               ini_CR_3000k_Low	 + guanbi,
               ini_CL_3000K_Low	 + guanbi,
               ini_CS_3000k_Low	 + guanbi,
               ini_EA_3000k_Low	 + guanbi,
               ini_EC_3000k_Low	 + guanbi,
               ini_ED_3000k_Low	 + guanbi,
               ini_EH_3000k_Low	 + guanbi,
               ini_EP_3000k_Low	 + guanbi,
               ini_ER_3000k_Low	 + guanbi,
               ini_ES_3000k_Low	 + guanbi,
               ini_ET_3000k_Low	 + guanbi,
               ini_EV_3000K_Low	 + guanbi,
               ini_EX_3000k_Low	 + guanbi,
               ini_EZ_3000k_Low	 + guanbi,
               ini_GT_3000k_Low	 + guanbi,
               ini_ME_3000k_Low	 + guanbi,
               ini_MR_3000k_Low	 + guanbi,
               ini_PS_3000k_Low	 + guanbi,
               ini_TB_3000k_Low	 + guanbi,
               ini_TC_3000k_Low	 + guanbi,
               ini_TE_3000k_Low	 + guanbi,
               ini_TP_3000k_Low	 + guanbi,
               ini_WC_3000k_Low	 + guanbi,
               ini_WD_3000k_Low	 + guanbi,
               ini_WF_3000k_Low	 + guanbi,
               ini_WM_3000k_Low	 + guanbi,
               ini_WN_3000k_Low	 + guanbi,
               ini_WP_3000k_Low	 + guanbi,
               ini_WS_3000k_Low	 + guanbi,
               ini_WV_3000k_Low	 + guanbi,
               ini_WX_3000k_Low	 + guanbi,
               ini_ZD_3000k_Low	 + guanbi,
               ini_ZP_3000k_Low	 + guanbi,
               ini_KP_3000k_Low	 + guanbi,
               ini_KD_3000k_Low	 + guanbi,
               ini_QA_3000K_Low	 + guanbi,
               ini_QB_3000K_Low    + guanbi,
               ini_QC_3000K_Low    + guanbi,
               ini_QD_3000K_Low    + guanbi,
               ini_QG_3000K_Low    + guanbi,
               ini_QH_3000K_Low    + guanbi,
               ini_QK_3000K_Low    + guanbi,
               ini_QL_3000K_Low    + guanbi,
               ini_QM_3000K_Low    + guanbi,
               ini_QN_3000K_Low    + guanbi,
               ini_QR_3000K_Low    + guanbi,
               ini_QS_3000K_Low    + guanbi,
               ini_QV_3000K_Low    + guanbi,
               ini_QE_3000K_Low    + guanbi

            }.ToArray();
        }

        /// <summary>
        /// Returns the base set built from the unsuffixed ini_ members. Unlike the rate presets, it
        /// leaves out CL, EV, KP, KD and WX. It lists GT before EX and EZ, so its positions do not
        /// correspond to any of the rate-specific arrays.
        /// </summary>
        public string[] GetDefault()
        {
            // Reads the suffix once for a consistent result across all entries.
            var guanbi = Guanbi1;
            // The blank lines only group the E/T, W and Z/Q prefixes visually. Each entry still
            // gets the same suffix, and the array is new on each call.
            return new List<string> {
               ini_BP         + guanbi,
               ini_CR         + guanbi,
               ini_CS         + guanbi,
               ini_EA         + guanbi,
               ini_EC         + guanbi,
               ini_ED         + guanbi,
               ini_EH         + guanbi,
               ini_EP         + guanbi,
               ini_ER         + guanbi,
               ini_ES         + guanbi,
               ini_ET         + guanbi,
               ini_GT         + guanbi,
               ini_EX	        + guanbi,
               ini_EZ	        + guanbi,
               ini_ME         + guanbi,
               ini_MR         + guanbi,
               ini_PS         + guanbi,
               ini_TB         + guanbi,
               ini_TC         + guanbi,
               ini_TE         + guanbi,
               ini_TP         + guanbi,

               ini_WC         + guanbi,
               ini_WD         + guanbi,
               ini_WF         + guanbi,
               ini_WM         + guanbi,
               ini_WN         + guanbi,
               ini_WP         + guanbi,
               ini_WS         + guanbi,
               ini_WV         + guanbi,

               ini_ZD         + guanbi,
               ini_ZP         + guanbi,
               ini_QA	      + guanbi,
               ini_QB         + guanbi,
               ini_QC         + guanbi,
               ini_QD         + guanbi,
               ini_QG         + guanbi,
               ini_QH         + guanbi,
               ini_QK         + guanbi,
               ini_QL         + guanbi,
               ini_QM         + guanbi,
               ini_QN         + guanbi,
               ini_QR         + guanbi,
               ini_QS         + guanbi,
               ini_QV         + guanbi,
               ini_QE         + guanbi

            }.ToArray();
        }

        #endregion
        #region 全命令信息
        /// <summary>
        /// 全命令信息
        /// </summary>
        /// <returns></returns>
        public string[] AllCommand()
        {
            // Returns 64 codes: eight letters (P, T, R, V, G, C, Q, S), each paired with 156, 127,
            // 157 and 126. Every row lists the four unsigned codes and then the same four with a
            // leading minus sign. The table is fixed and does not use Guanbi1 or any ini_ member.
            return new List<string> {
               "P156",  "P127", "P157",  "P126",  "-P156",  "-P127",  "-P157",  "-P126",
               "T156",  "T127",  "T157",  "T126",  "-T156",  "-T127",  "-T157",  "-T126",
               "R156",  "R127",  "R157",  "R126",  "-R156",  "-R127",  "-R157",  "-R126",
               "V156",  "V127",  "V157",  "V126",  "-V156",  "-V127",  "-V157",  "-V126",
               "G156",  "G127",  "G157",  "G126",  "-G156",  "-G127",  "-G157",  "-G126",
               "C156",  "C127",  "C157",  "C126",  "-C156",  "-C127",  "-C157",  "-C126",

               "Q156",  "Q127",  "Q157",  "Q126",  "-Q156",  "-Q127",  "-Q157",  "-Q126",
               "S156",  "S127",  "S157",  "S126",  "-S156",  "-S127",  "-S157",  "-S126"

            }.ToArray();
        }
        #endregion
        /// <summary>
        /// 获取命令数值
        /// </summary>
        /// <param name="strCMD"></param>
        /// <returns></returns>
        private string GetStrFromCommand(string strCMD)
        {
            // Starts as an empty string, so null or empty input returns "" rather than null.
            string cmdStrNum = "";
            // Covers both null and "", so the character scan below never runs on a null reference.
            if (string.IsNullOrEmpty(strCMD))
            {
                return cmdStrNum;
            }
            // Each character is tested on its own. The scan stops at the first position that
            // parses as an int, which for a single character means an ASCII digit 0 to 9. A lone
            // sign, letter or space fails to parse and is skipped.
            char[] chars = strCMD.ToCharArray();
            // k stays 0 when no digit is found, so input with no digits, such as "ABC", comes back
            // whole from the Substring below. Input that starts with a digit also returns whole.
            int k = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                int value;
                // Example: for "-P156", '-' and 'P' fail to parse and '1' at index 2 succeeds, so
                // k becomes 2. Any minus sign before the first digit is therefore dropped from the
                // result.
                if (int.TryParse(chars[i].ToString(), out value) == true)
                {
                    // Only the first digit's position is kept. The break stops later digits from
                    // moving k, so "P156" gives "156" and not "6".
                    k = i;
                    break;
                }
            }
            // Takes everything from index k to the end, including any non-digit characters after
            // the first digit. Example: "T127X" returns "127X".
            cmdStrNum = strCMD.Substring(k);
            return cmdStrNum;
        }
    }
}
