using System.Drawing;

namespace FCollector.Controls
{
    /// <summary>
    /// 颜色类型
    /// </summary>
    public class ColorType
    {
        public Color LevelIColor;
        public Color LevelIIColor;
        public Color LevelIIIColor;
        public Color LevelIVColor;
        public Color LevelVColor;
        public Color LevelVIColor;
        public Color LevelVIIColor;

        /// <summary>
        /// The fields stay writable, so any default can be replaced afterwards.
        /// </summary>
        public ColorType()
        {
            LevelIColor = Color.Blue;
            LevelIIColor = Color.Cyan;
            LevelIIIColor = Color.Lime;
            LevelIVColor = Color.GreenYellow;
            LevelVColor = Color.Yellow;
            LevelVIColor = Color.OrangeRed;
            LevelVIIColor = Color.Red;
        }
    }
}
