using System;

namespace solviRio.SystemSet
{
    /// <summary>
    /// 数据转换工具
    /// </summary>
    internal static partial class Tools
    {
        /// <summary>
        /// Text (or a value) to decimal; null, empty or blank text gives 0.
        /// </summary>
        public static decimal NullToDecimal(object value)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
            {
                return decimal.Zero;
            }
            return Convert.ToDecimal(value);
        }
    }
}
