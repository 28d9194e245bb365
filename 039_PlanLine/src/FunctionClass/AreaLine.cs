/*
 * Turns the plan points, read as a closed outline, into hatch segments by handing them to the base
 * ComulateAreaLine along with a normalized angle and a non-negative spacing.
 */
using System.Collections.Generic;
using System.Linq;
using Collector;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 斜线
    /// </summary> 
    public class AreaLine : PlanLineCls
    {
        private double areaAngle;
        /// <summary>
        /// 斜线角度
        /// </summary>
        public double AreaAngle
        {
            get
            {
                return areaAngle;
            }
            set
            {
                double aa;
                if (value < 180)
                {
                    if (value >= 0)
                    {
                        areaAngle = value;
                        return;
                    }
                }
                // Out-of-range input keeps the fractional part of value/180, multiplied by 180:
                // 200 gives 20 and 540 gives 0, while a negative result such as -30 is lifted by
                // 180 to 150.
                aa = value / 180;
                aa = aa - (int)aa;
                aa = aa * 180;
                while (aa < 0)
                {
                    aa += 180;
                }
                areaAngle = aa;
            }
        }
        private double areaInterval;
        /// <summary>
        /// 斜线间隔
        /// </summary>
        public double AreaInterval
        {
            get
            {
                return areaInterval;
            }
            set
            {
                // Negative values are ignored and the old interval stays; zero is accepted.
                if (value >= 0)
                    areaInterval = value;
            }
        }
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoAreaLine;}
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            bool trueValue = true;
            try
            {
                // Fewer than three points cannot bound an area, and returning here leaves the
                // caller's list as it was passed in.
                if (planStartLine.ToArray().Length < 3)
                {
                    return false;
                }
                result = new List<PointXY[]>();
                trueValue = ComulateAreaLine(planStartLine.ToArray(), areaAngle, areaInterval, ref result);
            }
            catch
            {
                // When false comes from an exception, result may already hold a partial list.
                trueValue = false;
            }
            return trueValue;
        }
    }

}
