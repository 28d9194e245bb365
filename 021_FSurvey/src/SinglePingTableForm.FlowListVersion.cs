/*
 * Fills the ping table grid with one row per flow record, wires each record's flow-number menu
 * item to redisplay that record, and exports the grid to a spreadsheet file. The column count
 * comes from the profile's water layer count: GetFlowTitle builds a ping-number header plus one
 * numbered header per layer. The export handler passes those headers to the .xls writer or to
 * ExportToProfileData, depending on the selected export type. The .xls writer reads both the grid
 * cells and the ADPInfo behind each row, which it requests from GetData by row position, so grid
 * rows and stored data must stay in the same order.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Properties;
using ResourceLibrary.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonResource = FSurvey.Properties.Resources;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// Hides the base SetData. RowCount is set to the list size first, so that each index i
        /// already has a row for base.SetData to fill.
        /// </summary>
        public new void SetData(List<iFlowInfo> list)
        {
            #region 流速数据

            if (null != dgvData)
            {
                // Headers are hidden while the rows are filled and shown again at the end. When
                // the grid is null, nothing happens at all.
                dgvData.ColumnHeadersVisible = false;

                dgvData.RowCount = list.Count;
                for (int i = 0; i < list.Count; ++i)
                {
                    base.SetData(dgvData, i, list[i]);

                    // flowInfo is declared inside the loop, so each click handler captures its own
                    // record rather than the last one in the list.
                    iFlowInfo flowInfo = list[i];
                    // The drop-down item is looked up by the record's CurResultData. The as-cast
                    // yields null when that item is not a ToolStripMenuItem, and then no handler
                    // is attached.
                    ToolStripMenuItem tmenuFlow = menuFlowNum.DropDownItems[flowInfo.CurResultData] as ToolStripMenuItem;
                    if (null != tmenuFlow)
                    {
                        tmenuFlow.Click += (se, arg) =>
                        {
                            SetDisplayData(flowInfo.OriADPData, flowInfo);
                        };
                    }
                }

                dgvData.ColumnHeadersVisible = true;
            }

            #endregion
        }

        public override int GetFlowCount()
        {
            // Returns 0 when no profile is loaded, which leaves GetFlowTitle with only the
            // ping-number header.
            return null != _ProfileData ? _ProfileData.FixedLeader.WaterLayerCount : 0;
        }

        #region 导出统计表

        void menuExport_Click(object sender, EventArgs e)
        {
            // An empty grid stops the export before any dialog opens.
            if (dgvData.RowCount == 0)
            {
                MessageBox.Show(CommonResource.strNoData, CommonResource.strTips);
                return;
            }

            List<string> titles = GetFlowTitle();


            string dir = System.IO.Path.GetDirectoryName(IFlowSys.CurrentProjectPath);
            // Index 0 writes the spreadsheet through ExportToExcel and index 1 through
            // ExportToProfileData; any other index does nothing.
            switch (menuItemExportType.SelectedIndex)
            {
                case 0:
                    {
                        SaveFileDialog pFileDialog = new SaveFileDialog();
                        pFileDialog.Title = CommonResource.strSaveExcel;
                        pFileDialog.Filter = "Excel (2003)(*.xls)|*.xls|Excel(2007)(*.xlsx)|*.xlsx";
                        pFileDialog.InitialDirectory = dir;
                        pFileDialog.RestoreDirectory = true;
                        // When the directory differs from the project path, the dialog proposes
                        // the summary-table name; otherwise it proposes the project path itself.
                        if (dir != IFlowSys.CurrentProjectPath) // 工程未保存
                        {
                            DirectoryInfo di = new DirectoryInfo(dir).Parent;
                            pFileDialog.FileName = CommonResource.strFlowSummaryTable;
                        }
                        else
                            pFileDialog.FileName = IFlowSys.CurrentProjectPath;

                        if (pFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // A locked target file aborts the export with an error message, and
                            // nothing is written.
                            if (ResourceLibrary.Common.FileOperateHelper.IsFileLocked(pFileDialog.FileName))
                            {
                                MessageBox.Show(Resources.strMsg_FileInUse, CommonResource.strTips, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else
                            {
                                if (ExportToExcel(pFileDialog.FileName, titles))
                                    MessageBox.Show(CommonResource.strExportSuccess, CommonResource.strTips);
                            }
                        }
                    }
                    break;
                case 1:
                    {
                        SaveFileDialog pFileDialog = new SaveFileDialog();
                        pFileDialog.Title = CommonResource.strSaveExcel;
                        pFileDialog.Filter = "Excel (2003)(*.xls)|*.xls|Excel(2007)(*.xlsx)|*.xlsx";
                        pFileDialog.InitialDirectory = dir;
                        pFileDialog.RestoreDirectory = true;
                        if (dir != IFlowSys.CurrentProjectPath) // 工程未保存
                        {
                            DirectoryInfo di = new DirectoryInfo(dir).Parent;
                            pFileDialog.FileName = CommonResource.strFlowSummaryTable;
                        }
                        else
                            pFileDialog.FileName = IFlowSys.CurrentProjectPath;

                        if (pFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (ResourceLibrary.Common.FileOperateHelper.IsFileLocked(pFileDialog.FileName))
                            {
                                MessageBox.Show(Resources.strMsg_FileInUse, CommonResource.strTips, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (ExportToProfileData(pFileDialog.FileName, titles))
                                MessageBox.Show(CommonResource.strExportSuccess, CommonResource.strTips);
                        }
                    }
                    break;
            }
        }

        protected override List<string> GetFlowTitle()
        {
            List<string> arr = new List<string>();
            arr.Add(CommonResource.strPingNum);
            // Example: with 3 water layers, the list is the ping-number label followed by "1", "2"
            // and "3".
            arr.AddRange(Enumerable.Range(1, GetFlowCount()).Select(x => x.ToString()));

            return arr;
        }


        bool ExportToExcel(string fileName, List<string> header)
        {
            // Returns false for a null or empty header, so nothing is written and no success
            // message follows.
            if (null == header || header.Count < 1) return false;

            // Only the lower-cased .xls extension builds and writes a workbook, which uses the
            // HSSF format.
            string extension = Path.GetExtension(fileName).ToLower();
            switch (extension)
            {
                case ".xls":
                    {
                        NPOI.SS.UserModel.IWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                        NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(CommonResource.strFlowSummaryTable);

                        // 1.2 创建表头
                        int rowIndex = 0;
                        var row = sheet.CreateRow(rowIndex);  // 行索引
                        for (int i = 0; i < header.Count; ++i)
                        {
                            var cell = row.CreateCell(i);
                            cell.SetCellValue(header[i]);
                            cell.SetCellType(NPOI.SS.UserModel.CellType.String);
                        }

                        // 1.3 创建数据   
                        foreach (DataGridViewRow dr in dgvData.Rows)
                        {
                            rowIndex++;

                            var curRow = sheet.CreateRow(rowIndex);
                            for (int c = 0; c < dr.Cells.Count; ++c)
                            {
                                object cellvalue = dr.Cells[c].Value;
                                curRow.CreateCell(c).SetCellValue(Convert.ToDouble(cellvalue));
                            }

                            // rowIndex - 1 maps the sheet row back to the zero-based grid row,
                            // because sheet row 0 holds the header.
                            ADPInfo adp = GetData(rowIndex - 1);
                            if (null != adp)
                            {
                                FCollector.DataStruct.ADPDS_Fix_Table_Data.ADPDS_DataRec_Velocity[] wdata = adp.VelocityArray;
                                if (null != wdata)
                                {
                                    for (int j = 0; j < wdata.Length; ++j)
                                    {
                                        // Layers are written in reverse order. With 3 layers, j =
                                        // 0 goes to column 3 and j = 2 to column 1, creating cells
                                        // over those just copied from the grid and leaving column
                                        // 0 for the ping number. Each Velocity[0] is divided by
                                        // 1000, so 1250 becomes 1.25.
                                        curRow.CreateCell(adp.FixedLeader.WaterLayerCount - j).SetCellValue(Convert.ToDouble((float)(wdata[j].Velocity[0]) / 1000));
                                    }
                                }
                            }

                        }

                        // 2 写入Excel
                        for (int i = 0; i < header.Count; ++i)
                        {
                            // Only as many columns as there are headers are auto-sized.
                            sheet.AutoSizeColumn(i);
                        }

                        try
                        {
                            // File.Create overwrites an existing file. The workbook is closed
                            // inside the using block, before the stream is disposed.
                            using (var stream = File.Create(fileName))
                            {
                                workbook.Write(stream);
                                workbook.Close();
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // Both failure paths show a message and return false, so the caller
                            // skips its success message.
                            MessageBox.Show(CommonResource.strExportFailed);
                            return false;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format(CommonResource.strExportError, ex.Message));
                            return false;
                        }
                    }

                    break;
                case ".xlsx":
                    break;
            }

            return true;
        }

        #endregion
    }
}
