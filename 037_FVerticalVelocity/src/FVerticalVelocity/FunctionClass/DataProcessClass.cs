/*
 * DataProcess takes an iFlowInfo array and a count, and its empty body leaves both untouched.
 */
using FCollector.DataStruct;

namespace FVerticalVelocity.FunctionClass
{
    public class DataProcessClass
    {
        public void DataProcess(iFlowInfo[] infoList, int num)
        {

        }
    }
}
