/*
 * Builds a channel drawing around a plan polyline. It produces two outer offset lines at the
 * survey width, two inner offset lines at the channel width, a cross line at the start and at
 * every vertex, and hatching inside each segment's strip. Each segment's quadrilateral between the
 * outer lines is hatched by ComulateAreaLine, at an angle that Angle takes from the two points
 * Vertical returns for that segment. ChannelWidth is checked against ChannelSurveyWidth, so the
 * survey width must be set first.
 */
using System.Collections.Generic;
using System.Linq;

using Collector;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 渠道
    /// </summary>
    public class ChannelLine : PlanLineCls
    {
        /// <summary>
        /// 渠道宽度
        /// </summary>
        private double channelWidth;
        public double ChannelWidth
        {
            get
            {
                return channelWidth;
            }
            set
            {
                // The width must lie between 1 and the current survey width; since
                // channelSurveyWidth starts at 0, any width set before the survey width is
                // silently dropped.
                if (value >= 1 && value <= channelSurveyWidth)
                    channelWidth = value;
            }
        }
        /// <summary>
        /// 测量宽度
        /// </summary>
        private double channelSurveyWidth;
        public double ChannelSurveyWidth
        {
            get
            {
                return channelSurveyWidth;
            }
            set
            {
                if (value >= 1)
                    channelSurveyWidth = value;
            }
        }
        /// <summary>
        /// 斜线间隔
        /// </summary>
        private double channelInterval;
        public double ChannelInterval
        {
            get
            {
                return channelInterval;
            }
            set
            {
                if (value >= 1)
                    channelInterval = value;
            }
        }

        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoChannelLine; }
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            bool trueValue = true;
            try
            {
                // The list is cleared before the point-count check, so on failure the caller gets
                // an empty list rather than its old one.
                result = new List<PointXY[]>();

                if (planStartLine.ToArray().Length < 2)
                {
                    return false;
                }

                PointXY[] line;
                PointXY[] surveyLineLeft = new PointXY[0];
                PointXY[] paraLineLeft = new PointXY[0];
                PointXY[] paraLineRight = new PointXY[0];
                PointXY[] surveyLineRight = new PointXY[0];
                ComulateParaLine(planStartLine.ToArray(), this.channelSurveyWidth / 2, ref surveyLineLeft, ref surveyLineRight);
                ComulateParaLine(planStartLine.ToArray(), this.channelWidth / 2, ref paraLineLeft, ref paraLineRight);
                // Output order is outer left, inner left, inner right, outer right, then a cross
                // line joining the first points of the two outer lines.
                result.Add(surveyLineLeft);
                result.Add(paraLineLeft);
                result.Add(paraLineRight);
                result.Add(surveyLineRight);

                line = new PointXY[2];
                line[0] = surveyLineLeft[0];
                line[1] = surveyLineRight[0];
                result.Add(line);

                for (int i = 0; i < planStartLine.Count - 1; i++)
                {
                    // Corners go left i, left i+1, right i+1, right i so the outline runs around
                    // the strip; indexing i+1 relies on each offset line having as many points as
                    // planStartLine.
                    List<PointXY> tmpCoordArea = new List<PointXY>();
                    tmpCoordArea.Add(surveyLineLeft[i]);
                    tmpCoordArea.Add(surveyLineLeft[i + 1]);
                    tmpCoordArea.Add(surveyLineRight[i + 1]);
                    tmpCoordArea.Add(surveyLineRight[i]);
                    PointXY tmpL = default(PointXY);
                    PointXY tmpR = default(PointXY);
                    Vertical(planStartLine[i], planStartLine[i + 1], this.channelWidth / 2, ref tmpL, ref tmpR);
                    double xieJiao = Angle(tmpL, tmpR);

                    List<PointXY[]> tempList = new List<PointXY[]>();
                    // Its bool result is not checked, so a segment whose hatching fails still gets
                    // its closing cross line.
                    ComulateAreaLine(tmpCoordArea.ToArray(), xieJiao, channelInterval, ref tempList);

                    line = new PointXY[2];
                    line[0] = surveyLineLeft[i + 1];
                    line[1] = surveyLineRight[i + 1];
                    tempList.Add(line);
                    result.AddRange(tempList.ToArray());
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
