using System.Drawing;

namespace FCollector.Controls
{
    public partial class PlotViewer
    {
        /// <summary>
        /// Words a line's name carries to be drawn as a vector or as an arrow.
        /// </summary>
        private static class DisplayType
        {
            public const string 向量 = "向量";
            public const string 箭头 = "箭头";
        }

        /// <summary>
        /// The legend's background: the control's background colour over the legend bitmap's size.
        /// </summary>
        private Image GetColorBackground()
        {
            Bitmap background = new Bitmap(System.Math.Max(1, topColor.Width), System.Math.Max(1, topColor.Height));
            using (Graphics g = Graphics.FromImage(background))
            {
                g.Clear(BackColor);
            }
            return background;
        }

        /// <summary>
        /// Name of a line drawn but kept out of the legend. Its text is not in the repository (a
        /// hidden string): no line is kept out by name.
        /// </summary>
        private string GetHiddenLineName()
        {
            return string.Empty;
        }
    }
}
