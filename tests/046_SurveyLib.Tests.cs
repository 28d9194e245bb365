using System;
using System.Drawing;
using System.IO;
using Collector;
using HCollector.DataSturct;
using SurveyLib;
using Xunit;

namespace Tests
{
    public class SurveyLibTests
    {
        [Fact]
        public void MarkManager_SavesAndReadsBackMarks()
        {
            // A fresh directory per run keeps marks saved by another run from being read back.
            string dir = Path.Combine(Path.GetTempPath(), "046marks" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The test points the managers at this project path before saving and before the fresh
            // manager loads.
            HiMaxSys.CurrentProjectPath = Path.Combine(dir, "p.hpsp");
            MarkManager saved = new MarkManager();
            MarkPoint mp = new MarkPoint();
            mp.MarkType = 90;
            mp.MarkColor = 0x0000FF;
            mp.Scale = 1.5;
            mp.Position = new PointXY(30.5, 120.25);
            mp.Message = "buoy";
            saved.AddNewMark(mp);
            MarkLine line = new MarkLine();
            line.AddNewPoint(new PointXY(30.5, 120.25));
            line.AddNewPoint(new PointXY(31.5, 121.25));
            saved.AddNewMark(line);
            MarkArea area = new MarkArea();
            area.AddNewPoints(new[] { new PointXY(30, 120), new PointXY(30, 121), new PointXY(31, 121) });
            saved.AddNewMark(area);
            saved.Save();

            // A second manager holds nothing in memory, so whatever it reports must have come back
            // from the saved file.
            MarkManager read = new MarkManager();
            read.Load();
            Assert.Equal(3, read.Marks.Length);
            Assert.Equal(2, Assert.IsType<MarkLine>(read.Marks[1]).PointsCount);
            Assert.Equal(3, Assert.IsType<MarkArea>(read.Marks[2]).PointsCount);
            MarkPoint back = Assert.IsType<MarkPoint>(read.Marks[0]);
            // MarkType reads back as an unsigned value, hence 90u.
            Assert.Equal(90u, back.MarkType);
            Assert.Equal(0x0000FF, back.MarkColor);
            Assert.Equal(30.5, back.Position.dNorth);
            Assert.Equal(120.25, back.Position.dEast);
            Assert.Equal("buoy", back.Message);
        }

        [Fact]
        public void BaseLine_SelectLineFromPoint_PicksLineUnderClickThroughItsCoordinateLayer()
        {
            // A zero handle is passed, so no window is needed; the 400 by 300 size still drives
            // the coordinate-to-screen mapping.
            CoordinateLayer coord = new CoordinateLayer(IntPtr.Zero, new Size(400, 300));
            coord.CurrentOrgPt = new PointXY(1000, 2000);
            CommonBaseLine baseLine = new CommonBaseLine();
            baseLine.coordLayer = coord;
            Line line = new Line();
            line.Add(new PointXY(1000, 2000));
            line.Add(new PointXY(1000, 2002));
            baseLine.AddLine(line);
            Point a = coord.CoordToScreen(new PointXY(1000, 2000));
            Point b = coord.CoordToScreen(new PointXY(1000, 2002));

            // A click 3 pixels off the segment's midpoint must select the line, and one 40 pixels
            // off must not, so the pick tolerance lies between the two.
            Assert.Same(line, baseLine.SelectLineFromPoint(new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 3)));
            Assert.Null(baseLine.SelectLineFromPoint(new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 40)));
        }

        [Fact]
        public void CommonBaseLine_AddBaseLine_TakesLinePointsAsBasePointsAndRebuildsOneLine()
        {
            Line line = new Line();
            line.Add(new PointXY(30.0, 120.0));
            line.Add(new PointXY(30.2, 119.9));
            line.Add(new PointXY(29.9, 120.3));
            // North and south are the largest and smallest dNorth (30.2, 29.9); east and west are
            // the largest and smallest dEast (120.3, 119.9).
            AreaRect bound = line.GetBound();
            Assert.Equal(30.2, bound.ToNorth);
            Assert.Equal(29.9, bound.ToSouth);
            Assert.Equal(120.3, bound.ToEast);
            Assert.Equal(119.9, bound.ToWest);

            CommonBaseLine baseLine = new CommonBaseLine();
            baseLine.AddBaseLine(line);
            Assert.Equal(3, baseLine.BaseLines.Length);
            Assert.Equal(1, baseLine.LineCount);
            Assert.Equal(line.LinePoints, baseLine[0].LinePoints);
        }

