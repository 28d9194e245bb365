using System.Drawing;

namespace SCollector.FunctionClass
{
    /// <summary>
    /// How a record is drawn (RecordDisplay.Type): 0 a point (a small circle), 1 a rectangle of
    /// RecordDisplay.RectSize.
    /// </summary>
    public enum RecordDisplayType
    {
        Circle = 0,
        Rectangle = 1
    }

    /// <summary>
    /// How records are coloured (RecordDisplay.ColorMode): one colour, two colours, or the
    /// colour template/table as it stands.
    /// </summary>
    public enum RecordColorMode
    {
        Single = 0,
        Double = 1,
        Colorful = 2
    }

    /// <summary>
    /// One band of the depth colour table: depths from Min to Max take Color.
    /// </summary>
    public struct ColorTable
    {
        public double Min;
        public double Max;
        public Color Color;
    }
}
