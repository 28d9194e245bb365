using iHCollector.Functions;
using iHCollector.DataStruct;

namespace solviRio
{
    /// <summary>
    /// The units the user chose (iHFlowSys.CurUnit) and the conversion of typed values back to
    /// metric, which is what the instrument commands take.
    /// </summary>
    public static class UnitConvert
    {
        public static HLengthUnit GetLengthUnit(UnitSystem unit)
        {
            return unit.Lengthunit;
        }

        public static HVelocityUnit GetVelocityUnit(UnitSystem unit)
        {
            return unit.Velocityunit;
        }

        /// <summary>A length in the given unit to metres.</summary>
        public static double LengthToMetric(double value, HLengthUnit unit)
        {
            return iHFlowUnit.BackLengthUnit(value, unit);
        }

        /// <summary>A velocity in the given unit to metres per second.</summary>
        public static double VelocityToMetric(double value, HVelocityUnit unit)
        {
            return iHFlowUnit.BackVelocityUnit(value, unit);
        }
    }
}
