using FCollector;
using FCollector.DataStruct;
using FReport;
using Microsoft.SqlServer.Server;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace FReport
{
    partial class FlowResult
    {
        [MethodImpl(methodImplOptions: MethodImplOptions.NoInlining)]
        private bool WriteInformationTCHES_old(string path, bool isXLSX)
        {
            try
            {
                NPOI.SS.UserModel.IWorkbook iwb;
                NPOI.SS.UserModel.ISheet isheet;
                if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.CQ || IFlowSys.CurrentLanguage == 1)
                {
                    if (isXLSX)
                    {
                        using (FileStream  as_ = new FileStream(IFlowSys.InitialDirectory +  hRuGi4dVdw9URUemTT(1646), FileMode.Open, FileAccess.Read))
                        {
                            iwb = new XSSFWorkbook(as_, false);
                        }
                    }
                    else
                    {
                        using (FileStream  as_ = new FileStream(IFlowSys.InitialDirectory +  hRuGi4dVdw9URUemTT(1770), FileMode.Open, FileAccess.Read))
                        {
                            iwb = new HSSFWorkbook(as_);
                        }
                    }
                    isheet = iwb.GetSheet(hRuGi4dVdw9URUemTT(1216));
                }
                else
                {
                    using (FileStream  as_ = new FileStream(IFlowSys.InitialDirectory +  hRuGi4dVdw9URUemTT(1892), FileMode.Open, FileAccess.Read))
                    {
                        iwb = new HSSFWorkbook(as_);
                    }
                    isheet = iwb.GetSheet(hRuGi4dVdw9URUemTT(1294));
                }
                isheet = AssignmentValueTCHES(iwb, isheet);

                if (Path.GetExtension(path).Equals(hRuGi4dVdw9URUemTT(1046)))
                {
                    XSSFWorkbook xssfWorkbook = null;
                    ISheet resultSheet;
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.CQ || IFlowSys.CurrentLanguage == 1)
                    {
                        using (FileStream fi = new FileStream(IFlowSys.InitialDirectory + hRuGi4dVdw9URUemTT(1646), FileMode.Open, FileAccess.Read))
                        {
                            xssfWorkbook = new XSSFWorkbook(fi, false);
                        }

                        resultSheet = xssfWorkbook.GetSheet(hRuGi4dVdw9URUemTT(1216));
                    }
                    else
                    {
                        using (FileStream fi = new FileStream(IFlowSys.InitialDirectory + hRuGi4dVdw9URUemTT(1970), FileMode.Open, FileAccess.Read))
                        {
                            xssfWorkbook = new XSSFWorkbook(fi, false);
                        }
                        resultSheet = xssfWorkbook.GetSheet(hRuGi4dVdw9URUemTT(1294));
                    }

                    // Only the row counts are compared here, and AddRow is given the line count
                    // rather than the filled sheet's row count, so the result sheet is grown to
                    // match the data before cells are copied by index.
                    if (isheet.LastRowNum != resultSheet.LastRowNum)
                    {
                        //增加不足的行数
                        resultSheet = AddRow(resultSheet, lines.Count);
                    }

                    // Copies the filled sheet into a fresh xlsx template cell by cell as text, so
                    // numbers and formulas from the filled sheet arrive as strings. The result row
                    // and cell at the same position must already exist, or the copy throws and the
                    // method returns false.
                    for (int j = 0; j <= isheet.LastRowNum; j++)
                    {
                        IRow row = isheet.GetRow(j);
                        IRow resultRow = resultSheet.GetRow(j);
                        if (row != null)
                        {
                            for (int k = 0; k <= row.LastCellNum; k++)
                            {
                                ICell cell = row.GetCell(k);
                                ICell resultCell = resultRow.GetCell(k);
                                if (cell != null)
                                {
                                    string value = cell.ToString();

                                    if (j == 0 && k == 0)
                                    {
                                        // 设置属性
                                        XSSFRichTextString ts = new XSSFRichTextString(value);
                                        XSSFFont stationFont = (XSSFFont)xssfWorkbook.CreateFont();
                                        stationFont.FontHeightInPoints = 12; // 设置字体大小
                                        stationFont.FontName = hRuGi4dVdw9URUemTT(2050); // 字体名称
                                        stationFont.IsBold = true; // 加粗
                                        // The station prefix is the first station-text-length plus
                                        // two characters; this bold font covers everything after
                                        // it, and the underlined font below covers the prefix
                                        // itself.
                                        ts.ApplyFont(txtStation.Text.Length + 2, ts.Length, stationFont);

                                        XSSFFont underlineFont = (XSSFFont)xssfWorkbook.CreateFont();
                                        underlineFont.FontHeightInPoints = 12; // 设置字体大小
                                        underlineFont.FontName = hRuGi4dVdw9URUemTT(2050); // 字体名称
                                        underlineFont.IsBold = true; // 加粗
                                        underlineFont.Underline = FontUnderlineType.Single;
                                        ts.ApplyFont(0, txtStation.Text.Length + 2, underlineFont);

                                        resultCell.SetCellValue(ts);
                                    }


                                    //备注列加上自动换行
                                    else if (j >= 9 && j <= isheet.LastRowNum - 4 && k == 7)
                                    {
                                        // A new style and font are created for every remark cell,
                                        // which adds one style per data row to the workbook.
                                        XSSFCellStyle cellstyle = (XSSFCellStyle)xssfWorkbook.CreateCellStyle();
                                        cellstyle.WrapText = true;
                                        cellstyle.VerticalAlignment = VerticalAlignment.Center;
    
                                        cellstyle.BorderBottom = BorderStyle.Medium;
                                        cellstyle.BorderTop = BorderStyle.Medium;
                                        cellstyle.BorderLeft = BorderStyle.Medium;
                                        cellstyle.BorderRight = BorderStyle.Medium;

                                        XSSFFont canconFont = (XSSFFont)xssfWorkbook.CreateFont();
                                        canconFont.FontHeightInPoints = 8; // 设置字体大小
                                        canconFont.FontName = hRuGi4dVdw9URUemTT(2050); // 字体名称

                                        cellstyle.SetFont(canconFont);

                                        resultRow.GetCell(k).CellStyle = cellstyle;
                                        resultCell.SetCellValue(value);
                                    }
                                    else
                                    {
                                        resultCell.SetCellValue(value);
                                    }
                                }
                            }
                        }
                    }

                    using (FileStream file = new FileStream(path, FileMode.Create))
                    {
                        xssfWorkbook.Write(file);
                    }

                }
                else
                {
                    using (FileStream file = new FileStream(path, FileMode.Create))
                    {
                        iwb.Write(file);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrorFormat(ExceptionFormatMessage(ex));
                return false;
            }
        }
        /// <summary>
        /// Loads the template chosen by project type and language, fills it, grows it to fit the
        /// lines, styles the title and remarks, and saves to the given path. Any failure is
        /// reported and yields false instead of throwing.
        /// </summary>
        [MethodImpl(methodImplOptions: MethodImplOptions.NoInlining)]
        private bool WriteInformationTCHES(string path, bool isXLSX)
        {
            try
            {
                // 加载模板
                string templateFile = "";
                string sheetName = "";
                // The CQ project type and language 1 share one template and sheet; every other
                // case uses the second pair.
                if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.CQ || IFlowSys.CurrentLanguage == 1)
                {
                    templateFile = isXLSX ? hRuGi4dVdw9URUemTT(1646) : hRuGi4dVdw9URUemTT(1770);
                    sheetName = hRuGi4dVdw9URUemTT(1216);
                }
                else
                {
                    templateFile = isXLSX ? hRuGi4dVdw9URUemTT(1970) : hRuGi4dVdw9URUemTT(1892);
                    sheetName = hRuGi4dVdw9URUemTT(1294);
                }

                IWorkbook workbook;
                // The stream is only needed while the workbook is read, so it is closed before the
                // sheet is filled and written elsewhere.
                using (FileStream fs = new FileStream(IFlowSys.InitialDirectory + templateFile, FileMode.Open, FileAccess.Read))
                {
                    if (isXLSX)
                        workbook = new XSSFWorkbook(fs, false); // 必须关闭 ReadOnly
                    else
                        workbook = new HSSFWorkbook(fs);
                }

                ISheet sheet = workbook.GetSheet(sheetName);
                // A template without the expected sheet would otherwise surface later as a null
                // reference; failing here names the missing sheet in the error.
                if (sheet == null)
                {
                    throw new Exception(hRuGi4dVdw9URUemTT(1616) + sheetName);
                }
                sheet = AssignmentValueTCHES(workbook, sheet);

                // 扩展行
                if (lines != null)
                {
                    // AddRow is only called when the sheet has fewer rows than there are lines, so
                    // a template already large enough is left alone.
                    if (sheet.LastRowNum < (this.lines.Count))
                        sheet = AddRow(sheet, this.lines.Count);
                }


                // A missing title row or cell is created so the text check below can run; an empty
                // title leaves the cell untouched.
                IRow titleRow = sheet.GetRow(0) ?? sheet.CreateRow(0);
                ICell titleCell = titleRow.GetCell(0) ?? titleRow.CreateCell(0);

                string titleText = titleCell.ToString();
                if (!string.IsNullOrEmpty(titleText))
                {

                    IRichTextString titleRt;
                    // The rich text type has to match the workbook format, since an HSSF cell
                    // cannot take XSSF rich text and the reverse.
                    if (!isXLSX)
                        titleRt = new HSSFRichTextString(titleText);
                    else
                        titleRt = new XSSFRichTextString(titleText);

                    IFont stationFont = workbook.CreateFont();
                    stationFont.FontHeightInPoints = 12;
                    stationFont.FontName = hRuGi4dVdw9URUemTT(2050);
                    stationFont.IsBold = true;

                    IFont underFont = workbook.CreateFont();
                    underFont.FontHeightInPoints = 12;
                    underFont.FontName = hRuGi4dVdw9URUemTT(2050);
                    underFont.IsBold = true;
                    underFont.Underline = FontUnderlineType.Single;

                    // The title is expected to start with the station text plus two more
                    // characters; that prefix gets the underlined font and the rest the bold font.
                    // Example: a station text of 5 characters gives len 7, so characters 0 to 6
                    // are underlined and 7 to the end are bold.
                    int len = txtStation.Text.Length + 2;
                    // A title shorter than the prefix would make ApplyFont run past the end of the
                    // text, so styling is skipped and the cell keeps its template formatting.
                    if (titleRt.Length >= len)
                    {
                        titleRt.ApplyFont(0, len, underFont);
                        titleRt.ApplyFont(len, titleRt.Length, stationFont);
                        titleCell.SetCellValue(titleRt);
                    }
                }

                // 备注—————7列
                ICellStyle remarkStyle = workbook.CreateCellStyle();
                remarkStyle.WrapText = true;
                remarkStyle.VerticalAlignment = VerticalAlignment.Center;
                remarkStyle.BorderBottom = BorderStyle.Medium;
                remarkStyle.BorderTop = BorderStyle.Medium;
                remarkStyle.BorderLeft = BorderStyle.Medium;
                remarkStyle.BorderRight = BorderStyle.Medium;

                IFont remarkFont = workbook.CreateFont();
                remarkFont.FontHeightInPoints = 8;
                remarkFont.FontName = hRuGi4dVdw9URUemTT(2050);
                remarkStyle.SetFont(remarkFont);

                // Row 9 is the first data row and the last four rows are the footer, so only rows
                // in between get the remarks style.
                const int startRow = 9; // 0-based
                int endRow = sheet.LastRowNum - 4;

                for (int i = startRow; i <= endRow; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // Rows that were never created are skipped rather than created, so gaps in the
                    // sheet stay empty.
                    if (row == null) continue;
                    ICell cell = row.GetCell(7) ?? row.CreateCell(7);
                    cell.CellStyle = remarkStyle;
                }


                SaveWorkbookWithCompatFix(workbook, path);

                return true;
            }
            catch (Exception ex)
            {
                ErrorFormat(ExceptionFormatMessage(ex));
                return false;
            }
        }

        /// <summary>
        /// Always builds an xlsx workbook; CQ has its own template, language 1 shares the template
        /// and sheet used above, and other cases use a separate template.
        /// </summary>
        [MethodImpl(methodImplOptions: MethodImplOptions.NoInlining)]
        private bool WriteInformationNew(string path)
        {
            try
            {
                NPOI.XSSF.UserModel.XSSFWorkbook iwb;
                NPOI.SS.UserModel.ISheet isheet;
                if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.CQ)
                {
                    using (FileStream fi = new FileStream(IFlowSys.InitialDirectory + hRuGi4dVdw9URUemTT(2058), FileMode.Open, FileAccess.Read))
                    {
                        iwb = new XSSFWorkbook(fi, false);
                    }
                    isheet = iwb.GetSheet(hRuGi4dVdw9URUemTT(1216));
                }
                else
                {
                    if (IFlowSys.CurrentLanguage == 1)
                    {
                        using (FileStream fi = new FileStream(IFlowSys.InitialDirectory + hRuGi4dVdw9URUemTT(1646), FileMode.Open, FileAccess.Read))
                        {
                            iwb = new XSSFWorkbook(fi, false);
                        }
                        isheet = iwb.GetSheet(hRuGi4dVdw9URUemTT(1216));
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(IFlowSys.InitialDirectory + hRuGi4dVdw9URUemTT(2214), FileMode.Open, FileAccess.Read))
                        {
                            iwb = new XSSFWorkbook(fs, false);
                        }
                        isheet = iwb.GetSheet(hRuGi4dVdw9URUemTT(1294));
                    }

                }
                isheet = AssignmentValueNew(iwb, isheet);

                SaveWorkbookWithCompatFix(iwb, path);
                return true;
            }

            catch (Exception ex)
            {
                ErrorFormat(ExceptionFormatMessage(ex));
                return false;
            }
        }

        /// <summary>
        /// Writes a single file made by joining the bytes of several part files in the order
        /// AssignmentValue1 returns their base paths.
        /// </summary>
#if OTHER_REPORT_VERSION // WriteInformation1 (nothing calls it) joins the part files of another version's record (AssignmentValue1() below, ByteR): no part holds ByteR
        [MethodImpl(methodImplOptions: MethodImplOptions.NoInlining)]
        private bool WriteInformation1(string path)
        {
            try
            {
                string[] strArray = AssignmentValue1();
                // The output file is created or truncated before the parts are read, so an empty
                // or null list leaves an empty file and still returns true.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(path, FileMode.Create))
                {
                    if (strArray != null && strArray.Length != 0)
                    {
                        for (int index = 0; index < strArray.Length; ++index)
                        {
                            // Each entry is a base path that gets a fixed suffix to name the part
                            // file to read.
                            string filePath = strArray[index] + hRuGi4dVdw9URUemTT(2270);
                            byte[] contentBytes = ByteR.ReadByteData(filePath);
                            fileStream.Write(contentBytes, 0, contentBytes.Length);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorFormat(ExceptionFormatMessage(ex));
                return false;
            }
        }
#endif
    }
}
