
/*
 * Subclass of PrintBaseStruct that adds no members beyond an empty parameterless constructor.
 */
namespace FCollector.DataStruct
{
    public class PrintData_Line : PrintBaseStruct
    {
        public PrintData_Line()
        {
        }
    }
}
