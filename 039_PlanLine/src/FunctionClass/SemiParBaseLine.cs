/*
 * Models a planned survey layout bounded by four control points: the start and end of a first
 * parallel line and of a last parallel line. ReCompute converts those points to plane coordinates
 * and hands them to SemiPlineCls, which builds the point arrays of the lines. It keeps the
 * midpoint of the second array as CenterCoord, converts every array back to latitude/longitude and
 * replaces the stored lines. MouseDownS tests a click against CenterCoord, and MouseMoveS then
 * adjusts numsCenterlLine while that press lasts. ParameterToStream and ReadParameter save and
 * restore the same three values in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Collector;
using System.IO;
using System.Drawing;

namespace PlanLine.FunctionClass
{
    public class SemiParBaseLine : SurveyLib.BaseLine
    {
        /// <summary>
        /// 半参考线部分
        /// </summary>    
        public PointXY CenterCoord;//中心点坐标
        /// <summary>
        /// Passed to SemiPlineCls as numsLinesBetween on each ReCompute; MouseMoveS keeps it at 1
        /// or more when decrementing.
        /// </summary>
        public int numsCenterlLine;//中心线间线路条数
        /// <summary>
        /// 控制点的坐标值
        /// </summary>
        public PointXY FirstLineStartCoord//第一条平行线的起点
        {
            get
            {
                // Each control-point getter returns a default PointXY when BaseLines is too short
                // to hold its index (0 to 3), so callers never get an index error.
                if (BaseLines.Length != 0)
                {
                    return BaseLines[0];
                }
                else return new PointXY();
            }
        }
        public PointXY FirstLineEndCoord//第一条平行线的终点
        {
            get
            {
                if (BaseLines.Length > 1)
                {
                   return BaseLines[1];
                }
                else
                    return new PointXY();
            }
        }
        public PointXY LastLineStartCoord//最后一条的平行线的起点
        {
            get
            {
                if (BaseLines.Length > 2)
                    return BaseLines[2];
                else
                    return new PointXY();
            }
        }
        public PointXY LastLineEndCoord//最后一条平行线的终点
        {
            get
            {
                if (BaseLines.Length > 3)
                    return BaseLines[3];
                else
                    return new PointXY();
            }
        }

        public override SurveyLib.LineRender UserRender
        {
            get
            {
                // When no renderer was assigned, a new SemiBaselineRender is built on every read;
                // it is not stored.
                if (base.UserRender == null)
                {
                    return new SemiBaselineRender(this);
                }
                else
                    return base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }        

        /// <summary>
        /// 重新计算基线线路，然后计算中心线线路
        /// </summary>
        public override void ReCompute()
        {
            List<PointXY[]> pointxyList = new List<PointXY[]>();
            List<SurveyLib.Line> lines = new List<SurveyLib.Line>();
            PointXY[] pointxy = BaseLines;
            long lineNum = 0;
            int lineId = 0;
            for (int j = 0; j < pointxy.Length; j++)
            {
                // Converts each control point in place from latitude/longitude to plane xy, so the
                // line generation and the center midpoint below work in planar units.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pointxy[j].dNorth, pointxy[j].dEast, ref pointxy[j].dNorth, ref pointxy[j].dEast);
            }
            SemiPlineCls plineCls = new SemiPlineCls() { numsLinesBetween = this.numsCenterlLine };
            plineCls.AddRange(pointxy);
            plineCls.ComulateLine(ref pointxyList);
            if (pointxyList.Count > 1)
            {
                // Takes the point halfway along the second generated line by mileage, for example
                // 50 for a line of length 100. CenterCoord therefore stays in plane xy, and
                // MouseDownS converts it back before drawing.
                this.CenterCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(pointxyList[1]) / 2d, pointxyList[1], ref lineId);
            }
            foreach (PointXY[] pt in pointxyList)
            {
                lineNum++;
                SurveyLib.Line ln = new SurveyLib.Line();
                // Lines are numbered from 1 in the order SemiPlineCls produced them, and each
                // point is converted back to latitude/longitude before it is stored.
                ln.lineType = SurveyLib.LineType.LineEnd;
                ln.LineNumber = lineNum;
                for (int i = 0; i < pt.Length; i++)
                {
                    PointXY coord = new PointXY();
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pt[i].dNorth, pt[i].dEast, ref coord.dNorth, ref coord.dEast);
                    ln.Add(coord);
                }
                lines.Add(ln);
            }
            // Clearing first makes each ReCompute replace the previous lines instead of appending
            // to them.
            ClearLines();
            AddLines(lines.ToArray());
        }
        /// <summary>
        /// 判断是否被选择
        /// </summary>
        /// <param name="pos">屏幕坐标</param>
        public override bool MouseDownS(System.Drawing.Point pos)
        {
            PointXY coordxy = new PointXY();
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(this.CenterCoord.dNorth, this.CenterCoord.dEast, ref coordxy.dNorth, ref coordxy.dEast);
            Point cntp = this.coordLayer.CoordToScreen(coordxy);
            // The hit box is 10 by 10 pixels centered on the screen position of CenterCoord, so a
            // click up to 5 pixels off in either axis selects the center.
            Rectangle rect = new Rectangle(cntp.X - 5, cntp.Y - 5, 10, 10);
            if (rect.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = SurveyLib.PressingType.SelectedCenter;
                return true;
            }
            else return base.MouseDownS(pos);
        }
        /// <summary>
        /// 鼠标移动线的时候计算是否符合地理要求
        /// </summary>
        /// <param name="pos">当前坐标</param>
        public override bool MouseMoveS(PointXY pos)
        {
            if (!args.IsPressing)
            {
                return false;
            }
            if (args.PressType == SurveyLib.PressingType.SelectedCenter)
            {
                // Uses the midpoints of the first line (BaseLines 0 and 1) and the last line
                // (BaseLines 2 and 3); maxDis is the distance between them.
                PointXY centerCoord = new PointXY((this.BaseLines[0].dNorth + this.BaseLines[1].dNorth) / 2, (this.BaseLines[0].dEast + this.BaseLines[1].dEast) / 2);
                PointXY start = new PointXY((this.BaseLines[2].dNorth + this.BaseLines[3].dNorth) / 2, (this.BaseLines[2].dEast + this.BaseLines[3].dEast) / 2);
                double maxDis = HCollector.DataSturct.HiMaxSys.CurrentCoord.Distance(centerCoord.dNorth, centerCoord.dEast, start.dNorth, start.dEast);
                double dis = FunctionOfLine.msDistancePointToSegment(pos, Lines[1].LinePoints[0], Lines[1].LinePoints[1]);
                // Dragging right of Lines[1] removes one line, down to a minimum of 1. Dragging
                // left of Lines[1] but right of Lines[0] adds one when dis lies between
                // maxDis*0.3/(n+1) and maxDis. For example, with maxDis 100 and n 2 the threshold
                // is 10, so dis 15 raises n to 3. Each move event changes n by at most one.
                if (!SurveyLib.CoordOperation.IsLeftBL(pos, Lines[1].LinePoints[0], Lines[1].LinePoints[1]))
                {
                    if (this.numsCenterlLine > 1)
                    {
                        this.numsCenterlLine--;
                    }
                }
                else if (!SurveyLib.CoordOperation.IsLeftBL(pos, Lines[0].LinePoints[0], Lines[0].LinePoints[1]))
                {
                    if (dis > maxDis * 0.3 / (this.numsCenterlLine + 1) && dis < maxDis)
                    {
                        this.numsCenterlLine++;
                    }
                }
            }
            return base.MouseMoveS(pos);
        }
        /// <summary>
        /// 转成字符
        /// </summary>
        public override byte[] ParameterToStream()
        {
            List<byte> byteList = new List<byte>();
            // Writes a 20-byte block: a 4-byte int followed by two 8-byte doubles. ReadParameter
            // must read them back in the same order.
            byteList.AddRange(BitConverter.GetBytes(this.numsCenterlLine));
            byteList.AddRange(BitConverter.GetBytes(this.CenterCoord.dNorth));
            byteList.AddRange(BitConverter.GetBytes(this.CenterCoord.dEast));
            return byteList.ToArray();
        }
        /// <summary>
        /// 读参数
        /// </summary>
        protected override void ReadParameter(BinaryReader br)
        {
            this.numsCenterlLine = br.ReadInt32();
            this.CenterCoord.dNorth = br.ReadDouble();
            this.CenterCoord.dEast = br.ReadDouble();
        }

        //判断是否选择，重新
        public override bool IsSelected(System.Drawing.Point pos, CoordinateLayer cord)
        {
            List<System.Drawing.Point> pointlist = new List<Point>();
            if (cord == null)
            {
                return false;
            }
            int i = 0;

            PointXY coordxy;
            // The order start, end, last end, last start walks the quadrilateral around its edge,
            // which is the point order IsInPolygon receives.
            PointXY[] buffer = new PointXY[] { FirstLineStartCoord, FirstLineEndCoord, LastLineEndCoord, LastLineStartCoord };
            for (; i < buffer.Length; i++)
            {
                coordxy = buffer[i];
                System.Drawing.Point point = cord.CoordToScreen(coordxy);
                pointlist.Add(point);
            }
            if (SurveyLib.CoordOperation.IsInPolygon(pos, pointlist.ToArray()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 新建一个窗口
        /// </summary>
        public override Form CreateLineForm()
        {
            return new SemiSetForm(this);
        }
        public SemiParBaseLine()
        {
            // The line count must be set before ReCompute, because ReCompute passes it to
            // SemiPlineCls.
            this.numsCenterlLine = 2;
            ReCompute();
        }
    }
}
