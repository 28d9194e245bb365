/*
 * Holds no data: the class has only an empty parameterless constructor.
 */
using FCollector.DataStruct;

namespace FVerticalVelocity.DataStruct
{
    /// <summary>
    /// 流量数据结构
    /// </summary>
    public class VelocityDataStruct
    {
        public VelocityDataStruct()
        {
        }
    }
}
