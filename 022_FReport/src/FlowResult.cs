/*
 * Lets the user enter measurement metadata, then exports the results of the loaded survey lines to
 * a spreadsheet built from a template workbook. The constructor fills the form fields from the
 * shared task in IFlowSys.IFowTask. MeasureInfo reduces up to six lines in `lines` to per-line
 * maximum speed and depth lists and a pair-averaged discharge list. btnSave_Click checks that
 * `projectPath` is set and `lines` is not empty, asks for a target file, and sends it to a writer
 * chosen by extension and dialog filter index. WriteInformation opens the template and selects a
 * sheet by device type and language. It lets AssignmentValue1 fill that sheet, then saves the
 * result to the chosen path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using FCollector.DataStruct;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Linq;

namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// Survey lines to report on, kept in measurement order; export is refused while this list
        /// is empty, and MeasureInfo reads at most the first six.
        /// </summary>
        List<FCollector.DataStruct.FSurveyLine> lines;
        /// <summary>
        /// Working cursor used by MeasureInfo; after the loop it still refers to the last line that
        /// was examined.
        /// </summary>
        FCollector.DataStruct.FSurveyLine curLine;
        string projectPath;
        /// <summary>
        /// Created with the argument true in the constructor; nothing else in this file reads or
        /// writes it.
        /// </summary>
        MeanFlowData meanData;
        /// <summary>
        /// MeasureInfo appends to this and the two depth lists without clearing them, so each call
        /// adds another set of entries.
        /// </summary>
        private List<float> maxSpeedList;
        private List<float> meanDepthList;
        private List<float> maxDepthList;
        private List<float> SpeedList;
        private string strMaxSpeed;
        private string strMeanDepth;
        private string strMaxDepth;
        private List<string> StrFlowAverage;
        /// <summary>
        /// One entry per examined line that has flow records. Even positions hold a raw QTotal and
        /// odd positions hold a pair average (see MeasureInfo).
        /// </summary>
        private List<float> flowAverageList;
        private IContainer components;
        private Button btnSave;
        private Label label1;
        private TextBox txtStation;
        private Label label2;
        private TextBox txtWeather;
        private TextBox txtWind;
        private Label label3;
        private Label label4;
        private TextBox txtBoat;
        private Label label5;
        private TextBox txtComputerName;
        private Label label6;
        private TextBox txtSpeed;
        private Label label7;
        private TextBox txtFirmVer;
        private TextBox txtSoftVer;
        private Label label8;
        private Label label9;
        private TextBox txtGPS;
        private Label label10;
        private TextBox txtHDT;
        private TextBox txtDepthVer;
        private Label label11;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private TextBox txtOperator;
        private TextBox txtExamination;
        private TextBox txtAuthorize;
        private TextBox txtRemark;
        private Button btnSaveTemplate;
        private Button btnInputTemplate;
        private Button btnExit;
        private Button btnTimeSetOK;
        private NumericUpDown numStartWaterLevel;
        private NumericUpDown numEndWaterLevel;
        private NumericUpDown numAveragerWaterLevel;
        private NumericUpDown numCorrectWaterLevel;
        private Button btnExportPdf;
        private Label label12;
        private TextBox txtNum;
        private Label label20;
        private TextBox txtEquipNo;
        private Label lblRWLUnit;
        private Label lblEWLUnit;
        private Label lblMWLUnit;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label lblSWLUnit;
        private Label label21;
        private GroupBox groupBox4;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlowResult()
        {
            // InitializeComponent creates the text boxes and numeric controls, so it must run
            // before the assignments below touch them.
            InitializeComponent();
            lines = new List<FCollector.DataStruct.FSurveyLine>();
            projectPath = "";
            meanData = new MeanFlowData(true);
            maxSpeedList = new List<float>();
            SpeedList = new List<float>();
            meanDepthList = new List<float>();
            maxDepthList = new List<float>();
            flowAverageList = new List<float>();
            // Default values come from the shared task's site and environment data, so they
            // reflect whatever task is current when the form is constructed.
            txtStation.Text = IFlowSys.IFowTask.measureSiteInfo.SiteName;
            txtBoat.Text = IFlowSys.IFowTask.measureSiteInfo.BoatNum;
            txtWeather.Text = IFlowSys.IFowTask.measureEnvironment.Weather;
            txtWind.Text = IFlowSys.IFowTask.measureEnvironment.Wind;
            // WaterLevel is indexed at 0 and 1, so the task must hold at least two water levels;
            // the values are passed to the NumericUpDown controls as text.
            numStartWaterLevel.Text = IFlowSys.IFowTask.measureEnvironment.WaterLevel[0].ToString();
            numEndWaterLevel.Text = IFlowSys.IFowTask.measureEnvironment.WaterLevel[1].ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MeasureInfo()
        {
            // The bound is the smaller of the line count and six. For example, 9 lines examine
            // indices 0 to 5, and 4 lines examine indices 0 to 3.
            for (int i = 0; i < (lines.Count < 6 ? lines.Count : 6); i++)
            {
                curLine = lines[i];
                // When reading a summary value throws, the empty catch skips that line for all
                // three lists. Those lists can then be shorter than the number of lines examined,
                // and their positions no longer match line indices.
                try
                {
                    maxSpeedList.Add(curLine.summaryResult.VelWaterMax1);
                    meanDepthList.Add(curLine.summaryResult.WaterDepthMean);
                    maxDepthList.Add(curLine.summaryResult.WaterDepthMax);
                }
                catch { }
                // Lines with no flow records add nothing to flowAverageList, but they still count
                // toward the six examined.
                if (curLine.iFlowRecordList.Count <= 0)
                {
                    continue;
                }

                // Lines are taken in pairs (0,1), (2,3), (4,5). The first line of a pair stores
                // its own QTotal. The second stores the mean of that entry and its own QTotal, or
                // only its own QTotal when the first line added nothing. For
                // example, QTotal 100 then 110 gives the entries 100 and 105.
                switch (i)
                {
                    case 0:
                    case 2:
                    case 4:
                        flowAverageList.Add(curLine.summaryResult.result.QTotal);
                        continue;
                    case 1:
                    case 3:
                    case 5:
                        // The last entry added belongs to the pair's first line when that line had
                        // flow records.
                        flowAverageList.Add(lines[i - 1].iFlowRecordList.Count > 0 ? (flowAverageList[flowAverageList.Count - 1] + curLine.summaryResult.result.QTotal) / 2 : curLine.summaryResult.result.QTotal);
                        continue;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Export needs both a project path and at least one survey line. Otherwise the
                // user is told to choose them, and no dialog is opened.
                if (projectPath == "" || projectPath == null || lines.Count == 0)
                {
                    MessageBox.Show("请选择有效的项目和有数据的断面！", "提示", MessageBoxButtons.OK);
                    return;
                }
                // DirectoryInfo.Name keeps only the last folder name of projectPath. For example,
                // "D:\proj\River1" gives "River1", and that name, not the full path, becomes the
                // dialog's starting directory.
                string path = new DirectoryInfo(projectPath).Name.ToString();
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "另存为";
                // Both language branches set the same single .xlsx filter.
                if (IFlowSys.CurrentLanguage == Language.汉语)
                {
                    sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                }
                else
                {
                    sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                }
                sfd.FileName = "";
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes, so later relative paths are not changed by where the user browsed.
                sfd.RestoreDirectory = true;
                sfd.InitialDirectory = path;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(sfd.FileName))
                    {
                        MessageBox.Show("文件名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    bool isXLSX = false;
                    // The extension decides the route: .xls or .xlsx goes to the spreadsheet
                    // writers, .xml goes to WriteInformationXml, and any other extension does
                    // nothing further.
                    if (Path.GetExtension(sfd.FileName).Equals(".xls") || Path.GetExtension(sfd.FileName).Equals(".xlsx"))
                    {
                        string extension = Path.GetExtension(sfd.FileName.ToLower());
                        if (extension == ".xlsx")
                        {
                            isXLSX = true;
                        }
                        else if (extension == ".xls")
                        {
                            isXLSX = false;
                        }
                        else
                        {
                            MessageBox.Show("不支持的文件格式！");
                            return;
                        }
                        bool written = false;
                        // The selected filter index picks the export layout. Index 8 switches
                        // WriteInformation to the isFjDsg template. Any index not listed leaves
                        // written false, and the failure message is shown.
                        if (sfd.FilterIndex == 1 || sfd.FilterIndex == 2 || sfd.FilterIndex == 8)
                        {
                            bool isFjDsg = false;
                            if (sfd.FilterIndex == 8)
                            {
                                isFjDsg = true;
                            }
                            written = this.WriteInformation(sfd.FileName, isXLSX, isFjDsg);
                        }
                        else if (sfd.FilterIndex == 3 || sfd.FilterIndex == 4)
                        {
                            written = this.WriteInformationTCHES(sfd.FileName, isXLSX);
                        }
                        else if (sfd.FilterIndex == 5)
                        {
                            written = this.WriteInformationNew(sfd.FileName);
                        }
                        else if (sfd.FilterIndex == 7)
                        {
                            written = this.WriteInformationJaltarix(sfd.FileName);
                        }
                        // On success the file is opened with Process.Start and the form closes. If
                        // the open fails, its message is shown and the form stays open.
                        if (written)
                        {
                            MessageBox.Show("导出成功！");
                            try
                            {
                                if (File.Exists(sfd.FileName))
                                {
                                    Process.Start(sfd.FileName);
                                    this.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            return;
                        }
                        MessageBox.Show("导出不成功！");
                    }
                    else if (Path.GetExtension(sfd.FileName).Equals(".xml"))
                    {
                        if (this.WriteInformationXml(sfd.FileName))
                        {
                            MessageBox.Show("导出成功！");
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show("导出不成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the report in the same way as WriteInformation, but for a .xlsx target it then
        /// loads a second .xlsx template. It copies the filled values into that template row by row
        /// and writes it in place of the first workbook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteInformation_old(string path, bool isXLSX, bool isFjDsg = false)
        {
            try
            {
                IWorkbook iBook;
                ISheet sheet;
                ICellStyle style;
                IFont font;
                // The first matching rule wins. The jalnovio device type or Traditional Chinese
                // overrides isFjDsg.
                if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.民兴 || IFlowSys.CurrentLanguage == Language.繁体中文)
                {
                    iBook = new HSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"福开2011M_new.xls", FileMode.Open, FileAccess.Read));
                    sheet = iBook.GetSheet("福开2011M");
                }
                else if (isFjDsg)
                {
                    iBook = new HSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"福建东升量水堰槽.xls", FileMode.Open, FileAccess.Read));
                    sheet = iBook.GetSheet("福建东升量水堰槽");
                }
                else
                {
                    string sheetName = "";
                    if (IFlowSys.CurrentLanguage == Language.汉语)
                    {
                        if (isXLSX)
                        {
                            iBook = new XSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + "福开2011M.xlsx", FileMode.Open, FileAccess.Read), false);
                        }
                        else
                        {
                            iBook = new HSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"福开2011M.xls", FileMode.Open, FileAccess.Read));
                        }
                        sheetName = "福建东升量水堰槽";
                    }
                    else
                    {
                        if (isXLSX)
                        {
                            iBook = new XSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"Chengdu2011M.xlsx", FileMode.Open, FileAccess.Read), false);
                        }
                        else
                        {
                            iBook = new HSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"福开2011M_new.xls", FileMode.Open, FileAccess.Read));
                        }
                        sheetName = "Chengdu2011";
                    }
                    sheet = iBook.GetSheet(sheetName);
                }
                style = iBook.CreateCellStyle();
                font = iBook.CreateFont();
                font.FontHeightInPoints = 9;
                style.SetFont(font);
                // Indices are zero-based, so this is the cell in row 7, column I, which gets a
                // 9-point font.
                sheet.GetRow(6).GetCell(8).CellStyle = style;
                // AssignmentValue1 writes the report values into the template sheet and returns
                // the sheet used from here on.
                sheet = AssignmentValue1(iBook, sheet, isFjDsg);

                if (Path.GetExtension(path).Equals(".xlsx"))
                {
                    XSSFWorkbook iBook1;
                    ISheet sheet1;
                    ICellStyle style1;
                    IFont font1;
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.民兴 || IFlowSys.CurrentLanguage == Language.繁体中文)
                    {
                        iBook1 = new XSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + "Chengdu2011M.xlsx", FileMode.Open, FileAccess.Read), false);
                        sheet1 = iBook1.GetSheet("福开2011M");
                    }
                    else
                    {
                        iBook1 = new XSSFWorkbook(new FileStream(IFlowSys.k_xlsXPath + @"福开2011M.xlsx", FileMode.Open, FileAccess.Read), false);
                        sheet1 = iBook1.GetSheet("福建东升量水堰槽");
                    }
                    style1 = (XSSFCellStyle)iBook1.CreateCellStyle();
                    font1 = (XSSFFont)iBook1.CreateFont();
                    font1.FontHeightInPoints = 9;
                    style1.SetFont(font1);
                    sheet1.GetRow(6).GetCell(8).CellStyle = style1;
                    // Only string, numeric and boolean values are copied. Formula and blank cells,
                    // and all formatting, stay as they are in the target template.
                    for (int row = 0; row <= sheet.LastRowNum; row++)
                    {
                        IRow row1 = sheet.GetRow(row);
                        IRow row2 = sheet1.GetRow(row);
                        if (row1 != null && row2 != null)
                        {
                            // LastCellNum is one past the last cell index, so the final pass asks
                            // for a cell that GetCell returns as null; the null check skips it.
                            for (int col = 0; col <= row1.LastCellNum; col++)
                            {
                                ICell cell1 = row1.GetCell(col);
                                ICell cell2 = row2.GetCell(col);
                                if (cell1 != null)
                                {
                                    switch (cell1.CellType)
                                    {
                                        case CellType.String: cell2.SetCellValue(cell1.StringCellValue); break;
                                        case CellType.Numeric: cell2.SetCellValue(cell1.NumericCellValue); break;
                                        case CellType.Boolean: cell2.SetCellValue(cell1.BooleanCellValue); break;
                                    }
                                }
                            }
                        }
                    }
                    // FileMode.Create replaces any existing file at the chosen path.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        iBook1.Write(fs, false);
                    }
                }
                else
                {
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {   
                        iBook.Write(fs, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the template workbook chosen by device type, language and format, styles its title
        /// cell, and lets AssignmentValue1 fill the sheet. It then writes the result to path,
        /// returning true on success and rethrowing any failure to btnSave_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteInformation(string path, bool isXLSX, bool isFjDsg = false)
        {
            try
            {
                string templatePath = IFlowSys.k_xlsXPath;
                string sheetName = "";
                string fileName = "";

                // Template choice is checked in this order: the jalnovio device type or
                // Traditional Chinese first, then isFjDsg, then Simplified Chinese, then
                // everything else. Each branch sets both a template file and a sheet name inside
                // it.
                if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.民兴 || IFlowSys.CurrentLanguage == Language.繁体中文)
                {
                    // The xlsx and xls variants use different file names, and both must exist
                    // under IFlowSys.k_xlsXPath.
                    fileName = isXLSX ? @"Chengdu2011M.xlsx" : @"福开2011M_new.xls";
                    sheetName = "福开2011M";
                }
                else if (isFjDsg)
                {
                    // This branch always names an .xls file. If isXLSX is true, the code below
                    // still opens it with XSSFWorkbook.
                    fileName = @"福建东升量水堰槽.xls";
                    sheetName = "福建东升量水堰槽";
                }
                else if (IFlowSys.CurrentLanguage == Language.汉语)
                {
                    fileName = isXLSX ? "福开2011M.xlsx" : @"福开2011M.xls";
                    sheetName = "福建东升量水堰槽";
                }
                else
                {
                    fileName = isXLSX ? @"Chengdu2011M.xlsx" : @"福开2011M_new.xls";
                    sheetName = "Chengdu2011";
                }

                IWorkbook currentBook;
                ISheet currentSheet;

                // The workbook is built from the stream inside the using block, and after the
                // stream closes only the in-memory workbook is used.
                using (FileStream templateStream = new FileStream(templatePath + fileName, FileMode.Open, FileAccess.Read))
                {
                    if (isXLSX)
                    {
                        currentBook = new XSSFWorkbook(templateStream, false);
                    }
                    else
                    {
                        currentBook = new HSSFWorkbook(templateStream);
                    }
                }
                
                currentSheet = currentBook.GetSheet(sheetName);
                // A template lacking the expected sheet raises this exception, and btnSave_Click
                // shows its message text.
                if (currentSheet == null)
                {
                    throw new Exception("Template sheet not found: " + sheetName);
                }

                ICellStyle headerStyle = currentBook.CreateCellStyle();
                IFont headerFont = currentBook.CreateFont();
                headerFont.FontHeightInPoints = 9;
                headerStyle.SetFont(headerFont);

                // Row 6 and cell 8 are created when the template lacks them, so applying the
                // 9-point style never hits a missing row or cell.
                IRow headerRow = currentSheet.GetRow(6) ?? currentSheet.CreateRow(6);
                ICell titleCellFallback = headerRow.GetCell(8) ?? headerRow.CreateCell(8);
                titleCellFallback.CellStyle = headerStyle;

                currentSheet = AssignmentValue1(currentBook, currentSheet, isFjDsg);

                // SaveWorkbookWithCompatFix writes the filled workbook to the user's chosen path.
                SaveWorkbookWithCompatFix(currentBook, path);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
