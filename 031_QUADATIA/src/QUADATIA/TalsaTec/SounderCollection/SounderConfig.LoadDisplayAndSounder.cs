/*
 * Copies display, colour-scheme, sounder and two auto-control parameter groups from a
 * configuration reader into the class's static settings objects ShowSet, ColorSet, SounderSet,
 * H_AutoControl and L_AutoControl. Each loader takes a reader object and a section, fetches named
 * keys with LookUp and turns the returned text into typed values with Convert. The loaders handle
 * failure differently: LoadShowParam ignores errors, LoadColorScheme falls back to a new
 * ColorScheme when its colour lists fail to parse, and the rest let conversion exceptions reach
 * the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

using QUADATIA.Utils;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region 读取指定的配置文件
        /// <summary>
        /// Keys are converted in the order written, so if one is missing or malformed the fields
        /// before it keep their newly loaded values and the fields after it keep their previous
        /// values. Each colour is stored as one ARGB integer; for example, -16776961 is 0xFF0000FF,
        /// which gives opaque blue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadShowParam(Object sr, Object section)
        {
            try
            {
                ShowSet.WaterColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "WaterColor")));
                ShowSet.IsShowWater = Convert.ToBoolean(sr.LookUp(section, "IsShowWater"));
                ShowSet.BottomColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "BottomColor")));
                ShowSet.IsShowBottom = Convert.ToBoolean(sr.LookUp(section, "IsShowBottom"));
                ShowSet.AltitudeColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "AltitudeColor")));
                ShowSet.IsAltitude = Convert.ToBoolean(sr.LookUp(section, "IsAltitude"));
                ShowSet.GridColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "GridColor")));
                ShowSet.IsShowGrid = Convert.ToBoolean(sr.LookUp(section, "IsShowGrid"));
                ShowSet.ScaleColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "ScaleColor")));
                ShowSet.IsShowScale = Convert.ToBoolean(sr.LookUp(section, "IsShowScale"));
                ShowSet.MarkColor = Color.FromArgb(Convert.ToInt32(sr.LookUp(section, "MarkColor")));
                ShowSet.IsShowMark = Convert.ToBoolean(sr.LookUp(section, "IsShowMark"));

                ShowSet.FormHeight = Convert.ToInt32(sr.LookUp(section, "FormHeight"));
                ShowSet.FormWidth = Convert.ToInt32(sr.LookUp(section, "FormWidth"));
                ShowSet.UseSize = Convert.ToInt32(sr.LookUp(section, "UseSize"));

                ShowSet.Is3DShow = Convert.ToBoolean(sr.LookUp(section, "Is3DShow"));
                ShowSet.SeMin = Convert.ToDouble(sr.LookUp(section, "SeMin"));
                // Only an exact zero is replaced by 1, and negative values are kept. The check is
                // skipped if an earlier key has already thrown.
                if(ShowSet.SeMin == 0)
                {
                    ShowSet.SeMin = 1;
                }
            }
            catch
            {
            }

            // The method returns true even when the catch block has swallowed a conversion error.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadColorScheme(Object sr, Object section)
        {
            // This read is outside the try block, so a bad ColorMode_ value throws out of the
            // method before any scheme colour is touched. Casting an integer to an enum does not
            // check it, so numbers with no named member are accepted.
            ColorSet.ColorMode_ = (ColorScheme.ColorMode)Convert.ToInt32(sr.LookUp(section, "ColorMode_"));

            try
            {
                // Scheme1 needs at least 12 comma-separated integers and Scheme2 at least 5. Extra
                // entries are ignored. A shorter list throws IndexOutOfRangeException, which the
                // catch below handles.
                String[] colorarray = (sr.LookUp(section, "Scheme1")).Split(',');
                for (int i = 0; i < 12; i++)
                {
                    ColorSet.Scheme1[i] = Color.FromArgb(Convert.ToInt32(colorarray[i]));
                }
                colorarray = (sr.LookUp(section, "Scheme2")).Split(',');
                for (int i = 0; i < 5; i++)
                {
                    ColorSet.Scheme2[i] = Color.FromArgb(Convert.ToInt32(colorarray[i]));
                }
            }
            catch
            {
                // The whole ColorSet is replaced, so the ColorMode_ just read and any colours
                // already assigned are discarded along with the failed list.
                ColorSet = new ColorScheme();
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadSounderParam(Object sr, Object section)
        {
            // The same range variable is filled twice: first with the main limits for RangeMain,
            // then with the sub limits for RangeSub.
            Range range = new Range();

            // This method has no try block, so any missing or unparsable key throws to the caller
            // and leaves SounderSet partly updated. Enum casts here do not check their values
            // either.
            SounderSet.BedTerrain = (SounderParam.Terrain)Convert.ToInt32(sr.LookUp(section, "BedTerrain"));
            SounderSet.Velocity = Convert.ToDouble(sr.LookUp(section, "Velocity"));
            SounderSet.Draft = Convert.ToDouble(sr.LookUp(section, "Draft"));
            SounderSet.H_Power = Convert.ToInt32(sr.LookUp(section, "H_Power"));
            SounderSet.H_Gain = Convert.ToInt32(sr.LookUp(section, "H_Gain"));
            SounderSet.IsMaxPulse = Convert.ToBoolean(sr.LookUp(section, "IsMaxPulse"));
            SounderSet.H_Threshold = Convert.ToDouble(sr.LookUp(section, "H_Threshold"));
            SounderSet.L_Threshold = Convert.ToDouble(sr.LookUp(section, "L_Threshold"));
            SounderSet.L_Power = Convert.ToInt32(sr.LookUp(section, "L_Power"));
            SounderSet.L_Gain = Convert.ToInt32(sr.LookUp(section, "L_Gain"));
            SounderSet.LowCatch = (SounderParam.LowCatchModle)Convert.ToInt32(sr.LookUp(section, "LowCatch"));
            SounderSet.Model = (SounderModle)Convert.ToInt32(sr.LookUp(section, "Model"));
            SounderSet.PulseWidth = (SounderParam.PulseModle)Convert.ToInt32(sr.LookUp(section, "PulseWidth"));
            SounderSet.FftRate = Convert.ToDouble(sr.LookUp(section, "FftRate"));
            SounderSet.H_Frequency = Convert.ToDouble(sr.LookUp(section, "H_Frequency"));
            SounderSet.L_Frequency = Convert.ToDouble(sr.LookUp(section, "L_Frequency"));
            SounderSet.IsAutoPulse = Convert.ToBoolean(sr.LookUp(section, "IsAutoPulse"));
            SounderSet.MainScaleSpace = Convert.ToDouble(sr.LookUp(section, "MainScaleSpace"));
            SounderSet.SubScaleSpace = Convert.ToDouble(sr.LookUp(section, "SubScaleSpace"));
            // RangeMainMin is read after RangeMainMax, and no check keeps Min at or below Max.
            range.Max = Convert.ToDouble(sr.LookUp(section, "RangeMainMax"));
            range.Min = Convert.ToDouble(sr.LookUp(section, "RangeMainMin"));
            SounderSet.RangeMain = range;
            SounderSet.Unit = (Unit)Convert.ToInt32(sr.LookUp(section, "Unit"));
            range.Max = Convert.ToDouble(sr.LookUp(section, "RangeSubMax"));
            range.Min = Convert.ToDouble(sr.LookUp(section, "RangeSubMin"));
            SounderSet.RangeSub = range;
            SounderSet.VelocityFrom = (SounderParam.VelocityChoose)Convert.ToInt32(sr.LookUp(section, "VelocityFrom"));
            SounderSet.IsUseHeave = Convert.ToBoolean(sr.LookUp(section, "IsUseHeave"));
            SounderSet.BlankingDepth = Convert.ToDouble(sr.LookUp(section, "BlankingDepth"));
            SounderSet.GateWidth = Convert.ToDouble(sr.LookUp(section, "GateWidth"));

            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadHAutoControlParam(Object sr, Object section)
        {
            // The H and L loaders read the same key names, so the caller must pass a different
            // section to each for the two groups to differ. Any conversion failure here also
            // throws to the caller.
            H_AutoControl.IsAutoGain = Convert.ToBoolean(sr.LookUp(section, "IsAutoGain"));
            H_AutoControl.AutoSpeed = Convert.ToInt32(sr.LookUp(section, "AutoSpeed"));
            H_AutoControl.IsAutoPower = Convert.ToBoolean(sr.LookUp(section, "IsAutoPower"));
            H_AutoControl.AutoRange = Convert.ToInt32(sr.LookUp(section, "AutoRange"));
            H_AutoControl.IsAutoThreshold = Convert.ToBoolean(sr.LookUp(section, "IsAutoThreshold"));
            H_AutoControl.AutoStep = Convert.ToInt32(sr.LookUp(section, "AutoStep"));

            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadLAutoControlParam(Object sr, Object section)
        {
            // These are the same keys as in LoadHAutoControlParam, applied to L_AutoControl. The
            // result depends only on which section is passed in.
            L_AutoControl.IsAutoGain = Convert.ToBoolean(sr.LookUp(section, "IsAutoGain"));
            L_AutoControl.AutoSpeed = Convert.ToInt32(sr.LookUp(section, "AutoSpeed"));
            L_AutoControl.IsAutoPower = Convert.ToBoolean(sr.LookUp(section, "IsAutoPower"));
            L_AutoControl.AutoRange = Convert.ToInt32(sr.LookUp(section, "AutoRange"));
            L_AutoControl.IsAutoThreshold = Convert.ToBoolean(sr.LookUp(section, "IsAutoThreshold"));
            L_AutoControl.AutoStep = Convert.ToInt32(sr.LookUp(section, "AutoStep"));

            return true;
        }
        #endregion
    }
}
