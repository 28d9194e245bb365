// Stand-ins for the outside HCollector library as 037's vertical collector calls it: the language
// string table (HCollector.ConfigFile.Resource), the voice prompt (FunctionClass.Helper) and the
// device presets (HDevice.PreceSettingCollection).
namespace HCollector.ConfigFile
{
    public static partial class Resource
    {
        /// <summary>
        /// The library's string table is not shipped: a key ("Collect,Watting") gives its own words
        /// ("Collect Watting"), so each message still names what it is about.
        /// </summary>
        public static string GetString(string key)
        {
            return key == null ? string.Empty : key.Replace(',', ' ');
        }
    }
}

namespace HCollector.FunctionClass
{
    public static partial class Helper
    {
        /// <summary>Voice prompt: a speech engine stand-in; nothing is spoken here.</summary>
        public static void voice_Helper(string text)
        {
            System.Diagnostics.Debug.WriteLine(text);
        }
    }
}

namespace HCollector
{
    public static partial class HDevice
    {
        public static PreceSettingCollection PreceSettingCollection { get; } = new PreceSettingCollection();
    }

    public partial class PreceSettingCollection
    {
        public DevicePreceSetting IFlow { get; } = new DevicePreceSetting();
    }

    public partial class DevicePreceSetting
    {
        public DevicePreceParameter Para { get; } = new DevicePreceParameter();
    }

    public partial class DevicePreceParameter
    {
        /// <summary>Largest tilt (degrees) the profiler may show while a vertical is taken; set by the user.</summary>
        public float EAMaxTilt { get; set; } = 5f;
    }
}
