// Stand-ins for the hidden-string lookups and obfuscator runtime helpers this part calls.
// The lookups (Program.StringsManager.Get, iFlowSendCMD's LhShguhD7DfO1jdu3EX,
// E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S) held encoded texts that are not in the repository:
// they decode nothing and return the id's own digits (no decoded text), so keys stay distinct.
// The per-object runtime hooks (wNYsubhKOHqul2PQ6rk, i6kt4MY67MQuYeaKWr8, Uk2poaolsQtAAkd0N5NG,
// p2e4VQolP6r1LxVd5olD) do no work for any job and do nothing here.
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

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        private static object LhShguhD7DfO1jdu3EX(int id)
        {
            return id.ToString();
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
