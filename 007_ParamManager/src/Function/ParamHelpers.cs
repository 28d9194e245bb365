using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// Install folder of the program (with a trailing separator); the configuration files lie below it.
    /// </summary>
    internal static class Elements
    {
        public static string IFlowPath
        {
            get { return Application.StartupPath + "\\"; }
        }
    }

    /// <summary>
    /// Unit conversion and working-parameter calculation of the basic parameter screen.
    /// </summary>
    internal static class SystemCommand
    {
        /// <summary>
        /// A length typed in the task's length unit, in metres.
        /// </summary>
        public static double CalUnitConvert(double value, UnitSystem unit)
        {
            return value * unit.LenTimes;
        }

        /// <summary>
        /// The working-parameter calculation (cell count, fuzzy speed, snapped distance) on the
        /// marshalled inputs; see ParameterSet.CalcWorkingParam.
        /// </summary>
        public static void StuctCoordTransToIntPtr(IntPtr paraIn, IntPtr pDistance, float frequency, IntPtr pCellCount, IntPtr pFuzzySpeed)
        {
            SysPara para = (SysPara)Marshal.PtrToStructure(paraIn, typeof(SysPara));
            float dist = (float)Marshal.PtrToStructure(pDistance, typeof(float));
            float cellCount = 0f;
            float fuzzySpeed = 0f;
            if (para.WS_kp > 0f)
            {
                cellCount = Math.Max(0f, (float)Math.Floor((dist - para.WF_kp) / para.WS_kp));
                if (frequency > 0f)
                    fuzzySpeed = 1500f * 1500f / (8f * frequency * para.WS_kp);
                if (cellCount > 0f)
                    dist = para.WF_kp + cellCount * para.WS_kp;
            }
            Marshal.StructureToPtr(cellCount, pCellCount, false);
            Marshal.StructureToPtr(fuzzySpeed, pFuzzySpeed, false);
            Marshal.StructureToPtr(dist, pDistance, false);
        }
    }

    /// <summary>
    /// Values typed in the task's units to metric and back.
    /// </summary>
    internal static class UnitHelper
    {
        public static LengthUnit GetLengthUnit(UnitSystem unit)
        {
            return unit.Lengthunit;
        }

        public static SpeedUnit GetSpeedUnit(UnitSystem unit)
        {
            return unit.Speedunit;
        }

        public static double ToMetric(double value, LengthUnit unit)
        {
            return iFlowUnit.BackLengthUnit(value, unit);
        }

        public static double FromMetric(double value, SpeedUnit unit)
        {
            return iFlowUnit.ChangeSpeedUnit(value, unit);
        }
    }

    /// <summary>
    /// Metres to feet and yards and back (English unit display).
    /// </summary>
    internal static class UnitChanged
    {
        private const double FeetPerMetre = 1 / 0.3048;
        private const double YardsPerMetre = 1 / 0.9144;

        public static double MTo100Ft(double metres)
        {
            return metres * FeetPerMetre * 100d;
        }

        public static double MToYd(double metres)
        {
            return metres * YardsPerMetre;
        }

        public static double YdToM(double yards)
        {
            return yards / YardsPerMetre;
        }
    }

    /// <summary>
    /// Texts of the matrix boxes.
    /// </summary>
    internal static class ConversionUtil
    {
        public static string floatTostring(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Square matrices stored row by row in a flat array (4 x 4 beam correction matrices).
    /// </summary>
    internal static class MathUtil
    {
        public static bool IsInvertible(float[] matrix)
        {
            return Invert(matrix) != null;
        }

        /// <summary>
        /// The inverse by Gauss-Jordan elimination with partial pivoting; a singular matrix gives the
        /// matrix unchanged (callers check IsInvertible first).
        /// </summary>
        public static float[] GetMatrixInverse(float[] matrix)
        {
            return Invert(matrix) ?? matrix;
        }

        private static float[] Invert(float[] matrix)
        {
            int n = (int)Math.Round(Math.Sqrt(matrix.Length));
            if (n * n != matrix.Length || n == 0)
                return null;
            double[,] a = new double[n, 2 * n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    a[i, j] = matrix[i * n + j];
                a[i, n + i] = 1;
            }
            for (int c = 0; c < n; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                        pivot = r;
                if (Math.Abs(a[pivot, c]) < 1e-12)
                    return null;
                for (int k = 0; k < 2 * n; k++)
                {
                    double t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t;
                }
                double p = a[c, c];
                for (int k = 0; k < 2 * n; k++)
                    a[c, k] /= p;
                for (int r = 0; r < n; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    for (int k = 0; k < 2 * n; k++)
                        a[r, k] -= f * a[c, k];
                }
            }
            float[] result = new float[n * n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    result[i * n + j] = (float)a[i, n + j];
            return result;
        }
    }
}

namespace ParamManager
{
    /// <summary>
    /// Unit names and conversions of the senior screen: distance, depth and sound velocity in the
    /// task's length unit.
    /// </summary>
    internal static class ConvertDistanceUnit
    {
        public static FCollector.Functions.LengthUnit GetCurUnit(FCollector.Functions.UnitSystem unit)
        {
            return unit.Lengthunit;
        }

        public static double DistanceConvertTo(double metres, FCollector.Functions.LengthUnit unit)
        {
            return FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(metres, unit);
        }
    }

    internal static class ConvertDepthUnit
    {
        public static FCollector.Functions.LengthUnit GetCurUnit(FCollector.Functions.UnitSystem unit)
        {
            return unit.Lengthunit;
        }
    }

    internal static class ConvertSvUnit
    {
        public static string GetCurUnit(FCollector.Functions.UnitSystem unit)
        {
            return FCollector.Functions.UnitSystem.GetUnitName(unit.Lengthunit) + "/s";
        }
    }

    /// <summary>
    /// Fixed texts of the senior screen's questions.
    /// </summary>
    internal static class FixParamStrings
    {
        public const string UDiskUiChangeWhenMeasuringIsWorking = "The device is measuring. Change the U-disk settings anyway?";
        public const string DirectClosing = "U-disk";
    }
}
