/*
 * Writes the sounder settings held in static objects (colours, sounder parameters, the H, L and DF
 * auto-control options, marks and ports) to a profile through sw.Profile.SetValue, with one key
 * per value under the section the caller passes in. Every method takes the same window and section
 * and turns each value into text: enums as their integer values, most colours as ARGB integers,
 * some numbers through format patterns, and colour arrays as comma-joined lists. Only the colour
 * and sounder-parameter methods catch exceptions and return false. The others always return true
 * and let any exception reach the caller. The H and L auto-control methods write identical key
 * names, so they need different sections or the second call overwrites the first.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.CommonClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region 保存参数

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveColorScheme(ShellSmallWindows sw, object section)
        {
            try
            {
                // Reused for each key's text. The empty start value is always replaced before it
                // is written.
                string intStr = "";
                int i;
                intStr = ColorSet.MainColor.ToString();
                sw.Profile.SetValue(section, "MainColor", intStr);
                // Element 0 starts the list without a leading comma. The loop then appends
                // ",value" for indexes 1 to 11, so exactly the first 12 curve colours are saved.
                // Two opaque black entries, for example, start the string as
                // "-16777216,-16777216".
                i = ColorSet.CurveQuality[0].ToArgb();
                intStr = i.ToString();
                for (int k = 1; k < 12; k++)
                    intStr = intStr + "," + ColorSet.CurveQuality[k].ToArgb().ToString();
                // If CurveQuality has fewer than 12 entries, the index exception goes to the
                // catch. The main colour key has already been written by then, so the profile is
                // left partly updated.
                sw.Profile.SetValue(section, "CurveBecolor", intStr);
                // Same joining scheme as the curve palette, here for indexes 0 to 4, giving
                // exactly five comma-separated ARGB values.
                i = ColorSet.SounderQuality[0].ToArgb();
                intStr = i.ToString();
                for (int k = 1; k < 5; k++)
                    intStr = intStr + "," + ColorSet.SounderQuality[k].ToArgb().ToString();
                sw.Profile.SetValue(section, "SounderBecolor", intStr);

                return true;
            }
            catch
            {
                // Any failure, including a short palette array or a profile write error, is
                // reported only as false. Keys written before the failure are not rolled back.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveSounderParam(ShellSmallWindows sw, object section)
        {
            try
            {
                // Keys are written one after another, so an exception part way through leaves the
                // earlier keys saved and the method returns false.
                sw.Profile.SetValue(section, "Format", SounderSet.Format.ToString());
                sw.Profile.SetValue(section, "Mode", SounderSet.Mode.ToString());
                // "#0.##" keeps at least one integer digit and at most two decimals with no
                // trailing zeros: 12.5 becomes "12.5", 0.333 becomes "0.33" and 3 becomes "3".
                // Only the Max of EchoRange is stored.
                sw.Profile.SetValue(section, "EchoRange", SounderSet.EchoRange.Max.ToString("#0.##"));
                sw.Profile.SetValue(section, "ColorLevel", SounderSet.ColorLevel.ToString());
                // Enum-like values are cast to int so the profile holds a number rather than a
                // member name. The same applies to PulseWidth, VelocityFrom and LowCatch.
                sw.Profile.SetValue(section, "BedTerrain", ((int)SounderSet.BedTerrain).ToString());
                sw.Profile.SetValue(section, "PulseWidth", ((int)SounderSet.PulseWidth).ToString());
                // "#0.00" always gives two decimals: 1.5 becomes "1.50" and 2 becomes "2.00".
                sw.Profile.SetValue(section, "BottomTraceHeight", SounderSet.BottomTraceHeight.ToString("#0.00"));
                sw.Profile.SetValue(section, "SounderGain1", SounderSet.SounderGain1.ToString());
                sw.Profile.SetValue(section, "SounderGain2", SounderSet.SounderGain2.ToString());
                sw.Profile.SetValue(section, "SounderGain3", SounderSet.SounderGain3.ToString());
                sw.Profile.SetValue(section, "SounderGain4", SounderSet.SounderGain4.ToString());
                sw.Profile.SetValue(section, "ThresholdOut", SounderSet.ThresholdOut.ToString());
                sw.Profile.SetValue(section, "VelocityFrom", ((int)SounderSet.VelocityFrom).ToString());
                sw.Profile.SetValue(section, "MainScaleSpace", SounderSet.MainScaleSpace.ToString("#0.##"));
                sw.Profile.SetValue(section, "SubScaleSpace", SounderSet.SubScaleSpace.ToString("#0.##"));
                sw.Profile.SetValue(section, "IsUseHeave", SounderSet.IsUseHeave.ToString());
                sw.Profile.SetValue(section, "IsMaxPulse", SounderSet.IsMaxPulse.ToString());
                sw.Profile.SetValue(section, "SingleScope", SounderSet.SingleScope.ToString());
                // Both ends of the colour range go into one key as "Min,Max", so a reader must
                // split on the comma to recover the two values.
                sw.Profile.SetValue(section, "ColorRange",SounderSet.ColorRange.Min.ToString()+","+SounderSet.ColorRange.Max.ToString());
                sw.Profile.SetValue(section, "Absorption", SounderSet.Absorption.ToString("#0.##"));
                sw.Profile.SetValue(section, "IsVolScope", SounderSet.IsVolScope.ToString());
                sw.Profile.SetValue(section, "LowCatch", ((int)SounderSet.LowCatch).ToString());
                sw.Profile.SetValue(section, "BottomPauseMultiple", SounderSet.BottomPauseMultiple.ToString());
                sw.Profile.SetValue(section, "BottomPauseValue", SounderSet.BottomPauseValue.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveHAutoControlParam(ShellSmallWindows sw, object section)
        {
            // This method has no try/catch. A failing write throws to the caller, and the true
            // result is returned only after all six keys are written.
            sw.Profile.SetValue(section, "IsAutoGain", H_AutoControl.IsAutoGain.ToString());
            sw.Profile.SetValue(section, "AutoGainLv", H_AutoControl.AutoGainLv.ToString());
            sw.Profile.SetValue(section, "IsAutoPower", H_AutoControl.IsAutoPower.ToString());
            sw.Profile.SetValue(section, "AutoPowerLv", H_AutoControl.AutoPowerLv.ToString());
            sw.Profile.SetValue(section, "IsAutoThreshold", H_AutoControl.IsAutoThreshold.ToString());
            sw.Profile.SetValue(section, "AutoThresholdLv", H_AutoControl.AutoThresholdLv.ToString());

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveLAutoControlParam(ShellSmallWindows sw, object section)
        {
            // Uses the same six key names as the H method, so the section passed in is the only
            // thing that keeps the two sets apart.
            sw.Profile.SetValue(section, "IsAutoGain", L_AutoControl.IsAutoGain.ToString());
            sw.Profile.SetValue(section, "AutoGainLv", L_AutoControl.AutoGainLv.ToString());
            sw.Profile.SetValue(section, "IsAutoPower", L_AutoControl.IsAutoPower.ToString());
            sw.Profile.SetValue(section, "AutoPowerLv", L_AutoControl.AutoPowerLv.ToString());
            sw.Profile.SetValue(section, "IsAutoThreshold", L_AutoControl.IsAutoThreshold.ToString());
            sw.Profile.SetValue(section, "AutoThresholdLv", L_AutoControl.AutoThresholdLv.ToString());

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFAutoControlParam(ShellSmallWindows sw, object section)
        {
            // The H-channel keys end in H and the L-channel keys below end in L, so both channels
            // can share one section without collisions.
            sw.Profile.SetValue(section, "IsAutoGainH", DF_AutoControl.IsAutoGainH.ToString());
            sw.Profile.SetValue(section, "AutoGainHLv", DF_AutoControl.AutoGainHLv.ToString());
            sw.Profile.SetValue(section, "IsAutoPowerH", DF_AutoControl.IsAutoPowerH.ToString());
            sw.Profile.SetValue(section, "AutoPowerHLv", DF_AutoControl.AutoPowerHLv.ToString());
            sw.Profile.SetValue(section, "IsAutoThresholdH", DF_AutoControl.IsAutoThresholdH.ToString());
            sw.Profile.SetValue(section, "AutoThresholdHLv", DF_AutoControl.AutoThresholdHLv.ToString());
            sw.Profile.SetValue(section, "IsAutoGainManualH", DF_AutoControl.IsAutoGainManualH.ToString());
            // The four manual gain range values are stored as separate keys, not as one joined
            // list like the colour palettes.
            sw.Profile.SetValue(section, "AutoGainHLvRange1", DF_AutoControl.AutoGainHLvRange1.ToString());
            sw.Profile.SetValue(section, "AutoGainHLvRange2", DF_AutoControl.AutoGainHLvRange2.ToString());
            sw.Profile.SetValue(section, "AutoGainHLvRange3", DF_AutoControl.AutoGainHLvRange3.ToString());
            sw.Profile.SetValue(section, "AutoGainHLvRange4", DF_AutoControl.AutoGainHLvRange4.ToString());
            sw.Profile.SetValue(section, "IsAutoRange", DF_AutoControl.IsAutoRange.ToString());
            sw.Profile.SetValue(section, "IsAutoPulseWidthH", DF_AutoControl.IsAutoPulseWidthH.ToString());
            sw.Profile.SetValue(section, "DFPulseWidth", DF_AutoControl.DFPulseWidth.ToString());

            sw.Profile.SetValue(section, "IsAutoGainL", DF_AutoControl.IsAutoGainL.ToString());
            sw.Profile.SetValue(section, "AutoGainLLv", DF_AutoControl.AutoGainLLv.ToString());
            sw.Profile.SetValue(section, "IsAutoPowerL", DF_AutoControl.IsAutoPowerL.ToString());
            sw.Profile.SetValue(section, "AutoPowerLLv", DF_AutoControl.AutoPowerLLv.ToString());
            sw.Profile.SetValue(section, "IsAutoThresholdL", DF_AutoControl.IsAutoThresholdL.ToString());
            sw.Profile.SetValue(section, "AutoThresholdLLv", DF_AutoControl.AutoThresholdLLv.ToString());
            sw.Profile.SetValue(section, "IsAutoGainManualL", DF_AutoControl.IsAutoGainManualL.ToString());
            sw.Profile.SetValue(section, "AutoGainLLvRange1", DF_AutoControl.AutoGainLLvRange1.ToString());
            sw.Profile.SetValue(section, "AutoGainLLvRange2", DF_AutoControl.AutoGainLLvRange2.ToString());
            sw.Profile.SetValue(section, "AutoGainLLvRange3", DF_AutoControl.AutoGainLLvRange3.ToString());
            sw.Profile.SetValue(section, "AutoGainLLvRange4", DF_AutoControl.AutoGainLLvRange4.ToString());
            sw.Profile.SetValue(section, "IsAutoPulseWidthL", DF_AutoControl.IsAutoPulseWidthL.ToString());
            // The L-side pulse width is stored under the key DFPulseWidthR, not a name ending in
            // L, so a loader must read it under that exact key.
            sw.Profile.SetValue(section, "DFPulseWidthR", DF_AutoControl.DFPulseWidthR.ToString());

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveMarkParam(ShellSmallWindows sw, object section)
        {
            sw.Profile.SetValue(section, "Mark", MarkSet.Mark.ToString());
            // The mark texts are passed as they are, without conversion.
            sw.Profile.SetValue(section, "MarkContextA", MarkSet.MarkContextA);
            sw.Profile.SetValue(section, "MarkContextB", MarkSet.MarkContextB);
            // Foreground colours are stored as ARGB integers, but the background colours below use
            // ToString. The two kinds of key need different parsing when read back.
            sw.Profile.SetValue(section, "MarkForeColorA", MarkSet.MarkForeColorA.ToArgb().ToString());
            sw.Profile.SetValue(section, "MarkForeColorB", MarkSet.MarkForeColorB.ToArgb().ToString());
            sw.Profile.SetValue(section, "MarkFace", MarkSet.MarkFace.ToString());
            sw.Profile.SetValue(section, "MarkBackColorA", MarkSet.MarkBackColorA.ToString());
            sw.Profile.SetValue(section, "MarkBackColorB", MarkSet.MarkBackColorB.ToString());
            sw.Profile.SetValue(section, "MarkFontSize", MarkSet.MarkFontSize.ToString());

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SavePortsParam(ShellSmallWindows sw, object section)
        {
            // The port selection value is cast to int and stored as a number.
            sw.Profile.SetValue(section, "SounderVName", ((int)Ports.SounderVName).ToString());
            // Port names, IP addresses and selectMode are written as the raw strings held in
            // Ports. Only the baud rate and the two port numbers go through ToString.
            sw.Profile.SetValue(section, "SounderPortA", Ports.SounderPortA);
            sw.Profile.SetValue(section, "SounderPortB", Ports.SounderPortB);
            sw.Profile.SetValue(section, "SounderBaudRate", Ports.SounderBaudRate.ToString());
            sw.Profile.SetValue(section, "LocalIPAdress", Ports.LocalIPAdress);
            sw.Profile.SetValue(section, "RemoteIPAdress", Ports.RemoteIPAdress);
            sw.Profile.SetValue(section, "LocalPort", Ports.LocalPort.ToString());
            sw.Profile.SetValue(section, "RemotePort", Ports.RemotePort.ToString());
            sw.Profile.SetValue(section, "selectMode", Ports.selectMode);

            return true;
        }

        #endregion
    }
}
