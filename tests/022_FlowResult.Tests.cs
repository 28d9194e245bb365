/*
 * Tests the flow result report. Most tests build a survey line manager in a temporary folder, give
 * its lines result values, dispose the manager and pass it to a FlowResult form. They then call
 * the form's private writers through reflection and read the output back with NPOI or XmlDocument.
 * The rounding helpers are called directly on a form built without lines. Tests that change the
 * static IFlowSys settings store the old values first and put them back in finally, because later
 * tests read the same static state.
 */
using System;
using System.IO;
using System.Reflection;
using FCollector.DataStruct;
using FReport;
using FSurveyLib;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    public class FlowResultTests
    {
        // The flow result table: the lines of a survey manager fill the .xlsx template, which is saved
        // (printer settings stripped) to the chosen file.
        [Fact]
        public void FlowResultTable_FillsTemplateFromLines()
        {
            // The GUID in "N" format gives each run its own folder, so runs cannot collide; the
            // folder and everything written into it is deleted recursively in finally.
            string dir = Path.Combine(Path.GetTempPath(), "fres" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldTemplates = IFlowSys.k_xlsXPath;
            int oldLanguage = IFlowSys.CurrentLanguage;
            try
            {
                // The template of the Chinese .xlsx layout the program ships (022_FReport/xls).
                IFlowSys.k_xlsXPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xls") + Path.DirectorySeparatorChar;
                IFlowSys.CurrentLanguage = 0;

                var manager = new FSurveyLineManager();
                manager.fileDirectory = dir;
                // Two discharges that show the rounding: 12.34 keeps three significant figures as
                // 12.3 and is padded to "12.30"; 14.56 becomes 14.6, shown as "14.60".
                float[] discharge = { 12.34f, 14.56f };
                for (int i = 0; i < discharge.Length; i++)
                {
                    // Each CreateFile adds a line, and the next line reads Lines[i] right after
                    // it, so line i is the one just created and named "L" + i.
                    Assert.True(manager.CreateFile("L" + i));
                    FSurveyLine line = manager.Lines[i];
                    line.summaryResult.result = new ResultData();
                    line.summaryResult.result.QTotal = discharge[i];
                    line.summaryResult.result.SArea = 20f;
                    line.summaryResult.result.Wide = 10f;
                    // A Leftstart of 1 marks a start from the left bank, as in the other report
                    // tests.
                    line.BackPara.Leftstart = 1;
                    line.BackPara.Dist = new float[] { 1f, 2f };
                }
                // The manager is disposed before FlowResult receives it; the assertions on the L0
                // and L1 names show the report can still read its lines afterwards.
                manager.Dispose();

                string output = Path.Combine(dir, "result.xlsx");
                using (var form = new FlowResult(manager))
                {
                    // WriteInformation is private and is looked up by name; it returns a bool, and
                    // a false result fails the assertion before the file is opened.
                    MethodInfo write = typeof(FlowResult).GetMethod("WriteInformation", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.True((bool)write.Invoke(form, new object[] { output, true, false }));
                }

                XSSFWorkbook book;
                // The stream is closed once NPOI has read the workbook, so the assertions work on
                // the in-memory copy.
                using (var fs = File.OpenRead(output))
                    book = new XSSFWorkbook(fs);
                // NPOI's GetSheet returns null for an unknown name, so a renamed template sheet
                // would make the next line throw rather than fail an assertion.
                ISheet sheet = book.GetSheet("福建东升量水堰槽");
                // NPOI rows and cells are zero-based: row 12, cell 16 is the 13th row and 17th
                // column of the sheet.
                Assert.Equal("L0", sheet.GetRow(12).GetCell(16).StringCellValue);        // line file names
                Assert.Equal("L1", sheet.GetRow(13).GetCell(16).StringCellValue);
                Assert.Equal("12.30", sheet.GetRow(21).GetCell(13).StringCellValue);     // discharge, 3 significant figures
                Assert.Equal("14.60", sheet.GetRow(21).GetCell(17).StringCellValue);
                Assert.Equal("13.40", sheet.GetRow(12).GetCell(34).StringCellValue);      // mean of the pair
                Assert.Equal("13.40", sheet.GetRow(21).GetCell(37).StringCellValue);      // mean discharge of the lines
            }
            finally
            {
                IFlowSys.k_xlsXPath = oldTemplates;
                IFlowSys.CurrentLanguage = oldLanguage;
                Directory.Delete(dir, true);
            }
        }

        // The rounding rules of the table's cells: discharge to 3 significant figures (a fraction padded
        // to two decimals, none from 100 up), width to 3 significant figures with 1 decimal from 5 up.
        [Fact]
        public void FlowResultTable_RoundsDischargeAndWidth()
        {
            // A form built without a manager is enough here, because the helpers work only on the
            // text passed in.
            using (var form = new FlowResult())
            {
                // 123.456 to three significant figures is 123; from 100 up no decimals are kept.
                Assert.Equal("123", form.DischargeProcess("123.456"));
                Assert.Equal("5.0", form.DischargeProcess("5"));
                Assert.Equal("1.50", form.DischargeProcess("1.5"));
                // Text that does not parse as a number gives an empty string, not an exception.
                Assert.Equal("", form.DischargeProcess("abc"));
                // 12.345 is at least 5, so it keeps one decimal as 12.3; 3.4 is below 5 and is
                // padded to two decimals, "3.40".
                Assert.Equal("12.3", form.WidthProcess("12.345"));
                Assert.Equal("3.40", form.WidthProcess("3.4"));
            }
        }

        // The profile settings of a line's ping (its fixed leader: cells, cell size, blank, water mode) and the
        // transducer depth land in their cells of the shipped template; the line's width and mean speeds too.
        [Fact]
        public void FlowResultTable_FillsTheLinesProfileSettings()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fres" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            float dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            try
            {
                // A 59-byte fixed leader that is zero except for the bytes set below; the two-byte
                // sizes are in centimetres, so 50 is read back as 0.5 m.
                byte[] fixedLeader = new byte[59];
                fixedLeader[9] = 30;                                  // cells
                // BitConverter writes the machine's byte order, which is little-endian on x86 and
                // x64.
                BitConverter.GetBytes((short)50).CopyTo(fixedLeader, 12); // cell size 0.5 m
                BitConverter.GetBytes((short)25).CopyTo(fixedLeader, 14); // blank 0.25 m
                fixedLeader[16] = 3;                                  // water mode
                var manager = new FSurveyLineManager { fileDirectory = dir };
                Assert.True(manager.CreateFile("L0"));
                FSurveyLine line = manager.CurrentLine;
                line.CurIflowInfo = new iFlowInfo(new ADPInfo());
                line.CurIflowInfo.OriADPData.FixedLeader = new ADPDS_Fix_FixLeader(fixedLeader);
                // Analysis parses the raw bytes into the fields the report reads; without it the
                // cells below would not hold the values set here.
                Assert.True(line.CurIflowInfo.OriADPData.FixedLeader.Analysis());
                line.summaryResult.result = new ResultData { QTotal = 12f, SArea = 20f, Wide = 10f, VelMean = 0.6f, VboatMean = 1.25f };
                line.BackPara.Dist = new float[] { 1f, 2f };
                // 0.4 m is put in the task parameters so that it appears as the transducer depth
                // in row 3, cell 9; the old value is put back in finally.
                IFlowSys.IFowTask.ParaSet.Dadcp = 0.4f;
                manager.Dispose();

                XSSFWorkbook book;
                // The template is opened straight from the xls folder, so this test does not
                // change IFlowSys.k_xlsXPath.
                using (var fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xls", "Chengdu2011M.xlsx")))
                    book = new XSSFWorkbook(fs);
                using (var form = new FlowResult(manager))
                {
                    // The project path placed in the private field is never created on disk here.
                    typeof(FlowResult).GetField("projectPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, @"C:\p\site.ifow");
                    MethodInfo tches = typeof(FlowResult).GetMethod("AssignmentValueTCHES", BindingFlags.NonPublic | BindingFlags.Instance);
                    // AssignmentValueTCHES takes the workbook and one of its sheets and returns
                    // the filled sheet, which is then read directly.
                    ISheet sheet = (ISheet)tches.Invoke(form, new object[] { book, book.GetSheet("Chengdu2011") });
                    Assert.Equal("30", sheet.GetRow(3).GetCell(3).StringCellValue);
                    Assert.Equal("0.5", sheet.GetRow(3).GetCell(5).StringCellValue);
                    Assert.Equal("0.25", sheet.GetRow(3).GetCell(7).StringCellValue);
                    Assert.Equal("0.4", sheet.GetRow(3).GetCell(9).StringCellValue);
                    Assert.Equal("3", sheet.GetRow(3).GetCell(12).StringCellValue);
                    MethodInfo layout = typeof(FlowResult).GetMethod("AssignmentValueNew", BindingFlags.NonPublic | BindingFlags.Instance);
                    sheet = (ISheet)layout.Invoke(form, new object[] { book, book.GetSheet("福开2011M") });
                    // The width of 10 is halved to 5 and shown with three decimals, a leading
                    // space and the unit: " 5.000 m".
                    Assert.Equal(" 5.000 m", sheet.GetRow(7).GetCell(2).StringCellValue);    // half the width, as both edges
                    Assert.Equal(" 0.6", sheet.GetRow(7).GetCell(6).StringCellValue);        // mean water speed
                    // The boat speed of 1.25 is written with three decimals and its unit, " 1.250
                    // m/s".
                    Assert.Equal(" 1.250 m/s", sheet.GetRow(8).GetCell(0).StringCellValue);  // mean boat speed
                }
            }
            finally
            {
                IFlowSys.IFowTask.ParaSet.Dadcp = dadcp;
                Directory.Delete(dir, true);
            }
        }

        // A report on lines whose first has no pings yet and whose second has some opens; the pair's
        // second line took its mean from an entry the first never added.
        [Fact]
        public void FlowResult_OpensWhenTheFirstLineHasNoPings()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fres" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var manager = new FSurveyLineManager { fileDirectory = dir };
                Assert.True(manager.CreateFile("L0"));
                Assert.True(manager.CreateFile("L1"));
                // Only L1 gets a record, an empty one, together with a result; L0 keeps an empty
                // record list and no result set by the test.
                manager.Lines[1].iFlowRecordList.Add(new iFlowInfo(new ADPInfo()));
                manager.Lines[1].summaryResult.result = new ResultData { QTotal = 12f };
                manager.Dispose();

                using (var form = new FlowResult(manager))
                {
                    // The private lines list is read as a plain IList, because only its count is
                    // checked: both lines, including the one without pings, are kept.
                    Assert.Equal(2, ((System.Collections.IList)typeof(FlowResult).GetField("lines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Count);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Discharges below 1 and with a zero in their integer part keep their fraction.
        [Fact]
        public void FlowResultTable_KeepsTheFractionOfSmallDischarges()
        {
            using (var form = new FlowResult())
            {
                // 0.5 to three significant figures is 0.5 and is padded to "0.50"; 10.5 keeps its
                // fraction in the same way, as "10.50".
                Assert.Equal("0.50", form.DischargeProcess("0.5"));
                Assert.Equal("10.50", form.DischargeProcess("10.5"));
            }
        }

        // Speeds below 1 keep two significant figures, and a negative speed keeps its figures too.
        [Fact]
        public void FlowResultTable_RoundsSpeedsToTheirFigures()
        {
            using (var form = new FlowResult())
            {
                Assert.Equal("0.50", form.FlowSpeedProcess("0.5"));
                // The sign is kept and -2.456 is rounded to three significant figures, -2.46.
                Assert.Equal("-2.46", form.FlowSpeedProcess("-2.456"));
            }
        }

        // With fewer than the template's six transects, the means land on the template's mean row, not
        // on the transect rows above it.
        [Fact]
        public void FlowResultTable_TchesMeansStayOnTheirRowWithFewLines()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fres" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var manager = new FSurveyLineManager { fileDirectory = dir };
                Assert.True(manager.CreateFile("L0"));
                FSurveyLine line = manager.CurrentLine;
                line.CurIflowInfo = new iFlowInfo(new ADPInfo());
                line.CurIflowInfo.OriADPData.FixedLeader = new ADPDS_Fix_FixLeader(new byte[59]);
                line.summaryResult.result = new ResultData { QTotal = 12f, SArea = 20f, Wide = 10f };
                line.BackPara.Dist = new float[] { 1f, 2f };
                manager.Dispose();

                XSSFWorkbook book;
                using (var fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xls", "Chengdu2011M.xlsx")))
                    book = new XSSFWorkbook(fs);
                using (var form = new FlowResult(manager))
                {
                    typeof(FlowResult).GetField("projectPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, @"C:\p\site.ifow");
                    MethodInfo tches = typeof(FlowResult).GetMethod("AssignmentValueTCHES", BindingFlags.NonPublic | BindingFlags.Instance);
                    ISheet sheet = (ISheet)tches.Invoke(form, new object[] { book, book.GetSheet("Chengdu2011") });
                    // The mean of the one transect is its own discharge text.
                    Assert.Equal(sheet.GetRow(9).GetCell(8).StringCellValue, sheet.GetRow(15).GetCell(8).StringCellValue);
                    // Row 10, the next transect row, stays empty, which shows the mean was not
                    // written just below the single transect.
                    Assert.Equal("", sheet.GetRow(10).GetCell(8).ToString());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The information file names the task's speed reference, not the frequency shown as the speed.
        [Fact]
        public void FlowResultXml_WritesTheSpeedReference()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fres" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldProject = IFlowSys.CurProjectPath;
            int oldReference = IFlowSys.IFowTask.ParaSet.Reference;
            try
            {
                var manager = new FSurveyLineManager { fileDirectory = dir };
                Assert.True(manager.CreateFile("L0"));
                FSurveyLine line = manager.CurrentLine;
                line.CurIflowInfo = new iFlowInfo(new ADPInfo());
                line.CurIflowInfo.OriADPData.FixedLeader = new ADPDS_Fix_FixLeader(new byte[59]);
                line.summaryResult.result = new ResultData { QTotal = 12f, SArea = 20f, Wide = 10f };
                line.BackPara.Dist = new float[] { 1f, 2f };
                manager.Dispose();
                IFlowSys.CurProjectPath = Path.Combine(dir, "site.ifow");
                // The project file is written so that CurProjectPath names an existing file; its
                // contents are not checked.
                File.WriteAllText(IFlowSys.CurProjectPath, "x");
                // The reference is set to GGA, the name the XML node is expected to hold.
                IFlowSys.IFowTask.ParaSet.Reference = (int)ReferType.GGA;

                string output = Path.Combine(dir, "info.xml");
                using (var form = new FlowResult(manager))
                {
                    MethodInfo write = typeof(FlowResult).GetMethod("WriteInformationXml", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.True((bool)write.Invoke(form, new object[] { output }));
                }
                var xml = new System.Xml.XmlDocument();
                xml.Load(output);
                // SelectSingleNode returns null when the path is missing, so a missing node ends
                // in a NullReferenceException instead of an assertion message.
                Assert.Equal("GGA", xml.SelectSingleNode("/Root/Information/SpeedReference").InnerText);
            }
            finally
            {
                IFlowSys.CurProjectPath = oldProject;
                IFlowSys.IFowTask.ParaSet.Reference = oldReference;
                Directory.Delete(dir, true);
            }
        }
    }
}
