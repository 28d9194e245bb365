using System.Collections.Generic;
using System.Linq;
using DXFReader.DataStruct;
namespace DXFReader
{
    /// <summary>
    /// 多段线
    /// </summary>
   public partial class DXFPolyline : DXFLayer
    {
        /// <summary>
        /// 标识
        /// </summary>
        private int _flag;
       /// <summary>
        /// 顶点
       /// </summary>
       private List<DXFVertex> _vertexs;
       /// <summary>
       /// 平滑类型
       /// </summary>
       private int _smoothType;
       /// <summary>
       /// 标识
       /// </summary>
       public int Flag
       {
           set { _flag = value; }
           get { return _flag; }
       }
       /// <summary>
       /// 顶点数组
       /// </summary>
       public DXFVertex[] Vertexs 
       {
           // A fresh list is made before copying. If the value is null, AddRange throws and the
           // polyline is left with no vertices.
           set { _vertexs = new List<DXFVertex>(); _vertexs.AddRange(value); }
           // Each read returns a new copy, so resizing or replacing slots in it does not change
           // the polyline. Before the first set the list is null and this throws.
           get { return _vertexs.ToArray(); }
       }
       /// <summary>
       /// 平滑类型
       /// </summary>
       public int SmoothType
       {
           set { _smoothType = value; }
           get { return _smoothType; }
       }


    }
}
