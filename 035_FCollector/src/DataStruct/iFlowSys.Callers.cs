namespace FCollector.DataStruct
{
    public static partial class IFlowSys
    {
        /// <summary>
        /// A UI language: its name and the culture name its resources are read with.
        /// </summary>
        public struct LanguageCulture
        {
            public string name;
            public string culture;

            public LanguageCulture(string name, string culture)
            {
                this.name = name;
                this.culture = culture;
            }
        }

        /// <summary>
        /// The UI languages by entry: 0 English, 1 Chinese. CurrentLanguage 0 is Chinese, so
        /// callers pick entry 1 for it and entry 0 otherwise.
        /// </summary>
        public static readonly LanguageCulture[] strLanguageCulture = new LanguageCulture[]
        {
            new LanguageCulture("English", "en-US"),
            new LanguageCulture("Chinese", "zh-CN")
        };

        /// <summary>
        /// Command that starts the device's self-inspection (dip mode 0) before a beam correction.
        /// Its code is not in the repository (the device command codes are hidden strings), so it
        /// is empty until a settings load or a caller assigns it.
        /// </summary>
        public static string SetDipMode0 = "";

        /// <summary>
        /// Debug mode: when set, the post-processing program also writes its info messages to the log file.
        /// </summary>
        public static bool DebugMode;
    }

    /// <summary>
    /// Source of the water level (VelParam.LevelType, the index of the level combo box). Entry 0,
    /// the default, is the level typed in by the user; the two sensors follow.
    /// </summary>
    public static class LevelType
    {
        /// <summary>
        /// Depth sensor 1: the corrected depth of the surface track.
        /// </summary>
        public const int DepSensor1 = 1;

        /// <summary>
        /// Depth sensor 2: the transducer draft of the variable leader.
        /// </summary>
        public const int DepSensor2 = 2;
    }
}
