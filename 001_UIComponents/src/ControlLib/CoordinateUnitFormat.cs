namespace ControlLib
{
    /// <summary>
    /// 座標定義製式: how CoordTextBox shows and reads a coordinate.
    /// </summary>
    public enum CoordinateUnitFormat
    {
        /// <summary>度 (00.000000°N)</summary>
        DecimalDegrees,
        /// <summary>度分 (00°00.000'N)</summary>
        DegreesAndMinutes,
        /// <summary>度分秒 (00°00'00.00"N)</summary>
        Degrees,
    }
}
