// Stands in for the outside HCollector library's HColors: the status colours of the survey window's
// record button and status text, and the button colour of a theme.
using System.Drawing;

namespace HCollector.DataSturct
{
    public static partial class HColors
    {
        /// <summary>Recording: running.</summary>
        public static readonly Color DarkGreen = Color.DarkGreen;

        /// <summary>Recording: stopped.</summary>
        public static readonly Color Red = Color.Red;

        /// <summary>The button background of the theme.</summary>
        public static Color GetThemeColor(ThemeStyle style)
        {
            return style == null ? SystemColors.Control : style.Button_backcolor;
        }
    }
}
