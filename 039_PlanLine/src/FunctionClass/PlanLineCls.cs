/*
 * Turns a base line of nodes into working track lines for a plan, using (dNorth, dEast)
 * coordinates and bearings in degrees clockwise from north as Angle computes them.
 * ComulateParaLine offsets an open polyline to both sides by a fixed spacing and joins each inner
 * corner by intersecting the neighbouring offset segments. ComulateAreaLine fills a polygon with
 * parallel lines in three steps. comulateRect builds a padded square around the polygon,
 * comulateLine lays lines at the given bearing and spacing across that square anchored on
 * centerCoord, and comulateCutLine clips them to the polygon edges. The geometric helpers
 * Vertical, IsLeft, GapP, calcIntersectionPoint and IsIntersect serve both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Collector;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 成图线类
    /// </summary>
    public class PlanLineCls
    {
        /// <summary>
        /// Nodes of the base line in input order. AddRange and Add both replace the contents rather
        /// than append to them.
        /// </summary>
        protected List<PointXY> planStartLine = new List<PointXY>();
        /// <summary>
        /// Anchor for the area fill: comulateLine puts one fill line through this point and steps
        /// outward from it, so it must be set before ComulateAreaLine is called.
        /// </summary>
        public PointXY centerCoord;
        /// <summary>
        /// 底图线数组
        /// </summary>
        public PointXY[] PlanStartLine
        {
            // ToArray hands out a new array, so callers cannot resize or reorder the internal list
            // through it.
            get { return planStartLine.ToArray(); }
        }
        /// <summary>
        /// 成图线类型
        /// </summary>
        virtual public  DrawLineOperation LineType
        {
            // The base class reports DoNull; an override names the drawing operation it produces.
            get 
            {
                return DrawLineOperation.DoNull;
            }
        }
        /// <summary>
        /// The base version produces no lines and returns false, leaving result as passed in.
        /// </summary>
        virtual public bool ComulateLine(ref List<PointXY[]> result)
        {
            return false;
        }
        /// <summary>
        /// 按顺序添加底图线节点
        /// </summary>
        public void AddRange(PointXY[] pxy)
        {
            // Earlier nodes are dropped, so the list holds only this call's points.
            planStartLine.Clear();
            // The first point is always kept, and each later point only if it is more than 0.1
            // from the last kept point. For example, (0,0), (0,0.05), (0,1) keeps (0,0) and (0,1).
            for (int i = 0; i < pxy.Length; i++)
            {
                if (i == 0)
                {
                    planStartLine.Add(pxy[i]);

                }
                else if (Distance(planStartLine[planStartLine.Count - 1], pxy[i]) > 0.1)
                {
                    planStartLine.Add(pxy[i]);
                }
                
            }
        }
        /// <summary>
        /// Replaces the whole base line with this single node.
        /// </summary>
        public void Add(PointXY pxy)
        {
            planStartLine.Clear();
            planStartLine.Add(pxy);
        }
        /// <summary>
        /// 核心算法，分析两条平行线轨迹
        /// </summary>
        /// <param name="pts">底图线数组</param>
        /// <param name="interval">两线间隔</param>
        /// <param name="leftLine">左侧平行线数组</param>
        /// <param name="rightLine">右侧平行线数组</param>
        protected void ComulateParaLine(PointXY[] pts,double interval, ref PointXY[] leftLine, ref PointXY[] rightLine)
        {
            // Needs at least two nodes and a positive spacing, otherwise leftLine and rightLine
            // keep what the caller passed. On success each output has one node per input node.
            if (pts.Length < 2)
            {
                return;
            }
            if (interval <= 0)
            {
                return;
            }
            List<PointXY> lpts = new List<PointXY>();
            List<PointXY> rpts = new List<PointXY>();
            PointXY tempstart = new PointXY(), tempstart0 = new PointXY(), templast1 = new PointXY(), templast2 = new PointXY(), tempend1 = new PointXY(), tempend2 = new PointXY(), temppoint = new PointXY();
            int ll, ii;
            // The start node takes the two perpendicular offsets of the first segment, and IsLeft
            // sorts them. For a segment heading north from (0,0) to (10,0) with interval 2, the
            // offsets are (0,2) and (0,-2), and the western one, (0,-2), goes to the left line.
            if (Vertical(pts[0], pts[1], interval, ref tempstart, ref tempstart0))
            {
                if (IsLeft(pts[0], pts[1], tempstart))
                {
                    lpts.Add(tempstart);
                    rpts.Add(tempstart0);
                }
                else
                {
                    lpts.Add(tempstart0);
                    rpts.Add(tempstart);
                }
            }
            
            // Each inner node becomes the intersection of the incoming segment's offset with the
            // outgoing segment's offset on the same side. This keeps both outputs at interval from
            // every segment, even at sharp turns.
            for (ii = 1; ii < pts.Length - 1; ii++)
            {
                tempstart = new PointXY();
                tempstart0 = new PointXY();
                templast1 = new PointXY();
                templast2 = new PointXY();
                tempend1 = new PointXY();
                tempend2 = new PointXY();
                temppoint = new PointXY();
                //前一段在当前节点处的偏移点
                if (Vertical(pts[ii], pts[ii - 1], interval, ref tempstart, ref tempstart0) && IsLeft(pts[ii], pts[ii - 1], tempstart))
                {
                    // Vertical is called here with the segment reversed, so its sides are
                    // mirrored. The swap leaves the forward-left offset in tempstart and the right
                    // one in tempstart0.
                    temppoint = tempstart;
                    tempstart = tempstart0;
                    tempstart0 = temppoint;
                }
                //后一段在当前节点处的偏移点
                if (Vertical(pts[ii], pts[ii + 1], interval, ref templast1, ref templast2) && !IsLeft(pts[ii], pts[ii + 1], templast1))
                {
                    // The outgoing segment is taken forward, so the swap runs when templast1 is
                    // not on the left, leaving templast1 left and templast2 right.
                    temppoint = templast1;
                    templast1 = templast2;
                    templast2 = temppoint;
                }
                //后一段在下一节点处的偏移点
                if (Vertical(pts[ii + 1], pts[ii], interval, ref tempend1, ref tempend2) && IsLeft(pts[ii + 1], pts[ii], tempend1))
                {
                    // The segment is reversed again as in the incoming case, so tempend1 ends on
                    // the left and tempend2 on the right.
                    temppoint = tempend1;
                    tempend1 = tempend2;
                    tempend2 = temppoint;
                }

                temppoint = new PointXY();
                // Intersects the line from the previous left node through this node's incoming
                // offset with the outgoing left offset line. When both segments run straight on,
                // the lines are collinear and calcIntersectionPoint returns one of two coinciding
                // offsets of this node.
                calcIntersectionPoint(lpts[ii - 1], tempstart, templast1, tempend1, ref temppoint);
                lpts.Add(temppoint);
                temppoint = new PointXY();
                calcIntersectionPoint(rpts[ii - 1], tempstart0, templast2, tempend2, ref temppoint);
                rpts.Add(temppoint);
            }
            // The end node uses the last segment reversed, so IsLeft is read the other way round:
            // a tempstart left of the reversed segment belongs to the right line.
            ll = pts.Length;
            if (Vertical(pts[ll - 1], pts[ll - 2], interval, ref tempstart, ref tempstart0))
            {
                if (IsLeft(pts[ll - 1], pts[ll - 2], tempstart))
                {
                    lpts.Add(tempstart0);
                    rpts.Add(tempstart);
                }
                else
                {
                    lpts.Add(tempstart);
                    rpts.Add(tempstart0);
                }
            }
            
            leftLine = lpts.ToArray();
            rightLine = rpts.ToArray();
        }
        /// <summary>
        /// 计算面域成图轨迹线
        /// </summary>
        /// <param name="pl">区域底图线</param>
        /// <param name="angle">区域成图线角度</param>
        /// <param name="L">区域成图线间隔</param>
        /// <param name="result">返回结果</param>
        /// <returns></returns>
        protected bool ComulateAreaLine(PointXY[] pl,double angle, double L, ref List<PointXY[]> result)
        {
            // Any exception is shown in a message box and turned into a false return instead of
            // reaching the caller.
            try
            {
                //确定量大值
                PointXY[] rect = new PointXY[4];
                PointXY minp = new PointXY(), maxp = new PointXY();
                // Fails for fewer than three polygon nodes.
                if (!comulateRect(pl, ref minp, ref maxp))
                {
                    return false;
                }
                if (L <= 0)
                {
                    return false;
                }
                // Corners are south-west, south-east, north-east and north-west in that order.
                // comulateLine relies on index 3 being the north-west corner and index 2 the
                // north-east.
                rect[0] = minp;
                rect[2] = maxp;
                rect[1] = new PointXY(minp.dNorth, maxp.dEast);
                rect[3] = new PointXY(maxp.dNorth, minp.dEast);
                List<PointXY[]> relist = new List<PointXY[]>();
                // relist receives the uncut lines spanning the square. result is then rebuilt from
                // scratch, discarding what the caller passed.
                comulateLine(rect, pl, ref relist, angle, L);
                result = new List<PointXY[]>();
                comulateCutLine(pl, relist, ref result);
                // True only when at least one clipped piece lies inside the polygon.
                return result.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns the south-west and north-east corners of a square covering the polygon's
        /// bounding box, or false with fewer than three nodes.
        /// </summary>
        private bool comulateRect(PointXY[] pl, ref PointXY minp, ref PointXY maxp)
        {
            if (pl.Length < 3)
            {
                return false;
            }
            
            minp = pl[0];
            maxp = pl[0];
            for (int i = 0; i < pl.Length; i++)
            {
                minp.dNorth = Math.Min(minp.dNorth, pl[i].dNorth);
                minp.dEast = Math.Min(minp.dEast, pl[i].dEast);
                maxp.dNorth = Math.Max(maxp.dNorth, pl[i].dNorth);
                maxp.dEast = Math.Max(maxp.dEast, pl[i].dEast);
            }
            double ns = maxp.dNorth - minp.dNorth;
            double er = maxp.dEast - minp.dEast;

            // The box is made square with side equal to its longer extent, keeping the south-west
            // corner fixed. Nodes spanning north 0 to 10 and east 0 to 4 give a 10 by 10 square,
            // which the padding below turns into (-1,-1) to (11,11).
            maxp.dNorth = minp.dNorth + Math.Max(ns, er);
            maxp.dEast = minp.dEast + Math.Max(ns, er);
            // One unit of padding keeps the polygon's extreme nodes strictly inside the square, so
            // every fill line starts and ends outside the polygon.
            minp.dNorth--;
            minp.dEast--;
            maxp.dNorth++;
            maxp.dEast++;
            return true;
        }

        //核心算法，计算平行线
        private void comulateLine(PointXY[] rect, PointXY[] pl, ref List<PointXY[]> relist, double angle, double L)
        {
            // Bearings outside 0 to 360 produce no lines. Bearings above 180 are folded back by
            // 180, since a line at 200 degrees runs the same way as one at 20.
            if (angle < 0 || angle > 360)
            {
                return;
            }
            if (angle > 180)
            {
                angle -= 180;
            }
            // dangle in radians feeds the intercept sines and cosines, while m stays in degrees
            // until converted inline.
            double dangle = angle * Math.PI / 180;
            double addn = 0;
            double m = 0;
            // addn is the perpendicular offset of the line through centerCoord from a corner: the
            // north-west corner for bearings below 90, the north-east one from 90 to 180. Here it
            // projects the corner-to-centre vector onto the direction at bearing angle plus 90.
            if (angle >= 0 && angle < 90)
            {
                m = 90 + angle - Angle(rect[3], centerCoord);
                addn = Distance(rect[3], centerCoord) * Math.Cos(m / 180 * Math.PI);
            }
            else if (angle >= 90 && angle < 180)
            {
                // For 90 to 180, the projection uses the bearing from centerCoord to the
                // north-east corner and a sine.
                m = angle - Angle(centerCoord, rect[2]);
                addn = Distance(rect[2], centerCoord) * Math.Sin(m / 180 * Math.PI);
            }
            List<PointXY[]> temrelist = new List<PointXY[]>();
            double ml = 0;
            // At exactly 90 the lines run east-west across the square's full east range. Lines
            // from the centre northward are added and reversed so the northernmost comes first,
            // then lines south of the centre are appended, so relist runs north to south.
            if (angle == 90)
            {
                for (int k = 0; k * L < rect[3].dNorth - centerCoord.dNorth; k++)
                {
                    PointXY[] temphpl = new PointXY[2];
                    temphpl[0] = new PointXY(centerCoord.dNorth + k * L, rect[0].dEast);
                    temphpl[1] = new PointXY(centerCoord.dNorth + k * L, rect[1].dEast);
                    relist.Add(temphpl);
                }
                relist.Reverse();
                for (int k = 1; k * L < centerCoord.dNorth - rect[0].dNorth; k++)
                {
                    PointXY[] temphpl = new PointXY[2];
                    temphpl[0] = new PointXY(centerCoord.dNorth - k * L, rect[0].dEast);
                    temphpl[1] = new PointXY(centerCoord.dNorth - k * L, rect[1].dEast);
                    relist.Add(temphpl);
                }
            }
            else if (angle > 0 && angle < 90)
            {
                // The first loop walks offsets addn, addn-L, addn-2L… from the centre line back
                // toward the north-west corner while they stay positive. These lines go to
                // temrelist and are later put in front of relist.
                ml = addn;
                int k = 1;
                // The limit is the diagonal to the south-east corner times sin(135-angle), which
                // is that corner's perpendicular offset, so lines stop at the far side of the
                // square.
                while (ml < Distance(rect[3], rect[1]) * Math.Sin((135 - angle) * Math.PI / 180) && ml > 0)
                {
                    PointXY[] temphpl = new PointXY[2];
                    PointXY pointa = new PointXY();
                    PointXY pointb = new PointXY();
                    // Each line joins its intercepts with the west and north edges, measured from
                    // the north-west corner. An offset ml lies ml/sin(angle) down the west edge
                    // and ml/cos(angle) along the north edge; at 45 degrees and ml 10 both are
                    // about 14.14. Ends may fall outside the square and are clipped later.
                    if (GapP(rect[3], rect[0], ml / Math.Sin(dangle), ref pointa, ref pointb))
                    {
                        temphpl[0] = pointa;
                        GapP(rect[3], rect[2], ml / Math.Cos(dangle), ref pointa, ref pointb);
                        temphpl[1] = pointa;
                        temrelist.Add(temphpl);
                    }
                    ml = addn - k * L;
                    k++;
                }
                ml = 0;
                k = 1;
                // The second loop steps offsets addn+L, addn+2L… toward the far side. The check
                // runs on the offset of the line just added, so the last line may lie past the far
                // corner, where clipping leaves nothing of it.
                while (ml < Distance(rect[3], rect[1]) * Math.Sin((135 - angle) * Math.PI / 180))
                {
                    ml = addn + k * L;
                    PointXY[] temphpl = new PointXY[2];
                    PointXY pointa = new PointXY();
                    PointXY pointb = new PointXY();
                    if (GapP(rect[3], rect[0], ml / Math.Sin(dangle), ref pointa, ref pointb))
                    {
                        temphpl[0] = pointa;
                        GapP(rect[3], rect[2], ml / Math.Cos(dangle), ref pointa, ref pointb);
                        temphpl[1] = pointa;
                        relist.Add(temphpl);
                    }
                    k++;
                }
            }
            else if (angle == 0 || angle == 180)
            {
                // At 0 or 180 the lines run north-south across the square's north range.
                // East-of-centre lines are collected and reversed, west ones are appended, and the
                // whole list is reversed again, so relist runs west to east.
                for (int k = 0; k * L < rect[2].dEast - centerCoord.dEast; k++)
                {
                    PointXY[] temphpl = new PointXY[2];
                    temphpl[0] = new PointXY(rect[0].dNorth, centerCoord.dEast + k * L);
                    temphpl[1] = new PointXY(rect[2].dNorth, centerCoord.dEast + k * L);
                    relist.Add(temphpl);
                }
                relist.Reverse();
                for (int k = 1; k * L < centerCoord.dEast - rect[0].dEast; k++)
                {
                    PointXY[] temphpl = new PointXY[2];
                    temphpl[0] = new PointXY(rect[0].dNorth, centerCoord.dEast - k * L);
                    temphpl[1] = new PointXY(rect[2].dNorth, centerCoord.dEast - k * L);
                    relist.Add(temphpl);
                }
                relist.Reverse();
            }
            else if (angle > 90 && angle < 180)
            {
                // Mirrors the 0 to 90 case, anchored on the north-east corner. Intercepts run
                // along the east edge toward the south-east corner and the north edge toward the
                // north-west corner, using the angle's supplement, and the far limit comes from
                // the diagonal to the south-west corner.
                ml = addn;
                int k = 1;
                while (ml < Distance(rect[2], rect[0]) * Math.Sin((225 - angle) * Math.PI / 180) && ml > 0)
                {
                    PointXY[] temphpl = new PointXY[2];
                    PointXY pointa = new PointXY();
                    PointXY pointb = new PointXY();
                    if (GapP(rect[2], rect[1], ml / Math.Sin(Math.PI - dangle), ref pointa, ref pointb))
                    {
                        temphpl[0] = pointa;
                        GapP(rect[2], rect[3], ml / Math.Cos(Math.PI - dangle), ref pointa, ref pointb);
                        temphpl[1] = pointa;
                        temrelist.Add(temphpl);
                    }
                    ml = addn - k * L;
                    k++;
                }
                ml = 0;
                k = 1;
                while (ml < Distance(rect[2], rect[0]) * Math.Sin((225 - angle) * Math.PI / 180))
                {
                    ml = addn + k * L;
                    PointXY[] temphpl = new PointXY[2];
                    PointXY pointa = new PointXY();
                    PointXY pointb = new PointXY();
                    if (GapP(rect[2], rect[1], ml / Math.Sin(Math.PI - dangle), ref pointa, ref pointb))
                    {
                        temphpl[0] = pointa;
                        GapP(rect[2], rect[3], ml / Math.Cos(Math.PI - dangle), ref pointa, ref pointb);
                        temphpl[1] = pointa;
                        relist.Add(temphpl);
                    }
                    k++;
                }
            }
            //轨迹处理

            foreach (var plk in temrelist)
            {
                // Inserting each line at position 0 reverses temrelist. The final list therefore
                // starts at the line nearest the corner, passes the centre line, and continues
                // outward to the far side.
                relist.Insert(0, plk);
            }
        }

        //计算与地块区域相交线
        private void comulateCutLine(PointXY[] pl, List<PointXY[]> relist, ref List<PointXY[]> result)
        {
            // Each candidate line is tested against every polygon edge, including the closing edge
            // from the last node back to the first. A line with only one crossing, such as one
            // grazing a node, yields nothing.
            for (int i = 0; i < relist.Count; i++)
            {
                List<PointXY> plk = new List<PointXY>();
                for (int k = 0; k < pl.Length; k++)
                {
                    PointXY pt = new PointXY();
                    int j = k;
                    int m = (k == pl.Length - 1) ? 0 : (k + 1);
                    if (IsIntersect(relist[i][0], relist[i][1], pl[j], pl[m]))
                    {
                        calcIntersectionPoint(relist[i][0], relist[i][1], pl[j], pl[m], ref pt);
                        plk.Add(pt);
                    }
                }
                //添加轨迹线
                if (plk.Count == 2)
                {
                    // Two crossings mean the line enters and leaves once, so that chord is taken
                    // as it is.
                    PointXY[] tempk = new PointXY[2];
                    tempk = plk.ToArray();
                    result.Add(tempk);
                }
                else if (plk.Count > 2)
                {
                    //点列排序
                    PointXY[] tempPs = new PointXY[0];
                    // With more crossings, as on concave shapes, the points are ordered by
                    // distance from the line's start so that neighbours along the line pair up.
                    tempPs = sortPoint(plk.ToArray(), relist[i][0]);

                    //相邻点相连
                    for (int k = 0; k < tempPs.Length - 1; k++)
                    {
                        PointXY[] tempLine = new PointXY[2];
                        tempLine[0] = tempPs[k];
                        tempLine[1] = tempPs[k + 1];
                        // Pieces of 0.05 or less are skipped. This drops the zero-length pieces
                        // left when a line passes through a node and hits both adjacent edges at
                        // one spot.
                        if (Distance(tempLine[0], tempLine[1]) > 0.05)
                        {
                            PointXY temPt = new PointXY() { dNorth = (tempPs[k].dNorth + tempPs[k + 1].dNorth) / 2, dEast = (tempPs[k].dEast + tempPs[k + 1].dEast) / 2 };
                            // A piece between two consecutive crossings lies wholly inside or
                            // wholly outside the polygon, so its midpoint decides which.
                            if (AreaClip.PtInPolygon(temPt, pl))
                            {
                                result.Add(tempLine);
                            }

                        }
                    }
                }

            }
        }

        /// <summary>
        /// 计算区域节点到角点方向线的起始距离
        /// </summary>
        /// <param name="rect">外接矩形</param>
        /// <param name="pl">区域底图线</param>
        /// <param name="dangle">成图线角度（弧度）</param>
        /// <param name="lenth">起始距离</param>
        /// <returns></returns>
        private bool comulateStartLength(PointXY[] rect, PointXY[] pl, double dangle, out double lenth)
        {
            try
            {
                // Picks the north-west corner for bearings strictly between 0 and π/2 and the
                // north-east corner strictly between π/2 and π. Any other value, including exactly
                // 0, π/2 or π, returns false with lenth 0.
                int j = 3;
                double k, b, minLen, c;
                int index = 0;
                if (dangle > 0 && dangle < Math.PI / 2)
                {
                    j = 3;
                }
                else if (dangle > Math.PI/2 && dangle < Math.PI)
                {
                    j = 2;
                }
                else
                {
                    lenth = 0;
                    return false;
                }
                // E + kN + b = 0 with k = -tan(dangle) is E - Ej = tan(dangle)(N - Nj), the line
                // through the corner at that bearing. |E + kN + b| / sqrt(1 + k²) is then a node's
                // perpendicular distance from it.
                k = -Math.Tan(dangle);
                b = rect[j].dNorth * Math.Tan(dangle) - rect[j].dEast;
                if (pl.Length == 0)
                {
                    lenth = 0;
                    return false;
                }
                // Keeps the node closest to the corner's line, the earliest one on ties.
                minLen = Math.Abs(pl[0].dEast + pl[0].dNorth * k + b) / Math.Sqrt(1 + k * k);
                for (int i = 0; i < pl.Length; i++)
                {
                    double len = Math.Abs(pl[i].dEast + pl[i].dNorth * k + b) / Math.Sqrt(1 + k * k);
                    if (minLen > len)
                    {
                        minLen = len;
                        index = i;
                    }
                }
                // c rebuilds a line of the same bearing through that node. lenth is the corner's
                // distance from it, which equals the smallest node distance found.
                c = pl[index].dNorth * Math.Tan(dangle) - pl[index].dEast;
                lenth = Math.Abs(rect[j].dEast + rect[j].dNorth * k + c) / Math.Sqrt(1 + k * k);
                return true;
            }
            catch
            {
                lenth = 0;
                return false;
            }
        }

        /// <summary>
        /// 计算2D坐标垂线
        /// </summary>
        /// <param name="pointa"></param>
        /// <param name="pointb"></param>
        /// <param name="R"></param>
        /// <param name="pointc"></param>
        /// <param name="pointd"></param>
        /// <returns></returns>
        protected bool Vertical(PointXY pointa, PointXY pointb, double R, ref PointXY pointc, ref PointXY pointd)
        {
            try
            {
                // Gives the two points at distance R from pointa on the perpendicular to
                // pointa→pointb. On a north-up map pointc lies right of the direction and pointd
                // left; for (0,0)→(10,0) and R 2 they are (0,2) and (0,-2).
                pointc.dNorth = pointa.dNorth - (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
                pointd.dNorth = pointa.dNorth + (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);

                pointd.dEast = pointa.dEast - (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                pointc.dEast = pointa.dEast + (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 判断点相对向量方向
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="pb"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        protected bool IsLeft(PointXY pa, PointXY pb, PointXY pt)
        {
            //a(yb-ya)x+b(xa-xb)y+xbya-xayb = 0 
            double a = pb.dEast - pa.dEast;
            double b = pa.dNorth - pb.dNorth;
            double c = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
            // The expression is the negated cross product of pa→pb with pa→pt, so true means pt is
            // left of the direction on a north-up map, or exactly on the line. Heading north from
            // (0,0) to (10,0), (0,-2) gives 20 and (0,2) gives -20.
            if (a * pt.dNorth + b * pt.dEast + c < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 计算2维坐标线相交交点   pt1-pt2 与 pt3-pt4
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <param name="pt4"></param>
        /// <returns></returns>
        protected void calcIntersectionPoint(PointXY pt1, PointXY pt2, PointXY pt3, PointXY pt4, ref PointXY pt)
        {
            double a1 = pt1.dEast - pt2.dEast;
            double a2 = pt3.dEast - pt4.dEast;
            double b1 = pt2.dNorth - pt1.dNorth;
            double b2 = pt4.dNorth - pt3.dNorth;
            double c1 = pt1.dEast * pt2.dNorth - pt2.dEast * pt1.dNorth;
            double c2 = pt3.dEast * pt4.dNorth - pt4.dEast * pt3.dNorth;
            double t = a1 * b2 - a2 * b1;
            // t is the cross product of the two directions, so the lines count as parallel when
            // the sine of their angle is below 1e-6, as rounding leaves for collinear nodes. They
            // are collinear when pt3 lies within 0.05 of the first line (the piece size
            // comulateCutLine drops); otherwise pt is left unchanged.
            if (Math.Abs(t) > 1e-6 * Distance(pt1, pt2) * Distance(pt3, pt4))
            {
                // Solves a·N + b·E = c for both lines by Cramer's rule. The lines are unbounded,
                // so the point may lie outside either segment.
                pt.dNorth = (b2 * c1 - b1 * c2) / t;
                pt.dEast = (a1 * c2 - a2 * c1) / t;
                return;
            }
            if (Math.Abs(a1 * pt3.dNorth + b1 * pt3.dEast - c1) <= 0.05 * Distance(pt1, pt2))   //两线平行时判断是否共线
            {
                // pt3 is chosen when the first segment is longer, otherwise pt2.
                pt = Distance(pt1, pt2) > Distance(pt3, pt4) ? pt3 : pt2;
            }
        }
        /// <summary>
        /// 计算线段是否相交
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <param name="pt4"></param>
        /// <returns></returns>
        protected bool IsIntersect(PointXY pt1, PointXY pt2, PointXY pt3, PointXY pt4)
        {
            /////在x 方向的剔除
            if (!(Math.Max(pt1.dEast, pt2.dEast) >= Math.Min(pt3.dEast, pt4.dEast)))
            {
                return false;
            }
            else if (!(Math.Max(pt3.dEast, pt4.dEast) >= Math.Min(pt1.dEast, pt2.dEast)))
            {
                return false;
            }
            ///在y 方向的剔除
            if (!(Math.Max(pt1.dNorth, pt2.dNorth) >= Math.Min(pt3.dNorth, pt4.dNorth)))
            {
                return false;
            }
            else if (!(Math.Max(pt3.dNorth, pt4.dNorth) >= Math.Min(pt1.dNorth, pt2.dNorth)))
            {
                return false;
            }
            // After the bounding-box rejection, each segment's ends must lie on opposite sides of,
            // or on, the other segment's line. The test uses >= 0, so touching ends and shared
            // nodes count as intersecting.
            if (multiply(pt1, pt4, pt3) * multiply(pt4, pt2, pt3) >= 0 && multiply(pt3, pt2, pt1) * multiply(pt2, pt4, pt1) >= 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 计算点乘积
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="p0"></param>
        /// <returns></returns>
        protected double multiply(PointXY pt1, PointXY pt2, PointXY p0)
        {
            // Cross product of pt1-p0 and pt2-p0 in (N, E) order; its sign gives the turn
            // direction of p0, pt1, pt2, and it is zero when the three are in line.
            return ((pt1.dNorth - p0.dNorth) * (pt2.dEast - p0.dEast) - (pt2.dNorth - p0.dNorth) * (pt1.dEast - p0.dEast));
        }
        //排序
        protected PointXY[] sortPoint(PointXY[] temline, PointXY ps)
        {
            List<PointXY> pl = new List<PointXY>();
            List<PointXY> temPtList = new List<PointXY>();
            pl.AddRange(temline);
            // An empty input gives an empty array.
            if (temline.Length < 1)
            {
                return temPtList.ToArray();
            }
            PointXY minPt;
            // Selection sort by distance from ps: each pass removes the nearest remaining point,
            // so the result runs outward from ps, at O(n²) for n points.
            while (pl.Count > 1)
            {
                minPt = pl[0];
                for (int i = 0; i < pl.Count - 1; i++)
                {
                    if (Distance(ps, minPt) > Distance(ps, pl[i + 1]))
                    {
                        minPt = pl[i + 1];
                    }
                }
                pl.Remove(minPt);
                temPtList.Add(minPt);
            }
            // The one point left is the farthest and is appended without a comparison.
            temPtList.Add(pl[0]);
            return temPtList.ToArray();
        }

        protected bool GapP(PointXY pointa, PointXY pointb, double L, ref PointXY pointc, ref PointXY pointd)
        {
            try
            {
                PointXY tempc = new PointXY();
                PointXY tempd = new PointXY();
                // tempc steps L away from pointb and tempd steps L toward it, and pointc takes
                // whichever is nearer pointb. For positive L, pointc is therefore L along
                // pointa→pointb, even past pointb. For pointa (0,0), pointb (0,10) and L 4, pointc
                // is (0,4) and pointd (0,-4).
                tempc.dNorth = pointa.dNorth + (pointa.dNorth - pointb.dNorth) * L / Distance(pointa, pointb);
                tempc.dEast = pointa.dEast + (pointa.dEast - pointb.dEast) * L / Distance(pointa, pointb);
                tempd.dNorth = pointa.dNorth - (pointa.dNorth - pointb.dNorth) * L / Distance(pointa, pointb);
                tempd.dEast = pointa.dEast - (pointa.dEast - pointb.dEast) * L / Distance(pointa, pointb);
                pointc = Distance(tempc, pointb) > Distance(tempd, pointb) ? tempd : tempc;
                pointd = Distance(tempc, pointb) > Distance(tempd, pointb) ? tempc : tempd;
                return true;
            }
            catch
            {
                return false;
            }
        }


        //计算直线距离
        public double Distance(double xa, double ya, double xb, double yb)
        {
            // Plain Euclidean distance; the overload below passes north as x and east as y.
            return Math.Sqrt(Math.Pow((xa - xb), 2) + Math.Pow((ya - yb), 2));
        }
        public double Distance(PointXY pa, PointXY pb)
        {
            return Distance(pa.dNorth, pa.dEast, pb.dNorth, pb.dEast);
        }

        //创建多边形区域并判断点是否在其中
        public bool PtInPolygon(PointXY pd, PointXY[] pdsArray)
        {
            // Coordinates are cut to whole numbers before the test, so 2.9 becomes 2 and detail
            // below one unit is lost; north maps to X and east to Y.
            Point pd1 = new Point();
            pd1.X = (int)pd.dNorth;
            pd1.Y = (int)pd.dEast;
            List<Point> pdsList = new List<System.Drawing.Point>();
            for (int i = 0; i < pdsArray.Length; i++)
            {
                Point pd2 = new Point();
                pd2.X = (int)pdsArray[i].dNorth;
                pd2.Y = (int)pdsArray[i].dEast;
                pdsList.Add(pd2);
            }

            // Fewer than three nodes count as no area and give false. The path is disposed in
            // finally even if IsVisible throws.
            if (pdsList.Count >= 3)
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                try
                {
                    graphicsPath.AddPolygon(pdsList.ToArray());

                    return graphicsPath.IsVisible(pd1);
                }
                finally
                {
                    if (graphicsPath != null)
                        graphicsPath.Dispose();
                }
            }
            else
                return false;
        }
        protected double Angle(PointXY pa, PointXY pb)
        {
            try
            {
                // Bearing from pa to pb in degrees clockwise from north. acos of the north share
                // gives 0 to 180, and a westward pb mirrors it into 180 to 360; due east gives 90
                // and due west 270.
                double tem = Math.Acos((pb.dNorth - pa.dNorth) / Distance(pa, pb));
                if (pb.dEast - pa.dEast < 0)
                {
                    tem = 2 * Math.PI - tem;
                }
                return tem * 180 / Math.PI;
            }
            catch
            {
                return 0;
            }
        }
        private double AngleToRadian(double value)
        {
            return value * Math.PI / 180;
        }
        private double RadianToAngle(double value)
        {
            return value * 180 / Math.PI;
        }
         
    }
}
