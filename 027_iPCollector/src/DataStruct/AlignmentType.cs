/*
 * Names the nine text alignment positions used in printing, pairing left, centre or right with
 * top, middle or bottom.
 */
namespace iPCollector.DataStruct
{
    /// <summary>
    /// 文本打印时允许的文本对齐方式枚举
    /// </summary>
    public enum AlignmentType
    {
        LeftTop = 0,
        LeftCenter,
        LeftBottom,
        Top,
        Center,
        Bottom,
        RightTop,
        RightCenter,
        RightBottom
    }
}
