/*
 * Generates and edits a hatch fill for a polygonal area: the outline's base points are projected
 * to plane coordinates, handed to AreaLine with the angle, spacing and centre point, and the
 * resulting parallel lines are converted back and stored as this object's Lines. ReCompute also
 * finds the line holding the centre point and places two drag handles from it, one for spacing and
 * one for angle. MouseDownS hit-tests those handles and the centre point to pick a press type, and
 * MouseMoveS then edits Angle, ParlineInternal or the positions according to that type. The handle
 * coordinates are kept in plane xy and converted with xytoBL before drawing or hit-testing. The
 * parameters and handle coordinates round-trip through a fixed binary layout.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Collector;
using HCollector;
using SurveyLib;
using System.Windows.Forms;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 面积装饰基线
    /// 以中心点所在的线段为基准,按用户设定的角度与间隔生成面积填充线
    /// </summary>
    public class AreaBaseLine : BaseLine
    {
        #region 变量

        /// <summary>
        /// 中心点索引
        /// </summary>
        public int center = -1;

        /// <summary>
        /// 中心点坐标
        /// </summary>
        public PointXY CenterPointCoord;

        /// <summary>
        /// 对应一段的角度
        /// </summary>
        public double Angle = 30;

        /// <summary>
        /// 平行间隔坐标
        /// </summary>
        public PointXY ParlineInternalCoord;

        /// <summary>
        /// 平行间隔
        /// </summary>
        public double ParlineInternal = 8;

        /// <summary>
        /// 平行角度坐标
        /// </summary>
        public PointXY ParlineAngleCoord;

        /// <summary>
        /// 绘制器
        /// </summary>
        public override LineRender UserRender
        {
            // When no renderer has been assigned, a new AreaBaseLineRender is built on every read
            // rather than stored in the base property.
            get { return base.UserRender == null ? new AreaBaseLineRender(this) : base.UserRender; }
            set { base.UserRender = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override bool MouseDownS(Point pos)
        {
            // Each handle is converted from plane xy to display coordinates and tested with a
            // 10×10 pixel box centred on it; the tests run in a fixed order (angle, centre,
            // spacing), so where boxes overlap the earlier handle wins.
            base.MouseDownS(pos);
            PointXY Pxy = new PointXY();
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParlineAngleCoord.dNorth, ParlineAngleCoord.dEast, ref Pxy.dNorth, ref Pxy.dEast);
            Point Pos = coordLayer.CoordToScreen(Pxy);
            Rectangle r1 = new Rectangle(Pos.X - 5, Pos.Y - 5, 10, 10);
            if (r1.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.ParlineAngle;
                return true;
            }
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CenterPointCoord.dNorth, CenterPointCoord.dEast, ref Pxy.dNorth, ref Pxy.dEast);
            Pos = coordLayer.CoordToScreen(Pxy);
            r1 = new Rectangle(Pos.X - 5, Pos.Y - 5, 10, 10);
            if (r1.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.MoveCenter;
                return true;
            }
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParlineInternalCoord.dNorth, ParlineInternalCoord.dEast, ref Pxy.dNorth, ref Pxy.dEast);
            Pos = coordLayer.CoordToScreen(Pxy);
            r1 = new Rectangle(Pos.X - 5, Pos.Y - 5, 10, 10);
            // The spacing handle is only placed by ReCompute after a centre line was found, so it
            // is ignored while center is -1.
            if (r1.Contains(pos) && center >= 0)
            {
                args.IsPressing = true;
                args.PressType = PressingType.ParlineInternal;
                return true;
            }
            return false;
        }

        #region+public override bool MouseMoveS(PointXY pos) 鼠标在我选中状态下的移动 +
        /// <summary>
        /// 鼠标在我选中状态下的移动
        /// </summary>
        /// <param name="pos">当前鼠标的坐标</param>
        public override bool MouseMoveS(PointXY pos)
        {
            // Returns true for any press type once a press is active, even for types with no case
            // below.
            if (args.IsPressing == false) { return false; }

            PointXY e = new PointXY();
            switch (args.PressType)
            {
                case PressingType.ParlineAngle://调整平行线夹角 改变Angle值
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CenterPointCoord.dNorth, CenterPointCoord.dEast, ref e.dNorth, ref e.dEast);
                    // The centre is converted to the same coordinate form as the mouse position so
                    // the azimuth from centre to cursor becomes the new hatch angle.
                    Angle = HCollector.DataSturct.HiMaxSys.CurrentCoord.Azimuth(e.dNorth, e.dEast, pos.dNorth, pos.dEast);
                    break;
                case PressingType.MoveCenter://移动中心点
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref CenterPointCoord.dNorth, ref CenterPointCoord.dEast);
                    break;
                case PressingType.ParlineInternal://调整平行线间隔
                    Line[] lines = Lines;
                    // Guards against a stale center index after Lines was rebuilt and against a
                    // line with fewer than two points before reading its first segment.
                    if (center >= 0 && center < lines.Length && lines[center].LinePoints.Length > 1)
                    {
                        double s = FunctionOfLine.msDistancePointToSegment(pos, lines[center].LinePoints[0], lines[center].LinePoints[1]);
                        // The new spacing is the cursor's distance to the centre line's first
                        // segment, and it is kept only while the cursor stays inside the area
                        // outline.
                        if (IsSelected(coordLayer.CoordToScreen(pos), coordLayer))
                        {
                            ParlineInternal = s;
                        }
                    }
                    break;
                case PressingType.MoveAll:
                    PointXY o = new PointXY();
                    // The centre and spacing handle are shifted by the drag delta measured in
                    // plane xy, while the base points below are shifted by the delta in the
                    // mouse's own coordinates.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref e.dNorth, ref e.dEast);
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(args.PrePressCoord.dNorth, args.PrePressCoord.dEast, ref o.dNorth, ref o.dEast);
                    double dNorth = e.dNorth - o.dNorth;
                    double dEast = e.dEast - o.dEast;
                    CenterPointCoord.dEast += dEast;
                    CenterPointCoord.dNorth += dNorth;
                    ParlineInternalCoord.dEast += dEast;
                    ParlineInternalCoord.dNorth += dNorth;

                    PointXY[] points = BaseLines;
                    dNorth = pos.dNorth - args.PrePressCoord.dNorth;
                    dEast = pos.dEast - args.PrePressCoord.dEast;
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i].dNorth += dNorth;
                        points[i].dEast += dEast;
                    }
                    // Storing the current position makes each move event apply only the increment
                    // since the previous one.
                    args.PrePressCoord = pos;
                    AddBasePoints(points);
                    break;
                case PressingType.MoveIndex:
                    SetIndexCoord(args.index, pos);
                    break;
            }
            return true;
        }
        #endregion

        #region+public override void ReCompute() 重新计算线 +  
        /// <summary>
        /// 重新计算线
        /// </summary>
        public override void ReCompute()
        {
            // Lushu receives the hatch lines in plane xy; LshuLine holds the same lines converted
            // back for display.
            List<PointXY[]> Lushu = new List<PointXY[]>();
            List<Line> LshuLine = new List<Line>();
            PointXY[] scd = BaseLines;
            for (int i = 0; i < scd.Length; i++)
            {
                // The base points are converted in place to plane xy, since AreaLine works in
                // plane coordinates.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(scd[i].dNorth, scd[i].dEast, ref scd[i].dNorth, ref scd[i].dEast);
            }

            AreaLine areaLine = new AreaLine();
            areaLine.AddRange(scd);
            areaLine.AreaAngle = Angle;
            areaLine.AreaInterval = ParlineInternal;
            areaLine.centerCoord = CenterPointCoord;
            areaLine.ComulateLine(ref Lushu);

            long linenum = 0;
            foreach (PointXY[] line in Lushu)
            {
                linenum++;
                Line curl = new Line();
                curl.lineType = LineType.DefaultLine;
                // Line numbers run from 1 in the order AreaLine produced the lines.
                curl.LineNumber = linenum;
                for (int i = 0; i < line.Length; i++)
                {
                    PointXY Pos = new PointXY();
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(line[i].dNorth, line[i].dEast, ref Pos.dNorth, ref Pos.dEast);
                    curl.Add(Pos);
                }
                LshuLine.Add(curl);
            }
            ClearLines();
            AddLines(LshuLine.ToArray());//添加线，给到类中的Lines

            //查找中心点所在的线
            center = -1;
            // Searches from the last line back, so when the centre lies on more than one line the
            // highest index is chosen; only each line's first segment is tested.
            for (int j = Lushu.Count - 1; j >= 0; j--)
            {
                if (CoordOperation.IsInLine(CenterPointCoord, Lushu[j][0], Lushu[j][1]))
                {
                    center = j;
                    break;
                }
            }
            // With no centre line found, both handle coordinates keep their previous values.
            if (center < 0) { return; }

            int ceindex = 0;
            if (center >= 1)
            {
                // The spacing handle sits halfway along the neighbouring hatch line: the previous
                // one if it exists, otherwise the next; with a single line it is left unchanged.
                ParlineInternalCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(Lushu[center - 1]) / 2, Lushu[center - 1], ref ceindex);
            }
            else if (center == 0 && Lushu.Count > 1)
            {
                ParlineInternalCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(Lushu[center + 1]) / 2, Lushu[center + 1], ref ceindex);
            }

            double dist;
            if (Math.Abs(CoordOperation.Angle(Lushu[center][0], Lushu[center][1]) - Angle) < 0.1)
            {
                dist = CoordOperation.ComulateMileage(Lushu[center]) * 1.2;
            }
            else
            {
                dist = CoordOperation.ComulateMileage(Lushu[center]) * -0.2;
            }
            ParlineAngleCoord = CoordOperation.ComputeStartCoord(dist, Lushu[center], ref ceindex);
        }

        #endregion

        #region 二进制文件化

        /// <summary>
        /// 转化为二进制数据
        /// </summary>
        /// <returns></returns>
        public override byte[] ParameterToStream()
        {
            List<byte> Bytes = new List<byte>();
            // Layout is one Int32 followed by eight doubles, 68 bytes in all; ReadParameter must
            // read the fields in exactly this order.
            Bytes.AddRange(BitConverter.GetBytes(center));
            Bytes.AddRange(BitConverter.GetBytes(Angle));
            Bytes.AddRange(BitConverter.GetBytes(ParlineInternal));

            Bytes.AddRange(BitConverter.GetBytes(CenterPointCoord.dNorth));
            Bytes.AddRange(BitConverter.GetBytes(CenterPointCoord.dEast));
            Bytes.AddRange(BitConverter.GetBytes(ParlineInternalCoord.dNorth));
            Bytes.AddRange(BitConverter.GetBytes(ParlineInternalCoord.dEast));
            Bytes.AddRange(BitConverter.GetBytes(ParlineAngleCoord.dNorth));
            Bytes.AddRange(BitConverter.GetBytes(ParlineAngleCoord.dEast));

            return Bytes.ToArray();
        }

        /// <summary>
        /// 读取二进制数据
        /// </summary>
        /// <param name="br"></param>
        protected override void ReadParameter(System.IO.BinaryReader br)
        {
            // Restores the fields written by ParameterToStream in the same order; the hatch lines
            // themselves are not read here and come from ReCompute.
            center = br.ReadInt32();
            Angle = br.ReadDouble();
            ParlineInternal = br.ReadDouble();
            CenterPointCoord.dNorth = br.ReadDouble();
            CenterPointCoord.dEast = br.ReadDouble();
            ParlineInternalCoord.dNorth = br.ReadDouble();
            ParlineInternalCoord.dEast = br.ReadDouble();
            ParlineAngleCoord.dNorth = br.ReadDouble();
            ParlineAngleCoord.dEast = br.ReadDouble();
        }

        #endregion

        #region+public override bool IsSelected(Point pos, CoordinateLayer cord) 获取当前鼠标所在的我 +
        /// <summary>
        /// 获取当前鼠标所在的我
        /// </summary>
        /// <param name="pos">鼠标所在屏幕坐标</param>
        /// <returns></returns>
        public override bool IsSelected(Point pos, CoordinateLayer cord)
        {
            // Without a coordinate layer there is no way to project to the screen, so nothing can
            // be hit.
            if (cord == null)
                return false;
            List<Point> psp = new List<Point>();
            Point op;
            for (int i = 0; i < BaseLines.Length; i++)
            {
                op = cord.CoordToScreen(BaseLines[i]);
                psp.Add(op);
            }
            // The hit test uses the outline formed by the base points in screen pixels, so a click
            // anywhere inside the area selects it, not only on a hatch line.
            return SurveyLib.CoordOperation.IsInPolygon(pos, psp.ToArray());
        }
        #endregion

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        public override Form CreateLineForm()
        {
            // Opens the settings dialog bound to this instance, so edits made there change this
            // object directly.
            return new AreaSetForm(this);
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// Field initialisers give the defaults: angle 30, spacing 8, no centre line.
        /// </summary>
        public AreaBaseLine()
        {
        }
        #endregion
    }
}
