/*
 * Draws and hit-tests the marks held by a MarkManager on a chart layer, using the CoordinateLayer
 * for every conversion between map positions and screen pixels. Point clicks go through CatchMark,
 * which picks one mark and flags it selected; SelectMark also raises MarkSelected. Rectangle
 * queries go through CatchMarks, which DelMark uses to remove marks from the manager. Invalidate
 * redraws the marks under the layer DC lock and thins out point marks that land close together on
 * screen.
 */
using System;
using System.Collections.Generic;
using Collector;
using WindowsAPI;
using System.Drawing;

namespace SurveyLib
{
    public partial class MarkLayer : ChartLayer
    {
        private CoordinateLayer _coordLayer;
        private MarkManager markLayerData;
        public MarkManager MarkLayerData
        {
            get { return markLayerData; }
        }

        public MarkLayer(IntPtr hwnd, CoordinateLayer coord, MarkManager data)
            : base(hwnd, coord.LayerSize)
        {
            this._coordLayer = coord;
            markLayerData = data;
        }

        public MarkLayer(IntPtr hwnd, CoordinateLayer coord, MarkManager data, int id)
            : base(hwnd, coord.LayerSize, id)
        {
            this._coordLayer = coord;
            markLayerData = data;
        }

        public override string LayerName
        {
            get { return Properties.Resources.StrMarkLayer; }
        }

        /// <summary>
        /// Returns the union of every mark's box, or a default AreaRect when there are no marks.
        /// The first mark seeds the box and is visited again in the loop, which leaves it
        /// unchanged.
        /// </summary>
        public AreaRect GetAreaRect()
        {
            AreaRect rect = new AreaRect();
            Mark[] marks = markLayerData.Marks;
            if (marks.Length == 0)
                return rect;
            rect = marks[0].GetAreaRect(this._coordLayer);
            foreach (Mark mar in marks)
            {
                AreaRect markRect = mar.GetAreaRect(this._coordLayer);
                if (rect.ToNorth < markRect.ToNorth)
                    rect.ToNorth = markRect.ToNorth;
                if (rect.ToSouth > markRect.ToSouth)
                    rect.ToSouth = markRect.ToSouth;
                if (rect.ToEast < markRect.ToEast)
                    rect.ToEast = markRect.ToEast;
                if (rect.ToWest > markRect.ToWest)
                    rect.ToWest = markRect.ToWest;
            }
            return rect;
        }

        public delegate void MarkSelectedHandler(Mark mk);
        
        public event MarkSelectedHandler MarkSelected;
        /// <summary>
        /// MarkSelected is raised only when a mark was caught and a handler is attached. The caught
        /// mark, or null, is returned whether or not the event fires.
        /// </summary>
        public Mark SelectMark(PointXY pos)
        {
            Mark retMark = CatchMark(pos);
            if (retMark != null && MarkSelected != null)
                MarkSelected(retMark);

            return retMark;
        }
        /// <summary>
        /// Collects every mark whose Select reports a hit at the screen point, then runs three
        /// passes by exact type. A later pass overwrites an earlier result, so a hit MarkArea wins
        /// over a MarkLine, which wins over a MarkPoint. Marks of any other type are never
        /// returned, and only the returned mark gets IsSeleted set.
        /// </summary>
        public Mark CatchMark(PointXY pos)//点击坐标捕获标志物,且只返回一个点击标志
        {
            Mark ret = null;
            Point point = _coordLayer.CoordToScreen(pos);
            Mark[] marks = this.markLayerData.Marks;
            List<Mark> retMjarkTemp = new List<Mark>();
            foreach (Mark mr in marks)
            {
                if (mr.Select(point, this._coordLayer))
                    retMjarkTemp.Add(mr);
            }
            if (retMjarkTemp.Count > 0)
            {
                foreach (Mark tr in retMjarkTemp)
                {
                    if (tr.GetType() == typeof(MarkPoint))
                    {
                        ret = tr;
                        break;
                    }
                }
                foreach (Mark tr in retMjarkTemp)
                {
                    if (tr.GetType() == typeof(MarkLine))
                    {
                        ret = tr;
                        break;
                    }
                }
                foreach (Mark tr in retMjarkTemp)
                {
                    if (tr.GetType() == typeof(MarkArea))
                    {
                        ret = tr;
                        break;
                    }
                }
            }
            if (ret != null)
                ret.IsSeleted = true;
            return ret;
        }

