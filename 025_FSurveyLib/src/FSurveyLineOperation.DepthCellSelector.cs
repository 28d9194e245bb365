/*
 * Reads one cell value from an ADPInfo sample: GetCell2, GetCell3 and GetCell4 each take the
 * relative-velocity entry at the selector's index i and return its Cell2, Cell3 or Cell4 field.
 */
using FCollector.DataStruct;
namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        private sealed partial class DepthCellSelector
        {
            internal float GetCell2(ADPInfo t)
            {
                return t.RelativeVelocityADD.Velocity[i].Cell2;
            }

            internal float GetCell3(ADPInfo t)
            {
                return t.RelativeVelocityADD.Velocity[i].Cell3;
            }

            internal float GetCell4(ADPInfo t)
            {
                return t.RelativeVelocityADD.Velocity[i].Cell4;
            }
        }
    }
}
