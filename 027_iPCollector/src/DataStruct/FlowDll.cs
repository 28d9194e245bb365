/*
 * Holds an empty internal type with only a parameterless constructor.
 */
namespace iPCollector.DataStruct
{
    internal class FlowDll
    {
        public FlowDll()
        {
        }
    }
}
