// Stand-ins for the hidden-string lookups the beam-correction window calls: the message table
// Program.LanguageInfoFD.FormMsgInfo and the random-named one-line string helpers of
// BeamCorrectForm1 (sMsg2, Total_Lanaguage, InvalidRow_Language, AngleError_Language, str93,
// str210, str237). Their texts are not in the repository; they decode nothing and return the
// entry's own name, which is no decoded text. The_finalString is the obfuscator's call proxy
// for the message box: it shows the message.
using FCollector.Controls;

namespace FDeviceConnect
{
    internal static class Program
    {
        internal static class LanguageInfoFD
        {
            internal static class FormMsgInfo
            {
                internal static string ErrTitle { get { return "ErrTitle"; } }
                internal static string DataMeasureNoEnoughRow { get { return "DataMeasureNoEnoughRow"; } }
                internal static string DataMeasureNoRow { get { return "DataMeasureNoRow"; } }
                internal static string CalErr { get { return "CalErr"; } }
                internal static string DataErr { get { return "DataErr"; } }
            }
        }
    }

    public partial class BeamCorrectForm1
    {
        private static string sMsg2() { return "sMsg2"; }
        private static string Total_Lanaguage() { return "Total_Lanaguage"; }
        private static string InvalidRow_Language() { return "InvalidRow_Language"; }
        private static string AngleError_Language() { return "AngleError_Language"; }
        private static string str93() { return "str93"; }
        private static string str210() { return "str210"; }
        private static string str237() { return "str237"; }

        private static void The_finalString(AutoCloseMessageBox box, string title, string message, int timeout)
        {
            box.Show(title, message, timeout);
        }
    }
}