        [Fact]
        public void BaseSurveyInfo_TargetAfterNewestSample_UsesNewestHeadingAndTilt()
        {
            BaseSurveyInfo info = new BaseSurveyInfo();
            DateTime t0 = new DateTime(2026, 1, 1, 8, 0, 0);
            HeadingInfo[] headings = new HeadingInfo[3];
            RPHInfo[] tilts = new RPHInfo[3];
            for (int i = 0; i < 3; i++)
            {
                headings[i] = new HeadingInfo { Time = t0.AddMilliseconds(400 * i), Heading = 10 * (i + 1), Quality = HeadingInfo.HeadingQuality.Valid };
                tilts[i] = new RPHInfo { Time = t0.AddMilliseconds(400 * i), Pitch = i + 1, Roll = 2 * (i + 1), Quality = RPHInfo.RPHQuality.Pitch | RPHInfo.RPHQuality.Roll };
            }
            // The target, 1100 ms, falls after the newest sample at 800 ms, so the last heading
            // (30) and tilt (pitch 3, roll 6) apply. They are given in degrees and come back in
            // radians.
            DateTime target = t0.AddMilliseconds(1100);

            double head = 0;
            Assert.True(info.GetTargetHeading(headings, target, ref head));
            Assert.Equal(30.0, head * 180.0 / Math.PI, 6);
            double pitch = 0, roll = 0, heave = 0;
            Assert.True(info.GetTargetRPH(tilts, target, ref pitch, ref roll, ref heave));
            Assert.Equal(3.0, pitch * 180.0 / Math.PI, 6);
            Assert.Equal(6.0, roll * 180.0 / Math.PI, 6);
        }

        [Fact]
        public void CoordOperation_ComputeNewBaseCoord_BothEndsInOneSegmentKeepsOnlyTheNewEnds()
        {
            PointXY[] line = { new PointXY(0, 0), new PointXY(10, 0), new PointXY(20, 0), new PointXY(30, 0) };
            // The line runs north from 0, so 12 and 18 both fall inside the 10 to 20 segment.
            CoordOperation.ComputeNewBaseCoord(12, 18, ref line);
            Assert.Equal(2, line.Length);
            Assert.Equal(12.0, line[0].dNorth, 6);
            Assert.Equal(18.0, line[1].dNorth, 6);
        }

        [Fact]
        public void CoordOperation_ParallelLine_ThroughCollinearVertexStaysOnTheLine()
        {
            // The points are collinear: each step is (10.6, 30.8), so the middle vertex has no
            // bend.
            PointXY[] line = { new PointXY(0.1, 0.3), new PointXY(10.7, 31.1), new PointXY(21.3, 61.9) };
            PointXY[] left = null;
            CoordOperation.ComulateLeftParaLine(line, 3.3, ref left);
            Assert.Equal(3, left.Length);
            // The middle point lies 3.3 to the left of the middle vertex, like the two ends.
            Assert.Equal(3.3, FunctionOfLine.msDistancePointToSegment(left[1], line[0], line[2]), 6);
            // Being 3.3 from the vertex itself as well shows the offset is square to the line, not
            // shifted along it.
            Assert.Equal(3.3, CoordOperation.Distance(left[1], line[1]), 6);
        }

        [Fact]
        public void MarkManager_Save_UnwritableFileRaisesNoSavedEvent()
        {
            // The "missing" directory is never created, so the write cannot succeed.
            string dir = Path.Combine(Path.GetTempPath(), "046nodir" + Guid.NewGuid().ToString("N"), "missing");
            HiMaxSys.CurrentProjectPath = Path.Combine(dir, "p.hpsp");
            MarkManager manager = new MarkManager();
            MarkPoint mp = new MarkPoint();
            mp.Position = new PointXY(30.5, 120.25);
            manager.AddNewMark(mp);
            bool saved = false;
            // The handler is attached before Save so a raised event would be seen.
            manager.MarksSaved += (s, e) => saved = true;
            manager.Save();
            Assert.False(saved);
        }
    }
}
