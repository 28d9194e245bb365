// Stand-ins for the hidden-string lookups and obfuscator runtime helpers this part calls.
// The lookups (Program.StringsManager.Get, iFlowSendCMD's LhShguhD7DfO1jdu3EX,
// E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S, iFlowInfo's Language.DefLanguage.KeyText,
// LocalizationTools.GetString, ADPDS_BottomTrackSampling's Resources.Language.Translator.GetByLVID)
// held encoded texts that are not in the repository:
// they decode nothing and return the id's own digits (no decoded text), so keys stay distinct.
// The per-object runtime hooks (wNYsubhKOHqul2PQ6rk, i6kt4MY67MQuYeaKWr8, Uk2poaolsQtAAkd0N5NG,
// p2e4VQolP6r1LxVd5olD, FnrWCFhSNMOnqYtA0Lc, OLku5A0ljq6aPtHNAG0) do no work for any job and do nothing here.
namespace FCollector
{
    internal static class Program
    {
        internal static class StringsManager
        {
            internal static string Get(int id)
            {
                return id.ToString();
            }
        }
    }

    internal static class E9SfjO6dzKNIa2QWfKD
    {
        internal static string HNWd4V60jbxJ3io387S(int id)
        {
            return id.ToString();
        }
    }
}

namespace FCollector.Functions
{
    internal static class LocalizationTools
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }

    public partial class DisplayConfig
    {
        private static void OLku5A0ljq6aPtHNAG0(object self)
        {
        }
    }
}

namespace FCollector.DataStruct
{
    public partial class FSurveyLine
    {
        /// <summary>
        /// Names of the survey file formats a line can be reloaded as. Their texts are not in the
        /// repository (the reader compares formats with hidden strings): each holds its own name.
        /// </summary>
        private static class iFlowSurveyFile
        {
            public const string S_AUTO = "S_AUTO";
            public const string S_NEW_VESSEL_SAMPLE = "S_NEW_VESSEL_SAMPLE";
        }
    }

    public partial class ADPDS_BottomTrackSampling
    {
        private static class Resources
        {
            internal static class Language
            {
                internal static class Translator
                {
                    internal static object GetByLVID(int id)
                    {
                        return id.ToString();
                    }
                }
            }
        }
    }

    public partial class ADPS_Surface_Sampling
    {
        /// <summary>
        /// The system-note texts this parser reads live in the part's own resources.
        /// </summary>
        private static class SysNoteLang
        {
            internal static System.Resources.ResourceManager ResourceManager
            {
                get { return FCollector.Properties.Resources.ResourceManager; }
            }
        }
    }

    public partial class ConstPara
    {
        private static void FnrWCFhSNMOnqYtA0Lc(object self)
        {
        }
    }

    public partial class iFlowSendCMD
    {
        private static object LhShguhD7DfO1jdu3EX(int id)
        {
            return id.ToString();
        }
    }

    public partial class iFlowInfo
    {
        private static class Language
        {
            internal static class DefLanguage
            {
                internal static string KeyText(int id)
                {
                    return id.ToString();
                }
            }
        }
    }

    public partial class iFlowCommand
    {
        private static void wNYsubhKOHqul2PQ6rk(object self)
        {
        }
    }

    public partial class ADPInfo
    {
        private static void i6kt4MY67MQuYeaKWr8(object self)
        {
        }
    }
}

namespace FCollector.Startup
{
    partial class StartupHook
    {
        private static void Uk2poaolsQtAAkd0N5NG(object self)
        {
        }
    }
}

namespace FCollector.Metadata
{
    partial class TokenResolver
    {
        private static void p2e4VQolP6r1LxVd5olD(object self)
        {
        }
    }
}
