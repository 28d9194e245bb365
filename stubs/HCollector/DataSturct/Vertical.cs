// Stand-ins for outside libraries as 037's vertical collector calls them: a copy of a motion-sensor
// reading (HCollector.DataSturct.RPHInfo.Clone) and the shared language texts (ShareResource.LanguageText;
// no texts are shipped, so each reads its own name).
using System;

namespace HCollector.DataSturct
{
    public partial class RPHInfo
    {
        /// <summary>A copy of the reading.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

namespace ShareResource
{
    public static partial class LanguageText
    {
        public static string NoDeviceFound { get { return "NoDeviceFound"; } }
        public static string QuickConnectTip1 { get { return "QuickConnectTip1"; } }
        public static string QuickConnectTip2 { get { return "QuickConnectTip2"; } }
        public static string QuickConnectTip3 { get { return "QuickConnectTip3"; } }
        public static string QuickConnectTip4 { get { return "QuickConnectTip4"; } }
        public static string PromptCaption { get { return "PromptCaption"; } }
        public static string QuickConnectFailed { get { return "QuickConnectFailed"; } }
    }
}
