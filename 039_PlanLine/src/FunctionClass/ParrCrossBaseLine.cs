/*
 * Extends a survey base line so it can carry two derived layouts at once: parallel lines offset to
 * both sides, and orthogonal (cross) lines at a fixed spacing. Each layout is confined to its own
 * mileage range along the base line. Parameters live in CrossPar and ParallPar. ReCompute rebuilds
 * everything from them: it trims a plane-coordinate copy of the base line to each range,
 * repositions the drag handles, adds the generated lines through AddLines, and puts range borders
 * and end lines into ExtraLine. MouseDownS hit-tests the handles and records which one was pressed
 * in args, and MouseMoveS turns pointer motion into new widths, spacings or start/end mileages for
 * ReCompute to use. Parameters and auxiliary lines are written in a fixed field order that the
 * matching read methods consume in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using SurveyLib;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using System.IO;

namespace PlanLine.FunctionClass
{
    ///平行和正交公共部分
    public class ParrCrossBaseLine : BaseLine
    {
        /// <summary>
        /// Cross-line settings: enable flag, start/end mileage, left/right widths, spacing, and the
        /// handle points tested by MouseDownS. The handle points are stored in plane x/y and
        /// converted to latitude/longitude only when hit-tested.
        /// </summary>
        public CrossLinePar CrossPar = new CrossLinePar();
        /// <summary>
        /// Parallel-line settings with separate left and right spacings besides the widths and
        /// range; its six handle points are likewise stored in plane x/y.
        /// </summary>
        public ParLinePar ParallPar = new ParLinePar();


        /// <summary>
        /// Auxiliary lines (range borders, closing verticals, the cross end line) built by
        /// ReCompute or loaded by ReadLinesData. They are kept apart from the base class's line set
        /// and serialized after it.
        /// </summary>
        private List<Line> ExtraLine = new List<Line>();
        /// <summary>
        /// Threshold below which a spacing counts as zero. ComputeParrLine emits no lines on a side
        /// whose spacing is smaller, and ReSetParrLineOperationCoord skips handle placement unless
        /// the left spacing exceeds it.
        /// </summary>
        private float zeroValue = 1.1920929e-07f;


        /// <summary>
        /// Returns a new array on each read, so callers cannot add to or remove from the internal
        /// list through it.
        /// </summary>
        public Line[] ExtraLines
        {
            get
            {
                return ExtraLine.ToArray();
            }
        }
        
        /// <summary>
        /// Applies one colour to both parameter sets, so parallel and cross lines share it; the
        /// base implementation is not called.
        /// </summary>
        public override void UpdateColor(int color)
        {
            CrossPar.LineColor = color;
            ParallPar.LineColor = color;
        }

        /// <summary>
        /// Sets the same drawing width on both parameter sets, again without calling the base
        /// implementation.
        /// </summary>
        public override void
            UpdateLineWidth(float width)
        {
            CrossPar.LineWidth = width;
            ParallPar.LineWidth = width;
        }

        public override LineRender UserRender
        {
            get
            {
                ///没有设置使用自动绘制的类
                if (base.UserRender == null)
                {
                    // With no renderer assigned, a new ParrCrossBaseLineRender is created on every
                    // read of this property; it is not cached.
                    return new ParrCrossBaseLineRender(this);
                }
                return base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }
        /// <summary>
        /// Each handle's plane coordinate is converted to latitude/longitude, then to a screen
        /// point, and the pointer is tested against a 10x10 pixel square around it. The first
        /// matching handle sets args.PressType and IsPressing and returns true. Parallel handles
        /// are tested before cross handles, so where they overlap the parallel one is taken. If
        /// nothing matches, the base class handles the press.
        /// </summary>
        public override bool MouseDownS(Point pos)
        {
            // The same three locals are overwritten for every handle in turn.
            Point pt = default(Point);
            Rectangle ptRec = default(Rectangle);
            PointXY screenPos = default(PointXY);
            if (ParallPar.Enable)
            {
                ///左宽度
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.leftWidthCoord.dNorth, ParallPar.leftWidthCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                // Rectangle.Contains includes the left/top edge but not the right/bottom one. For
                // a handle at (200,150), x values 195 to 204 and y values 145 to 154 hit.
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.RleftWidth;
                    args.IsPressing = true;
                    return true;
                }

                ///右宽度
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.rightWidthCoord.dNorth, ParallPar.rightWidthCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.RrightWidth;
                    args.IsPressing = true;
                    return true;
                }

                ///开始位置
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.StartCoord.dNorth, ParallPar.StartCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.StartPoint;
                    args.IsPressing = true;
                    return true;
                }
                ///结束位置
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.EndCoord.dNorth, ParallPar.EndCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.EndPoint;
                    args.IsPressing = true;
                    return true;
                }

                //左间距
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.leftIntervalCoord.dNorth, ParallPar.leftIntervalCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.RleftInterval;
                    args.IsPressing = true;
                    return true;
                }

                ///右间距
                HiMaxSys.CurrentCoord.xytoBL(ParallPar.rightIntervalCoord.dNorth, ParallPar.rightIntervalCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.RrigthInterval;
                    args.IsPressing = true;
                    return true;
                }
            }
            // Cross handles are reached only when no parallel handle matched. The cross start and
            // end use StartArrow and EndArrow, so MouseMoveS can tell them from the parallel
            // StartPoint and EndPoint.
            if (CrossPar.Enable)
            {
                ///开始位置
                HiMaxSys.CurrentCoord.xytoBL(CrossPar.StartCoord.dNorth, CrossPar.StartCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.StartArrow;
                    args.IsPressing = true;
                    return true;
                }

                ///间距
                HiMaxSys.CurrentCoord.xytoBL(CrossPar.IntervalCoord.dNorth, CrossPar.IntervalCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.Cinterval;
                    args.IsPressing = true;
                    return true;
                }

                ///结束位置
                HiMaxSys.CurrentCoord.xytoBL(CrossPar.EndCoord.dNorth, CrossPar.EndCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.EndArrow;
                    args.IsPressing = true;
                    return true;
                }

                ///左宽度
                HiMaxSys.CurrentCoord.xytoBL(CrossPar.leftWidthCoord.dNorth, CrossPar.leftWidthCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.CleftWidth;
                    args.IsPressing = true;
                    return true;
                }

                ///右宽度
                HiMaxSys.CurrentCoord.xytoBL(CrossPar.rightWidthCoord.dNorth, CrossPar.rightWidthCoord.dEast, ref screenPos.dNorth, ref screenPos.dEast);
                pt = coordLayer.CoordToScreen(screenPos);
                ptRec = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
                if (ptRec.Contains(pos))
                {
                    args.PressType = PressingType.CrightWidth;
                    args.IsPressing = true;
                    return true;
                }
            }

            return base.MouseDownS(pos);
        }

        /// <summary>
        /// Applies a drag to whatever MouseDownS recorded; pos is in latitude/longitude. Returns
        /// false when nothing is pressed or the pointer cannot be projected onto the line. Returns
        /// true after a node, start, end or interval change, and otherwise the base class result.
        /// </summary>
        public override bool MouseMoveS(PointXY pos)
        {
            // Without a prior successful press, moves are ignored.
            if (!args.IsPressing)
            {
                return false;
            }
            ///移动基线节点
            if (args.PressType == PressingType.Move)
            {
                // An index of -1 means no base node was picked, so the base class handles the
                // move.
                if (args.index == -1)
                {
                    return base.MouseMoveS(pos);
                }
                ///移动前的线路长度
                double dOldMileage = 0;
                // Total length before the node moves; compared with the length afterwards, it
                // gives how much the line grew or shrank.
                for (int i = 0; i < BaseLines.Length - 1; i++)
                {
                    dOldMileage += HiMaxSys.CurrentCoord.Distance(BaseLines[i].dNorth, BaseLines[i].dEast, BaseLines[i + 1].dNorth, BaseLines[i + 1].dEast);
                }
                // The node is moved between the two length sums, so the difference reflects only
                // this drag.
                SetIndexCoord(args.index, pos);
                ///移动后的线路长度
                double dNewMileage = 0;
                for (int i = 0; i < BaseLines.Length - 1; i++)
                {
                    dNewMileage += HiMaxSys.CurrentCoord.Distance(BaseLines[i].dNorth, BaseLines[i].dEast, BaseLines[i + 1].dNorth, BaseLines[i + 1].dEast);
                }
                if (ParallPar.Enable)
                {
                    // The length change is added to the range end so the end follows the line.
                    // Example: the line grows from 100 to 120 and end was 80, so end becomes 100.
                    ParallPar.end += dNewMileage - dOldMileage;
                    // If shrinking pushes end below start, start is pulled down to end. If start
                    // is then negative, both collapse to 0. Example: start 30, end 40, shrink by
                    // 50 gives end -10, start -10, then both 0.
                    if (ParallPar.end < ParallPar.start)
                    {
                        ParallPar.start = ParallPar.end;
                    }
                    ///小于0，限制到0线上
                    if (ParallPar.start < 0)
                    {
                        ParallPar.start = 0;
                        ParallPar.end = 0;
                    }
                }
                // The cross range is adjusted by the same rules and by the same length change.
                if (CrossPar.Enable)
                {
                    CrossPar.end += dNewMileage - dOldMileage;
                    if (CrossPar.end < CrossPar.start)
                    {
                        CrossPar.start = CrossPar.end;
                    }
                    ///小于0，限制到0线上
                    if (CrossPar.start < 0)
                    {
                        CrossPar.start = 0;
                        CrossPar.end = 0;
                    }
                }
                return true;
            }
            ///宽度与间距
            if (args.PressType == PressingType.RrigthInterval || args.PressType == PressingType.RleftInterval
                || args.PressType == PressingType.RleftWidth || args.PressType == PressingType.RrightWidth
                || args.PressType == PressingType.CleftWidth || args.PressType == PressingType.CrightWidth)
            {
                // For width and spacing drags, the new value is the pointer's distance to the
                // nearest base segment, provided the pointer is on the handle's side.
                double k = 0;
                double dLen = double.MaxValue;
                int multIndex = -1;
                bool bLeft = false;
                ///计算最接近的线段
                for (int i = 0; i < BaseLines.Length - 1; i++)
                {
                    // Only a strictly smaller distance replaces the current best, so on a tie the
                    // earlier segment wins; dLen ends as the smallest distance.
                    k = FunctionOfLine.msDistancePointToSegment(pos, BaseLines[i], BaseLines[i + 1]);
                    if (k < dLen)
                    {
                        dLen = k;
                        multIndex = i;
                    }
                }
                ///方位判断
                bLeft = CoordOperation.IsLeftBL(pos, BaseLines[multIndex], BaseLines[multIndex + 1]);
                // A left-side value takes dLen only when the pointer is left of the nearest
                // segment, and a right-side value only when it is right of it. Crossing to the
                // wrong side sets the value to 0.1. Example: dragging the parallel left-width
                // handle 12 m to the left gives leftWidth 12; dragging it across to the right
                // gives 0.1. The cross spacing is not handled here.
                switch (args.PressType)
                {
                    case PressingType.RleftWidth:
                        if (bLeft)
                        {
                            ParallPar.leftWidth = dLen;
                        }
                        else
                        {
                            ParallPar.leftWidth = 0.1;
                        }
                        break;
                    case PressingType.RrightWidth:
                        if (bLeft)
                        {
                            ParallPar.rightWidth = 0.1;
                        }
                        else
                        {
                            ParallPar.rightWidth = dLen;
                        }
                        break;
                    case PressingType.CleftWidth:
                        if (bLeft)
                        {
                            CrossPar.leftWidth = dLen;
                        }
                        else
                        {
                            CrossPar.leftWidth = 0.1;
                        }
                        break;
                    case PressingType.CrightWidth:
                        if (bLeft)
                        {
                            CrossPar.rightWidth = 0.1;
                        }
                        else
                        {
                            CrossPar.rightWidth = dLen;
                        }
                        break;
                    case PressingType.RleftInterval:
                        if (bLeft)
                        {
                            ParallPar.LeftInterval = dLen;
                        }
                        else
                        {
                            ParallPar.LeftInterval = 0.1;
                        }
                        break;
                    case PressingType.RrigthInterval:
                        if (bLeft)
                        {
                            ParallPar.RightInterval = 0.1;
                        }
                        else
                        {
                            ParallPar.RightInterval = dLen;
                        }
                        break;
                }
                // After the value is updated, the move is still passed to the base class and its
                // result is returned.
                return base.MouseMoveS(pos);
            }
            ///起终点与间距
            if (args.PressType == PressingType.Cinterval || args.PressType == PressingType.StartPoint
                || args.PressType == PressingType.EndPoint || args.PressType == PressingType.StartArrow
                || args.PressType == PressingType.EndArrow)
            {
                // Start, end and cross-interval drags work in plane coordinates, so each base node
                // is converted to x/y in place in points.
                PointXY[] points = BaseLines;
                for (int i = 0; i < points.Length; i++)
                {
                    HiMaxSys.CurrentCoord.BLtoxy(points[i].dNorth, points[i].dEast, ref points[i].dNorth, ref points[i].dEast);
                }
                PointXY currentPos = default(PointXY);
                bool bOutLine = false;
                int IndexNo = 0;
                // The pointer is converted the same way so it can be projected onto the plane
                // polyline.
                HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref currentPos.dNorth, ref currentPos.dEast);
                bool bValid = false;
                // FootPoint projects the pointer onto the polyline. Through its ref arguments it
                // reports whether the foot lies outside the line, the segment index, and whether
                // the result is valid. An invalid projection ends this step with false and no
                // change.
                PointXY footPos = CoordOperation.FootPoint(currentPos, points, ref bOutLine, ref IndexNo, ref bValid);
                if (!bValid)
                {
                    return false;
                }
                // dMileage is the distance along the polyline from its first node to the foot.
                double dMileage = CoordOperation.FootPointToStart(footPos, points, IndexNo);
                // The foot goes back to latitude/longitude because SetIndexCoord is given it
                // directly below.
                HiMaxSys.CurrentCoord.xytoBL(footPos.dNorth, footPos.dEast, ref footPos.dNorth, ref footPos.dEast);
                switch (args.PressType)
                {
                    case PressingType.StartPoint:
                        // A new start is accepted only while it stays below end; otherwise start
                        // is placed 0.01 before end. Example: end 50 with the pointer at mileage
                        // 60 gives start 49.99, so the range is never empty or inverted.
                        if (dMileage < ParallPar.end)
                        {
                            ParallPar.start = dMileage;
                            ///超出起点则延长基线
                            if (bOutLine)
                            {
                                // With the foot outside the line, both range ends are increased by
                                // the new start value. The first node is then moved to the foot
                                // and start becomes 0, so the range begins at the new first node.
                                // The cross end shifts too because both ranges measure mileage
                                // from the same first node.
                                ParallPar.end += ParallPar.start;
                                CrossPar.end += ParallPar.start;
                                SetIndexCoord(0, footPos);
                                ParallPar.start = 0;
                            }
                        }
                        else
                        {
                            ///超出范围，限制到范围线上
                            ParallPar.start = ParallPar.end - 0.01;
                        }
                        break;
                    case PressingType.EndPoint:
                        if (dMileage > ParallPar.start)
                        {
                            ParallPar.end = dMileage;
                            ///超出终点则延长基线
                            if (bOutLine && IndexNo == BaseLines.Length)
                            {
                                // Only a foot past the last segment (IndexNo equal to the node
                                // count) moves the last node out to it. Otherwise end stays on the
                                // existing line.
                                SetIndexCoord(BaseLines.Length - 1, footPos);
                            }
                        }
                        else
                        {
                            // Mirror of the start rule: an end at or before start is placed 0.01
                            // after start.
                            ParallPar.end = ParallPar.start + 0.01;
                        }
                        break;
                    case PressingType.StartArrow:
                        // Cross start and end follow the same rules against CrossPar. Extending at
                        // the start shifts both ranges' ends, as for the parallel start.
                        if (dMileage < CrossPar.end)
                        {
                            CrossPar.start = dMileage;
                            if (bOutLine)
                            {
                                ParallPar.end += CrossPar.start;
                                CrossPar.end += CrossPar.start;
                                SetIndexCoord(0, footPos);
                                CrossPar.start = 0;
                            }
                        }
                        else
                        {
                            CrossPar.start = CrossPar.end - 0.01;
                        }
                        break;
                    case PressingType.EndArrow:
                        if (dMileage > CrossPar.start)
                        {
                            CrossPar.end = dMileage;
                            if (bOutLine && IndexNo == BaseLines.Length)
                            {
                                SetIndexCoord(BaseLines.Length - 1, footPos);
                            }
                        }
                        else
                        {
                            CrossPar.end = CrossPar.start + 0.01;
                        }
                        break;
                    default:
                        break;
                }
                // The cross interval is the foot's mileage minus the straight plane distance from
                // the first base node to the cross start handle. Example: foot at 30 m and cross
                // start 10 m from the first node give interval 20. Results of zero or below leave
                // Interval unchanged.
                if (args.PressType == PressingType.Cinterval)
                {
                    dMileage -= CoordOperation.Distance(points[0], CrossPar.StartCoord);
                    if (dMileage > 0)
                    {
                        CrossPar.Interval = dMileage;
                    }
                }
                return true;
            }
            return base.MouseMoveS(pos);
        }
        
        /// <summary>
        /// 重新计算生成线
        /// </summary>
        private void ReComputeParralLine(ParalleLine parllLayout, VerticlaLine crossLayout)
        {
            // Parallel generation is skipped when lineType is 5. Otherwise the base line is
            // converted to plane x/y and trimmed to the ParallPar range. The handles, then the
            // parallel lines, then the borders and closing verticals are built from that trimmed
            // copy.
            if (this.lineType == 5) { return; }
            PointXY[] baseLine = CoordOperation.BLtoXY(this.BaseLines);
            CoordOperation.ComputeNewBaseCoord(ParallPar.start, ParallPar.end, ref baseLine);
            ReSetParrLineOperationCoord(baseLine);//重新计算左右宽度中点
            ComputeParrLine(parllLayout, baseLine);//创建平行线
            ComputeParrDotLine(parllLayout, crossLayout, baseLine);//创建范围线
        }

        /// <summary>
        /// 重新计算平行线范围线与首尾正交线
        /// </summary>
        /// <param name="parllLayout"></param>
        /// <param name="crossLayout"></param>
        /// <param name="baseLine"></param>
        private void ComputeParrDotLine(ParalleLine parllLayout, VerticlaLine crossLayout, PointXY[] baseLine)
        {
            // The range borders reuse the parallel layout with one line per side, offset by the
            // full left and right widths, so they mark the outer edges of the parallel area.
            List<PointXY[]> linesPoints = new List<PointXY[]>();
            List<Line> crossLines = new List<Line>();
            ///左右范围线
            parllLayout.ParalleLeftCount = 1;
            parllLayout.ParalleRightCount = 1;
            parllLayout.ParalleLeftInterval = ParallPar.leftWidth;
            parllLayout.ParalleRightInterval = ParallPar.rightWidth;
            parllLayout.AddRange(baseLine);
            parllLayout.ComulateLine(ref linesPoints);
            PointXY posBL;
            Line extraline;
            // Each border goes back to latitude/longitude and is stored as ParalleRange, the type
            // IsSelected collects for the parallel hit polygon.
            foreach (PointXY[] midPoint in linesPoints)
            {
                extraline = new Line();
                extraline.lineType = LineType.ParalleRange;
                for (int k = 0; k < midPoint.Length; k++)
                {
                    posBL = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(midPoint[k].dNorth, midPoint[k].dEast, ref posBL.dNorth, ref posBL.dEast);
                    extraline.Add(posBL);
                }
                crossLines.Add(extraline);
            }
            ExtraLine.AddRange(crossLines.ToArray());
            crossLines.Clear();

            ///首尾正交线
            crossLayout.AddRange(baseLine);
            // Setting the cross spacing to the full trimmed length spaces the generated verticals
            // one range-length apart, with widths matching the parallel area. Only the first and
            // last results are kept below.
            crossLayout.VerticlaInterval = CoordOperation.ComulateMileage(baseLine);
            crossLayout.VerticlaLeftWidth = ParallPar.leftWidth;
            crossLayout.VerticlaRightWidth = ParallPar.rightWidth;
            crossLayout.ComulateLine(ref linesPoints);
            Line dotline;
            PointXY[] points;
            for (int i = 0; i < linesPoints.Count; i++)
            {
                // When only one line is produced, indexes 0 and Count-1 are the same entry, so
                // that line is added once.
                if (i == 0 || i == linesPoints.Count - 1)
                {
                    points = linesPoints[i];
                    dotline = new Line();
                    dotline.lineType = LineType.Verticle;
                    for (int j = 0; j < points.Length; j++)
                    {
                        posBL = new PointXY();
                        HiMaxSys.CurrentCoord.xytoBL(points[j].dNorth, points[j].dEast, ref posBL.dNorth, ref posBL.dEast);
                        dotline.Add(posBL);
                    }
                    crossLines.Add(dotline);
                }
            }

            ExtraLine.AddRange(crossLines.ToArray());
            crossLines.Clear();
        }

        /// <summary>
        /// 重新计算生成平行线
        /// </summary>
        /// <param name="parllLayout"></param>
        /// <param name="baseLine"></param>
        private void ComputeParrLine(ParalleLine parllLayout, PointXY[] baseLine)
        {
            // Lines per side are the width divided by the spacing, truncated. Example: rightWidth
            // 10 with RightInterval 3 gives 3 lines. A spacing below zeroValue yields 0 lines for
            // that side.
            int nRightCount = (int)(ParallPar.rightWidth / ParallPar.RightInterval);
            if (ParallPar.RightInterval < zeroValue)
            {
                nRightCount = 0;
            }
            int nLineCount = (int)(ParallPar.leftWidth / ParallPar.LeftInterval);
            if (ParallPar.LeftInterval < zeroValue)
            {
                nLineCount = 0;
            }
            // Generated lines are counted from 1; the base line itself is number 0.
            long nLineIndex = 1;
            ///基线
            Line pBaseLine = new Line();
            // The trimmed base line goes back to latitude/longitude and is listed first, as a Path
            // line.
            pBaseLine.AddRange(CoordOperation.XYtoBL(baseLine));
            pBaseLine.lineType = LineType.Path;
            // Number 0 is reserved for the base line; generated lines start at 1.
            pBaseLine.LineNumber = 0;
            List<PointXY[]> linesPoints = new List<PointXY[]>();
            List<Line> parLines = new List<Line>();
            parLines.Add(pBaseLine);
            ///计算左右线
            parllLayout.ParalleRightCount = nRightCount;
            parllLayout.ParalleLeftCount = nLineCount;
            parllLayout.ParalleLeftInterval = ParallPar.LeftInterval;
            parllLayout.ParalleRightInterval = ParallPar.RightInterval;
            parllLayout.AddRange(baseLine);
            parllLayout.ComulateLine(ref linesPoints);

            Line pLine;
            PointXY pBL;
            foreach (PointXY[] pFunction in linesPoints)
            {
                pLine = new Line();
                // Line type alternates by position in the layout's output: odd positions become
                // ParalleLine, even ones Path.
                if (nLineIndex % 2 != 0)
                {
                    pLine.lineType = LineType.ParalleLine;
                }
                else
                {
                    pLine.lineType = LineType.Path;
                }
                // Integer division gives the number, so positions 1, 2, 3, 4, 5 are numbered 1, 2,
                // 2, 3, 3.
                pLine.LineNumber = nLineIndex / 2 + 1;
                for (int j = 0; j < pFunction.Length; j++)
                {
                    pBL = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(pFunction[j].dNorth, pFunction[j].dEast, ref pBL.dNorth, ref pBL.dEast);
                    pLine.Add(pBL);
                }
                nLineIndex++;
                parLines.Add(pLine);
            }

            ///按首点东坐标排序
            int nMax;
            Line pTemp;
            // Selection sort on the east coordinate of each line's first point, largest first.
            // Each pass finds the greatest dEast among the remaining lines and swaps it into
            // position i, so lines are ordered east to west whatever order the layout produced.
            // Every line must have at least one point.
            for (int i = 0; i < parLines.Count - 1; i++)
            {
                nMax = i;
                for (int k = i + 1; k < parLines.Count; k++)
                {
                    if (parLines[k].LinePoints[0].dEast > parLines[nMax].LinePoints[0].dEast)
                    {
                        nMax = k;
                    }
                }
                pTemp = parLines[nMax];
                parLines[nMax] = parLines[i];
                parLines[i] = pTemp;
            }
            // The sorted base and parallel lines join the base class's line set after any cross
            // lines added earlier in ReCompute.
            AddLines(parLines.ToArray());
            parLines.Clear();
        }

        /// <summary>
        /// 重新计算两侧边距与间距点的经纬度位置坐标
        /// </summary>
        /// <param name="baseLine"></param>
        private void ReSetParrLineOperationCoord(PointXY[] baseLine)
        {
            // pos receives a segment index from each ComputeStartCoord call and is otherwise
            // unused here.
            int pos = 0;
            PointXY[] pLeftLine = null;
            // The start and end handles move only when the trimmed line has at least two points.
            if (baseLine.Length > 1)
            {
                ParallPar.StartCoord = baseLine[0];
                ParallPar.EndCoord = baseLine[baseLine.Length - 1];
            }
            pLeftLine = null;
            if (ParallPar.LeftInterval > zeroValue)
            {
                ///修正左侧间隔
                CoordOperation.ComulateLeftParaLine(baseLine, ParallPar.LeftInterval, ref pLeftLine);
                ParallPar.leftIntervalCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
                ///修正右侧间隔
                CoordOperation.ComulateRightParaLine(baseLine, ParallPar.RightInterval, ref pLeftLine);
                ParallPar.rightIntervalCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
                ///修正右线
                CoordOperation.ComulateRightParaLine(baseLine, ParallPar.rightWidth, ref pLeftLine);
                ParallPar.rightWidthCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
                ///修正左线
                CoordOperation.ComulateLeftParaLine(baseLine, ParallPar.leftWidth, ref pLeftLine);
                ParallPar.leftWidthCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
            }
        }

        /// <summary>
        /// 重新计算两侧边距与间距点的经纬度位置坐标
        /// </summary>
        /// <param name="baseLine"></param>
        private void ReSetCrossLineOperationCoord(PointXY[] baseLine)
        {
            // The start and end handles take the trimmed line's end points. The interval handle is
            // placed CrossPar.Interval along the trimmed line, that far past the cross range
            // start. Each width handle sits at the midpoint of an offset copy and is left
            // unchanged when no offset line is produced.
            int pos = 0;
            PointXY[] pLeftLine = null;
            if (baseLine.Length > 1)
            {
                CrossPar.StartCoord = baseLine[0];
                CrossPar.EndCoord = baseLine[baseLine.Length - 1];
            }
            ///修正间距坐标
            CrossPar.IntervalCoord = CoordOperation.ComputeStartCoord(CrossPar.Interval, baseLine, ref pos);
            pLeftLine = null;
            ///修正左线
            CoordOperation.ComulateLeftParaLine(baseLine, CrossPar.leftWidth, ref pLeftLine);
            if (pLeftLine != null)
            {
                CrossPar.leftWidthCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
            }
            ///修正右线
            CoordOperation.ComulateRightParaLine(baseLine, CrossPar.rightWidth, ref pLeftLine);
            if (pLeftLine != null)
            {
                CrossPar.rightWidthCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(pLeftLine) / 2, pLeftLine, ref pos);
            }
        }

        /// <summary>
        /// 重新计算正交线
        /// </summary>
        /// <param name="parllLayout"></param>
        /// <param name="crossLayout"></param>
        private void ReComputeCrossLine(ParalleLine parllLayout, VerticlaLine crossLayout)
        {
            // Cross generation is skipped when lineType is 4. Otherwise it follows the same
            // trim-then-build sequence as the parallel side, using the CrossPar range.
            if (this.lineType == 4)
            {
                return;
            }
            PointXY[] baseLine = CoordOperation.BLtoXY(this.BaseLines);
            // After this call baseLine covers only CrossPar.start to CrossPar.end, so every handle
            // and line below is relative to that stretch.
            SurveyLib.CoordOperation.ComputeNewBaseCoord(CrossPar.start, CrossPar.end, ref baseLine);
            ReSetCrossLineOperationCoord(baseLine);
            ComputeCrossLine(crossLayout, baseLine);//创建正交线
            ComputeCrossDotLine(parllLayout, baseLine);//创建范围线
        }


        /// <summary>
        /// 创建正交线
        /// </summary>
        /// <param name="crossLayout"></param>
        /// <param name="baseLine"></param>
        private void ComputeCrossLine(VerticlaLine crossLayout, PointXY[] baseLine)
        {
            // Cross lines are numbered on from the current LineCount; i is incremented before use,
            // so the first line gets LineCount + 1.
            long i = LineCount;
            List<PointXY[]> linesPoints = new List<PointXY[]>();
            List<Line> dotlines = new List<Line>();
            crossLayout.VerticlaInterval = this.CrossPar.Interval;
            crossLayout.VerticlaRightWidth = this.CrossPar.rightWidth;
            crossLayout.VerticlaLeftWidth = this.CrossPar.leftWidth;
            crossLayout.AddRange(baseLine);
            // The vertical layout spaces lines at CrossPar.Interval along the trimmed line, each
            // spanning the cross left and right widths.
            crossLayout.ComulateLine(ref linesPoints);//生成线段
            foreach (PointXY[] posBL in linesPoints)
            {
                Line dotline = new Line();
                i++;
                ///按照垂直线计算
                dotline.LineNumber = i;
                // Cross lines carry LineType.None, unlike the typed border and end lines in
                // ExtraLine.
                dotline.lineType = LineType.None;
                for (int j = 0; j < posBL.Length; j++)
                {
                    var posBLxy = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(posBL[j].dNorth, posBL[j].dEast, ref posBLxy.dNorth, ref posBLxy.dEast);
                    dotline.Add(posBLxy);
                }
                dotlines.Add(dotline);
            }
            // When more than one cross line is produced, the last is dropped. ComputeCrossDotLine
            // separately adds a CrossEnd line at the end of the range.
            if (dotlines.Count > 1)
            {
                dotlines.RemoveAt(dotlines.Count - 1);
            }
            AddLines(dotlines.ToArray());
            dotlines.Clear();
        }

        /// <summary>
        /// 创建正交范围线
        /// </summary>
        /// <param name="parllLayout"></param>
        /// <param name="baseLine"></param>
        private void ComputeCrossDotLine(ParalleLine parllLayout, PointXY[] baseLine)
        {
            // Cross range borders are one parallel line per side at the cross widths, stored as
            // CrossRange for the cross hit polygon in IsSelected.
            List<PointXY[]> linesPoints = new List<PointXY[]>();
            List<Line> dotlines = new List<Line>();
            parllLayout.AddRange(baseLine);
            parllLayout.ParalleLeftCount = 1;
            parllLayout.ParalleLeftInterval = CrossPar.leftWidth;
            parllLayout.ParalleRightCount = 1;
            parllLayout.ParalleRightInterval = CrossPar.rightWidth;
            parllLayout.ComulateLine(ref linesPoints);

            ///左右范围线
            Line pLine;
            PointXY posBL;
            foreach (PointXY[] points in linesPoints)
            {
                pLine = new Line();
                pLine.lineType = LineType.CrossRange;
                for (int j = 0; j < points.Length; j++)
                {
                    posBL = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(points[j].dNorth, points[j].dEast, ref posBL.dNorth, ref posBL.dEast);
                    pLine.Add(posBL);
                }
                dotlines.Add(pLine);
            }

            ///终点正交线
            PointXY[] midPoint = null;
            // The end cross line is built from the last segment at the final node, so the trimmed
            // line needs at least two points here. It spans the cross left and right widths.
            CoordOperation.ComulateRightVerticalLine(baseLine[baseLine.Length - 2], baseLine[baseLine.Length - 1], this.CrossPar.leftWidth, this.CrossPar.rightWidth, ref midPoint);
            pLine = new Line();
            pLine.lineType = LineType.CrossEnd;
            pLine.AddRange(CoordOperation.XYtoBL(midPoint));
            dotlines.Add(pLine);
            ExtraLine.AddRange(dotlines.ToArray());
        }

        /// <summary>
        /// Rebuilds all generated lines from the current parameters.
        /// </summary>
        public override void
            ReCompute()
        {
            // One parallel and one vertical layout object are shared by both passes, and each pass
            // sets their counts, spacings and widths before use.
            ParalleLine pParellLayout = new ParalleLine();
            VerticlaLine pCrossLayout = new VerticlaLine();
            // ExtraLine is emptied so repeated calls do not pile up auxiliary lines.
            ClearLines();
            ///清空附加线集合
            ExtraLine.Clear();
            // Cross lines are built before parallel ones, which fixes the order of lines in both
            // the base set and ExtraLine.
            ReComputeCrossLine(pParellLayout, pCrossLayout);//创建正交线
            ReComputeParralLine(pParellLayout, pCrossLayout);//创建平行线
        }


        /// <summary>
        /// 读取参数表
        /// </summary>
        /// <param name="br"></param>
        protected override void ReadParameter(BinaryReader br)
        {
            // Field order must match ParameterToStream exactly: the cross block first, then the
            // parallel block, with each point written north then east.
            CrossPar.Enable = br.ReadBoolean();
            CrossPar.start = br.ReadDouble();
            CrossPar.end = br.ReadDouble();
            CrossPar.leftWidth = br.ReadDouble();
            CrossPar.rightWidth = br.ReadDouble();
            CrossPar.Interval = br.ReadDouble();
            CrossPar.StartCoord.dNorth = br.ReadDouble();
            CrossPar.StartCoord.dEast = br.ReadDouble();
            CrossPar.EndCoord.dNorth = br.ReadDouble();
            CrossPar.EndCoord.dEast = br.ReadDouble();
            CrossPar.IntervalCoord.dNorth = br.ReadDouble();
            CrossPar.IntervalCoord.dEast = br.ReadDouble();
            CrossPar.leftWidthCoord.dNorth = br.ReadDouble();
            CrossPar.leftWidthCoord.dEast = br.ReadDouble();
            CrossPar.rightWidthCoord.dNorth = br.ReadDouble();
            CrossPar.rightWidthCoord.dEast = br.ReadDouble();
            // LineWidth and LineColor are read only when version equals 5.
            if (version == 5)
            {
                CrossPar.LineWidth = br.ReadDouble();
                CrossPar.LineColor = br.ReadInt32();
            }

            // The parallel block starts right after the cross block, with no count or marker
            // between them.
            ParallPar.Enable = br.ReadBoolean();
            ParallPar.start = br.ReadDouble();
            ParallPar.end = br.ReadDouble();
            ParallPar.leftWidth = br.ReadDouble();
            ParallPar.rightWidth = br.ReadDouble();
            // Parallel spacing is stored right before left, the reverse of the width order above.
            ParallPar.RightInterval = br.ReadDouble();
            ParallPar.LeftInterval = br.ReadDouble();

            ParallPar.StartCoord.dNorth = br.ReadDouble();
            ParallPar.StartCoord.dEast = br.ReadDouble();
            ParallPar.EndCoord.dNorth = br.ReadDouble();
            ParallPar.EndCoord.dEast = br.ReadDouble();
            ParallPar.leftWidthCoord.dNorth = br.ReadDouble();
            ParallPar.leftWidthCoord.dEast = br.ReadDouble();

            ParallPar.rightWidthCoord.dNorth = br.ReadDouble();
            ParallPar.rightWidthCoord.dEast = br.ReadDouble();
            ParallPar.rightIntervalCoord.dNorth = br.ReadDouble();
            ParallPar.rightIntervalCoord.dEast = br.ReadDouble();
            ParallPar.leftIntervalCoord.dNorth = br.ReadDouble();
            ParallPar.leftIntervalCoord.dEast = br.ReadDouble();
            // As in the cross block, width and colour are read only when version equals 5.
            if (version == 5)
            {
                ParallPar.LineWidth = br.ReadDouble();
                ParallPar.LineColor = br.ReadInt32();
            }
        }

        /// <summary>
        /// 输出参数表
        /// </summary>
        /// <returns></returns>
        public override byte[] ParameterToStream()
        {
            // Writes the cross block, then the parallel block, in the order ReadParameter reads
            // them. Line width and colour close each block.
            List<byte> pList = new List<byte>();
            pList.AddRange(BitConverter.GetBytes(CrossPar.Enable));
            pList.AddRange(BitConverter.GetBytes(CrossPar.start));
            pList.AddRange(BitConverter.GetBytes(CrossPar.end));
            pList.AddRange(BitConverter.GetBytes(CrossPar.leftWidth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.rightWidth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.Interval));
            pList.AddRange(BitConverter.GetBytes(CrossPar.StartCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.StartCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(CrossPar.EndCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.EndCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(CrossPar.IntervalCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.IntervalCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(CrossPar.leftWidthCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.leftWidthCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(CrossPar.rightWidthCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.rightWidthCoord.dEast));
            // The width and colour are written unconditionally, after the handle coordinates.
            pList.AddRange(BitConverter.GetBytes(CrossPar.LineWidth));
            pList.AddRange(BitConverter.GetBytes(CrossPar.LineColor));

            pList.AddRange(BitConverter.GetBytes(ParallPar.Enable));
            pList.AddRange(BitConverter.GetBytes(ParallPar.start));
            pList.AddRange(BitConverter.GetBytes(ParallPar.end));
            pList.AddRange(BitConverter.GetBytes(ParallPar.leftWidth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.rightWidth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.RightInterval));
            pList.AddRange(BitConverter.GetBytes(ParallPar.LeftInterval));
            pList.AddRange(BitConverter.GetBytes(ParallPar.StartCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.StartCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.EndCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.EndCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.leftWidthCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.leftWidthCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.rightWidthCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.rightWidthCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.rightIntervalCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.rightIntervalCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.leftIntervalCoord.dNorth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.leftIntervalCoord.dEast));
            pList.AddRange(BitConverter.GetBytes(ParallPar.LineWidth));
            pList.AddRange(BitConverter.GetBytes(ParallPar.LineColor));
            return pList.ToArray();
        }


        /// <summary>
        /// Output is the base class's line data, then the auxiliary line count. Then, for each
        /// line, its type and point count as Int32, followed by north/east doubles for every point.
        /// </summary>
        public override byte[] LinesDataToStream(Boolean bBL)
        {
            List<byte> pList = new List<byte>();
            int i;
            double dNorth, dEast;
            // The snapshot taken here is the one iterated below.
            Line[] pLine = ExtraLines;
            Line pData;            
            ///输出图形信息
            pList.AddRange(base.LinesDataToStream(bBL));
            ///输出附加线信息
            pList.AddRange(BitConverter.GetBytes(ExtraLines.Length));
            ///输出附加线数据
            for (i = 0; i < pLine.Length; i++)
            {
                pData = pLine[i];
                //线类型
                pList.AddRange(BitConverter.GetBytes((int)pData.lineType));
                //线段长度
                pList.AddRange(BitConverter.GetBytes(pData.LinePoints.Length));
                for (int j = 0; j < pData.Count; j++)
                {
                    // With bBL true, points are written as stored in latitude/longitude; otherwise
                    // each is converted to plane x/y first.
                    if (bBL)
                    {
                        pList.AddRange(BitConverter.GetBytes(pData[j].dNorth));
                        pList.AddRange(BitConverter.GetBytes(pData[j].dEast));
                    }
                    else
                    {
                        dNorth = dEast = 0;
                        HiMaxSys.CurrentCoord.BLtoxy(pData[j].dNorth, pData[j].dEast, ref dNorth, ref dEast);
                        pList.AddRange(BitConverter.GetBytes(dNorth));
                        pList.AddRange(BitConverter.GetBytes(dEast));
                    }
                }
            }
            return pList.ToArray();
        }

        /// <summary>
        /// Reads what LinesDataToStream writes, after the base class has consumed its own part.
        /// Points stored as plane x/y (bBL false) are converted back to latitude/longitude.
        /// </summary>
        protected override void ReadLinesData(BinaryReader br, bool bBL)
        {
            int lineIndex, extraLineCount, nCount;
            double dNorth, dEast;
            Line pLine = null;
            PointXY pPos;
            ///基线线变换信息
            base.ReadLinesData(br, bBL);

            ///读取附加线的数量 
            extraLineCount = br.ReadInt32();
            //读取附加线
            for (lineIndex = 0; lineIndex < extraLineCount; lineIndex++)
            {
                ///读取附加线的信息
                pLine = new Line();
                pLine.lineType = (LineType)br.ReadInt32();
                // The point count decides how many north/east pairs follow for this line.
                nCount = br.ReadInt32();
                for (int j = 0; j < nCount; j++)
                {
                    pPos = default(PointXY);
                    if (bBL)
                    {
                        pPos.dNorth = br.ReadDouble();
                        pPos.dEast = br.ReadDouble();
                    }
                    else
                    {
                        dNorth = br.ReadDouble();
                        dEast = br.ReadDouble();
                        HiMaxSys.CurrentCoord.xytoBL(dNorth, dEast, ref pPos.dNorth, ref pPos.dEast);
                    }
                    pLine.Add(pPos);
                }
                // Lines are appended to ExtraLine without clearing it first.
                ExtraLine.Add(pLine);
            }
        }
        /// <summary>
        /// Selected when the click falls inside the cross or parallel range area, or within 5
        /// pixels of the base polyline. A null coordinate layer means not selected.
        /// </summary>
        public override bool IsSelected(Point pos, CoordinateLayer cord)
        {
            List<PointXY> plist;
            List<PointXY> parList;
            List<Point> linePoints;
            Rectangle rect;
            Point[] tmp;
            int i;
            if (cord == null) { return false; }

            ///收集范围线
            plist = new List<PointXY>();
            parList = new List<PointXY>();
            // The points of all borders of each kind are concatenated in ExtraLine order.
            for (i = 0; i < ExtraLines.Length; i++)
            {
                if (ExtraLines[i].lineType == LineType.CrossRange)
                {
                    plist.AddRange(ExtraLines[i].LinePoints);
                }
                else if (ExtraLines[i].lineType == LineType.ParalleRange)
                {
                    parList.AddRange(ExtraLines[i].LinePoints);
                }
            }
            linePoints = new List<Point>();

            ///正交线范围匹配
            if (CrossPar.Enable)
            {
                // The polygon walks the first half of the points forward and the second half
                // backward, so two equal-length borders joined end to end form a closed ring.
                // Example: two 3-point borders give 6 points, visited 0, 1, 2 then 5, 4, 3. With
                // an odd count the middle point falls in the backward half.
                for (i = 0; i < plist.Count / 2; i++)
                {
                    linePoints.Add(cord.CoordToScreen(plist[i]));
                }
                for (i = plist.Count - 1; i >= plist.Count / 2; i--)
                {
                    linePoints.Add(cord.CoordToScreen(plist[i]));
                }
                // A hit inside the cross area returns at once, so the parallel area is not tested.
                if (CoordOperation.IsInPolygon(pos, linePoints.ToArray()))
                {
                    return true;
                }
            }

            ///平行线范围匹配
            if (ParallPar.Enable)
            {
                // The screen point list is reused for the parallel polygon after clearing.
                linePoints.Clear();
                for (i = 0; i < parList.Count / 2; i++)
                {
                    linePoints.Add(cord.CoordToScreen(parList[i]));
                }
                for (i = parList.Count - 1; i >= parList.Count / 2; i--)
                {
                    linePoints.Add(cord.CoordToScreen(parList[i]));
                }
                if (CoordOperation.IsInPolygon(pos, linePoints.ToArray()))
                {
                    return true;
                }
            }

            //判断是否击中基础线
            rect = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
            // The base polyline in screen points is clipped to a 10x10 square around the click;
            // any remaining piece means the click is near the line.
            tmp = new Point[BaseLines.Length];
            for (i = 0; i < BaseLines.Length; i++)
            {
                tmp[i] = cord.CoordToScreen(BaseLines[i]);
            }
            return Collector.AreaClip.ClipPolyline(tmp, rect).Length > 0;
        }



        /// <summary>
        /// 创建线路参数设置窗体
        /// </summary>
        /// <returns></returns>
        public override Form CreateLineForm()
        {
            // Every lineType value returns the same CrossLineSetForm for this line.
            if (lineType == 5)
            {
                return new CrossLineSetForm(this);
            }
            else if (lineType == 4)
            {
                return new CrossLineSetForm(this);
            }
            else
            {
                return new CrossLineSetForm(this);
            }
        }
    }

}
