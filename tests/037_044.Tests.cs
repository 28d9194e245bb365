/*
 * Exercises the vertical-velocity program through xUnit: its number formatting, discharge
 * calculation, summary, result, profile and contour views, unit choice and project handling,
 * reaching private members by reflection. Many tests change static state on IFlowSys, such as the
 * task, the unit system, the project paths and the instrument commands, and put it back in finally
 * blocks, so later tests depend on that restore. Section() and Line() supply one four-vertical
 * section whose worked totals (width 30, area 60, discharge 76, mean speed 1.27) recur in the
 * calculation, summary and result tests. Tests that write files use a fresh temporary folder and
 * read the exports back with NPOI. Window tests build forms directly and call their Load or click
 * handlers in place of user input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FVerticalVelocity;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity.FunctionClass;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tests share process-wide statics and files beside the program, so each one restores what
    /// it changes before the next test reads it.
    /// </summary>
    public class FVerticalVelocityTests
    {
        // The summary window's number rules need no window: an uninitialized instance is enough.
        private static FVerticalSummary Summary()
        {
            // GetUninitializedObject runs no constructor, so every field stays null or zero. Only
            // methods that read nothing but their arguments can be called on this instance;
            // anything that touches the grid or table would meet null fields.
            return (FVerticalSummary)FormatterServices.GetUninitializedObject(typeof(FVerticalSummary));
        }

        /// <summary>
        /// Only instance methods are searched, public or not, so static methods are reached with
        /// their own GetMethod calls further down. A missing name gives a NullReferenceException
        /// here, and an overloaded name makes GetMethod throw AmbiguousMatchException. An exception
        /// thrown inside the method arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            // Invoke returns null for a void method, and the callers that need no result ignore
            // it.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Reads fields only, not properties. GetField on the runtime type does not return private
        /// fields declared on a base class, so a named field must be declared on the object's own
        /// class.
        /// </summary>
        private static object Field(object target, string name)
        {
            // Returns the live object the field holds, so a test can change a list or control it
            // gets from here and the form sees the change.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        private static string TempDir()
        {
            // The GUID in "N" format is 32 hex digits with no separators, so each call gets a new
            // folder. Callers remove it recursively in their finally blocks.
            string dir = Path.Combine(Path.GetTempPath(), "fvv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A section of four verticals: start bank at 0 m (edge depth 1, bank coefficient 0.7), verticals
        // at 10 m (2 m deep, 1 m/s) and 20 m (3 m deep, 2 m/s), end bank at 30 m.
        private static VerticalData[] Section()
        {
            // Worked numbers for the mean method: bank strip 0 to 10 m has area (1+2)/2·10 = 15
            // and speed 0.7·1 = 0.7, so Q = 10.5. Middle strip: (2+3)/2·10 = 25 at (1+2)/2 = 1.5,
            // so Q = 37.5. Last strip: (3+1)/2·10 = 20 at 0.7·2 = 1.4, so Q = 28. That gives area
            // 60, Q 76 and mean speed 76/60 ≈ 1.27.
            return new[]
            {
                new VerticalData(true) { VerticalNum = 1, IP = 0f, EdgeDepth = 1f, Depth = 1f, Coff = 0.7f },
                new VerticalData(true) { VerticalNum = 2, IP = 10f, Depth = 2f, Velocity = 1f, CellVel = new[] { 0.8f, 1.2f }, CellDir = new[] { 90f, 91f } },
                new VerticalData(true) { VerticalNum = 3, IP = 20f, Depth = 3f, Velocity = 2f, CellVel = new[] { 1.5f, 2.5f }, CellDir = new[] { 92f, 93f } },
                new VerticalData(true) { VerticalNum = 4, IP = 30f, EdgeDepth = 1f, Depth = 1f, Coff = 0.7f },
            };
        }

        private static FSurveyLine Line(VerticalData[] verticals)
        {
            // The verticals are added as they stand, so values FlowMain has already written onto
            // them appear in the line the views read.
            FSurveyLine line = new FSurveyLine { FileName = "L1" };
            line.VerticalDataList.AddRange(verticals);
            return line;
        }

        /// <summary>
        /// The ranges shown are: 100 and over keeps no decimals, 10 to 100 keeps one and under 10
        /// keeps two, so the figures stay at three significant digits. Zero and text that is not a
        /// number both give an empty cell. CorrectStringDatas turns the two values 327.67 and
        /// -32768 into "---" and passes other text through; the result-table test below also uses
        /// -32768 for invalid cell velocities.
        /// </summary>
        [Fact]
        public void SummaryDepthsAreRoundedByTheirSize()
        {
            FVerticalSummary s = Summary();
            Assert.Equal("123", s.DepthProcess("123.7"));
            Assert.Equal("12.3", s.DepthProcess("12.34"));
            Assert.Equal("3.46", s.DepthProcess("3.456"));
            Assert.Equal("", s.DepthProcess("0"));
            Assert.Equal("", s.DepthProcess("abc"));
            Assert.Equal("---", Call(s, "CorrectStringDatas", "327.67"));
            Assert.Equal("---", Call(s, "CorrectStringDatas", "-32768"));
            Assert.Equal("1.25", Call(s, "CorrectStringDatas", "1.25"));
        }

        // The summary's discharge and speed cells are padded to their significant figures; a positive
        // speed is never tagged as reverse flow.
        [Fact]
        public void SummaryDischargesAndSpeedsArePaddedToTheirFigures()
        {
            // The cases are 5 to "5.00", 0.5 to "0.50" and 0.05 to "0.050": each is padded with
            // zeros to a fixed count of digits after its first non-zero digit.
            FVerticalSummary s = Summary();
            Assert.Equal("5.00", s.DischargeProcess("5"));
            Assert.Equal("5.00", s.FlowSpeedProcess("5"));
            Assert.Equal("0.50", s.FlowSpeedProcess("0.5"));
            Assert.Equal("0.050", s.FlowSpeedProcess("0.05"));
        }

        /// <summary>
        /// The method label depends on the global system kind as well as on the frequency type and
        /// the two integer arguments. The same Sys3000k frequency gives different labels for the
        /// iFlow and FourAxis kinds.
        /// </summary>
        [Fact]
        public void SummaryMethodLabelFollowsFrequencyWaterModeAndSystem()
        {
            FVerticalSummary s = Summary();
            // iFlowTypeDsg is a static setting that other tests and views read, so it is saved
            // here and put back in the finally block.
            iFlowTypeDsg kept = IFlowSys.iFlowTypeDsg;
            try
            {
                IFlowSys.iFlowTypeDsg = iFlowTypeDsg.iFlow;
                Assert.Equal("潜沙", Call(s, "Frequency", FrequencyType.Sys3000k, 3, 0));
                Assert.Equal("简测一点法", Call(s, "Frequency", FrequencyType.Sys3000k, 2, 1));
                Assert.Equal("简易三点法", Call(s, "Frequency", FrequencyType.Sys75k, 0, 0));
                IFlowSys.iFlowTypeDsg = iFlowTypeDsg.FourAxis;
                Assert.Equal("央自动多线法", Call(s, "Frequency", FrequencyType.Sys150k, 0, 0));
                Assert.Equal("多线一次", Call(s, "Frequency", FrequencyType.Sys3000k, 2, 0));
                Assert.Equal("央自动", Call(s, "Frequency", FrequencyType.Sys3000k, 1, 5));
            }
            finally
            {
                IFlowSys.iFlowTypeDsg = kept;
            }
        }

        // Job 1: the main window is built with its views and project pane; without a key file the
        // developer mode stays off. Job 2: closing the project resets the views.
        [Fact]
        public void MainWindowIsBuiltAndClosesItsProject()
        {
            // Forms read IFlowSys.IFowTask while they are built, so it must exist first. An
            // existing task is kept, not replaced.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            iFlowWareSetting.DeveloperMode = false;
            // The key-file check is a private static method on Program, so it is reached through
            // the assembly. DeveloperMode is set false first, so the assertion shows the check did
            // not switch it on.
            typeof(FVerticalSummary).Assembly.GetType("FVerticalVelocity.Program")
                .GetMethod("CheckUserKeyFileToSelectWareMode", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.False(iFlowWareSetting.DeveloperMode);
            using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
            {
                Assert.NotNull(Field(form, "projectInfo"));
                Assert.NotNull(Field(form, "fVerticalProfileTable"));
                // The main window keeps its menu-item views in a dictionary; the test pins its
                // count at five.
                Assert.Equal(5, ((System.Collections.IDictionary)Field(form, "MenuitemForm")).Count);
                // Closing the project hands every view a fresh empty line.
                Call(form, "tsmiCloseProjet_Click", null, EventArgs.Empty);
                // The window's surveyLine field is replaced on close, so the test reads the field
                // again after the click, not a reference taken before it.
                Assert.Empty(((FSurveyLine)Field(form, "surveyLine")).VerticalDataList);
            }
        }

        // Job 2: opening a project names the tree after it, makes it current and lists it first among
        // the recent projects.
        [Fact]
        public void OpenedProjectBecomesCurrentAndHeadsTheRecentList()
        {
            // Both the current project path and the task are process-wide, so they are saved
            // before FileOpen changes them.
            string dir = TempDir();
            string keptPath = IFlowSys.CurProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            try
            {
                IFlowSys.IFowTask = new iFlowTask();
                string project = Path.Combine(dir, "Bridge3.ifow");
                // SaveParamV3 writes the project file that FileOpen then reads. It returns false
                // on failure, which would make the open meaningless.
                Assert.True(IFlowSys.IFowTask.SaveParamV3(project));
                using (FVerticalProjectInfo pane = new FVerticalProjectInfo(null))
                {
                    // The pane's recent list is pointed at the temp folder, so the real history
                    // file beside the program is neither read nor changed.
                    pane.historyFilePath = Path.Combine(dir, "recent.txt");
                    new RecentFile(pane.historyFilePath, 5).GetFileStringList();
                    pane.FileOpen(project);
                    Assert.Equal(project, IFlowSys.CurProjectPath);
                    TreeView tree = (TreeView)Field(pane, "projectTreeView");
                    // The root node takes the project file's name without its folder or extension.
                    Assert.Equal("Bridge3", tree.Nodes[0].Text);
                    // A second RecentFile over the same path reads back what FileOpen recorded,
                    // and the opened project must be its first entry.
                    Assert.Equal(project, new RecentFile(pane.historyFilePath, 5).GetFileStringList()[0]);
                }
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                Directory.Delete(dir, true);
            }
        }

        // Job 4: the line name takes the next number free after the project's numbered lines.
        [Fact]
        public void NextLineNumberIsTheFirstFreeOneAfterThePrefix()
        {
            // With no lines at all, numbering starts at 1, and an empty prefix is accepted.
            Assert.Equal(1, ToolFunctionClass.GetNextEnableLineNum("", "_", new System.Collections.Generic.List<string>()));
            // With numbers 0, 1 and 3 taken under prefix "HX", the result is 2. It is the first
            // gap, not one more than the highest number (which would be 4).
            Assert.Equal(2, ToolFunctionClass.GetNextEnableLineNum("HX", "_",
                new System.Collections.Generic.List<string> { "HX_0000_LeftStart", "HX_0001_LeftStart", "HX_0003_RightStart" }));
        }

        // Job 4 (taking the verticals): the mean-section method puts each partial area and discharge on
        // the later vertical of its pair, the banks taking the bank coefficient.
        [Fact]
        public void SectionDischargeByTheMeanMethod()
        {
            // FlowMain writes the strip results back onto the array's verticals as well as
            // returning the totals, which is why the asserts read v[...] after the call.
            VerticalData[] v = Section();
            TotalVerticalData total = VelCaculation.FlowMain(v, FlowMethod.Mean);
            Assert.Equal(0.7f, v[1].AvgVelocity, 3);
            Assert.Equal(15f, v[1].Area, 3);
            Assert.Equal(37.5f, v[2].FlowData, 3);
            Assert.Equal(28f, v[3].FlowData, 3);
            // 10.5 + 37.5 + 28 = 76 over an area of 15 + 25 + 20 = 60, giving a mean speed of
            // 76/60 ≈ 1.267 and a width of 30 − 0 = 30.
            Assert.Equal(76f, total.TotalQ, 2);
            Assert.Equal(60f, total.TotalArea, 2);
            Assert.Equal(76f / 60f, total.Velocity, 3);
            Assert.Equal(30f, total.Wide, 2);
        }

        /// <summary>
        /// The mid-section method gives each vertical half the distance to each neighbour. Vertical
        /// 2 gets 2 m · (20 − 0)/2 = 20 m², vertical 3 gets 3 · 10 = 30, and each bank gets 1 · 5 =
        /// 5, for a total area of 60. The banks take 0.7 of their neighbour's speed, 0.7 and 1.4. Q
        /// = 20·1 + 30·2 + 5·0.7 + 5·1.4 = 90.5. A single vertical has no pair, so FlowMain returns
        /// null.
        /// </summary>
        [Fact]
        public void SectionDischargeByTheMidMethod()
        {
            VerticalData[] v = Section();
            TotalVerticalData total = VelCaculation.FlowMain(v, FlowMethod.Middle);
            Assert.Equal(0.7f, v[0].Velocity, 3);
            Assert.Equal(20f, v[1].Area, 3);
            Assert.Equal(1.4f, v[3].Velocity, 3);
            Assert.Equal(90.5f, total.TotalQ, 2);
            Assert.Equal(60f, total.TotalArea, 2);
            Assert.Null(VelCaculation.FlowMain(new[] { v[0] }, FlowMethod.Mean));
        }

        // Job 5: the summary of a line totals the ticked verticals' area and discharge, and the .xls
        // export writes the table's columns and rows.
        [Fact]
        public void SummaryTotalsTheVerticalsAndExportsThemToXls()
        {
            // The summary window reads the task's units while it builds its table, so a task must
            // exist.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            VerticalData[] v = Section();
            // The summary only formats results already on the verticals, so FlowMain must run
            // before the window is built.
            VelCaculation.FlowMain(v, FlowMethod.Mean);
            string dir = TempDir();
            try
            {
                using (FVerticalSummary summary = new FVerticalSummary(Line(v)))
                {
                    System.Data.DataTable table = (System.Data.DataTable)Field(summary, "dataTable");
                    // The six rows are four vertical rows, then a totals row at index 4 and a
                    // means row at index 5.
                    Assert.Equal(6, table.Rows.Count);
                    System.Data.DataRow totals = table.Rows[4];
                    // Totals row: width 30 with one decimal, area 60 with two, and discharge 76 in
                    // column 10. The means row carries the mean speed 76/60 ≈ 1.27.
                    Assert.Equal("30.0", totals[4]);
                    Assert.Equal("60.00", totals[5]);
                    Assert.Equal("76.00", totals[10]);
                    Assert.Equal("1.27", table.Rows[5][6]);

                    string xls = Path.Combine(dir, "summary.xls");
                    // AddAllCheckBox fills the tick list that WriteInformation filters on, so it
                    // must run before any export.
                    Call(summary, "AddAllCheckBox");
                    Call(summary, "WriteInformation", Field(summary, "dataGridView1"), xls);
                    using (FileStream fs = File.OpenRead(xls))
                    {
                        ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        Assert.Equal(table.Columns[1].ColumnName, sheet.GetRow(0).GetCell(1).StringCellValue);
                        Assert.Equal(10d, sheet.GetRow(2).GetCell(2).NumericCellValue);
                        // A LastRowNum of 4 means five rows, the header plus one row per ticked
                        // vertical. Row 2 is the second vertical, at 10 m.
                        Assert.Equal(4, sheet.LastRowNum);
                    }

                    // With a vertical unticked only the ticked ones are written.
                    ((System.Collections.Generic.List<bool>)Field(summary, "checklist"))[1] = false;
                    // The header box's private checkState is cleared as well as the row's tick, so
                    // that the header box's state matches the unticked row.
                    object header = Field(summary, "cbHeader");
                    header.GetType().GetField("checkState").SetValue(header, false);
                    string part = Path.Combine(dir, "part.xls");
                    Call(summary, "WriteInformation", Field(summary, "dataGridView1"), part);
                    using (FileStream fs = File.OpenRead(part))
                    {
                        ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        // With vertical 2 left out, the export has one row fewer, and row 2 now
                        // holds vertical 3 at 20 m.
                        Assert.Equal(3, sheet.LastRowNum);
                        Assert.Equal(20d, sheet.GetRow(2).GetCell(2).NumericCellValue);
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The summary's sampling intervals are shown and averaged in the chosen length unit, and the
        // mean flow direction is taken around the circle (350° and 30° give 10°, not 190°).
        [Fact]
        public void SummaryIntervalsFollowTheUnitAndDirectionsAverageAroundNorth()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            VerticalData[] v = Section();
            VelCaculation.FlowMain(v, FlowMethod.Mean);
            // Two verticals at 350° and two at 30° average to 10°: the mean is taken around the
            // circle, not as a plain sum divided by four.
            v[0].Direction = v[1].Direction = 350f;
            v[2].Direction = v[3].Direction = 30f;
            try
            {
                // Length and area are both switched to feet, so widths and depths are converted
                // with 0.3048 m per ft. The finally block restores a default UnitSystem, which the
                // next test treats as metric.
                IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.ft;
                IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.ft2;
                using (FVerticalSummary summary = new FVerticalSummary(Line(v)))
                {
                    System.Data.DataTable table = (System.Data.DataTable)Field(summary, "dataTable");
                    // 10 m / 0.3048 ≈ 32.81 ft, shown with one decimal as 32.8. The total width is
                    // 30 / 0.3048 ≈ 98.43, shown as 98.4.
                    Assert.Equal("32.8", table.Rows[1][4]);            // 10 m
                    Assert.Equal("98.4", table.Rows[4][4]);            // 30 m in all
                    // The mean depth is 60 m² / 30 m = 2 m, which is 2 / 0.3048 ≈ 6.56 ft, shown
                    // as 6.6.
                    Assert.Equal("6.6", table.Rows[5][3]);             // 60 m² over 30 m
                    Assert.Equal("10.0000", table.Rows[5][8]);
                }
            }
            finally
            {
                IFlowSys.IFowTask.CurUnit = new UnitSystem();
            }
        }

        // With the area in ft² and the other units metric, the summary's mean depth and mean speed
        // stay the metric ones: the area is not divided as ft² by widths in m or into flow in m³/s.
        [Fact]
        public void SummaryMeansDoNotMixTheAreaUnitWithTheOthers()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            VerticalData[] v = Section();
            VelCaculation.FlowMain(v, FlowMethod.Mean);
            try
            {
                // The metric means row is captured first as the reference. Only the area unit is
                // then changed, so any difference in the means can come from the area unit alone.
                IFlowSys.IFowTask.CurUnit = new UnitSystem();
                object[] metric;
                using (FVerticalSummary summary = new FVerticalSummary(Line(v)))
                    metric = ((System.Data.DataTable)Field(summary, "dataTable")).Rows[5].ItemArray;
                IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.ft2;
                using (FVerticalSummary summary = new FVerticalSummary(Line(v)))
                {
                    System.Data.DataTable table = (System.Data.DataTable)Field(summary, "dataTable");
                    // Column 3 is the mean depth and column 6 the mean speed. Both must match the
                    // metric run exactly as strings.
                    Assert.Equal(metric[3], table.Rows[5][3]);
                    Assert.Equal(metric[6], table.Rows[5][6]);
                }
            }
            finally
            {
                IFlowSys.IFowTask.CurUnit = new UnitSystem();
            }
        }

        // Job 6: the profile table lists each vertical's cells when the line's verticals change, and
        // exports them to .xls with the row titles.
        [Fact]
        public void ProfileTableFollowsTheLineAndExportsToXls()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string dir = TempDir();
            try
            {
                FSurveyLine line = Line(Section());
                using (FVerticalProfileTable table = new FVerticalProfileTable())
                {
                    // CurrentLineChange hooks the table to the line. The grid is filled only when
                    // the line then reports a change through RefreshVeltical, so the order of
                    // these two calls matters.
                    table.CurrentLineChange(line);
                    line.RefreshVeltical();
                    DataGridView grid = (DataGridView)Field(table, "dataGridView1");
                    // There is one column per vertical. With two cells in each of the four
                    // verticals, the grid has 2 · 4 + 4 = 12 rows.
                    Assert.Equal(4, grid.ColumnCount);
                    Assert.Equal(2 * 4 + 4, grid.RowCount);
                    // Row 7, column 1 holds vertical 2's second cell velocity, 1.2, written with
                    // three decimals.
                    Assert.Equal("1.200", grid.Rows[3 + 4].Cells[1].Value);

                    string xls = Path.Combine(dir, "profile.xls");
                    Call(table, "WriteInformation", xls);
                    using (FileStream fs = File.OpenRead(xls))
                    {
                        ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        Assert.Equal(grid.Rows[1].HeaderCell.Value, sheet.GetRow(1).GetCell(0).StringCellValue);
                        // In the export, column 0 carries the grid's row titles, so vertical 3's
                        // 20 m distance lands in column 3, written with one decimal.
                        Assert.Equal("20.0", sheet.GetRow(1).GetCell(3).StringCellValue);
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Job 7: choosing English units converts the summary's lengths to feet, and the choice is
        // restored by the next window.
        [Fact]
        public void EnglishUnitsAreKeptAndConvertTheSummary()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            // The unit choice is written to a file beside the program whose name comes from string
            // resource 1682. Its path is kept so the finally block can remove it.
            string unitFile = null;
            try
            {
                using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
                {
                    // The English-unit click changes the shared task's unit system, not just the
                    // window. That is why the summary built after this window is disposed still
                    // shows feet.
                    Call(form, "tsmiUnitEnglish_Click", null, EventArgs.Empty);
                    unitFile = Path.Combine(Application.StartupPath, (string)typeof(IFlow.FixedPointOfVerticalForm)
                        .GetMethod("GetString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 1682 }));
                }
                Assert.Equal(LengthUnit.ft, IFlowSys.IFowTask.CurUnit.Lengthunit);
                using (FVerticalSummary summary = new FVerticalSummary(Line(Section())))
                {
                    System.Data.DataTable table = (System.Data.DataTable)Field(summary, "dataTable");
                    Assert.Contains(UnitSystem.GetUnitName(LengthUnit.ft), table.Columns[2].ColumnName);
                    // 10 m shown in feet is 10 / 0.3048 ≈ 32.8, compared to one decimal place.
                    Assert.Equal(10 / 0.3048, double.Parse((string)table.Rows[1][2]), 1);
                }

                // The unit is reset in memory only. The new window can bring feet back only by
                // reading the file saved by the click above.
                IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.m;
                using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
                {
                    Call(form, "GettingUnitSetInfos");
                    Assert.Equal(LengthUnit.ft, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    Assert.True(((ToolStripMenuItem)Field(form, "tsmiUnitEnglish")).Checked);
                    // The metric click must switch the shared unit back to metres, as the next
                    // assert checks.
                    Call(form, "tsmiUnitMetric_Click", null, EventArgs.Empty);
                }
                Assert.Equal(LengthUnit.m, IFlowSys.IFowTask.CurUnit.Lengthunit);
            }
            finally
            {
                // Restores default units and removes the settings file, so later windows do not
                // load feet.
                IFlowSys.IFowTask.CurUnit = new UnitSystem();
                if (unitFile != null && File.Exists(unitFile)) File.Delete(unitFile);
            }
        }

        // Job 8: deleting the chosen line removes its node from the project tree.
        [Fact]
        public void DeletingALineRemovesItsNodeFromTheProjectTree()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            // A line manager is passed this time, unlike the project test above, which built its
            // pane with null.
            using (FVerticalProjectInfo pane = new FVerticalProjectInfo(new FSurveyLib.FSurveyLineManager()))
            {
                TreeView tree = (TreeView)Field(pane, "projectTreeView");
                // Under the root, child 1 is the folder the delete works in. Each added node is a
                // measurement with one line child, whose text ends in a backslash as the pane's
                // line names do.
                TreeNodeCollection lines = tree.Nodes[0].Nodes[1].Nodes;
                lines.Add("Line0", "Line0").Nodes.Add("L1\\");
                lines.Add("Line1", "Line1").Nodes.Add("L2\\");
                // The delete acts on the pane's current selection, held in the private measureName
                // and lineName fields. Setting them stands in for clicking the node.
                typeof(FVerticalProjectInfo).GetField("measureName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pane, "Line0");
                typeof(FVerticalProjectInfo).GetField("lineName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pane, "L1\\");
                Call(pane, "tsbDelLine_Click", null, EventArgs.Empty);
                // Only the selected measurement node Line0 is removed; its sibling stays.
                Assert.Single(lines);
                Assert.Equal("Line1", lines[0].Name);
            }
        }

        [Fact]
        public void VerticalsSavedToTheProjectAreLoadedBackForTheirLine()
        {
            string dir = TempDir();
            // The project path and task are saved and restored because LoadVerticalData reads the
            // project through IFlowSys.CurProjectPath and the shared task.
            string project = Path.Combine(dir, "p.pgm");
            string keptPath = IFlowSys.CurProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            try
            {
                iFlowTask task = new iFlowTask();
                IFlowSys.IFowTask = task;
                ParaSet para = new ParaSet(true);
                // SaveLineParam1 writes the line's entry first; SaveVertical then stores the
                // vertical under that same line name "L1".
                Assert.True(task.SaveLineParam1(project, para, "L1", new GPSPositionOffset(), 0));
                VerticalData vd = new VerticalData(true) { VerticalNum = 1, PingNum = 12, IP = 3.5f, Level = 21.25f, EdgeDepth = 8f };
                Assert.True(task.SaveVertical(project, para, "L1", vd));

                IFlowSys.CurProjectPath = project;
                FSurveyLine line = new FSurveyLine { FileName = "L1" };
                // Loading picks rows by the line's FileName from the current project, so PingNum,
                // Level and EdgeDepth must come back as they were saved.
                line.LoadVerticalData();
                Assert.Single(line.VerticalDataList);
                Assert.Equal(12, line.VerticalDataList[0].PingNum);
                Assert.Equal(21.25f, line.VerticalDataList[0].Level);
                Assert.Equal(8f, line.VerticalDataList[0].EdgeDepth);

                FSurveyLine other = new FSurveyLine { FileName = "L2" };
                // A line with no saved verticals loads an empty list; nothing is taken from line
                // L1.
                other.LoadVerticalData();
                Assert.Empty(other.VerticalDataList);
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                Directory.Delete(dir, true);
            }
        }

        // Job 2 (new project, instrument tab): the parameter page's lists hold the values its code
        // parses; the ensemble time it picks by itself (index 1) becomes the TE command.
        [Fact]
        public void NewProjectParameterPageTakesItsListValues()
        {
            // SendCMD is static, so the TE and WP command strings are saved and put back after the
            // page's OK writes them.
            string keptTE = IFlowSys.SendCMD.DataConfig, keptWP = IFlowSys.SendCMD.WP;
            // The page may create this ini file beside the program. It is deleted afterwards only
            // if it was not there before the test.
            string ini = Application.StartupPath + "/會쉕姜匡夆.ini";
            bool hadIni = File.Exists(ini);
            try
            {
                using (ParamManager.ParameterSet page = new ParamManager.ParameterSet())
                {
                    ((ComboBox)Field(page, "cboTimeOfDataArray")).SelectedIndex = 1;
                    ((ComboBox)Field(page, "cboImpulseNumToWater")).SelectedIndex = 2;
                    // The OK handler parses the selected list items into commands. Index 1 of the
                    // time list gives "TE00:00:02:00" and index 2 of the ping list gives "WP2".
                    page.btnOK_Click(null, EventArgs.Empty);
                    Assert.True(page.IsValid);
                    Assert.Equal("TE00:00:02:00", IFlowSys.SendCMD.DataConfig);
                    Assert.Equal("WP2", IFlowSys.SendCMD.WP);
                }
            }
            finally
            {
                IFlowSys.SendCMD.DataConfig = keptTE;
                IFlowSys.SendCMD.WP = keptWP;
                if (!hadIni && File.Exists(ini)) File.Delete(ini);
            }
        }

        // Job 5: the shipped summary template takes the rows of the verticals before its summary
        // block, whose unit cells the export appends to, and is written out as .xlsx.
        [Fact]
        public void SummaryTemplateTakesTheVerticalRowsAndIsWritten()
        {
            string dir = TempDir();
            try
            {
                XSSFWorkbook book;
                // The template is read from the test output's configs folder, which holds a copy
                // of the shipped file.
                using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs", "测验小结.xlsx")))
                    book = new XSSFWorkbook(fs);
                ISheet sheet = book.GetSheetAt(0);
                Assert.NotNull(sheet.GetRow(3).GetCell(0));
                // Eight rows are inserted at row 6, two for each of four verticals. That pushes
                // the summary block down by eight, so its discharge unit cell moves to row 6 + 8 +
                // 4 = 18.
                Call(Summary(), "InsertRow", sheet, 6, sheet.LastRowNum, 2 * 4, true, true);
                Assert.Equal("m³/s", sheet.GetRow(6 + 2 * 4 + 4).GetCell(4).ToString());
                // Row 13 is the second row of the fourth vertical. Its cell 35 must exist after
                // the insert, so the inserted rows carry cells out to that column.
                Assert.NotNull(sheet.GetRow(6 + 2 * 3 + 1).GetCell(35));
                string xlsx = Path.Combine(dir, "summary.xlsx");
                // The summary's private static .xlsx save method is called directly. Reading the
                // file back checks that the area unit cell at row 19 survives the save.
                typeof(FVerticalSummary).GetMethod("SaveXlsxWorkbookWithCompatFix", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { book, xlsx });
                using (FileStream fs = File.OpenRead(xlsx))
                    Assert.Equal("m²", new XSSFWorkbook(fs).GetSheetAt(0).GetRow(6 + 2 * 4 + 5).GetCell(4).ToString());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Job 5: the result table: the line's section result is computed by the chosen method and
        // filled with its verticals into the shipped .xls template (no project: no save dialog).
        [Fact]
        public void ResultTableHoldsTheVerticalsAndTheSectionResult()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string keptPath = IFlowSys.CurrentProjectPath;
            int keptMethod = IFlowSys.DischargeMethod;
            try
            {
                // An empty project path keeps CalculateResult from opening a save dialog, and
                // DischargeMethod selects the mean method used in the worked example.
                IFlowSys.CurrentProjectPath = "";
                IFlowSys.DischargeMethod = (int)FlowMethod.Mean;
                FSurveyLine line = Line(Section());
                FVerticalResult result = new FVerticalResult();
                result.CalculateResult(line);
                // The section totals land on the line's TotalResultData: 76 for the worked
                // section.
                Assert.Equal(76f, line.TotalResultData.TotalQ, 2);

                // The test host's startup folder is not the program's: the template is read from this
                // output folder and filled by the code that WriteInformation runs on it.
                using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "河流流速测验成果表测深仪，旋桨流速仪.xls")))
                {
                    HSSFWorkbook book = new HSSFWorkbook(fs);
                    // AssignmentValue fills the template's named sheet and returns it. Row 4 is
                    // the first filled vertical, vertical 2 at 10 m.
                    ISheet sheet = (ISheet)Call(result, "AssignmentValue", book, book.GetSheet("成果表"));
                    Assert.Equal(2d, sheet.GetRow(4).GetCell(0).NumericCellValue);
                    Assert.Equal("10.00", sheet.GetRow(4).GetCell(1).StringCellValue);
                    // The template's result rows hold discharge 76, area 60 and mean speed 1.27,
                    // written as text.
                    Assert.Equal("76", sheet.GetRow(23).GetCell(2).StringCellValue);
                    Assert.Equal("60", sheet.GetRow(24).GetCell(2).StringCellValue);
                    Assert.Equal("1.27", sheet.GetRow(25).GetCell(2).StringCellValue);
                }
            }
            finally
            {
                IFlowSys.CurrentProjectPath = keptPath;
                IFlowSys.DischargeMethod = keptMethod;
            }
        }

        // A vertical whose cell velocities are all invalid adds no maximum, and the result table is
        // still filled from the others.
        [Fact]
        public void ResultTableSkipsAVerticalWithNoValidCellVelocity()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string keptPath = IFlowSys.CurrentProjectPath;
            int keptMethod = IFlowSys.DischargeMethod;
            try
            {
                IFlowSys.CurrentProjectPath = "";
                IFlowSys.DischargeMethod = (int)FlowMethod.Mean;
                VerticalData[] v = Section();
                // Both cells of vertical 2 are set to -32768, so only vertical 3's cells, 1.5 and
                // 2.5, can count toward the maximum.
                v[1].CellVel = new[] { -32768f, -32768f };
                FSurveyLine line = Line(v);
                FVerticalResult result = new FVerticalResult();
                result.CalculateResult(line);
                using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "河流流速测验成果表测深仪，旋桨流速仪.xls")))
                {
                    HSSFWorkbook book = new HSSFWorkbook(fs);
                    ISheet sheet = (ISheet)Call(result, "AssignmentValue", book, book.GetSheet("成果表"));
                    // Row 26 must hold the largest remaining cell velocity, 2.5, formatted as the
                    // result view formats speeds.
                    Assert.Equal(result.FlowSpeedProcess("2.5"), sheet.GetRow(26).GetCell(2).StringCellValue);
                }
            }
            finally
            {
                IFlowSys.CurrentProjectPath = keptPath;
                IFlowSys.DischargeMethod = keptMethod;
            }
        }

        // A main window built as Program.Main builds it, with its views laid into the dock panel.
        private static IFlow.FixedPointOfVerticalForm LoadedMainWindow()
        {
            // The Load handler is called by hand because the form is never shown, so Windows Forms
            // does not raise Load on its own.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm();
            Call(form, "FixedPointOfVerticalForm_Load", null, EventArgs.Empty);
            return form;
        }

        // Job 1 (recent list): a project made by the new-project dialog is listed first in the main
        // window's recent projects once its file is on disk.
        [Fact]
        public void NewProjectHeadsTheMainWindowsRecentList()
        {
            string dir = TempDir();
            string keptCur = IFlowSys.CurProjectPath, keptPath = IFlowSys.CurrentProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            // The main window's recent list is the HistoryFiles file beside the program. The test
            // remembers whether it existed so that it removes only a file it created.
            string recent = Application.StartupPath + Path.DirectorySeparatorChar + "HistoryFiles";
            bool hadRecent = File.Exists(recent);
            try
            {
                IFlowSys.IFowTask = new iFlowTask();
                // Appending an empty string creates the file if it is missing and leaves existing
                // content unchanged.
                File.AppendAllText(recent, "");  // shipped beside the program
                using (IFlow.FixedPointOfVerticalForm form = LoadedMainWindow())
                using (SetupDialog dialog = new SetupDialog(null))
                {
                    FVerticalProjectInfo pane = (FVerticalProjectInfo)Field(form, "projectInfo");
                    // The dialog's output page is given a folder and a name, so the new project
                    // file goes into the temp folder as Bridge4.
                    dialog.OutPutFileOption = new OutPutFileOption(null);
                    ((TextBox)dialog.OutPutFileOption.Controls.Find("tbxFilePath", true)[0]).Text = dir;
                    ((TextBox)dialog.OutPutFileOption.Controls.Find("tbxFileName", true)[0]).Text = "Bridge4";
                    // The pane's private completion handler is subscribed directly, so the pane
                    // reacts to the dialog's creation event without the main window opening the
                    // dialog.
                    dialog.ProjectCreateCompleted += (Action)Delegate.CreateDelegate(typeof(Action), pane,
                        typeof(FVerticalProjectInfo).GetMethod("Form_ProjectCreateCompleted", BindingFlags.NonPublic | BindingFlags.Instance));
                    dialog.btnOk_Click(null, EventArgs.Empty);
                    // The project file is written when its first vertical is recorded (as here).
                    Assert.True(IFlowSys.IFowTask.SaveLineParam(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, "L1", IFlowSys.IFowTask.Offset, 0));
                    // ShowLogFile rereads the recent list into historyFilePathArr. The new project
                    // counts only once its file exists, which is why it is written just before
                    // this call.
                    Call(form, "ShowLogFile");
                    Assert.Equal(IFlowSys.CurProjectPath, ((string[])Field(form, "historyFilePathArr"))[0]);
                    // The project file is deleted inside the using block, before the temp folder
                    // itself is removed in finally.
                    File.Delete(IFlowSys.CurProjectPath);
                }
            }
            finally
            {
                IFlowSys.CurProjectPath = keptCur;
                IFlowSys.CurrentProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                if (!hadRecent) File.Delete(recent);
                Directory.Delete(dir, true);
            }
        }

        // Job 5 (summary to .xlsx): the verticals of a line loaded from its project file carry no
        // profiler data; their summary is written into the shipped template with its totals.
        [Fact]
        public void LoadedVerticalsSummaryIsWrittenToTheXlsxTemplate()
        {
            string dir = TempDir();
            string project = Path.Combine(dir, "p.ifow");
            string keptPath = IFlowSys.CurProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            // The program looks for its template in a configs folder beside itself. The test
            // copies one there only when none exists, and then removes only that copy.
            string configs = Path.Combine(Application.StartupPath, "configs");
            bool hadConfigs = Directory.Exists(configs);
            try
            {
                iFlowTask task = new iFlowTask();
                IFlowSys.IFowTask = task;
                ParaSet para = new ParaSet(true);
                Assert.True(task.SaveLineParam1(project, para, "L1", new GPSPositionOffset(), 0));
                foreach (VerticalData v in Section())
                    Assert.True(task.SaveVertical(project, para, "L1", v));
                IFlowSys.CurProjectPath = project;
                FSurveyLine line = new FSurveyLine { FileName = "L1" };
                line.LoadVerticalData();
                // The loaded verticals have no profiler data; FlowMain still gives their strip
                // results from depths, distances and speeds.
                VelCaculation.FlowMain(line.VerticalDataList.ToArray(), FlowMethod.Mean);

                // The template is read beside the program, which the test host is not.
                if (!hadConfigs)
                    foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs")))
                        File.Copy(file, Path.Combine(Directory.CreateDirectory(configs).FullName, Path.GetFileName(file)));
                string xlsx = Path.Combine(dir, "summary.xlsx");
                // Mono's file dialog opens in the folder it last used, or else on the desktop; a missing one stops it.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                using (FVerticalSummary summary = new FVerticalSummary(line))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // Answers the save dialog with the file's name (its Save button), then closes the "written" message.
                    answer.Tick += (s, e) =>
                    {
                        // The list of modal forms is copied with ToArray first, because closing a
                        // form changes Application.OpenForms while it is being looped over.
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        {
                            // On Mono the dialog's form keeps its SaveFileDialog in a private
                            // owner field. Any other modal form, such as the "written" message, is
                            // closed.
                            object owner = open.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(open);
                            if (owner is SaveFileDialog)
                            {
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = xlsx;
                                // Clicking Save through the dialog's private handler returns
                                // control to the export code, which then writes the workbook to
                                // xlsx.
                                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
                            }
                            else
                                open.Close();
                        }
                    };
                    answer.Start();
                    Call(summary, "AddAllCheckBox");
                    // The click returns only after the save dialog and the message box have been
                    // answered by the timer.
                    Call(summary, "tsbServeyResult_Click", null, EventArgs.Empty);
                }
                using (FileStream fs = File.OpenRead(xlsx))
                {
                    ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                    // Two template rows per vertical put vertical 3 at row 6 + 2·2 = 10, with its
                    // 20 m distance in column 3.
                    Assert.Equal("20.0", sheet.GetRow(6 + 2 * 2).GetCell(3).StringCellValue);
                    // The total width 30 is in the summary block, four rows below the eight
                    // inserted rows; only its start is checked.
                    Assert.StartsWith("30.0", sheet.GetRow(6 + 2 * 4 + 4).GetCell(8).StringCellValue);
                    Assert.Equal("4/4", sheet.GetRow(6 + 2 * 4 + 8).GetCell(14).StringCellValue);
                }
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                if (!hadConfigs && Directory.Exists(configs)) Directory.Delete(configs, true);
                Directory.Delete(dir, true);
            }
        }

        // Job 6 (profile table): View > profile table shows the table in the main window's dock panel.
        [Fact]
        public void ProfileTableIsShownFromItsMenu()
        {
            using (IFlow.FixedPointOfVerticalForm form = LoadedMainWindow())
            {
                FVerticalProfileTable table = (FVerticalProfileTable)Field(form, "fVerticalProfileTable");
                // The menu item itself is passed as sender, because the handler may read its state
                // from the sender.
                Call(form, "tsmiProfileTable_Click", Field(form, "tsmiProfileTable"), EventArgs.Empty);
                Assert.Same(Field(form, "dockPanel1"), table.DockPanel);
                Assert.False(table.IsHidden);
            }
        }

        // Job 2 (project pane): a project opened from the pane View > Measure manage rebuilds
        // reaches the main window, which makes a line manager for it.
        [Fact]
        public void ProjectOpenedFromTheRebuiltPaneReachesTheMainWindow()
        {
            string dir = TempDir();
            string keptPath = IFlowSys.CurProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            try
            {
                IFlowSys.IFowTask = new iFlowTask();
                string project = Path.Combine(dir, "Bridge3.ifow");
                Assert.True(IFlowSys.IFowTask.SaveParamV3(project));
                using (IFlow.FixedPointOfVerticalForm form = LoadedMainWindow())
                {
                    object first = Field(form, "projectInfo");
                    // Measure manage builds a new pane in place of the old one. The test then
                    // checks that the new pane is still wired to the main window.
                    Call(form, "tsmiMeasureManage_Click", null, EventArgs.Empty);
                    FVerticalProjectInfo pane = (FVerticalProjectInfo)Field(form, "projectInfo");
                    Assert.NotSame(first, pane);
                    pane.historyFilePath = Path.Combine(dir, "recent.txt");
                    File.WriteAllText(pane.historyFilePath, "");
                    pane.FileOpen(project);
                    // The main window's surveyManager is set only through the pane's open event,
                    // and it must be the same manager the pane holds.
                    Assert.NotNull(Field(form, "surveyManager"));
                    Assert.Same(Field(form, "surveyManager"), Field(pane, "surveyLineManager"));
                }
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                Directory.Delete(dir, true);
                if (Directory.Exists(dir + "\\DataCheckCfg\\规程法设置")) Directory.Delete(dir + "\\DataCheckCfg\\规程法设置");
            }
        }

        // Program switch: its choice goes into the settings file 1682, and the next start's window then
        // loads with the task's own units, as when no settings were saved.
        [Fact]
        public void WindowLoadsAfterAProgramSwitch()
        {
            // The settings file is deleted before the switch so that the test starts as when no
            // settings were saved.
            IFlowSys.IFowTask = new iFlowTask();
            string settings = Path.Combine(Application.StartupPath, (string)typeof(IFlow.FixedPointOfVerticalForm)
                .GetMethod("GetString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 1682 }));
            if (File.Exists(settings)) File.Delete(settings);
            // Application.Idle runs when the message loop empties, including inside a modal
            // dialog's loop. This handler clicks each modal form's accept button to answer the
            // switch's prompts.
            EventHandler ok = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.AcceptButton.PerformClick(); };
            Application.Idle += ok;
            try
            {
                LengthUnit kept = IFlowSys.IFowTask.CurUnit.Lengthunit;
                using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
                    Call(form, "tsmiiPostProcessing_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(settings));
                using (IFlow.FixedPointOfVerticalForm form = LoadedMainWindow())
                    Assert.Equal(kept, IFlowSys.IFowTask.CurUnit.Lengthunit);
            }
            finally
            {
                // Idle is a static event, so the handler is removed here; otherwise it would keep
                // clicking dialogs in later tests.
                Application.Idle -= ok;
                if (File.Exists(settings)) File.Delete(settings);
            }
        }

        // Opening a project refreshes the docked views on the window's thread, when its message loop runs.
        [Fact]
        public void OpenedProjectRefreshesTheViewsOnTheWindowsThread()
        {
            string dir = TempDir();
            string keptPath = IFlowSys.CurProjectPath;
            try
            {
                IFlowSys.IFowTask = new iFlowTask();
                string project = Path.Combine(dir, "Bridge3.ifow");
                Assert.True(IFlowSys.IFowTask.SaveParamV3(project));
                using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
                {
                    // Show creates the window handle on this thread, which the views need before
                    // they can be invalidated.
                    form.Show();
                    var threads = new System.Collections.Concurrent.ConcurrentQueue<int>();
                    ((Control)Field(Field(form, "fVerticalProfileForm"), "plotViewer1")).Invalidated += (s, e) => threads.Enqueue(System.Threading.Thread.CurrentThread.ManagedThreadId);
                    FVerticalProjectInfo pane = (FVerticalProjectInfo)Field(form, "projectInfo");
                    pane.historyFilePath = Path.Combine(dir, "recent.txt");
                    File.WriteAllText(pane.historyFilePath, "");
                    pane.FileOpen(project);
                    // Fifty rounds of 20 ms with DoEvents, about one second, give queued refreshes
                    // time to run on this thread's message loop.
                    for (int i = 0; i < 50; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        Application.DoEvents();
                    }
                    Assert.NotEmpty(threads);
                    // Every recorded thread must be the test's own, the one that created the
                    // window.
                    Assert.All(threads, id => Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, id));
                }
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                Directory.Delete(dir, true);
            }
        }

        // View > default layout docks the views and leaves the window at its size.
        [Fact]
        public void DefaultLayoutDocksTheViewsAndKeepsTheWindowsSize()
        {
            IFlowSys.IFowTask = new iFlowTask();
            using (IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm())
            {
                // The window is shown first, so its size is the real one the layout must keep.
                form.Show();
                System.Drawing.Size size = form.Size;
                Call(form, "tsmDefaultLayout_Click", Field(form, "tsmDefaultLayout"), EventArgs.Empty);
                Assert.Equal(size, form.Size);
                // After the default layout the profile form is docked as a document.
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.Document, ((FVerticalProfileForm)Field(form, "fVerticalProfileForm")).DockState);
            }
        }

        // Two profiled verticals of 10 flow each, the first being vertical 0: the flow strip gives
        // each half of the total, counting vertical 0 once.
        [Fact]
        public void ContourFlowSharesCountAProfiledVerticalZeroOnce()
        {
            // Two verticals at 0 m and 10 m each carry FlowData 10. Each share is 10 / 20 = 0.5,
            // and counting vertical 0 twice would change the shares.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            VerticalData[] v = new VerticalData[2];
            for (int k = 0; k < 2; k++)
            {
                v[k] = new VerticalData(true) { VerticalNum = k + 1, IP = 10f * k, Depth = 2f, Velocity = 1f, FlowData = 10f };
                v[k].info = new iFlowInfo(new ADPInfo());
                // Result slots 0 to 3 are filled, so each vertical has result data and counts as
                // profiled.
                for (int r = 0; r < 4; r++) v[k].info.CurResultData[r] = new ResultData();
            }
            FSurveyLine line = Line(v);
            using (FVerticalSpeedContourForm form = new FVerticalSpeedContourForm())
            {
                form.SetSurveyLine(line);
                // SurveyLine_OnCurDataChange is the handler the line's change event calls. It is
                // called directly here to build the flow strips.
                Call(form, "SurveyLine_OnCurDataChange", line);
                var flows = (System.Collections.Generic.List<FCollector.Controls.CellInfo>)Field(form, "flowCellInfo");
                Assert.Equal(new[] { 0.5f, 0.5f }, flows.Select(c => c.FillData).ToArray());
            }
        }

        // A line holding only its start bank (no profiled vertical yet): hovering that vertical in
        // the contour shows no tooltip and throws nothing.
        [Fact]
        public void ContourTooltipOverAnEdgeBeforeAnyProfiledVertical()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            // The line holds only the start bank, vertical 1 at 0 m.
            FSurveyLine line = Line(new[] { Section()[0] });
            using (FVerticalSpeedContourForm form = new FVerticalSpeedContourForm())
            {
                form.SetSurveyLine(line);
                Call(form, "SurveyLine_OnCurDataChange", line);
                // The point is over that bank vertical. With no profiled vertical, the tooltip
                // list must stay empty and nothing may be thrown.
                Call(form, "MouseMoveTooltipMsg", new System.Drawing.PointF(0f, 0.5f));
                Assert.Empty(((FCollector.Controls.PlotViewer)Field(form, "plotViewer1")).ToolMsgList);
            }
        }
    }
}
