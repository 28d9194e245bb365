/*
 * Turns vertical readings into one flow result. FlowMain first prepares the readings: it clears
 * invalid depths where that has not been done and computes distances. For the Vd1Fm method only,
 * it then builds an iFlowInfo whose planform area and speed are copied from that result's depth
 * calculation and velocity. GetVelticalDatas pools the readings held by several iFlowInfo objects
 * and hands them back in groups of three.
 */
using System;
using System.Linq;

using FCollector;
using FCollector.DataStruct;

namespace FVerticalVelocity.FunctionClass
{
    public enum DoubleFlowMethod:int
    {
        None = 0,
        HydrometricLaw = 1,
        VelocityLaw = 2
    }

    public class VelCaculation
    {
        /// <summary>
        /// Null entries in ifi_s are skipped, and the values of each remaining point_s._v_s are
        /// joined into one array. The call returns the index-th group of three, or null when that
        /// group is not complete. Example: with 7 readings, index 1 gives elements 3 to 5, while
        /// index 2 needs 9 and returns null.
        /// </summary>
        public static VerticalData[] GetVelticalDatas(int index, iFlowInfo[] ifi_s)
        {
            var p_s = from s in ifi_s where s!=null select s.point_s;

            var vds = (from x in p_s from y in x._v_s.Values select y).ToArray();

            if((index + 1) * 3 <= vds.Length)
                return vds.Skip(index * 3).Take(3).ToArray();

            return null;
        }

        /// <summary>
        /// Returns true when str holds any character that char.IsNumber accepts. Example: "A12"
        /// gives true, while "AB" and an empty string give false.
        /// </summary>
        private static bool TestChar(string str)
        {
            var numbers = from x in str where char.IsNumber(x) select x;

            if (numbers != null && numbers.Count<char>() != 0)
                return true;
            else return false;
        }

        public static iFlowInfo FlowMain(VerticalData[] dataStruct, DataStruct.FlowMethod dataType)
        {
            if (dataStruct == null) return null;
            // With one or two readings, only the first is prepared and wrapped in a normal result.
            // An empty array would make First() throw.
            if (dataStruct.Length < 3)
            {
                if(!dataStruct.First ().CaculaTeDepth)
                dataStruct.First().ClearInvalidWaterDepth();

                dataStruct.First().CaculaTeDistance();
                return new iFlowInfo(dataStruct.First(), 0, DataStruct.CalType.normal);
            }

            // Exactly the first three readings are prepared. Readings that already have
            // CaculaTeDepth set skip ClearInvalidWaterDepth, but each one gets CaculaTeDistance.
            for(int i = 0; i<3; i++)
            {
                if (!dataStruct[i].CaculaTeDepth) 
                dataStruct[i].ClearInvalidWaterDepth();

                dataStruct[i].CaculaTeDistance();
            }

            iFlowInfo info = null;

            switch (dataType)
            {
                case DataStruct.FlowMethod.Vd1Fm:
                    info = new iFlowInfo();
                    // CPVD200F100 uses the four-argument constructor. Any other range type passes
                    // true as an extra argument.
                    switch (dataStruct[0]._RangeType)
                    {
                        case FirstRangeAndTx.CPVD200F100:
                            info = new iFlowInfo(dataStruct.ToArray<VerticalData>(), 0, DataStruct.CalType.normal);
                            break;

                        case FirstRangeAndTx.CPVD200F200:
                        default:
                            info = new iFlowInfo(dataStruct.ToArray<VerticalData>(), 0, DataStruct.CalType.normal, true);
                            break;
                    }
                    info.CalculationMethod = DataStruct.FlowMethod.Vd1Fm;
                    info.PlanformArea = info.DepthCaculation;
                    info.PlanformAreaSpeed = info.Velocity.V;
                    return info;
            }
            // Every FlowMethod other than Vd1Fm yields null.
            return null;
        }
    }
}
