/*
 * Static, stateless helpers that turn integer data into float arrays and points. GetVX builds a
 * 1-based index sequence, the two TransToFloatArr overloads widen int or short values to float,
 * and FloatToPointF pairs two float arrays into PointF values by position. The IsNaN,
 * IsPositiveInf and IsNegativeInf wrappers test single floats, and no call depends on another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public static class DataTool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] GetVX(int Count)
        {
            int[] V = new int[] { };
            // A Count of 0 gives an empty array, and a negative Count throws OverflowException
            // here.
            V = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                // Values start at 1, not 0, so Count 3 gives {1, 2, 3}.
                V[i] = (i + 1);
            }
            return V;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] TransToFloatArr(int[] it)
        {
            List<float> lst = new List<float>();
            // Null or empty input returns an empty array, never null.
            if (it == null || it.Length == 0) return lst.ToArray();
            for (int i = 0; i < it.Length; i++)
            {
                lst.Add(Convert.ToSingle(it[i]));
            }
            return lst.ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] TransToFloatArr(short[] st)
        {
            List<float> fl = new List<float>();
            if (st == null || st.Length == 0) return fl.ToArray();
            for (int i = 0; i < st.Length; i++)
            {
                fl.Add(Convert.ToSingle(st[i]));
            }
            return fl.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF[] FloatToPointF(float[] f1, float[] f2)
        {
            List<PointF> list = new List<PointF>();
            // The result is as long as the shorter input, so arrays of length 5 and 3 give 3
            // points and the rest are dropped. A null argument throws.
            for (int i = 0; i < Math.Min(f1.Length, f2.Length); i++)
            {
                list.Add(new PointF(f1[i], f2[i]));
            }
            return list.ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNaN(float f)
        {
            return float.IsNaN(f);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPositiveInf(float f)
        {
            return float.IsPositiveInfinity(f);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNegativeInf(float f)
        {
            return float.IsNegativeInfinity(f);
        }
    }
}
