// Stand-ins for three obfuscator proxies that FormNavi.LoadAndDrawingHelpers.cs's InitializeNavi calls (gbGyrCYaxUZtw2luDaC,
// HOyJYFpfG3avwN9KxHr, xfQmO2YBlinUQMAZtwv): their targets are in none of the files, so they do no work;
// the check answers false, so InitializeNavi attaches no start-up handler. InitializeNavi itself is uncalled.
namespace FSurvey
{
    public partial class FormNavi
    {
        internal static void gbGyrCYaxUZtw2luDaC(object form)
        {
        }

        internal static bool HOyJYFpfG3avwN9KxHr(object form)
        {
            return false;
        }

        internal static void xfQmO2YBlinUQMAZtwv(object form, System.EventHandler handler)
        {
        }
    }
}
