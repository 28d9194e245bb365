namespace FCollector.Properties {
    using System.Configuration;
    using System.Drawing;

    /// <summary>
    /// User settings of the part's views.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Colour of the plot's grid and frame lines.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("DarkGray")]
        public Color GridLineColor {
            get {
                return ((Color)(this["GridLineColor"]));
            }
            set {
                this["GridLineColor"] = value;
            }
        }
    }
}
