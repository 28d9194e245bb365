/*
 * Stores SingleRecord points in a list guarded by one lock object. Each Add also widens ShowRect
 * so it spans the SampleL and SampleB of every stored point. Count, the indexer and Records take
 * the same lock as Add.
 */
using HCollector.DataSturct;
using System.Collections.Generic;
using Collector;
namespace SingleSurveyLib
{
    public class RecordPointsCell
    {
        private object pointsLock;
        List<SingleRecord> points;
        public int Count {
            get {
                lock (pointsLock)
                    return points.Count;
            }
        }
        public AreaRect ShowRect;
        public void Add(SingleRecord pt)
        {
            lock (pointsLock)
            {
                // The first point collapses the box onto itself. Later points move only the edge
                // they pass; the else-if holds because a box that already contains a point cannot
                // be passed on both sides at once.
                if (points.Count == 0)
                {
                    ShowRect.ToEast = ShowRect.ToWest = pt.SampleL;
                    ShowRect.ToSouth = ShowRect.ToNorth = pt.SampleB;
                }
                else {
                    if (pt.SampleB > ShowRect.ToNorth)
                        ShowRect.ToNorth = pt.SampleB;
                    else if (pt.SampleB < ShowRect.ToSouth)
                        ShowRect.ToSouth = pt.SampleB;

                    if (pt.SampleL > ShowRect.ToEast)
                        ShowRect.ToEast = pt.SampleL;
                    else if (pt.SampleL < ShowRect.ToWest)
                        ShowRect.ToWest = pt.SampleL;
                }
                points.Add(pt);
            }
		}
        public SingleRecord this[int Index]
        {
			get {
                lock (pointsLock)
                    return points[Index];
            }
        }
        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while Add continues.
        /// </summary>
        public SingleRecord[] Records {
            get {
                lock (pointsLock)
                    return points.ToArray();
            }
        }
        public RecordPointsCell()
        {
            pointsLock = new object();
            points = new List<SingleRecord>();
        }
    }
}
