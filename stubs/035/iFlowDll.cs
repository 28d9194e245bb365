// Stands in for the native flow-solution library iFlowDll (not shipped): CalMain (per-ping flow
// solution) and CalTransMatrix (beam correction matrix), plus the measurement record the latter
// takes. Plain stand-in: CalMain clears the two per-reference result arrays it is given and leaves
// the native output blocks as they are; CalTransMatrix computes nothing and leaves the caller's
// arrays as given. The real per-ping computation is not done here.
using System;

namespace FCollector.DataStruct
{
    /// <summary>One heading run of the beam correction test: GGA and bottom-track speeds and headings.</summary>
    public partial struct ADCP_MEASURE_RESULT
    {
        public const int MaxCount = 10000;
        public int index;
        public float[] VGGA;
        public float[] VBTM;
        public float[] Heading;

        public ADCP_MEASURE_RESULT(bool flag)
        {
            index = 0;
            VGGA = new float[MaxCount];
            VBTM = new float[MaxCount];
            Heading = new float[MaxCount];
        }
    }

    public static partial class iFlowDll
    {
        public static void CalMain(int index, int headingMode, int estimateValue, int endlineflag, float scalefactor,
            IntPtr paraSet, IntPtr sysPara, IntPtr origPara, IntPtr basePara, IntPtr waterPara, IntPtr boatPara,
            IntPtr flowPara, float[] ratioArea, float[] z, IntPtr optPara)
        {
            if (ratioArea != null) Array.Clear(ratioArea, 0, ratioArea.Length);
            if (z != null) Array.Clear(z, 0, z.Length);
        }

        public static void CalTransMatrix(ADCP_MEASURE_RESULT[] measureResult, float[] transMatrix, float[] alphaDev, float[] betaDev)
        {
        }
    }
}
