/*
 * Builds a survey line from records added in order. It splits them into RecordPointsCell chunks
 * and tracks the overall bounding box, first and last record time and a running total.
 */
using System;
using System.Collections.Generic;
using SurveyLib;
using Collector;
using HCollector.DataSturct;
namespace SingleSurveyLib
{
    public class SurveyLine {
        public string FileName;
        public int FileSize;
        public string LineName;
        public bool bShow;
        public DateTime StartRecordTime;
        public DateTime EndRecordTime;
        public AreaRect ShowRect;
        private List<RecordPointsCell> recordCells;
        public int TotalCount;
        public RecordPointsCell this[int Index] {
            get {
                return recordCells[Index];
            }
        }
        public int CellsCount {
            get {
                return recordCells.Count;
            }
        }
        public SurveyLine()
        {
            recordCells = new List<RecordPointsCell>();
        }
        public void Add(SingleRecord pt)
        {
            // The first call creates the first cell and seeds the box and StartRecordTime from
            // that point.
            if (recordCells.Count == 0)
            {
                recordCells.Add(new RecordPointsCell());
                ShowRect.ToEast = ShowRect.ToWest = pt.SampleL;
                ShowRect.ToSouth = ShowRect.ToNorth = pt.SampleB;
                StartRecordTime = EndRecordTime = pt.Time;
            }
            else{
                if (pt.SampleB > ShowRect.ToNorth)
                    ShowRect.ToNorth = pt.SampleB;
                else if (pt.SampleB < ShowRect.ToSouth)
                    ShowRect.ToSouth = pt.SampleB;

                if (pt.SampleL > ShowRect.ToEast)
                    ShowRect.ToEast = pt.SampleL;
                else if (pt.SampleL < ShowRect.ToWest)
                    ShowRect.ToWest = pt.SampleL;
            }
            RecordPointsCell cell = recordCells[recordCells.Count - 1];
            cell.Add(pt);
            // When the last cell holds more than 1000 points and bit value 4 of SampleQuality is
            // set, a new cell is seeded with this same point. For example, a split at point 1001
            // leaves 1001 points in the old cell and 1 in the new one. TotalCount counts the point
            // once, so summed cell counts exceed it by the number of splits.
            if (cell.Count > 1000 && ((int)pt.SampleQuality & 4) != 0) {
                RecordPointsCell next = new RecordPointsCell();
                next.Add(pt);
                recordCells.Add(next);
            }
            // This holds the time of the last point added, not the latest time seen.
            EndRecordTime = pt.Time;
            TotalCount++;
        }
        public void AddRange(SingleRecord[] pt) {
            for (int i = 0; i < pt.Length; i++) {
                SingleRecord t = pt[i];
                Add(t);
            }
        }
    }
}
