/*
 * Marks a line item and adds nothing to the base position, colour and content.
 */
namespace iPCollector.DataStruct
{
    public class PrintData_Line:PrintBaseStruct
    {
    }
}
