/*
 * Holds a public float pair, MinColor and MaxColor, which the constructor presets to 0 and 1.
 */
namespace FCollector.Controls
{
    /// <summary>
    /// 渐变色
    /// </summary>
    public class GradientColor
    {
        public float MinColor;
        public float MaxColor;

        public GradientColor()
        {
            MinColor = 0f;
            MaxColor = 1f;
        }
    }
}
