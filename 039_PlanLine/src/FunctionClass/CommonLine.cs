/*
 * Passes the plan's start points through unchanged as a single polyline, for the plain line layout
 * operation.
 */
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 线路放样
    /// </summary>
    public class CommonLine : PlanLineCls
    {
        #region IPlanLineOperation 成员

        /// <summary>
        /// 返回线路放样类型
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoPlanLine; }
        }
        /// <summary>
        /// 计算出具体的线路设计数据
        /// </summary>
        /// <param name="result">坐标引用指针</param>
        /// <returns>计算坐标过程中成功返回true,失败返回false</returns>
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            // At least two points are needed to form a line; with fewer, result is left untouched
            // and false is returned.
            if (planStartLine.Count > 1)
            {
                result = new List<PointXY[]>();

                // The whole point list becomes one array, so the caller gets exactly one polyline.
                result.Add(this.planStartLine.ToArray());
                return true;
            }
            return false;
        }
        #endregion
    }
}
