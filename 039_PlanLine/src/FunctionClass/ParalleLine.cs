/*
 * Draws a set number of offset copies of a plan polyline on each side, each side with its own
 * spacing: the k-th copy on a side sits k times that side's interval away. Each ComulateParaLine
 * call yields a left and a right offset for one distance, and only the side being counted is kept.
 * With both counts at zero the method returns true with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 平行线
    /// </summary>
    public class ParalleLine : PlanLineCls
    {
        private double paralleLeftInterval;
        /// <summary>
        /// 左侧间隔
        /// </summary>
        public double ParalleLeftInterval
        {
            get
            {
                return paralleLeftInterval;
            }
            set
            {
                // Values below 0.1 are ignored; because the field starts at 0, an interval that is
                // never set passes a distance of 0 for every copy on that side.
                if (value >= 0.1)
                    paralleLeftInterval = value;
            }
        }
        private double paralleRightInterval;
        /// <summary>
        /// 右侧间隔
        /// </summary>
        public double ParalleRightInterval
        {
            get
            {
                return paralleRightInterval;
            }
            set
            {
                if (value >= 0.1)
                    paralleRightInterval = value;
            }
        }
        private int paralleLeftCount;
        /// <summary>
        /// 左侧数
        /// </summary>
        public int ParalleLeftCount
        {
            get
            {
                return paralleLeftCount;
            }
            set
            {
                // Negative counts are ignored, and 0 means no lines on that side.
                if (value >= 0)
                    paralleLeftCount = value;
            }
        }
        private int paralleRightCount;
        /// <summary>
        /// 右侧数
        /// </summary>
        public int ParalleRightCount
        {
            get
            {
                return paralleRightCount;
            }
            set
            {
                if (value >= 0)
                    paralleRightCount = value;
            }
        }
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoParallelLine; }
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            bool trueValue = true;
            try
            {
                // This returns before result is replaced, so the caller's list is untouched when
                // there are fewer than two points.
                if (planStartLine.ToArray().Length < 2)
                {
                    return false;
                }
                result = new List<PointXY[]>();
                // Left and right lines are interleaved step by step: a left count of 2 with
                // interval 5 and a right count of 1 with interval 3 give left 5, right 3, left 10.
                int max = Math.Max(paralleRightCount, paralleLeftCount);
                for (int i = 0; i < max; i++)
                {
                    PointXY[] tmpLL = new PointXY[0];
                    PointXY[] tmpLR = new PointXY[0];
                    if (i < paralleLeftCount)
                    {
                        ComulateParaLine(planStartLine.ToArray(), (i + 1) * paralleLeftInterval, ref tmpLL, ref tmpLR);
                        result.Add(tmpLL);
                    }
                    if (i < paralleRightCount)
                    {
                        ComulateParaLine(planStartLine.ToArray(), (i + 1) * paralleRightInterval, ref tmpLL, ref tmpLR);
                        result.Add(tmpLR);
                    }
                }
            }
            catch
            {
                trueValue = false;
            }
            return trueValue;
        }
    }
}
