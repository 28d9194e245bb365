// Stand-in for the hidden (encoded) string lookups that 043's dialogs call as
// Properties.Resources.<id>(). The encoded texts are not in the source and are not decoded here:
// each lookup returns its own id, which is no decoded text but keeps the strings distinct.
namespace DeviceConnect.Properties
{
    internal partial class Resources
    {
        internal static string B7EAtwu8Fd() { return "B7EAtwu8Fd"; }
        internal static string BFfoJIYGbF() { return "BFfoJIYGbF"; }
        internal static string BlYod6AH01() { return "BlYod6AH01"; }
        internal static string JKywUK4imM() { return "JKywUK4imM"; }
        internal static string K78htxLYo3() { return "K78htxLYo3"; }
        internal static string M2jAqMIHt4() { return "M2jAqMIHt4"; }
        internal static string NixoIookf4() { return "NixoIookf4"; }
        internal static string NsHwIVNHce() { return "NsHwIVNHce"; }
        internal static string OE2APqnJ03() { return "OE2APqnJ03"; }
        internal static string RPEot11DlW() { return "RPEot11DlW"; }
        internal static string WKQh4bQWKj() { return "WKQh4bQWKj"; }
        internal static string WKghBAkJ1b() { return "WKghBAkJ1b"; }
        internal static string WauwrKe0iT() { return "WauwrKe0iT"; }
        internal static string XIco2iFiiI() { return "XIco2iFiiI"; }
        internal static string YahoBbgpJ0() { return "YahoBbgpJ0"; }
        internal static string ajYoZOM29G() { return "ajYoZOM29G"; }
        internal static string apOAFgDelV() { return "apOAFgDelV"; }
        internal static string epkoFuZtc2() { return "epkoFuZtc2"; }
        internal static string fjIAGIPE8n() { return "fjIAGIPE8n"; }
        internal static string g5Oh2tJ4nL() { return "g5Oh2tJ4nL"; }
        internal static string gxFhOv2ZZn() { return "gxFhOv2ZZn"; }
        internal static string iIlh5EOwUS() { return "iIlh5EOwUS"; }
        internal static string lB7A5ukrQh() { return "lB7A5ukrQh"; }
        internal static string nOIhpeh2w3() { return "nOIhpeh2w3"; }
        internal static string q26AOUrWHu() { return "q26AOUrWHu"; }
        internal static string raFhFq24xY() { return "raFhFq24xY"; }
        internal static string vVHoW1W3Tm() { return "vVHoW1W3Tm"; }
        internal static string yeMA7B1vYC() { return "yeMA7B1vYC"; }
    }
}
