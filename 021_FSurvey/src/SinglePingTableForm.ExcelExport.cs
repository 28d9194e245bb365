/*
 * Exports survey data to Excel workbooks through NPOI, from either the grid or the survey line
 * itself. The menu handler checks that data is loaded, asks for a new file name and passes the
 * grid to WriteInformation, which writes only the columns currently visible. JudgeShowOrHide sets
 * that visibility, so it decides which columns reach the sheet. ExportAllPingData instead builds
 * four sheets from the survey line, and for each one calls CreateExportHeader and then
 * FillExportData. FillExportData reads surveyLine records and the tsmiOnlyShowValidCell option,
 * and writes one bottom-track row per record followed by its layer rows.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// Showing a column also makes the whole grid visible, while hiding a column leaves the
        /// grid's own visibility unchanged.
        /// </summary>
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            if (isChecked)
            {
                dataViewer1.Columns[columnIndex].Visible = true;
                dataViewer1.Visible = true;
            }
            else
            {
                dataViewer1.Columns[columnIndex].Visible = false;
            }
        }

        private void tsmiSaveAsExcel_Click(object sender, EventArgs e)
        {
            // Refuses to export when no survey line is loaded or it has no flow records, even if
            // the grid has columns.
            if (surveyLine == null || surveyLine.iFlowRecordList == null || surveyLine.iFlowRecordList.Count == 0)
            {
                MessageBox.Show("没有数据，请导入数据加载后再操作", "提示", MessageBoxButtons.OK);
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "保存Excel文件";
            sfd.Filter = "Excel工作簿|*.xlsx";
            sfd.FileName = "";
            sfd.AddExtension = true;

            string path = Application.StartupPath;
            if (path != null && path != "")
            {
                // Starts the dialog in the parent folder of the application's startup directory.
                sfd.InitialDirectory = new DirectoryInfo(path).Parent.FullName;
            }
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (dataViewer1.ColumnCount > 0)
            {
                // Stops if the chosen file already exists, because WriteInformation opens the file
                // with FileMode.Create, which would overwrite it.
                if (System.IO.File.Exists(sfd.FileName))
                {
                    MessageBox.Show("文件已存在,请重新选择保存文件名.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                WriteInformation(dataViewer1, sfd.FileName);
                MessageBox.Show("数据已成功导出");
            }
            else
            {
                MessageBox.Show("表格中没有数据");
            }
        }

        /// <summary>
        /// Writes the visible grid columns into one sheet, with headers from headerData in row 0
        /// and grid rows from row 1 on. Hidden columns are skipped without leaving gaps, so visible
        /// columns are packed into consecutive sheet columns.
        /// </summary>
        private void WriteInformation(DataGridView dgv, string path)
        {
            if (dgv.ColumnCount == 0)
            {
                return;
            }

            // The extension picks the format: .xlsx gives XSSF, .xls or .xlt gives the older HSSF
            // format. Any other extension returns without writing a file.
            string ext = Path.GetExtension(path).ToLower();
            IWorkbook workbook;
            if (ext == ".xlsx")
            {
                //写到xlsx文件
                workbook = new XSSFWorkbook();
            }
            else if (ext == ".xls" || ext == ".xlt")
            {
                //写到xls文件
                workbook = new HSSFWorkbook();
            }
            else
            {
                return;
            }

            ISheet sheet = workbook.CreateSheet("sheet1");
            IRow headerRow = sheet.CreateRow(0);

            //设置每行每列的值
            List<bool> ChangeCell = new List<bool>();

            // refnum counts the visible columns written so far, which makes it the next free
            // header column.
            int refnum = 0;

            //设置每列标题
            for (int i = 0; i < this.headerData.Length; i++)
            {
                // ChangeCell records one flag per header position, and the data loop below reuses
                // these flags by grid cell index. For example, with columns A, B and C where B is
                // hidden, the flags are true, false, true, and C lands in sheet column 1.
                if (dataViewer1.Columns[i].Visible.Equals(true))
                {
                    headerRow.CreateCell(refnum).SetCellValue(headerData[i]);
                    ChangeCell.Add(true);
                    refnum++;
                }
                else
                {
                    ChangeCell.Add(false);
                }
            }

            for (int j = 0; j < dgv.RowCount; j++)
            {
                IRow dataRow = sheet.CreateRow(j + 1);
                var dr = dgv.Rows[j];
                int refindex2 = 0;

                for (int i = 0; i < dr.Cells.Count; i++)
                {
                    if (ChangeCell[i])
                    {
                        var excelCell = dataRow.CreateCell(refindex2);
                        // Every value is written as text using ToString, and a null cell becomes
                        // an empty string, so numbers are not stored as numeric cells.
                        excelCell.SetCellType(CellType.String);
                        string excelvalue = "";
                        if (dr.Cells[i].Value != null)
                            excelvalue = dr.Cells[i].Value.ToString();
                        excelCell.SetCellValue(excelvalue);
                        refindex2++;
                    }
                }
            }

            // Auto-sizes as many sheet columns as the grid has, counting hidden ones, although
            // visible columns fill only the first few.
            for (int i = 0; i < dataViewer1.Columns.Count; i++)
            {
                sheet.AutoSizeColumn(i);
            }

            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                workbook.Write(file, false);
            }
        }

        /// <summary>
        /// Any exception while building or saving the workbook is caught and shown in a message
        /// box, so the caller gets no error back.
        /// </summary>
        private void ExportAllPingData(FSurveyLine surveyLine, string filePath)
        {
            try
            {
                IWorkbook workbook = new XSSFWorkbook();

                // 创建四个工作表
                for (int refIndex = 0; refIndex < 4; refIndex++)
                {
                    string sheetName = "";
                    switch (refIndex)
                    {
                        case 0:
                            sheetName = "底跟检测";
                            break;
                        case 1:
                            sheetName = "表层扫描点";
                            break;
                        case 2:
                            sheetName = "原始检测";
                            break;
                        case 3:
                            sheetName = "陆地检测";
                            break;
                        default:
                            sheetName = "Sheet" + refIndex.ToString();
                            break;
                    }

                    ISheet sheet = workbook.CreateSheet(sheetName);
                    CreateExportHeader(sheet, refIndex);

                    // 填充数据
                    FillExportData(sheet, surveyLine, refIndex);
                }

                // 保存文件
                using (FileStream file = new FileStream(filePath, FileMode.Create))
                {
                    workbook.Write(file, false);
                }

                MessageBox.Show("数据已成功导出");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出失败: " + ex.Message);
            }
        }

        /// <summary>
        /// Every sheet gets the same 26 headers: row number, column number, feedback 1 to 20, valid
        /// count, and signal maximum, minimum and mean.
        /// </summary>
        private void CreateExportHeader(ISheet sheet, int refIndex)
        {
            IRow headerRow = sheet.CreateRow(0);

            string[] headers = new string[]
            {
                "行号", "列号", "反馈1", "反馈2", "反馈3", "反馈4",
                "反馈5", "反馈6", "反馈7", "反馈8", "反馈9", "反馈10", "反馈11", "反馈12",
                "反馈13", "反馈14", "反馈15", "反馈16", "反馈17", "反馈18", "反馈19", "反馈20",
                "有效数量", "信号最大值", "信号最小值", "信号均值"
            };


            for (int i = 0; i < headers.Length; i++)
            {
                headerRow.CreateCell(i).SetCellValue(headers[i]);
            }
        }

        private void FillExportData(ISheet sheet, FSurveyLine surveyLine, int refindex)
        {
            // Row 0 holds the header, so data starts at row 1.
            int rowIndex = 1;

            for (int i = 0; i < surveyLine.iFlowRecordList.Count; i++)
            {
                var iflow = surveyLine.iFlowRecordList[i];
                if (iflow == null)
                {
                    continue;
                }

                // A record is skipped when its result array is too short for this sheet's index,
                // when the entry there is null, or when its Mcell is null or empty.
                if (iflow.CurResultData != null && iflow.CurResultData.Length > refindex)
                {
                    ResultData pingData = (ResultData)((object[])iflow.CurResultData)[refindex];
                    if (pingData == null)
                    {
                        continue;
                    }

                    List<float> depthList = iflow.DepthList;
                    var adpInfo = iflow.OriADPData;

                    if (pingData.Mcell != null && pingData.Mcell.Count() > 0)
                    {
                        //底跟数据
                        IRow bottomRow = sheet.CreateRow(rowIndex++);
                        SetBottomTrackExportData(bottomRow, pingData, adpInfo, depthList, refindex);

                        int rowcount = depthList == null ? 0 : depthList.Count;

                        // For example, with 8 depths and ValidCell 5, the rows are capped at 5
                        // when the option is checked and at 8 when it is not.
                        if (tsmiOnlyShowValidCell.Checked)
                        {
                            // The "only valid cells" option caps the rows at the ValidCell
                            // count as well as at the depth count.
                            rowcount = Math.Min(rowcount, pingData.ValidCell);
                        }

                        //表层扫描点
                        int surfaceCount = Math.Min(adpInfo.SurfaceVelocity.Velocity.Length, rowcount);
                        for (int r = 0; r < surfaceCount; r++)
                        {
                            IRow dataRow = sheet.CreateRow(rowIndex++);
                            SetSurfaceLayerExportData(dataRow, pingData, adpInfo, depthList, r, refindex);
                        }

                        //水层检测
                        int totalCount = Math.Min(adpInfo.RelativeVelocity.Velocity.Length + adpInfo.SurfaceVelocity.Velocity.Length, rowcount);
                        for (int r = adpInfo.SurfaceVelocity.Velocity.Length; r < totalCount; r++)
                        {
                            IRow dataRow = sheet.CreateRow(rowIndex++);
                            SetWaterLayerExportData(dataRow, pingData, adpInfo, depthList, r, refindex);
                        }
                    }
                }
            }
        }

    }
}
