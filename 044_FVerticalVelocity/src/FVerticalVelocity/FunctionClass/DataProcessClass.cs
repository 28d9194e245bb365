/*
 * Declares a class whose constructor and DataProcess method both have empty bodies.
 */
namespace FVerticalVelocity.FunctionClass
{
    using FCollector.DataStruct;

    public class DataProcessClass
    {
        public DataProcessClass()
        {
        }

        public void DataProcess(iFlowInfo[] infoList, int num)
        {
        }
    }
}
