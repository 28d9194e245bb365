/*
 * Keeps the survey marks drawn on a chart layer and answers hit tests and bounds queries against
 * them. Map coordinates go through _coordLayer to screen pixels before each test, so results
 * follow the current screen mapping. CatchMark picks one mark at a point and flags it selected,
 * and SelectMark adds the MarkSelected notification on top of it. CatchMarks selects by rectangle,
 * and CatchEndPoint snaps to line ends. Invalidate redraws the marks into LayerDC under
 * LayerDCLock and thins out crowded point marks.
 */
using Collector;
using System;
using System.Drawing;
using System.Collections.Generic;

namespace SurveyLib
{
    public partial class MarkLayer : ChartLayer
    {
        public delegate void MarkSelectedHandler(Mark mark);

        /// <summary>
        /// Raised by SelectMark only when a mark was hit and a handler is attached.
        /// </summary>
        public event MarkSelectedHandler MarkSelected;

        public MarkManager MarkLayerData
        {
            get
            {
                return markLayerData;
            }
        }

        public override string LayerName
        {
            get
            {
                return Properties.Resources.StrMarkLayer;
            }
        }

        /// <summary>
        /// Returns the union of all mark extents, or an untouched AreaRect when there are no marks.
        /// The first mark seeds the bounds, then East and North grow to the largest value and West
        /// and South shrink to the smallest.
        /// </summary>
        public AreaRect GetAreaRect()
        {
            Mark[] marks = this.markLayerData.Marks;
            AreaRect areaRect = new AreaRect();

            if (marks.Length <= 0) return areaRect;

            AreaRect markAreaRect = marks[0].GetAreaRect(_coordLayer);
            areaRect.ToEast = markAreaRect.ToEast;
            areaRect.ToWest = markAreaRect.ToWest;
            areaRect.ToNorth = markAreaRect.ToNorth;
            areaRect.ToSouth = markAreaRect.ToSouth;

            for (int i = 0; i < marks.Length; i++)
            {
                markAreaRect = marks[i].GetAreaRect(_coordLayer);
                if (areaRect.ToEast < markAreaRect.ToEast) areaRect.ToEast = markAreaRect.ToEast;
                if (areaRect.ToNorth < markAreaRect.ToNorth) areaRect.ToNorth = markAreaRect.ToNorth;
                if (areaRect.ToWest > markAreaRect.ToWest) areaRect.ToWest = markAreaRect.ToWest;
                if (areaRect.ToSouth > markAreaRect.ToSouth) areaRect.ToSouth = markAreaRect.ToSouth;
            }

            return areaRect;
        }

        public Mark SelectMark(PointXY pos)
        {
            // CatchMark has already set IsSeleted on the hit mark before handlers run.
            Mark theSelectMark = CatchMark(pos);

            if (theSelectMark != null && this.MarkSelected != null)
            {
                MarkSelected(theSelectMark);
            }

            return theSelectMark;
        }

        //获得某一点的测量点
        public Mark CatchMark(PointXY pos)
        {
            Mark mark = null;
            Point point = this._coordLayer.CoordToScreen(pos);
            List<Mark> list = new List<Mark>();
            var marks = markLayerData.Marks;

            for (int i = 0; i < marks.Length; i++)
            {
                Mark m = marks[i];
                if (m.Select(point, this._coordLayer))
                {
                    list.Add(m);
                    continue;
                }
            }

            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    if (item.GetType().Equals(typeof(MarkPoint)))
                    {
                        mark = item;
                        break;
                    }
                }

                foreach (var item in list)
                {
                    if (item.GetType().Equals(typeof(MarkLine)))
                    {
                        mark = item;
                        break;
                    }
                }

                foreach (var item in list)
                {
                    if (item.GetType().Equals(typeof(MarkArea)))
                    {
                        mark = item;
                        break;
                    }
                }
            }

            if (mark != null) mark.IsSeleted = true;

            return mark;
        }
        public Mark[] CatchMarks(PointXY point1, PointXY point2)
        {
            Point cp1 = this._coordLayer.CoordToScreen(point1), cp2 = this._coordLayer.CoordToScreen(point2);

            // Builds a rectangle from the two corners in either order. For example, (50,10) and
            // (20,40) give x 20, y 10, width 30, height 30.
            return this.CatchMarks(new Rectangle(cp1.X < cp2.X ? cp1.X : cp2.X, cp1.Y < cp2.Y ? cp1.Y : cp2.Y, Math.Abs(cp2.X - cp1.X), Math.Abs(cp2.Y - cp1.Y)));
        }

        public Mark[] CatchMarks(Rectangle rect)
        {
            List<Mark> list = new List<Mark>();

            Mark[] marks = this.markLayerData.Marks;

            for (int i = 0; i < marks.Length; i++)
            {
                Mark m = marks[i];

                if (m.Select(rect, this._coordLayer))
                {
                    list.Add(m);
                }
            }

            // Callers get an empty array rather than null when nothing is inside.
            if (list.Count > 0) return list.ToArray();

            return new Mark[0];
        }

        public bool CatchEndPoint(ref PointXY pos)
        {
            Point cp = this._coordLayer.CoordToScreen(pos);
            // A 20 by 20 pixel box centred on the position, that is 10 pixels each way.
            Rectangle r = new Rectangle(cp.X - 10, cp.Y - 10, 20, 20);

            Mark[] marks = this.markLayerData.Marks;
            for (int i = 0; i < marks.Length; i++)
            {
                Mark m = marks[i];

                if (!m.GetType().Equals(typeof(MarkLine))) continue;
                // The first line that catches an end point wins. pos is handed on by reference to
                // that line's own CatchEndPoint.
                if (((MarkLine)m).CatchEndPoint(ref pos, r, this._coordLayer)) return true;
            }

            return false;
        }

        /// <summary>缓存所有的标绘</summary>
        public override void Invalidate()
        {
            lock (this.LayerDCLock)
            {
                base.Invalidate();

                // p1 holds the last point mark that was actually drawn, not the last one seen.
                Point p1 = new Point();
                bool hasLast = false;

                Mark[] marks = this.markLayerData.Marks;

                for (int i = 0; i < marks.Length; i++)
                {
                    Mark m = marks[i];

                    if (m.GetType().Equals(typeof(MarkPoint)))
                    {
                        Point p2 = _coordLayer.CoordToScreen(((MarkPoint)m).Position);
                        if (hasLast)
                        {
                            // Skips point marks within 20 pixels on both axes of the last drawn
                            // point. With the last drawn point at (100,100), a point at (115,90)
                            // is skipped, while (125,100) is drawn and becomes the new reference.
                            // Skipped marks also leave IsNull unchanged.
                            if (Math.Abs(p2.X - p1.X) < 20 && Math.Abs(p2.Y - p1.Y) < 20)
                            {
                                continue;
                            }
                            p1 = p2;
                        }
                        else
                        {
                            p1 = p2;
                            hasLast = true;
                        }
                    }

                    // Line and area marks are always drawn.
                    m.Draw(this.LayerDC, _coordLayer);

                    if (m.IsShown)
                    {
                        this.IsNull = false;
                    }
                }
            }
        }
    }
}
