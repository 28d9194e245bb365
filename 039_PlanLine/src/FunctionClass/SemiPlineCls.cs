/*
 * Builds a set of lines between a main line and an intercept line from four input points: points 0
 * and 2 are the main line's ends, and points 1 and 3 are the intercept line's ends. The output
 * starts with segment 0-1, then numsLinesBetween segments joining evenly spaced points along both
 * lines, then segment 2-3. ComputeStartCoord locates each spaced point by walking a polyline's
 * cumulative length.
 */
using System;
using System.Collections.Generic;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 直线截距平行线
    /// </summary>
    public class SemiPlineCls : PlanLineCls
    {
        /// <summary>
        /// Number of intermediate lines; with 0 only the two end segments are produced.
        /// </summary>
        public int numsLinesBetween;//返回直线和截距线之间的平行线条数目
        #region IPlanLineOperation 成员
        /// <summary>
        /// 根据起始直线和截距计算出各个平行线
        /// </summary>
        /// <param name="result">计算坐标存储引用</param>
        /// <returns>成功返回true，失败返回false</returns>
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
           
            if (planStartLine.Count != 4)
            {
                return false;
            }

            try
            {
                int index = 0;
                PointXY[] firstLine = new PointXY[] { planStartLine[0], planStartLine[2] };
                double d1 = Distance(planStartLine[0], planStartLine[2]);//主线的长度
                double d2;
                PointXY[] secondLine;
                PointXY current_StartPoint, current_EndPoInt;
                // Segments are appended to the list passed in, which is not replaced here.
                result.Add(new PointXY[] { planStartLine[0], planStartLine[1] });
                d2 = Distance(planStartLine[1], planStartLine[3]);//截距线的长度
                secondLine = new PointXY[] { planStartLine[1], planStartLine[3] };
                // Each step i uses fraction (i+1)/(n+1) of each line's length; with n = 3 the
                // fractions are 1/4, 2/4 and 3/4, so both lines are split into four equal parts.
                for (int i = 0; i < this.numsLinesBetween; i++)
                {
                    current_StartPoint = ComputeStartCoord(d1 * (i + 1) / (this.numsLinesBetween + 1), firstLine, ref index);
                    current_EndPoInt = ComputeStartCoord(d2 * (i + 1) / (this.numsLinesBetween + 1),secondLine , ref index);
                    result.Add(new PointXY[] { current_StartPoint, current_EndPoInt });
                }
                result.Add(new PointXY[] { planStartLine[2], planStartLine[3] });
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        #region IPlanLineOperation 成员

        /// <summary>
        /// 返回直线及截距测设方法
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoSemiLine; }
        }

        #endregion
        /// <summary>
        /// 计算起算点的坐标
        /// </summary>
        /// <param name="startLength">起始点的坐标值</param>
        /// <param name="var">转折线点数组</param>
        /// <param name="index">所在转折线索引值</param>
        /// <returns>起算点</returns>
        public PointXY ComputeStartCoord(double startLength, PointXY[] var, ref int index)
        {
            PointXY startCoord = new PointXY();
            double subDist = 0;
            double sumDist = 0;
            double dx = 0;
            for (int i = 0; i < var.Length - 1; i++)
            {
                subDist = Math.Sqrt(Math.Pow(var[i].dNorth - var[i + 1].dNorth, 2) + Math.Pow(var[i].dEast - var[i + 1].dEast, 2));
                sumDist += subDist;

                if (sumDist > startLength)//起算点落在当前转折线上
                {
                    // Fraction of the way along the current segment: a first segment of length 10
                    // and startLength 2.5 give (2.5 - 10 + 10)/10 = 0.25.
                    dx = (startLength - sumDist + subDist) / subDist;
                    startCoord.dNorth = var[i].dNorth + (var[i + 1].dNorth - var[i].dNorth) * dx;
                    startCoord.dEast = var[i].dEast + (var[i + 1].dEast - var[i].dEast) * dx;
                    index = i;
                    break;
                }
            }
            // If startLength is not less than the total length, no segment matches and the default
            // PointXY is returned with index unchanged.
            return startCoord;
        }
    }
}
