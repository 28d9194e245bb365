/*
 * Models an annular sector (a ring slice between two radii and two angles) that is filled with
 * lines and edited by dragging handle points on screen. Geometry is held in plane coordinates
 * (dNorth/dEast); ReComputeLine produces the lines and converts their points to geographic
 * coordinates through HiMaxSys.CurrentCoord, then ResetOperationCoord places the six handles from
 * the current angles and radii. MouseDownS picks which handle is pressed, MouseMoveS changes the
 * matching parameter, and ReCompute must run afterwards to rebuild lines and handles.
 * ParameterToStream and ReadParameter persist the same seventeen doubles in the same order.
 */
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Collector;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using SurveyLib;



namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 扇面
    /// </summary>
    public class SectorBaseLine : BaseLine
    {
        /// <summary>
        /// 起始角
        /// </summary>
        public double StartAngle;
        /// <summary>
        /// 结束角
        /// </summary>
        public double EndAngle = 90.0;
        /// <summary>
        /// 内径
        /// </summary>
        public double InnerRadius = 5.0;
        /// <summary>
        /// 外径
        /// </summary>
        public double OutterRadius = 8.0;
        //中心点坐标
        public PointXY CenterCoord;
        //开始点坐标
        public PointXY LeftCoord;
        //结束点坐标
        public PointXY RightCoord;

        /// <summary>
        /// Handle positions in plane coordinates, set by ResetOperationCoord: the interval handle
        /// sits at StartAngle + IntervalAngle, the two radius handles on the angle bisector at
        /// InnerRadius and OutterRadius.
        /// </summary>
        public PointXY  IntervalCoord;
        public PointXY InnerRidusCoord;
        public PointXY  OutteRidusrCoord;

        /// <summary>
        /// 布线间隔角度
        /// </summary>
        public double IntervalAngle = 10.0;

        /// <summary>
        /// 线渲染参数
        /// </summary>
        public override LineRender UserRender
        {
            get
            {
                // No render is stored here, so each get without a user render builds a fresh
                // SectorBaseLineRender for this line.
                if (base.UserRender == null)
                    return new SectorBaseLineRender(this);
                else
                    return base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }

        /// <summary>
        /// Writes seventeen doubles, 136 bytes in the platform's byte order; ReadParameter reads
        /// them back in exactly this order, so any change here must be mirrored there.
        /// </summary>
        public override byte[] ParameterToStream()
        {
            List<byte> bs = new List<byte>();
            bs.AddRange(BitConverter.GetBytes(StartAngle));
            bs.AddRange(BitConverter.GetBytes(EndAngle));
            bs.AddRange(BitConverter.GetBytes(IntervalAngle));
            bs.AddRange(BitConverter.GetBytes(InnerRadius));
            bs.AddRange(BitConverter.GetBytes(OutterRadius));
             bs.AddRange(BitConverter.GetBytes(LeftCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(LeftCoord.dEast));
            bs.AddRange(BitConverter.GetBytes(RightCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(RightCoord.dEast));
            bs.AddRange(BitConverter.GetBytes(CenterCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(CenterCoord.dEast));

            bs.AddRange(BitConverter.GetBytes(IntervalCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(IntervalCoord.dEast));
            bs.AddRange(BitConverter.GetBytes(InnerRidusCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(InnerRidusCoord.dEast));
            bs.AddRange(BitConverter.GetBytes(OutteRidusrCoord.dNorth));
            bs.AddRange(BitConverter.GetBytes(OutteRidusrCoord.dEast));

            return bs.ToArray();
        }

        /// <summary>
        /// Must consume the same sequence ParameterToStream writes: five scalars, then Left, Right,
        /// Center, Interval, inner and outer handle points, each as north then east.
        /// </summary>
        protected override void ReadParameter(BinaryReader br)
        {
            this.StartAngle = br.ReadDouble();
            EndAngle = br.ReadDouble();
            IntervalAngle = br.ReadDouble();
            InnerRadius = br.ReadDouble();
            OutterRadius = br.ReadDouble();
               this.LeftCoord.dNorth = br.ReadDouble();
            LeftCoord.dEast = br.ReadDouble();
            RightCoord.dNorth = br.ReadDouble();
            RightCoord.dEast = br.ReadDouble();
            CenterCoord.dNorth = br.ReadDouble();
            CenterCoord.dEast = br.ReadDouble();

              IntervalCoord.dNorth= br.ReadDouble();
            IntervalCoord.dEast= br.ReadDouble();
            InnerRidusCoord.dNorth = br.ReadDouble();
            InnerRidusCoord.dEast = br.ReadDouble();
            OutteRidusrCoord.dNorth = br.ReadDouble();
            OutteRidusrCoord.dEast = br.ReadDouble();
        }

        public override bool MouseDownS(System.Drawing.Point pos)
        {
            base.MouseDownS(pos);
            PointXY A = new PointXY();
            System.Drawing.Point point;
            Rectangle rectangle;

            // Handles are in plane coordinates, so each is converted to geographic coordinates
            // before CoordToScreen, and a 10 by 10 pixel box is tested around it.
            HiMaxSys.CurrentCoord.xytoBL(this.InnerRidusCoord.dNorth, this.InnerRidusCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            // Checks run inner radius, outer radius, interval, start, end, then center, and the
            // first hit wins, so overlapping handles resolve in this order.
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorInnerRadius;
                return true;
            }

            HiMaxSys.CurrentCoord.xytoBL(this.OutteRidusrCoord.dNorth, this.OutteRidusrCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorOuterRadius;
                return true;
            }

            HiMaxSys.CurrentCoord.xytoBL(this.IntervalCoord.dNorth, this.IntervalCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorInterval;
                return true;
            }

            HiMaxSys.CurrentCoord.xytoBL(this.LeftCoord.dNorth, this.LeftCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorStartAngle;
                return true;
            }

            HiMaxSys.CurrentCoord.xytoBL(this.RightCoord.dNorth, this.RightCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorEndAngle;
                return true;
            }

            HiMaxSys.CurrentCoord.xytoBL(this.CenterCoord.dNorth, this.CenterCoord.dEast, ref A.dNorth, ref A.dEast);
            point = this.coordLayer.CoordToScreen(A);
            rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
            if (rectangle.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SectorCenter;
                if (this.coordLayer != null)
                {
                    // The press position is recorded so MouseMoveS can move the center by the
                    // offset from this point.
                    args.PrePressCoord = this.coordLayer.ScreenToCoord(pos);
                }
                return true;
            }
            return true;
        }

        public override bool MouseMoveS(PointXY pos)
        {
            if (!this.args.IsPressing)
            {
                return false;
            }
            PointXY point = new PointXY();
            // The pointer arrives in geographic coordinates and is converted to plane coordinates
            // so distances and angles match CenterCoord.
            HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref point.dNorth, ref point.dEast);

            if (this.args.PressType == PressingType.SectorInnerRadius)
            {
                double radius = Math.Sqrt(Math.Pow(point.dNorth - this.CenterCoord.dNorth, 2.0) + Math.Pow(point.dEast - this.CenterCoord.dEast, 2.0));
                // The dragged inner radius is accepted only while it does not exceed the outer
                // radius; otherwise the old value stays.
                if (radius <= this.OutterRadius)
                {
                    this.InnerRadius = radius;
                }
            }
            else if (this.args.PressType == PressingType.SectorOuterRadius)
            {
                double radius = Math.Sqrt(Math.Pow(point.dNorth - this.CenterCoord.dNorth, 2.0) + Math.Pow(point.dEast - this.CenterCoord.dEast, 2.0));
                // Likewise the outer radius is kept no smaller than the inner radius.
                if (radius >= this.InnerRadius)
                {
                    this.OutterRadius = radius;
                }
            }
            else if (this.args.PressType == PressingType.SectorInterval)
            {
                // The interval is the pointer's angle measured from the start angle, wrapped into
                // 0 to 360; for example start 350 and pointer at 10 gives -340, then 20.
                this.IntervalAngle = CoordOperation.Angle(this.CenterCoord, point) - this.StartAngle;
                if (this.IntervalAngle < 0.0)
                {
                    this.IntervalAngle += 360.0;
                }
            }
            else if (this.args.PressType == PressingType.SectorEndAngle)
            {
                this.EndAngle = CoordOperation.Angle(this.CenterCoord, point);
            }
            else if (this.args.PressType == PressingType.SectorStartAngle)
            {
                this.StartAngle = CoordOperation.Angle(this.CenterCoord, point);
            }
            else if (this.args.PressType == PressingType.Move || this.args.PressType == PressingType.SectorCenter)
            {
                // The center moves by the plane-coordinate offset between the previous and current
                // pointer positions; storing pos as the new previous point makes each move
                // incremental.
                PointXY prePoint = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(this.args.PrePressCoord.dNorth, this.args.PrePressCoord.dEast, ref prePoint.dNorth, ref prePoint.dEast);
                double offsetNorth = point.dNorth - prePoint.dNorth;
                double offsetEast = point.dEast - prePoint.dEast;
                this.CenterCoord.dEast += offsetEast;
                this.CenterCoord.dNorth += offsetNorth;
                this.args.PrePressCoord = pos;
            }
            return true;
        }

        /// <summary>
        /// 重匹布线图
        /// </summary>
        public override void ReCompute()
        {
            // Lines are rebuilt from the parameters first, then the handles are placed from those
            // same parameters.
            this.ClearLines();
            this.ReComputeLine();
            this.ResetOperationCoord();
        }

        private void ReComputeLine()
        {
            List<PointXY[]> list = new List<PointXY[]>();
            List<Line> lines = new List<Line>();
            // SectorLine receives the angles, radii, interval and center, and ComulateLine fills
            // the list with one point array per line in plane coordinates.
            SectorLine sectorLine = new SectorLine();
            sectorLine.SectorStartAngle = this.StartAngle;
            sectorLine.SectorEndAngle = this.EndAngle;
            sectorLine.SectorInnerR = this.InnerRadius;
            sectorLine.SectorOutR = this.OutterRadius;
            sectorLine.SectorInterval = this.IntervalAngle;
            sectorLine.Add(this.CenterCoord);
            sectorLine.ComulateLine(ref list);

            long lineNumber = 0L;
            foreach (PointXY[] points in list)
            {
                // Lines are numbered from 1 in the order ComulateLine returned them.
                lineNumber++;
                Line line = new Line();
                line.lineType = LineType.Sector;
                line.LineNumber = lineNumber;
                line.addNum = lineNumber;
                for (int pointIndex = 0; pointIndex < points.Length; pointIndex++)
                {
                    PointXY yy = new PointXY();
                    // Each point is converted from plane to geographic coordinates before being
                    // stored in the line.
                    HiMaxSys.CurrentCoord.xytoBL(points[pointIndex].dNorth, points[pointIndex].dEast, ref yy.dNorth, ref yy.dEast);
                    line.Add(yy);
                }
                lines.Add(line);
            }
            this.AddLines(lines.ToArray());

            // The base points are the first two points of the first line and the second and first
            // points of the last line, in that order; this indexing needs at least one line of at
            // least two points.
            this.BasePointClear();
            this.AddBasePoint(lines[0].LinePoints[0]);
            this.AddBasePoint(lines[0].LinePoints[1]);
            this.AddBasePoint(lines[lines.Count - 1].LinePoints[1]);
            this.AddBasePoint(lines[lines.Count - 1].LinePoints[0]);
        }

        /// <summary>
        /// 重算操作坐标
        /// </summary>
        private void ResetOperationCoord()
        {
            double midAngle;
            // Angles follow the convention used below, sine for east and cosine for north, so 0
            // points north and 90 points east.
            if (this.EndAngle > this.StartAngle)
            {
                midAngle = (((this.EndAngle - this.StartAngle) / 2.0) + this.StartAngle) / 180.0 * Math.PI;
            }
            else
            {
                // When the end angle is not greater than the start the sweep wraps through 360;
                // start 300 and end 60 give (360 + 60 - 300) / 2 + 300 = 360, pointing north.
                // Equal angles land here and give a full 360 sweep with the bisector at start +
                // 180.
                midAngle = (((360.0 + this.EndAngle - this.StartAngle) / 2.0) + this.StartAngle) / 180.0 * Math.PI;
            }

            this.InnerRidusCoord.dEast = this.CenterCoord.dEast + (this.InnerRadius * Math.Sin(midAngle));
            this.InnerRidusCoord.dNorth = this.CenterCoord.dNorth + (this.InnerRadius * Math.Cos(midAngle));
            this.OutteRidusrCoord.dEast = this.CenterCoord.dEast + (this.OutterRadius * Math.Sin(midAngle));
            this.OutteRidusrCoord.dNorth = this.CenterCoord.dNorth + (this.OutterRadius * Math.Cos(midAngle));

            // Start, interval and end handles sit on the mid radius; with the defaults (0, 90,
            // inner 5, outer 8) that radius is 6.5, so LeftCoord is 6.5 north of the center and
            // RightCoord 6.5 east.
            this.LeftCoord.dEast = this.CenterCoord.dEast + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Sin((this.StartAngle / 180.0) * Math.PI));
            this.LeftCoord.dNorth = this.CenterCoord.dNorth + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Cos((this.StartAngle / 180.0) * Math.PI));

            this.IntervalCoord.dEast = this.CenterCoord.dEast + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Sin(((this.StartAngle + this.IntervalAngle) / 180.0) * Math.PI));
            this.IntervalCoord.dNorth = this.CenterCoord.dNorth + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Cos(((this.StartAngle + this.IntervalAngle) / 180.0) * Math.PI));

            this.RightCoord.dEast = this.CenterCoord.dEast + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Sin((this.EndAngle / 180.0) * Math.PI));
            this.RightCoord.dNorth = this.CenterCoord.dNorth + (((this.InnerRadius + this.OutterRadius) / 2.0) * Math.Cos((this.EndAngle / 180.0) * Math.PI));
        }

        /// <summary>
        /// 选中测试
        /// </summary>
        public override bool IsSelected(System.Drawing.Point pos, CoordinateLayer cord)
        {
            if (cord == null)
            {
                return false;
            }
            // The screen point is turned into geographic coordinates and then converted in place
            // to plane coordinates for comparison with the center.
            PointXY A = cord.ScreenToCoord(pos);
            HiMaxSys.CurrentCoord.BLtoxy(A.dNorth, A.dEast, ref A.dNorth, ref A.dEast);

            double distance = CoordOperation.Distance(A, this.CenterCoord);
            // Points outside the outer radius or inside the inner radius are rejected; points
            // exactly on either circle still pass.
            if (distance > this.OutterRadius)
            {
                return false;
            }
            if (distance < this.InnerRadius)
            {
                return false;
            }

            double angle = CoordOperation.Angle(this.CenterCoord, A);
            // Without wrapping the angle must lie strictly between start and end, so points
            // exactly on a boundary ray are not selected.
            if (this.StartAngle < this.EndAngle)
            {
                return angle < this.EndAngle && angle > this.StartAngle;
            }
            // With a wrapped sector, start 300 and end 60: angle 30 gives 390 > 300 and is
            // selected, angle 320 lies between 300 and 420 and is selected, angle 100 fails both
            // tests.
            if (angle < this.EndAngle)
            {
                return (angle + 360.0) > this.StartAngle;
            }
            return angle > this.StartAngle && angle < (this.EndAngle + 360.0);
        }

        /// <summary>
        /// 创建属性外形
        /// </summary>
        public override System.Windows.Forms.Form CreateLineForm()
        {
            // The property form receives this instance.
            return new SectorBaseLineForm(this);
        }
    }
}
