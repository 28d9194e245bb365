// Stand-in members of the outside HCollector.DataSturct.ThemeStyle that 020's survey window uses:
// the day (light) and night (dark) themes it switches between from its tool strip.
using System.Drawing;

namespace HCollector.DataSturct
{
    public partial class ThemeStyle
    {
        /// <summary>The light theme: white panels, dark text.</summary>
        public static ThemeStyle GetDayThemeStyle()
        {
            ThemeStyle style = new ThemeStyle();
            style.Type = ThemeStyleMode.Day;
            style.Backgroudcolor = Color.White;
            style.MenubarbackColor = Color.FromArgb(240, 240, 240);
            style.MenuFont = Color.Black;
            style.panelcolor = Color.FromArgb(245, 245, 245);
            style.ControlForeColor = Color.Black;
            style.FormBackgroundcolor = Color.FromArgb(240, 240, 240);
            style.Text_forecolor = Color.Black;
            style.Button_backcolor = Color.FromArgb(225, 225, 225);
            style.ChartlayerviewrColor = Color.White;
            style.GDI_textforecolor = 0x00000000;
            return style;
        }

        /// <summary>The dark theme (the defaults of the type).</summary>
        public static ThemeStyle GetNightThemeStyle()
        {
            ThemeStyle style = new ThemeStyle();
            style.Type = ThemeStyleMode.Night;
            return style;
        }

        /// <summary>The theme the survey window's theme button turns on from its "New" state (the dark one).</summary>
        public static ThemeStyle New
        {
            get { return GetNightThemeStyle(); }
        }

        /// <summary>The theme the button turns back to (the light one).</summary>
        public static ThemeStyle Old
        {
            get { return GetDayThemeStyle(); }
        }
    }
}
