using System.Drawing;
using HCollector.DataSturct;

namespace SingleSurvey
{
    // Values the tool strip layout (SurveyMainForm_Designer.cs) reads that no other resource getter gives.
    public partial class SurveyMainForm
    {
        /// <summary>Back colour of the tool strip buttons in the running theme.</summary>
        internal static Color GetToolButtonBackColor()
        {
            return GetButtonBackColor(HiMaxSys.themestyle);
        }

        internal static Color GetStopBackColor()
        {
            return GetToolButtonBackColor();
        }

        internal static Color GetViewBackColor()
        {
            return GetToolButtonBackColor();
        }

        internal static Color GetThemeBackColor(ThemeStyle theme)
        {
            return theme.Button_backcolor;
        }

        internal static Color GetThemeForeColor(ThemeStyle theme)
        {
            return theme.Text_forecolor;
        }

        /// <summary>Transparent key of the up-mode, boat and theme button bitmaps.</summary>
        internal static Color GetAlternateTransparentColor()
        {
            return Color.Transparent;
        }

        internal static string GetThemeChangeText()
        {
            return Properties.Resources.ThemeStyleClassicText;
        }

        internal static Image GetThemeChangeImage()
        {
            return Properties.Resources.ThemeNew;
        }

        internal static Image GetViewImage()
        {
            return Properties.Resources.layout;
        }

        internal static string GetDxfText()
        {
            return "DXF";
        }

        internal static Image GetSelectLineImage()
        {
            return Properties.Resources.SelectLine;
        }

        internal static string GetSelectLineText()
        {
            return Properties.Resources.StringSelectedLine;
        }
    }
}
