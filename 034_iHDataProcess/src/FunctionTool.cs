/*
 * Static helpers that screen float readings for sentinel or out-of-range values and convert
 * between degrees and radians.
 */
using NPOI.SS.Formula.Functions;
using System;

namespace iHDataProcess
{
    public static class FunctionTool
    {
        public const float NumofException = -32768;
        /// <summary>
        /// 检测数值是否合法
        /// </summary>
        public static bool IsValid(float value)
        {
            // Rejects ±32.768, NaN, infinities and anything outside the open range (-32768,
            // 32768); for example, 32767.5 passes but 32768 fails.
            return value != 32.768f && value != -32.768f
                && !float.IsNaN(value) && !float.IsInfinity(value)
                && value < 32768f && value > NumofException;
        }
        /// <summary>
        /// 角度到弧度
        /// </summary>
        public static float AngleToRadian(float angle)
        {
            return (float)(angle * Math.PI / 180);
        }
        /// <summary>
        /// 弧度到角度
        /// </summary>
        public static float RadianToAngle(float radian)
        {
            return (float)(radian / Math.PI * 180);
        }
    }
}
