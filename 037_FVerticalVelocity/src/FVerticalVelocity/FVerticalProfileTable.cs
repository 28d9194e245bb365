/*
 * Shows the verticals of one survey line as a transposed grid, with one column per vertical. The
 * rows hold the vertical label, start distance and depth, then four rows per cell (velocity,
 * depth, direction, cell thickness), then the mean velocity. CurrentLineChange and
 * ResetFormToInitState subscribe the form to a line's OnVerticalDataChange event. Each event is
 * marshalled to the UI thread, where UpdateTableInfo builds a string DataTable and BindTable binds
 * it with matching row headers while keeping the scroll position. The shared cellCount field sets
 * how many cell blocks the table has. The context menu exports the grid as it is shown to an .xls
 * workbook through NPOI.
 */
using System;
using System.Collections.Generic;
using FCollector.DataStruct;
using System.Data;
using System.Linq;
using FCollector.Functions;
using ResourceLibrary.Common;
using System.IO;
using NPOI.HSSF.UserModel;
using System.Windows.Forms;
using Resources = FVerticalVelocity.Properties.Resources;

namespace FVerticalVelocity
{
    public partial class FVerticalProfileTable :FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// The line whose event currently drives the table. Both CurrentLineChange and
        /// ResetFormToInitState unsubscribe it before replacing it, so a previous line stops
        /// updating the grid.
        /// </summary>
        private FSurveyLine surveyLine = null;
        /// <summary>
        /// Called by the DockStateChanged handler whenever the window is hidden, so it must be
        /// assigned before the window can first be hidden.
        /// </summary>
        public System.Windows.Forms.MethodInvoker ChangeMenuView;
        /// <summary>
        /// The largest valid cell count over all verticals in the last table built, which fixes the
        /// number of four-row cell blocks; ResetFormToInitState sets it back to 0.
        /// </summary>
        private int cellCount = 0;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FVerticalProfileTable()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// A null line is ignored and the current subscription is kept. Because -= runs before +=,
        /// passing the same line twice still leaves a single handler. The table is not rebuilt
        /// here; it waits for the line's next data-change event.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;
            if (surveyLine != null)
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            surveyLine = line;
            surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
        }
        /// <summary>
        /// The event argument must be the changed FSurveyLine. Any other object, or a line with no
        /// verticals, leaves the grid showing its previous content.
        /// </summary>
        private void SurveyLine_OnCurVerticalInfoChange(object obj)//流量断面信息改变  断面线的sensor等属性更改事件
        {
            if (obj == null)
                return;

            var line = obj as FSurveyLine;
            if (line == null)
                return;

            if (line.VerticalDataList.Count <= 0)
            {
                return;
            }
            // Invoke needs a window handle, so before the handle exists the table is built
            // directly on the raising thread. Afterwards, Invoke runs the rebuild on the UI thread
            // and blocks the raising thread until it finishes.
            if (!this.IsHandleCreated)
            {
                this.UpdateTableInfo(line);
                return;
            }
            this.Invoke(new EventHandler((s, e) => 
            {
                this.UpdateTableInfo(line);
            }));
        }

        /// <summary>
        /// Example: two verticals with valid cell counts 3 and 5 give cellCount 5 and 24 rows. Rows
        /// 0–2 are fixed, rows 3–22 are five cell blocks, and row 23 is the mean velocity. The
        /// vertical with 3 cells gets empty strings in blocks 4 and 5.
        /// </summary>
        private void UpdateTableInfo(FSurveyLine line)
        {
            if (line == null) return;
            if (line.VerticalDataList.Count <= 0) return;

            // 1. 计算总行数（每条纵线占一列）：
            // - 1行：纵线编号
            // - 1行：起点距
            // - 1行：水深
            // - 每个cell占4行（流速、深度、方向、cell厚度）
            // - 1行：平均流速
            cellCount = line.VerticalDataList.Select(GetValidCellCount).DefaultIfEmpty(0).Max();
            // Three leading rows plus one trailing row, plus four per cell, e.g. 5 cells → 5*4+4 =
            // 24.
            int totalRows = cellCount * 4 + 4;
            List<string> rowHeaders = GetRowHeaders(cellCount);

            // 2. 创建表格结构
            var dt = CreateProfileTable(line.VerticalDataList.Count, totalRows);

            // 3. 填充数据
            for (int vLineIndex = 0; vLineIndex < line.VerticalDataList.Count; vLineIndex++)
            {
                FCollector.DataStruct.VerticalData data = (FCollector.DataStruct.VerticalData)line.VerticalDataList[vLineIndex].Clone();
                string leftRightBank = "";
                // With Leftstart 1 the first vertical is labelled left bank and the last right
                // bank; with 0 the labels are swapped. Middle verticals show their index. Any
                // other Leftstart value leaves the label empty. A single vertical is both first
                // and last and gets the first-bank label.
                if (FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                {
                    if (vLineIndex == 0)
                        leftRightBank = Resources.strLeft;
                    else if (vLineIndex == line.VerticalDataList.Count - 1)
                        leftRightBank = Resources.strRight;
                    else
                        leftRightBank = vLineIndex.ToString();
                }
                else if (FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Leftstart == 0)
                {
                    if (vLineIndex == 0)
                        leftRightBank = Resources.strRight;
                    else if (vLineIndex == line.VerticalDataList.Count - 1)
                        leftRightBank = Resources.strLeft;
                    else
                        leftRightBank = vLineIndex.ToString();
                }
                dt.Rows[0][vLineIndex] = leftRightBank;//纵线编号
                //起点距
                dt.Rows[1][vLineIndex] = iFlowUnit.ChangeLengthUnit(data.IP, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1");
                //水深
                dt.Rows[2][vLineIndex] = iFlowUnit.ChangeLengthUnit(data.Depth, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1");
                //平均流速
                dt.Rows[totalRows - 1][vLineIndex] = FMath.IsValid(data.Velocity)
                    ? iFlowUnit.ChangeVelocityUnit(data.Velocity, IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("F3")
                    : "";

                //cell太多时 CellNumH 含有初始非法值 和 断底情况
                //获取其中最小的那个，避免数组越界
                int validCellCount = GetValidCellCount(data);
                // Null when the ADCP leaders are missing, in which case every depth row of this
                // vertical stays blank.
                var depthList = GetDepthList(data);
                for (int i = 0; i < cellCount; i++)
                {
                    bool inRange = i < validCellCount;
                    // Cell i occupies rows 3+4i to 6+4i, e.g. cell 0 → rows 3–6 and cell 1 → rows
                    // 7–10. Each value below is also checked against its own array length, because
                    // validCellCount is bounded only by CellVel and CellNumH.
                    int rowIndex = 3 + i * 4;

                    //流速
                    if (inRange && i < data.CellVel.Length && FMath.IsValid(data.CellVel[i]))
                        dt.Rows[rowIndex][vLineIndex] = iFlowUnit.ChangeVelocityUnit(data.CellVel[i], IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("F3");
                    else
                        dt.Rows[rowIndex][vLineIndex] = "";

                    //水深
                    if (inRange && depthList != null && i < depthList.Count && FMath.IsValid(depthList[i]))
                        dt.Rows[rowIndex + 1][vLineIndex] = iFlowUnit.ChangeLengthUnit(depthList[i], IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1");
                    else
                        dt.Rows[rowIndex + 1][vLineIndex] = "";

                    //方向
                    if (inRange && i < data.CellDir.Length && FMath.IsValid(data.CellDir[i]))
                        dt.Rows[rowIndex + 2][vLineIndex] = data.CellDir[i].ToString("F1");
                    else
                        dt.Rows[rowIndex + 2][vLineIndex] = "";

                    //Cell厚度
                    string thickness = "";
                    // The thickness comes from the fixed leader, so every in-range cell of one
                    // vertical shows the same value.
                    if (inRange && data.info != null && data.info.OriADPData != null && data.info.OriADPData.FixedLeader != null)
                    {
                        float layerThickness = data.info.OriADPData.FixedLeader.WaterLayerThickness;
                        // Values beyond ±32765 are treated as invalid and leave the thickness row
                        // blank.
                        if (!(layerThickness > 32765f) && !(layerThickness < -32765f))
                            thickness = iFlowUnit.ChangeLengthUnit(layerThickness, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1");
                    }
                    dt.Rows[rowIndex + 3][vLineIndex] = thickness;
                }
            }

            BindTable(dt, rowHeaders);
        }

        /// <summary>
        /// 创建表格结构
        /// </summary>
        /// <param name="columnCount">总列数</param>
        /// <param name="rowCount">总行数</param>
        /// <returns>创建好的DataTable</returns>
        private DataTable CreateProfileTable(int columnCount, int rowCount)
        {
            // Every column is typed string so blank cells and preformatted numbers can sit
            // together. The generated col1…colN names stay invisible because the designer hides
            // column headers.
            DataTable dt = new DataTable();

            // 创建列
            for (int i = 0; i < columnCount; i++)
            {
                dt.Columns.Add("col" + (i + 1), typeof(string));
            }

            // 创建行
            for (int i = 0; i < rowCount; i++)
            {
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
            }

            return dt;
        }
        /// <summary>
        /// 获取行标题
        /// </summary>
        /// <param name="cellCount">水流cell数量</param>
        /// <returns>行标题列表</returns>
        private List<string> GetRowHeaders(int cellCount)
        {
            // The order must match the row layout written by UpdateTableInfo: three fixed rows,
            // four rows per cell in velocity/depth/direction/thickness order, then the mean
            // velocity last. BindTable pairs headers with rows by index.
            List<string> headers = new List<string>();
            headers.Add(Resources.strVerticalNum);
            headers.Add(Resources.strStartDis);
            headers.Add(Resources.strWaterDepth);


            for (int i = 0; i < cellCount; i++)
            {
                string cellNum = (i + 1).ToString();
                headers.Add("流速" + Resources.strBins + cellNum + Resources.strFlowRate);
                headers.Add("流速" + Resources.strBins + cellNum + Resources.strWaterDepth);
                headers.Add("流速" + Resources.strBins + cellNum + Resources.strFlowDirection);
                headers.Add("流速" + Resources.strBins + cellNum + Resources.strCellSize1);
            }

            headers.Add(Resources.strMeanWaterVel);

            return headers;
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="rowHeaders">行标题列表</param>
        private void BindTable(DataTable dt, List<string> rowHeaders)
        {
            // 保存当前滚动位置
            int firstDisplayedRowIndex = GetFirstDisplayedScrollingRowIndex();
            // Both indices are read before the DataSource is replaced, so the view can return to
            // the same place once the new rows exist.
            int firstDisplayedColumnIndex = GetFirstDisplayedScrollingColumnIndex();

            // Suspend layout and events for better performance during update
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            dataGridView1.SuspendLayout();

            try
            {
                // A fixed 170-pixel header width replaces the designer's AutoSizeToAllHeaders, so
                // long cell headers do not resize the header column on every rebuild.
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                dataGridView1.RowHeadersWidth = 170;
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                // Row header text is assigned after this binding because the grid rows exist only
                // once the table is bound. The loop stops at whichever of the two counts is
                // smaller.
                dataGridView1.DataSource = dt;

                // 设置行标题（避免覆盖数据列）
                for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count && rowIndex < rowHeaders.Count; rowIndex++)
                {
                    dataGridView1.Rows[rowIndex].HeaderCell.Value = rowHeaders[rowIndex];
                }

                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    // Row order carries meaning (fixed rows, cell blocks, mean), so sorting is
                    // disabled for every column.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            finally
            {
                // Running in finally ensures the grid is resumed even if binding throws.
                dataGridView1.ResumeLayout();
                ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            }
            // 恢复滚动位置
            RestoreScrollPosition(firstDisplayedRowIndex, firstDisplayedColumnIndex);
        }
        /// <summary>
        /// 获取第一个显示行索引
        /// </summary>
        /// <returns>行索引</returns>
        private int GetFirstDisplayedScrollingRowIndex()
        {
            // Any exception reading the property yields -1, which RestoreScrollPosition treats as
            // nothing to restore.
            try
            {
                return dataGridView1.FirstDisplayedScrollingRowIndex;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 获取第一个显示列索引
        /// </summary>
        /// <returns>列索引</returns>
        private int GetFirstDisplayedScrollingColumnIndex()
        {
            try
            {
                return dataGridView1.FirstDisplayedScrollingColumnIndex;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 恢复滚动位置
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="columnIndex">列索引</param>
        private void RestoreScrollPosition(int rowIndex, int columnIndex)
        {
            // The saved indices are checked against the new table, which may be smaller, e.g.
            // fewer cells give fewer rows. Out-of-range positions are skipped and any exception is
            // swallowed.
            try
            {
                // 恢复行滚动位置
                if (rowIndex >= 0 && rowIndex < dataGridView1.RowCount)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = rowIndex;
                }

                // 恢复列滚动位置
                if (columnIndex >= 0 && columnIndex < dataGridView1.ColumnCount)
                {
                    dataGridView1.FirstDisplayedScrollingColumnIndex = columnIndex;
                }
            }
            catch
            {
                // 静默处理异常
            }
        }
        /// <summary>
        /// 获取有效的cell数量
        /// </summary>
        /// <returns>有效cell数量</returns>
        private int GetValidCellCount(FCollector.DataStruct.VerticalData data)
        {
            // Example: CellVel length 30 with CellNumH 12 gives 12. A CellNumH of zero or less is
            // ignored and the full array length is used. Null data or a null CellVel gives 0.
            int count = 0;

            // 检查CellVel数组
            if (data == null || data.CellVel == null)
            {
                return 0;
            }
            else
            {
                count = data.CellVel.Length;
            }

            //检查cell数量不能超过 CellNumH
            if ( data.info != null && data.info.CurSingleData != null && data.info.CurSingleData.CellNumH > 0 )
            {
                count = Math.Min(count, data.info.CurSingleData.CellNumH);
            }
            return count;
        }

        /// <summary>
        /// 获取水深列表
        /// </summary>
        /// <param name="data">纵线数据</param>
        /// <returns>水深列表</returns>
        private List<float> GetDepthList(FCollector.DataStruct.VerticalData data)
        {
            // Returns info.DepthList only when both the fixed and surface leaders are present;
            // otherwise returns null, which blanks the depth rows.
            if (data == null || data.info == null || data.info.OriADPData == null
                || data.info.OriADPData.FixedLeader == null || data.info.OriADPData.SurfaceLeader == null)
            {
                return null;
            }
            else
            {
                return data.info.DepthList;
            }
        }
        #region 事件处理

        private void FVerticalProfileTable_DockStateChanged(object sender, EventArgs e)
        {
            // The designer sets HideOnClose, so closing only hides the window. ChangeMenuView then
            // lets the owner update its menu state.
            if (IsHidden)
                ChangeMenuView.Invoke();
        }
        private void tsmiExportToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resources.strSaveFile;
            saveFileDialog.Filter = "Excel (2003)(.xls)|*.xls";
            saveFileDialog.InitialDirectory = "";
            saveFileDialog.RestoreDirectory = true;
            // The suggested file name is the name of the parent folder of the current project
            // directory.
            if (FCollector.DataStruct.IFlowSys.CurrentProjectPath != null && FCollector.DataStruct.IFlowSys.CurrentProjectPath != "")
            {
                DirectoryInfo projectDirectory = new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurrentProjectPath);
                string curPath = projectDirectory.Parent.Name;
                saveFileDialog.FileName = curPath;
            }
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // An empty grid is reported as an export error without any file being written.
            if (dataGridView1.ColumnCount > 0 && dataGridView1.RowCount > 0)
            {
                // The lock is checked before writing so an open workbook produces a message rather
                // than a failed write.
                if (FileOperateHelper.IsFileLocked(saveFileDialog.FileName))
                {
                    MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, Resources.strTips,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // WriteInformation logs and rethrows its exceptions, so a failed write shows the
                // export error instead of the success message.
                try
                {
                    WriteInformation(saveFileDialog.FileName);
                    MessageBox.Show(Resources.strExportSuccess);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.strExportError);
                }
            }
            else
                MessageBox.Show(Resources.strExportError);
        }
        #endregion


        private void WriteInformation(string path)
        {
            try
            {
                // HSSF writes the Excel 97–2003 .xls format that the save dialog filter offers.
                var workbook = new HSSFWorkbook();
                HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(Resources.strProfileTable);
                int index = 0;
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // Each grid row becomes one sheet row. Sheet column 0 holds the row header
                    // text and grid column j goes to sheet column j+1. This relies on every cell
                    // value and header being non-null, as UpdateTableInfo and BindTable fill them.
                    HSSFRow rowtitle = (HSSFRow)sheet.CreateRow(i);
                    DataGridViewRow dataGridViewRow = dataGridView1.Rows[i];
                    index = 0;
                    //第一列数据为表头
                    rowtitle.CreateCell(index, NPOI.SS.UserModel.CellType.String).SetCellValue(dataGridViewRow.HeaderCell.Value.ToString());

                    for (int j = 0; j < dataGridViewRow.Cells.Count; j++)
                    {
                        var cell = (HSSFCell)rowtitle.CreateCell(index + 1);
                        cell.SetCellType(NPOI.SS.UserModel.CellType.String);
                        string textValue = dataGridViewRow.Cells[j].Value.ToString();
                        cell.SetCellValue(textValue);
                        index++;
                    }
                }

                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    sheet.AutoSizeColumn(i);
                }

                // FileMode.Create replaces any existing file at the chosen path.
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    //直接写入磁盘，不用打开focus
                    workbook.Write(fs, false);
                }
            }
            catch (Exception w)
            {
                // The message is logged and the exception rethrown so tsmiExportToExcel_Click can
                // show the export error.
                Console.WriteLine(w.Message);
                throw;
            }

        }


        /// <summary>
        /// Swaps the subscription like CurrentLineChange, but also clears the grid and cellCount. A
        /// null line keeps the current subscription and still clears the grid.
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                surveyLine = line;
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
            }

            cellCount = 0;
            // 清除数据源而不是清除单个行/列
            dataGridView1.DataSource = null;
        }
    }
}
