/*
 * Draws cross lines perpendicular to a plan polyline at a fixed spacing along every segment, each
 * reaching VerticlaLeftWidth to the left and VerticlaRightWidth to the right. Stations start at
 * each segment's first point, and the last polyline point gets an extra line built from the
 * reversed direction. Vertical supplies the two perpendicular points, and IsLeft decides which of
 * them is the left end.
 */
using System.Collections.Generic;
using System.Linq;
using Collector;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 垂直线
    /// </summary>
    public class VerticlaLine : PlanLineCls
    {
        private double verticalInterval;
        /// <summary>
        /// 垂直间隔
        /// </summary>
        public double VerticlaInterval
        {
            get
            {
                return verticalInterval;
            }
            set
            {
                if (value > 0)
                {
                    verticalInterval = value;
                }
            }
        }

        /// <summary>
        /// These are plain fields with no range check, unlike the interval.
        /// </summary>
        public double VerticlaLeftWidth;
        public double VerticlaRightWidth;



        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoVerticlalLine; }
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            bool trueValue = true;
            try
            {
                if (planStartLine.ToArray().Length < 2 || VerticlaInterval <= 0)
                {
                    return false;
                }
                result = new List<PointXY[]>();
                PointXY[] line;
                PointXY start;
                PointXY tmpL;
                PointXY tmpR;
                for (int i = 0; i < planStartLine.Count - 1; i++)
                {
                    double length = 0;
                    //第一个点
                    start = planStartLine[i];
                    // Distance is recomputed on each pass, and stations fall at 0, interval, twice
                    // the interval and so on, strictly before the segment end. A segment 25 long
                    // with interval 10 gets lines at 0, 10 and 20; its end point is left to the
                    // next segment's station 0 or to the final block.
                    while (length < Distance(planStartLine[i], planStartLine[i + 1]))
                    {
                        tmpL = default(PointXY);
                        tmpR = default(PointXY);
                        line = new PointXY[2];
                        // If Vertical returns false, the line keeps two default points and is
                        // still added.
                        if (Vertical(start, planStartLine[i + 1], this.VerticlaLeftWidth, ref tmpL, ref tmpR))
                        {
                            line[0] = this.IsLeft(start, planStartLine[i + 1], tmpL) ? tmpL : tmpR;
                            Vertical(start, planStartLine[i + 1], this.VerticlaRightWidth, ref tmpL, ref tmpR);
                            line[1] = this.IsLeft(start, planStartLine[i + 1], tmpL) ? tmpR : tmpL;
                        }
                        result.Add(line);

                        //下一个点
                        length += VerticlaInterval;
                        // If GapP fails, start does not move and the next line repeats the
                        // previous station.
                        if (GapP(planStartLine[i], planStartLine[i + 1], length, ref tmpL, ref tmpR))
                        {
                            start = tmpL;
                        }
                    }
                    //最后一个点
                    if (i + 1 == planStartLine.Count - 1)
                    {
                        tmpL = default(PointXY);
                        tmpR = default(PointXY);
                        line = new PointXY[2];
                        start = planStartLine[i + 1];
                        if (Vertical(start, planStartLine[i], this.VerticlaLeftWidth, ref tmpL, ref tmpR))
                        {
                            line[0] = this.IsLeft(start, planStartLine[i], tmpL) ? tmpR : tmpL;
                            Vertical(start, planStartLine[i], this.VerticlaRightWidth, ref tmpL, ref tmpR);
                            line[1] = this.IsLeft(start, planStartLine[i], tmpL) ? tmpL : tmpR;
                        }
                        result.Add(line);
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
