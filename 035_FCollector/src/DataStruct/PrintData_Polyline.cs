
/*
 * Subclass of PrintBaseStruct that adds no members beyond an empty parameterless constructor.
 */
namespace FCollector.DataStruct
{
    public class PrintData_Polyline : PrintBaseStruct
    {

        public PrintData_Polyline()
        {
        }
    }
}
