/*
 * Codes for the kinds of data a record can hold, numbered 0 to 3.
 */
namespace iPCollector.DataStruct
{
    public enum DataType
    {
         OriData = 0,//动态数据，输出瞬时船速和流速

         DepthData = 1,//剖面数据，输出某时间段内的均值向流速

         GNSSData = 2,

         PointData = 3//给指定网格内的流速
    }
}
