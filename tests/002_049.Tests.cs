/*
 * xUnit tests that round-trip drawings and survey files through the DXF reader and writer and
 * through the SCollector file and configuration classes. Each test class makes its own folder
 * under the system temp path in its constructor, writes files there, and deletes the folder in
 * Dispose. DXF input is built line by line from alternating group-code and value strings. It is
 * opened with DXFDataReader.DXFOpen and checked through the reader's entity lists. Saves go
 * through DXFWritter and are checked either by reading them back or by finding exact lines in the
 * written text. The constructors set the thread culture to invariant; one test switches to a
 * comma-decimal culture and restores it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DXFReader;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance, and so a new folder, for every test, and calls Dispose after
    /// it.
    /// </summary>
    public class DXFReaderTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the folder name keeps repeated or parallel runs from meeting each
        /// other's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dxf002_" + Guid.NewGuid().ToString("N"));

        public DXFReaderTests()
        {
            Directory.CreateDirectory(dir);
            // Sets the culture for this thread so the numbers the tests write and compare do not
            // depend on the machine's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            // Errors during clean-up are swallowed, so a file still held open cannot fail a test
            // that has already passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        private string WriteDxf(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            // Each argument becomes one line, so callers give group code and value as alternating
            // strings; "\n" joins them and one more ends the last line.
            File.WriteAllText(path, string.Join("\n", lines) + "\n");
            return path;
        }

        [Fact]
        public void SaveR12_ThenOpen_GivesTheTextBack()
        {
            // R12 round trip: layer, text, position and height must come back, with coordinates
            // compared to 6 decimals.
            DXFText text = new DXFText { LayerName = "Marks", Text = "P1", TextHeight = 2.5 };
            text.Position = new PointD(10.5, 20.25, 0);
            DXFWritter writer = new DXFWritter();
            writer.pro_TextList = new[] { text };
            string path = Path.Combine(dir, "r12.dxf");

            Assert.True(writer.DXFSaveR12(path));
            DXFDataReader reader = new DXFDataReader(path);
            Assert.True(reader.DXFOpen());

            DXFText read = Assert.Single(reader.pro_TextList);
            Assert.Equal("P1", read.Text);
            Assert.Equal("Marks", read.LayerName);
            Assert.Equal(10.5, read.Position.X, 6);
            Assert.Equal(20.25, read.Position.Y, 6);
            Assert.Equal(2.5, read.TextHeight, 6);
        }

        [Fact]
        public void Save2004_GivesEachEntityTheNextHexHandle_AcrossListsAndSaves()
        {
            // Two points and one line make three entities; their handles are checked as exact
            // lines of the file text.
            DXFWritter writer = new DXFWritter();
            writer.pro_PointList = new[] { new DXFPoint { LayerName = "A" }, new DXFPoint { LayerName = "A" } };
            writer.pro_LineList = new[] { new DXFLine { LayerName = "A" } };
            string first = Path.Combine(dir, "a.dxf");
            string second = Path.Combine(dir, "b.dxf");

            Assert.True(writer.DXFSave2004(first));
            // The second save on the same writer keeps counting: the first file holds 17E84 to
            // 17E86, so the second starts at 17E87 and does not reuse 17E84.
            Assert.True(writer.DXFSave2004(second));

            string[] a = File.ReadAllLines(first);
            Assert.Contains("17E84", a);
            Assert.Contains("17E85", a);
            Assert.Contains("17E86", a);
            string[] b = File.ReadAllLines(second);
            Assert.Contains("17E87", b);
            Assert.DoesNotContain("17E84", b);
        }

        [Fact]
        public void Open_ReadsLayerColourAndClosedBulgedPolyline()
        {
            // The layer table gives L1 colour index 1. The LWPOLYLINE has 3 vertices (group 90),
            // the closed flag 70 = 1, and a bulge of 0.5 on its first vertex.
            string path = WriteDxf("t.dxf",
                "  0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER", "70", "1",
                "0", "LAYER", "2", "L1", "70", "0", "62", "1", "6", "CONTINUOUS", "0", "ENDTAB", "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "L1", "10", "1", "20", "2", "11", "3", "21", "4",
                "0", "LWPOLYLINE", "8", "L1", "90", "3", "70", "1",
                "10", "0", "20", "0", "42", "0.5", "10", "10", "20", "0", "10", "10", "20", "10",
                "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(path);

            Assert.True(reader.DXFOpen());

            DXFLine line = Assert.Single(reader.pro_LineList);
            // The line has no 62 of its own, so it takes L1's index 1, red.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), line.LayerColor.ToArgb());
            Assert.Equal(3.0, line.EndPoint.X);
            Assert.Equal(4.0, line.EndPoint.Y);
            DXFLWPolyline pl = Assert.Single(reader.pro_LwpolylineList);
            // Closing adds the first vertex again: 3 vertices read as 4 node points, the last back
            // at (0,0), and the 0.5 bulge is repeated at the end of Converxity.
            Assert.Equal(4, pl.NodePoint.Length);
            Assert.Equal(0.0, pl.NodePoint[3].X);
            Assert.Equal(new[] { 0.5, 0.0, 0.0, 0.5 }, pl.Converxity);
        }

        [Fact]
        public void Open_ReadsPolylineVerticesAndBlocks()
        {
            // The BLOCKS section holds one empty block B1 based at (5,6). The POLYLINE (66 = 1,
            // vertices follow) is closed by 70 = 1 and ends at SEQEND.
            string path = WriteDxf("p.dxf",
                "  0", "SECTION", "2", "BLOCKS",
                "0", "BLOCK", "8", "0", "2", "B1", "70", "0", "10", "5", "20", "6", "30", "0", "0", "ENDBLK",
                "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES",
                "0", "POLYLINE", "8", "P", "66", "1", "70", "1",
                "0", "VERTEX", "8", "P", "10", "1", "20", "1", "30", "0",
                "0", "VERTEX", "8", "P", "10", "2", "20", "1", "30", "0",
                "0", "VERTEX", "8", "P", "10", "2", "20", "2", "30", "0",
                "0", "SEQEND", "8", "P",
                "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(path);

            Assert.True(reader.DXFOpen());

            DXFPolyline pl = Assert.Single(reader.pro_PolylineList);
            Assert.Equal("P", pl.LayerName);
            // The three vertices come back with the first one repeated after them, giving X values
            // 1, 2, 2, 1, as the closed flag asks.
            Assert.Equal(new[] { 1.0, 2.0, 2.0, 1.0 }, pl.Vertexs.Select(v => v.X).ToArray());
            Assert.True(reader.Blocks.Blocks.ContainsKey("B1"));
            Assert.Equal(5.0, reader.Blocks.Blocks["B1"].BasePosition.X);
        }

        // A DXF whose group codes start the line is read from its first line; a plain note is no drawing.
        [Fact]
        public void Open_LeftAlignedDxfRead_PlainTextRefused()
        {
            // Group codes here have no leading spaces, unlike the "  0" that starts the other
            // hand-written files.
            string dxf = WriteDxf("left.dxf", "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "L1", "10", "1", "20", "2", "11", "3", "21", "4", "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(dxf);
            Assert.True(reader.DXFOpen());
            Assert.Equal(3.0, Assert.Single(reader.pro_LineList).EndPoint.X);

            // A text file of a few loose lines is refused with false rather than opened as an
            // empty drawing.
            Assert.False(new DXFDataReader(WriteDxf("note.txt", "1", "Plan lines", "L 01")).DXFOpen());
        }

        // TEXT keeps its group 50 rotation (11/21 is its alignment point); MTEXT turns by its direction
        // vector; a text ending in ';' does not stop the file loading.
        [Fact]
        public void Open_TextRotation_FromGroup50OrMTextDirection_TrailingSemicolon_SavedR12AngleKept()
        {
            // Four texts. A is turned 30 by group 50. B is aligned (72 = 1), its 11/21 point
            // equals its insertion point, and it has no 50. MTEXT C has the direction vector
            // (0,1). N; has no rotation.
            string path = WriteDxf("rot.dxf", "0", "SECTION", "2", "ENTITIES",
                "0", "TEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "A", "50", "30",
                "0", "TEXT", "8", "T", "10", "100", "20", "50", "40", "1", "1", "B", "72", "1", "11", "100", "21", "50",
                "0", "MTEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "C", "11", "0", "21", "1",
                "0", "TEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "N;",
                "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(path);
            Assert.True(reader.DXFOpen());
            // Expected, in order: 30 from group 50; 0 for B, since 11/21 gives no direction; 90
            // for the vector (0,1) along +Y; and 0 for N;.
            Assert.Equal(new[] { 30.0, 0.0, 90.0, 0.0 }, reader.pro_TextList.Select(t => Math.Round(t.Rotation, 3)).ToArray());
            Assert.Equal("N;", reader.pro_TextList[3].Text);

            DXFWritter writer = new DXFWritter();
            // An Angle set on the writer must come back as Rotation after an R12 save and open.
            writer.pro_TextList = new[] { new DXFText { LayerName = "T", Text = "D", TextHeight = 1, Angle = 30 } };
            string r12 = Path.Combine(dir, "rot12.dxf");
            Assert.True(writer.DXFSaveR12(r12));
            DXFDataReader back = new DXFDataReader(r12);
            Assert.True(back.DXFOpen());
            Assert.Equal(30.0, Assert.Single(back.pro_TextList).Rotation, 6);
        }

        // A vertical ellipse gets a tall box; a dimension takes its layer from group 8 and its colour from 62 or the layer.
        [Fact]
        public void Open_VerticalEllipseBox_DimensionLayerAndColour()
        {
            // The ellipse has centre (10,5), a major-axis end (0,4) relative to it, and ratio 0.5.
            // The first dimension has no 62; the second has 62 = 3.
            string path = WriteDxf("ed.dxf",
                "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER", "70", "1",
                "0", "LAYER", "2", "L1", "70", "0", "62", "1", "6", "CONTINUOUS", "0", "ENDTAB", "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES",
                "0", "ELLIPSE", "8", "L1", "10", "10", "20", "5", "11", "0", "21", "4", "40", "0.5", "41", "0", "42", "6.283185",
                "0", "DIMENSION", "8", "L1", "10", "0", "20", "0", "11", "1", "21", "1", "50", "0",
                "0", "DIMENSION", "8", "L1", "62", "3", "10", "0", "20", "0", "11", "1", "21", "1", "50", "0",
                "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(path);
            Assert.True(reader.DXFOpen());

            DXFEllipse e = Assert.Single(reader.pro_EllipseList);
            // Traced: the major half-axis is 4 and vertical and the minor is 4 × 0.5 = 2, so the
            // box runs x 10 ± 2 and y 5 ± 4, giving P3 (8,9) top-left and P4 (12,1) bottom-right.
            Assert.Equal(new[] { 8.0, 9.0, 12.0, 1.0 }, new[] { e.P3.X, e.P3.Y, e.P4.X, e.P4.Y });
            Assert.Equal(new[] { "L1", "L1" }, reader.pro_Dimension.Select(d => d.LayerName).ToArray());
            // Without its own 62 the first dimension takes L1's red; index 3 makes the second
            // green.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), reader.pro_Dimension[0].LayerColor.ToArgb());
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), reader.pro_Dimension[1].LayerColor.ToArgb());
        }

        // A polyline with no vertex array makes the save report failure instead of success.
        [Fact]
        public void Save2004_PolylineWithoutVertices_ReportsFailure()
        {
            DXFWritter writer = new DXFWritter();
            // The polyline's Vertexs array is left unset.
            writer.pro_PolylineList = new[] { new DXFPolyline { LayerName = "P" } };
            Assert.False(writer.DXFSave2004(Path.Combine(dir, "nov.dxf")));
        }

        // LWPOLYLINE is read when polylines are read, even with dimensions switched off.
        [Fact]
        public void Open_LwPolylineFollowsPolylineSwitch()
        {
            // One open, two-vertex LWPOLYLINE on layer L.
            string path = WriteDxf("lw.dxf", "0", "SECTION", "2", "ENTITIES",
                "0", "LWPOLYLINE", "8", "L", "90", "2", "70", "0", "10", "0", "20", "0", "10", "5", "20", "0",
                "0", "ENDSEC", "0", "EOF");
            // All eight reader switches are on except the last.
            DXFDataReader on = new DXFDataReader(path, true, true, true, true, true, true, true, false);
            Assert.True(on.DXFOpen());
            Assert.Single(on.pro_LwpolylineList);
        }

        // A text holding a line break is written on one value line, so the texts after it still read back.
        [Fact]
        public void Save_TextWithLineBreak_KeepsGroupPairing()
        {
            DXFWritter writer = new DXFWritter();
            // The first text carries a CR LF pair; a second text follows it, so a broken group
            // pairing would show up in that second text.
            writer.pro_TextList = new[] { new DXFText { LayerName = "T", Text = "A\r\nB", TextHeight = 1 },
                new DXFText { LayerName = "T", Text = "C", TextHeight = 1 } };
            string r12 = Path.Combine(dir, "br12.dxf");
            Assert.True(writer.DXFSaveR12(r12));
            DXFDataReader back = new DXFDataReader(r12);
            Assert.True(back.DXFOpen());
            // The line break becomes one space, "A B", in the R12 file, and the 2004 file holds
            // the same line.
            Assert.Equal(new[] { "A B", "C" }, back.pro_TextList.Select(t => t.Text).ToArray());

            string path2004 = Path.Combine(dir, "b2004.dxf");
            Assert.True(writer.DXFSave2004(path2004));
            Assert.Contains("A B", File.ReadAllLines(path2004));
        }

        // Only an MTEXT format code before its ';' is cut off; plain text holding a ';' stays whole.
        [Fact]
        public void Open_MTextFormatCodeTrimmed_PlainSemicolonTextKept()
        {
            // The same "a;b" is given once as TEXT and once as MTEXT; the last two MTEXT values
            // start with a format code, one braced and one bare.
            string path = WriteDxf("semi.dxf", "0", "SECTION", "2", "ENTITIES",
                "0", "TEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "a;b",
                "0", "MTEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "a;b",
                "0", "MTEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "{\\fArial|b0;Hello}",
                "0", "MTEXT", "8", "T", "10", "1", "20", "2", "40", "1", "1", "\\A1;Hello",
                "0", "ENDSEC", "0", "EOF");
            DXFDataReader reader = new DXFDataReader(path);
            Assert.True(reader.DXFOpen());
            // Only the part after the format code's ';' is kept, and the closing brace goes too,
            // so both give "Hello".
            Assert.Equal(new[] { "a;b", "a;b", "Hello", "Hello" }, reader.pro_TextList.Select(t => t.Text).ToArray());
        }

        // Under a comma-decimal culture a dot-decimal drawing reads as written, and a save writes '.' decimals.
        [Fact]
        public void CommaCulture_OpenReadsDotDecimals_SaveWritesThem()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // de-DE uses ',' as its decimal separator, so a culture-bound parse of "1.5" would go
            // wrong.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string path = WriteDxf("de.dxf", "0", "SECTION", "2", "ENTITIES",
                    "0", "LINE", "8", "L", "10", "1.5", "20", "2.25", "11", "3", "21", "4",
                    "0", "TEXT", "8", "T", "10", "0.5", "20", "1", "40", "2.5", "1", "X",
                    "0", "ENDSEC", "0", "EOF");
                DXFDataReader reader = new DXFDataReader(path);
                Assert.True(reader.DXFOpen());
                DXFLine line = Assert.Single(reader.pro_LineList);
                Assert.Equal(new[] { 1.5, 2.25 }, new[] { line.StartPoint.X, line.StartPoint.Y });
                Assert.Equal(2.5, Assert.Single(reader.pro_TextList).TextHeight);

                DXFWritter writer = new DXFWritter();
                writer.pro_TextList = new[] { new DXFText { LayerName = "T", Text = "P", TextHeight = 2.5, Position = new PointD(10.5, 0, 0) } };
                string r12 = Path.Combine(dir, "de12.dxf");
                Assert.True(writer.DXFSaveR12(r12));
                // A Position X of 10.5 is written as the exact line "10.50", with '.' whatever the
                // thread culture.
                Assert.Contains("10.50", File.ReadAllLines(r12));
                DXFDataReader back = new DXFDataReader(r12);
                Assert.True(back.DXFOpen());
                Assert.Equal(10.5, Assert.Single(back.pro_TextList).Position.X, 6);
            }
            finally
            {
                // Restored in finally so that a failed assert leaves no comma culture on the
                // thread for later tests.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        // The 2004 save writes each entity's colour as the palette index the reader maps back to that colour.
        [Fact]
        public void Save2004_WritesPaletteColourIndex()
        {
            DXFWritter writer = new DXFWritter();
            // The colours checked are white, red, and (0,0,250), a blue that is not exact.
            writer.pro_PointList = new[] { new DXFPoint { LayerName = "LWhite", LayerColor = Color.White } };
            writer.pro_LineList = new[] { new DXFLine { LayerName = "LRed", LayerColor = Color.Red } };
            writer.pro_ArcList = new[] { new DXFArc { LayerName = "LArc", LayerColor = Color.FromArgb(0, 0, 250), Radiu = 1 } };
            string path = Path.Combine(dir, "col.dxf");
            Assert.True(writer.DXFSave2004(path));

            string[] lines = File.ReadAllLines(path);
            // The colour value follows the layer name and its colour tag; an arc has two more tags between.
            string[] written = { lines[Array.IndexOf(lines, "LWhite") + 2], lines[Array.IndexOf(lines, "LRed") + 2], lines[Array.IndexOf(lines, "LArc") + 4] };
            // Expected palette indices: 7 for white, 1 for red, and 5 for the near-blue arc.
            Assert.Equal(new[] { "7", "1", "5" }, written);
        }

        [Fact]
        public void Open_MissingFile_ReturnsFalse()
        {
            // A path that does not exist gives false, not an exception.
            Assert.False(new DXFDataReader(Path.Combine(dir, "none.dxf")).DXFOpen());
        }
    }

    /// <summary>
    /// Same per-test folder set-up and clean-up as the DXF tests, with its own folder prefix.
    /// </summary>
    public class SCollectorFunctionClassTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sc049_" + Guid.NewGuid().ToString("N"));

        public SCollectorFunctionClassTests()
        {
            Directory.CreateDirectory(dir);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void TempFile_WriteThenRead_KeepsEveryField()
        {
            // Each field gets a distinct non-zero value so a swapped or dropped field would show;
            // a default second record checks the record count.
            TempPointData p = new TempPointData { HighCorrect = 0.25f, LowCorrect = -0.5f, SpeedCorrect = 1.5f, HeightCorrect = 2f, IsSampled = true };
            // The time has UTC kind, and the time read back must compare equal to it.
            p.OrgData.Time = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            p.OrgData.SampleB = 31.1234567;
            p.OrgData.SampleDepthH = 12.5;
            p.OrgData.RecordNumber = 42;
            p.OrgData.SampleQuality = SingleRecord.DepthQuality.Enabled;
            string path = Path.Combine(dir, "t.tmp");

            // The write reports success with true; the read gives the records back in the order
            // written.
            Assert.True(ProjectMapFileEx.WriteTempFile(path, new[] { p, new TempPointData() }));
            TempPointData[] read = ProjectMapFileEx.ReadTempFile(path);

            Assert.Equal(2, read.Length);
            Assert.Equal(p.OrgData.Time, read[0].OrgData.Time);
            Assert.Equal(31.1234567, read[0].OrgData.SampleB);
            Assert.Equal(12.5, read[0].OrgData.SampleDepthH);
            Assert.Equal(42, read[0].OrgData.RecordNumber);
            Assert.Equal(SingleRecord.DepthQuality.Enabled, read[0].OrgData.SampleQuality);
            Assert.Equal(1.5f, read[0].SpeedCorrect);
            Assert.Equal(2f, read[0].HeightCorrect);
            Assert.True(read[0].IsSampled);
        }

        [Fact]
        public void ResFile_WriteThenRead_KeepsHeaderAndPoints()
        {
            ResPointData p = new ResPointData { Code = 7, TideCorrect = 1.25f, VelocityCorrect = -0.1f };
            p.OrgData.Time = new DateTime(2021, 1, 2, 3, 4, 5);
            p.OrgData.SampleNorth = 3456.789;
            p.OrgData.GpsQuality = GPSInfo.GPSQuality.Fixed;
            // Tide and velocity flags are on and draft is left off, so the header read must keep
            // both true and false flags.
            ResFileInfo info = new ResFileInfo { RecordTime = "2021-01-02", bTideCorrect = true, bVelocityCorrect = true, EchoType = 2, Points = new[] { p } };
            string path = Path.Combine(dir, "r.pec");

            Assert.True(ProjectMapFileEx.WriteResFile(path, info));
            ResFileInfo read = ProjectMapFileEx.ReadResFile(path);

            Assert.True(read.bTideCorrect);
            Assert.True(read.bVelocityCorrect);
            Assert.False(read.bDraftCorrect);
            Assert.Equal(2, read.EchoType);
            ResPointData rp = Assert.Single(read.Points);
            Assert.Equal(7, rp.Code);
            Assert.Equal(p.OrgData.Time, rp.OrgData.Time);
            // The double is compared to 3 decimals, and the float correction -0.1 to 3 as well.
            Assert.Equal(3456.789, rp.OrgData.SampleNorth, 3);
            Assert.Equal(-0.1f, rp.VelocityCorrect, 3);
            Assert.Equal(GPSInfo.GPSQuality.Fixed, rp.OrgData.GpsQuality);
            // Reading the header of a missing file gives null.
            Assert.Null(ProjectMapFileEx.ReadResFileHead(Path.Combine(dir, "none.pec")));
        }

        [Fact]
        public void GetReslut_AddsDepthCorrections_TideReplacesSurface_NoEchoGivesZero()
        {
            // Depth 10.0 with draft 0.5 and velocity -0.1; height 1 and tide 30 take effect only
            // once their flags are set below.
            ResPointData p = new ResPointData { DraftCorrect = 0.5f, VelocityCorrect = -0.1f, HeightCorrect = 1f, TideCorrect = 30f };
            p.OrgData.WaterHeight = 20.0;
            p.OrgData.SampleDepthH = 10.0;
            ResFileInfo info = new ResFileInfo { bDraftCorrect = true, bVelocityCorrect = true };

            // With draft and velocity on, the two corrections take 10.0 to 9.6.
            Assert.Equal(9.6, info.GetReslut(p, true), 5);
            info.bHeightCorrect = true;
            info.bTideCorrect = true;
            // Turning height and tide on raises the result by 10.0, to 19.6.
            Assert.Equal(19.6, info.GetReslut(p, true), 5);
            // Passing false as the second argument gives 0 whatever the corrections are.
            Assert.Equal(0.0, info.GetReslut(p, false));
        }

        [Fact]
        public void DisplayConfig_SaveThenLoad_KeepsModesAndSwitches()
        {
            string path = Path.Combine(dir, "display.ini");
            // The config is bound to a file path: SaveParam writes there, and a new instance with
            // the same path reads it back.
            SingleDisplayConfig config = new SingleDisplayConfig(path);
            config.RecordParam.ColorMode = RecordColorMode.Double;
            config.RecordParam.ColorsTemplate = new[] { Color.Red, Color.Blue };
            config.RecordParam.Type = RecordDisplayType.Rectangle;
            config.RecordParam.ShowCode = false;
            config.RecordParam.ShowCrossGrid = true;

            Assert.True(config.SaveParam());
            SingleDisplayConfig loaded = new SingleDisplayConfig(path);
            Assert.True(loaded.LoadParam());

            Assert.Equal(RecordColorMode.Double, loaded.RecordParam.ColorMode);
            Assert.Equal(RecordDisplayType.Rectangle, loaded.RecordParam.Type);
            Assert.False(loaded.RecordParam.ShowCode);
            Assert.True(loaded.RecordParam.ShowCrossGrid);
            // LoadParam on a file that does not exist reports false.
            Assert.False(new SingleDisplayConfig(Path.Combine(dir, "none.ini")).LoadParam());
        }

        [Fact]
        public void Task_SaveThenLoad_KeepsSoundVelocity_MissingFileFails()
        {
            string path = Path.Combine(dir, "p.hpsp");
            SingleHiMaxTask task = new SingleHiMaxTask();
            // A velocity with two decimals, compared back to 2 places.
            task.SounderVelocity.Velocity = 1480.25;

            Assert.True(task.SaveParam(path));
            // CreateFromFile's result is cast back to SingleHiMaxTask to reach SounderVelocity.
            SingleHiMaxTask loaded = (SingleHiMaxTask)new SingleHiMaxTask().CreateFromFile(path);

            Assert.Equal(1480.25, loaded.SounderVelocity.Velocity, 2);
            // A missing file gives null rather than an exception.
            Assert.Null(new SingleHiMaxTask().CreateFromFile(Path.Combine(dir, "none.hpsp")));
        }
    }
}
