/*
 * Computes the bounds of, hit-tests and redraws the marks held in markLayerData on a chart layer.
 * Each query converts plane coordinates to screen pixels through _coordLayer and tests every mark
 * against that point or rectangle, so results follow the current view transform. CatchMark picks a
 * single hit by mark type and flags it selected, while SelectMark wraps it and raises
 * MarkSelected. Invalidate redraws the marks into LayerDC under LayerDCLock and thins out crowded
 * points.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace SurveyLib
{
    /// <summary>
    /// 标注层
    /// </summary>
    public partial class MarkLayer : ChartLayer
    {
        /// <summary>
        /// Raised by SelectMark only when a mark was actually hit, so handlers never receive null.
        /// </summary>
        public event MarkSelectedHandler MarkSelected;

        public MarkManager MarkLayerData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.markLayerData; }
        }
        public override string LayerName { [MethodImpl(MethodImplOptions.NoInlining)] get { return SurveyLib.Properties.Resources.StrMarkLayer; } }

        /// <summary>
        /// 获取界址区
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public AreaRect GetAreaRect()
        {
            AreaRect areaRect = default(AreaRect);
            // Seeds the result with the first mark's extent and then widens it. West and south
            // keep the minimum, and north and east keep the maximum. With no marks the default
            // AreaRect is returned. The loop starting at index 0 revisits the seed mark without
            // changing the result.
            Mark[] markOBJAry = (Mark[])this.markLayerData.Marks;
            if (markOBJAry.Length == 0) return areaRect;

            areaRect = markOBJAry[0].GetAreaRect(this._coordLayer);
            AreaRect unit;
            for (int i = 0; i < markOBJAry.Length; i++)
            {
                unit = markOBJAry[i].GetAreaRect(this._coordLayer);

                // Example: a seed with ToWest 5 and a later mark with ToWest 3 leaves ToWest at 3.
                if (areaRect.ToWest > unit.ToWest) areaRect.ToWest = unit.ToWest;
                if (areaRect.ToNorth < unit.ToNorth) areaRect.ToNorth = unit.ToNorth;
                if (areaRect.ToEast < unit.ToEast) areaRect.ToEast = unit.ToEast;
                if (areaRect.ToSouth > unit.ToSouth) areaRect.ToSouth = unit.ToSouth;
            }

            return areaRect;
        }

        /// <summary>
        /// 选择标注
        /// </summary>
        /// <param name="pos">平面坐标</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public Mark SelectMark(Collector.PointXY pos)
        {
            Mark selObj = this.CatchMark(pos);
            if (selObj != null && this.MarkSelected != null)
                this.MarkSelected(selObj);
            return selObj;
        }

        /// <summary>
        ///捕获标注对象
        /// </summary>
        /// <param name="pos">平面坐标</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public Mark CatchMark(Collector.PointXY pos)
        {
            Mark selObj = null;
            // Hit testing happens in screen pixels, so the same plane position can hit different
            // marks at different zoom levels.
            Point point = this._coordLayer.CoordToScreen(pos);

            List<Mark> overLap = new List<Mark>();
            Mark[] markOBJAry = (Mark[])this.markLayerData.Marks;

            for (int i = 0; i < markOBJAry.Length; i++)
            {
                Mark obj = markOBJAry[i];
                if (obj.Select(point, this._coordLayer))
                {
                    overLap.Add(obj);
                }
            }

            // The three passes run in order, and each later match overwrites the earlier one.
            // Priority is therefore Centroid, then MarkLine, then MarkPoint. Types are compared
            // exactly, so a hit whose type is not exactly one of these three is never chosen, and
            // the result can be null even when overLap is not empty.
            if (overLap.Count > 0)
            {
                foreach (Mark obj in overLap)
                {
                    if (obj.GetType().Equals(typeof(MarkPoint)))
                    {
                        selObj = obj;
                        break;
                    }
                }
                foreach (Mark obj in overLap)
                {
                    if (obj.GetType().Equals(typeof(MarkLine)))
                    {
                        selObj = obj;
                        break;
                    }
                }
                foreach (Mark obj in overLap)
                {
                    if (obj.GetType().Equals(typeof(Centroid)))
                    {
                        selObj = obj;
                        break;
                    }
                }
            }

            // Only the chosen mark is flagged here, and flags on other marks are not touched.
            if (selObj != null) selObj.IsSeleted = true;

            return selObj;
        }

        /// <summary>
        /// 捕获指定区域内的所有其中标注
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public Mark[] CatchMarks(Collector.PointXY point1, Collector.PointXY point2)
        {
            Point pt1, pt2;
            pt1 = this._coordLayer.CoordToScreen(point1);
            pt2 = this._coordLayer.CoordToScreen(point2);
            // Normalises the corners so they can be given in any order. Example: pt1 (50,10) and
            // pt2 (20,40) give the rectangle x 20, y 10, width 30, height 30.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(pt1.X < pt2.X ? pt1.X : pt2.X, pt1.Y < pt2.Y ? pt1.Y : pt2.Y, Math.Abs(pt2.X - pt1.X), Math.Abs(pt2.Y - pt1.Y));

            return CatchMarks(rect);
        }

        /// <summary>
        /// 捕获指定区域内的所有其中标注
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public Mark[] CatchMarks(System.Drawing.Rectangle rect)
        {
            List<Mark> selObj = new List<Mark>();

            Mark[] markOBJAry = (Mark[])this.markLayerData.Marks;

            for (int i = 0; i < markOBJAry.Length; i++)
            {
                Mark obj = markOBJAry[i];
                if (obj.Select(rect, this._coordLayer))
                {
                    selObj.Add(obj);
                }

            }
            // Callers get an empty array rather than null when nothing falls in the rectangle.
            if (selObj.Count > 0) return selObj.ToArray();

            return new Mark[0];
        }

        /// <summary>
        /// 捕获标注线端点
        /// </summary>
        /// <param name="pos">平面坐标</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public bool CatchEndPoint(ref Collector.PointXY pos)
        {
            Point point = this._coordLayer.CoordToScreen(pos);
            // The capture box is 20 by 20 pixels centred on the cursor, so the tolerance is fixed
            // on screen whatever the zoom level.
            Rectangle rect = new Rectangle(point.X - 10, point.Y - 10, 20, 20);

            Mark[] markOBJAry = (Mark[])this.markLayerData.Marks;

            for (int i = 0; i < markOBJAry.Length; i++)
            {
                Mark obj = markOBJAry[i];
                if (obj.GetType().Equals(typeof(MarkLine)))
                {
                    // pos is passed by ref, so any change MarkLine.CatchEndPoint makes to it
                    // reaches the caller. The search stops at the first line that reports a catch,
                    // so array order decides between lines that are close together.
                    if (((MarkLine)obj).CatchEndPoint(ref pos, rect, this._coordLayer))
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 标记图层失效
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void Invalidate()
        {
            object layerLock = LayerDCLock;
            bool lockTaken = false;
            try
            {
                // lockTaken makes the finally block release the monitor only if Enter actually
                // acquired it.
                Monitor.Enter(layerLock, ref lockTaken);
                base.Invalidate();
                Point pBak = new Point();
                bool isBak = false;
                Mark[] marksAry = (Mark[])this.markLayerData.Marks;
                for (int i = 0; i < marksAry.Length; i++)
                {
                    Mark obj = marksAry[i];
                    if (obj.GetType().Equals(typeof(MarkPoint)))
                    {
                        Point point = this._coordLayer.CoordToScreen(((MarkPoint)obj).Position);
                        // A MarkPoint is skipped when it lies within 20 pixels on both axes of the
                        // last drawn point only, not of every drawn point. Example: with the last
                        // drawn point at (100,100), a point at (110,115) is skipped, and one at
                        // (125,100) is drawn and becomes the new reference. Other mark types are
                        // always drawn and do not move the reference.
                        if (isBak && Math.Abs(point.X - pBak.X) < 20 && Math.Abs(point.Y - pBak.Y) < 20)
                        {
                            continue;
                        }
                        isBak = true;
                        pBak = point;
                    }
                    obj.Draw(this.LayerDC, this._coordLayer);
                    // Skipped points never clear IsNull.
                    if (obj.IsShown) this.IsNull = false;
                }
            }
            finally { if (lockTaken) Monitor.Exit(layerLock); }
        }
    }
}
