using System;
using System.Globalization;

namespace FVerticalVelocity.FunctionClass
{
    /// <summary>
    /// VelCaculation's rounding rules on numbers, as its flow calculations chain them:
    /// value.DepthProcess().ToF(). A text the rules leave empty (invalid value) reads back as NaN.
    /// </summary>
    public static class VelCaculationValues
    {
        public static string DepthProcess(this float value) => VelCaculation.DepthProcess(value.ToString("0.#########", CultureInfo.CurrentCulture));

        public static string FlowSpeedProcess(this float value) => VelCaculation.FlowSpeedProcess(value.ToString("0.#########", CultureInfo.CurrentCulture));

        public static string DischargeProcess(this float value) => VelCaculation.DischargeProcess(value.ToString("0.#########", CultureInfo.CurrentCulture));

        public static float ToF(this string text) => float.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out float value) ? value : float.NaN;

        public static float Mathabs(this float value) => Math.Abs(value);
    }
}