        /// <summary>
        /// 按矩形区域捕获标志物
        /// </summary>
        public Mark[] CatchMarks(PointXY point1,PointXY point2)
        {
            Point from = _coordLayer.CoordToScreen(point1);
            Point to = _coordLayer.CoordToScreen(point2);
            // Uses the smaller X and Y and the absolute differences, so corner order does not
            // matter: screen points (50,80) and (10,20) give x 10, y 20, width 40, height 60.
            Rectangle consult = new Rectangle(from.X < to.X ? from.X : to.X, from.Y < to.Y ? from.Y : to.Y, 
                Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y));
            return CatchMarks(consult);
        }

        public Mark[] CatchMarks(Rectangle rect)
        {
            Mark[] marks = markLayerData.Marks;
            List<Mark> marksTemp = new List<Mark>();
            foreach(Mark mr in marks)
            {
                if (mr.Select(rect, this._coordLayer))
                    marksTemp.Add(mr);
            }
            // An empty array, not null, comes back when nothing matches.
            if (marksTemp.Count > 0)
                return marksTemp.ToArray();
            return new Mark[] { };
        }

        /// <summary>
        /// 删除两点所围矩形内的标志物，返回被删除的标志物（没有则为空数组）
        /// </summary>
        public Mark[] DelMark(PointXY point1, PointXY point2)
        {
            // The same array handed to DeleteMarks is returned to the caller.
            Mark[] marks = CatchMarks(point1, point2);
            markLayerData.DeleteMarks(marks);
            return marks;
        }

        /// <summary>
        /// Tests only marks whose exact type is MarkLine, against a 20 px square centred on pos in
        /// screen space. The first line that reports a hit ends the search. pos is passed by ref,
        /// so that line's CatchEndPoint can replace it.
        /// </summary>
        public bool CatchEndPoint(ref PointXY pos)
        {
            Point point = _coordLayer.CoordToScreen(pos);
            Rectangle consult = new Rectangle(point.X - 10, point.Y - 10, 20, 20);
            Mark[] marks = this.markLayerData.Marks;
            foreach (Mark mr in marks)
            {
                if (mr.GetType() == typeof(MarkLine))
                {
                    if (((MarkLine)mr).CatchEndPoint(ref pos, consult, this._coordLayer))
                        return true;
                }
            }
            return false;
        }

        public override void Invalidate()
        {
            lock (this.LayerDCLock)
            {
                base.Invalidate();//非常常的重要
                // prePoint is the screen position of the last point mark drawn. A later point
                // within 20 px of it in both X and Y is skipped, and skipped points do not count
                // toward clearing IsNull. Marks of other types are always drawn.
                Point prePoint = new Point();
                bool hasAddPrepoint = false;
                foreach (Mark mk in this.markLayerData.Marks)
                {
                    if (mk.GetType() == typeof(MarkPoint))
                    {
                        Point temp = _coordLayer.CoordToScreen(((MarkPoint)mk).Position);
                        if (!hasAddPrepoint)
                        {
                            prePoint = temp;
                            hasAddPrepoint = true;
                        }
                        else
                        {
                            if (Math.Abs(temp.X - prePoint.X) < 20 && Math.Abs(temp.Y - prePoint.Y) < 20)
                                continue;
                            else
                                prePoint = temp;
                        }
                        mk.Draw(LayerDC, _coordLayer);
                    }
                    else
                        mk.Draw(LayerDC, _coordLayer);
                    // The layer counts as non-empty once any drawn mark reports IsShown.
                    if (mk.IsShown)
                        base.IsNull = false;
                }
            }
        }
    }
}
