/*
 * Marks a polyline item and adds no members beyond the base record.
 */
namespace iPCollector.DataStruct
{
    public class PrintData_Polyline:PrintBaseStruct
    {
    }
}
