/*
 * Shows the per-cell average flow profile of the current survey line in a six-column grid and can
 * export it to an .xls file. A line is attached through CurrentLineChange or ResetFormToInitState,
 * which subscribe to its OnCurIflowInfoChange event. Each event stores the depth list, then runs
 * ClearData to size the rows and SetDisplayData to fill them, both on the UI thread once the
 * handle exists. InitParamsInfo must run before DrowGrid, because DrowGrid and the Excel export
 * read the header titles it builds. A right click opens a menu whose item writes the visible
 * columns to a workbook through NPOI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using ResourceLibrary.Common;
using FCollector.DataStruct;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using System.IO;
using Microsoft.Win32;
using FCollector.Controls;

namespace FSurvey
{
    public partial class ProfileAverageForm : BaseGridViewer
    {
        /// <summary>
        /// The line whose event this form is subscribed to; at most one is subscribed at a time.
        /// </summary>
        FSurveyLine surveyLine;
        string[] headerData;
        /// <summary>
        /// One width for each of the six columns in headerData.
        /// </summary>
        int[] headerWidth = new int[] { 50, 100, 100, 100, 100, 100 };
        int[] headerWidthEnglish = new int[] { 50, 100, 100, 100, 100, 100 };
        /// <summary>
        /// Called without a null check when the form becomes hidden, so it has to be assigned
        /// before that can happen.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// Depth of each row, taken from the current line; null after ResetFormToInitState, which
        /// ClearData treats as no data.
        /// </summary>
        List<float> depthList;
        /// <summary>
        /// Fallback row count from WaterLayerCount, used when the depth list is empty.
        /// </summary>
        int gridCount;

        /// <summary>
        /// Builds the six column titles, appending unit names from the current unit settings, so it
        /// must run again whenever the units change.
        /// </summary>
        private void InitParamsInfo()
        {
            //同时也是导出excel列名
            //ARRAYSIZE(流向单元格) = WaterLayerCount × WaterCellCount × 4 (winriver中一个单元格平均4个值)
            headerData = new string[] {
             FSurvey.Properties.Resources.strCell,
             FSurvey.Properties.Resources.strDepth + "("+ FCollector.Functions.UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit) +")",
             FSurvey.Properties.Resources.strAverageSpeed +"("+FCollector.Functions.UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit)+")",
             FSurvey.Properties.Resources.strAverSpeedDir,
             FSurvey.Properties.Resources.strAverageVerticalSpeed + "("+FCollector.Functions.UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) +")",
             FSurvey.Properties.Resources.strEffectivePing};
        }


        private void DrowGrid()
        {
            if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
            {
                this.dataViewer1.HeadWidth = headerWidth;
            }
            else  //英语状态下需更改列宽
            {
                this.dataViewer1.HeadWidth = headerWidthEnglish;
            }

            //加载新的列
            this.dataViewer1.GridHeader = headerData;

            // Drops the first two characters and parses the rest as the row count, so a value such
            // as "AB30" gives 30 rows; a non-numeric remainder throws FormatException.
            int Count = Convert.ToInt32(FCollector.DataStruct.IFlowSys.SendCMD.WN.Remove(0, 2));
            this.dataViewer1.Rows.Add(Count);

            //此处必须等行列都加完了再进行设置，否则只测试了此时只能行，后面列一设置行就又没了
            this.dataViewer1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Sorting is disabled so that row i stays matched to cell i and to Mcell entries 4*i
            // through 4*i+3.
            for (int i = 0; i < this.dataViewer1.Columns.Count; i++)
            {
                this.dataViewer1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }


        /// <summary>
        /// Ignores a null info or a sender that is not an FSurveyLine. It reads the depth data from
        /// the sender's CurIflowInfo rather than from the flowInfo argument.
        /// </summary>
        public void SurveyLine_OnCurIflowInfoChange(Object sender, iFlowInfo flowInfo)
        {
            if (null == flowInfo)
            {
                return;
            }
            FSurveyLine line = sender as FSurveyLine;
            if (null == line) return;
            if (line.CurIflowInfo.DepthList.Count <= 0)
            {
                // gridCount is updated only when there are no depths, so it keeps its last value
                // otherwise.
                gridCount = line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerCount;
            }
            this.depthList = line.CurIflowInfo.DepthList;
            // Invoke cannot be used before the window handle exists, so the rows are filled
            // directly and ClearData is skipped, leaving the row count unchanged.
            if (!this.IsHandleCreated)
            {
                SetDisplayData(flowInfo, line);
                return;
            }

            {
                // Invoke waits for ClearData to finish, so the rows are resized before
                // SetDisplayData fills them.
                this.Invoke(new EventHandler((ss, ee) => ClearData()));
            }

            {
                this.Invoke(new EventHandler((ss, ee) => SetDisplayData(flowInfo, line)));
            }
        }

        /// <summary>
        /// Example: 20 depths and 20 rows keeps the rows; 20 depths and 15 rows rebuilds 20 rows;
        /// no depths with gridCount 0 gives one empty row; a null list empties the grid and resets
        /// gridCount.
        /// </summary>
        private void ClearData()
        {
            if (depthList == null)
            {
                gridCount = 0;
                this.dataViewer1.Rows.Clear();
                return;
            }
            // When the row count already matches the depth list, rows are kept so the grid does
            // not flicker on each new measurement. An empty depth list never counts as a match,
            // so the grid is rebuilt from gridCount.
            if (depthList.Count > 0 && this.dataViewer1.Rows.Count == depthList.Count)
                return;
            this.dataViewer1.Rows.Clear();
            if (depthList.Count > 0)
            {
                this.dataViewer1.Rows.Add(depthList.Count);
            }
            else if (gridCount <= 0)
            {
                this.dataViewer1.Rows.Add(1);
            }
            else
            {
                this.dataViewer1.Rows.Add(gridCount);
            }
        }

        /// <summary>
        /// Re-passing the same line unsubscribes and resubscribes it, so the handler never runs
        /// twice per event. The old handler can be removed with a new delegate instance because
        /// delegate equality compares target and method. The handler is also called once at once,
        /// so the grid shows the line's current data.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
            {
                return;
            }
            if (this.surveyLine != null)
            {
                this.surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(this.SurveyLine_OnCurIflowInfoChange);
            }
            this.surveyLine = line;
            this.surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(this.SurveyLine_OnCurIflowInfoChange);
            SurveyLine_OnCurIflowInfoChange(this.surveyLine, this.surveyLine.CurIflowInfo);
        }

        public override DataGridView GetPrintData()
        {
            base.GetPrintData();
            return this.dataViewer1;
        }

        /// <summary>
        /// Fills every existing row from the cloned CurSingleData. Mcell holds four values per
        /// cell: 4*i is speed, 4*i+1 is direction, 4*i+2 is the effective ping count and 4*i+3 is
        /// vertical speed. For row 2 these are Mcell[8] to Mcell[11].
        /// </summary>
        private void SetDisplayData(iFlowInfo obj, FSurveyLine line)
        {
            try
            {
                int rowCount = this.dataViewer1.Rows.Count;
                ResultData resultdataDisplay;
                float avgDep;

                if (line.CurIflowInfo.CurSingleData == null)
                    resultdataDisplay = null;
                else
                    resultdataDisplay = (ResultData)obj.CurSingleData.Clone();
                string[] istrs;

                // A missing or empty Mcell leaves the grid as it was.
                if (resultdataDisplay == null || resultdataDisplay.Mcell == null) return;
                if (resultdataDisplay.Mcell.Count() == 0) return;
                avgDep = 0;

                for (int i = 0; i < rowCount; i++)
                {
                    // One slot a column: Mono's SetValues adds a cell for each value past the row's
                    // six and then throws (.NET leaves them out).
                    istrs = new string[] { "", "", "", "", "", "" };
                    istrs[0] = (i + 1).ToString();
                    if (depthList.Count > i)
                    {
                        avgDep = depthList[i];
                    }
                    else
                    {
                        avgDep = 0.0f;
                    }
                    // A row with no depth shows 0 converted to the current length unit.
                    avgDep = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(avgDep, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                    istrs[1] = avgDep.ToString("f2");


                    // Values that FMath.IsValid rejects leave the cell blank.
                    if (FMath.IsValid(resultdataDisplay.Mcell[4 * i]))
                    {
                        istrs[2] = ((float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(resultdataDisplay.Mcell[4 * i], FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit)).ToString("f3");
                    }

                    if (FMath.IsValid(resultdataDisplay.Mcell[4 * i + 1]))
                    {
                        istrs[3] = resultdataDisplay.Mcell[4 * i + 1].ToString("f2");
                    }
                    if (FMath.IsValid(resultdataDisplay.Mcell[4 * i + 3]))
                    {
                        istrs[4] = resultdataDisplay.Mcell[4 * i + 3].ToString("f3");
                    }
                    if (FMath.IsValid(resultdataDisplay.Mcell[4 * i + 2]))
                    {
                        istrs[5] = resultdataDisplay.Mcell[4 * i + 2].ToString();
                    }

                    // The values are written column by column in title order, so speed, direction,
                    // vertical speed and pings land in columns 2 to 5 even though the last two are
                    // read from Mcell in reverse order.
                    this.dataViewer1.Rows[i].SetValues(istrs);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an Mcell shorter than four values per row, ends the fill;
                // rows already written keep their new values. The error is reported with a name
                // built from the namespace, the type's full name and the method name.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "." + MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, e);
            }
        }

        /// <summary>
        /// Subscribes like CurrentLineChange, then clears depthList and calls ClearData. The grid
        /// therefore ends empty with gridCount 0, even when line is null. ClearData runs on the
        /// calling thread here.
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (this.surveyLine != null)
                {
                    this.surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(this.SurveyLine_OnCurIflowInfoChange);
                }
                this.surveyLine = line;
                this.surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(this.SurveyLine_OnCurIflowInfoChange);
                SurveyLine_OnCurIflowInfoChange(this.surveyLine, this.surveyLine.CurIflowInfo);
            }
            this.depthList = null;
            ClearData();
        }


        /// <summary>
        /// Does nothing until the handle exists. On the UI thread it rebuilds the titles with the
        /// new units, drops and redraws the columns, then refills them from the attached line.
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((ss, ee) =>
                {
                    InitParamsInfo();
                    this.dataViewer1.Columns.Clear();
                    DrowGrid();

                    if (this.surveyLine != null)
                        SurveyLine_OnCurIflowInfoChange(this.surveyLine, this.surveyLine.CurIflowInfo);
                }));
            }
        }
        
        /// <summary>
        /// Runs ChangeMenuView only when the dock state change leaves the form hidden.
        /// </summary>
        private void ProfileAverageForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }

        /// <summary>
        /// The suggested file name is the name of the parent directory of the project path. Export
        /// is refused when the grid has no columns or the chosen file is locked. Exceptions from
        /// WriteInformation are not caught here.
        /// </summary>
        private void tsmiSaveAsExcel_Click_1(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = FSurvey.Properties.Resources.strSaveExcel;
            dialog.Filter = "excel files(*.xls)|*.xls";
            dialog.InitialDirectory = "";
            dialog.RestoreDirectory = true;
            if (FCollector.DataStruct.IFlowSys.CurrentProjectPath != null && FCollector.DataStruct.IFlowSys.CurrentProjectPath != "")
            {

                DirectoryInfo di = new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurrentProjectPath);
                string n = di.Parent.Name;

                dialog.FileName = n;
            }
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (this.dataViewer1.ColumnCount <= 0)
            {
                MessageBox.Show(FSurvey.Properties.Resources.strExportError);
            }
            else
            {
                if (ResourceLibrary.Common.FileOperateHelper.IsFileLocked(dialog.FileName))
                {
                    MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, FSurvey.Properties.Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    WriteInformation(this.dataViewer1, dialog.FileName);
                    MessageBox.Show(FSurvey.Properties.Resources.strExportSuccess);
                }
            }
        }


        /// <summary>
        /// 写入excel
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="path"></param>
        private void WriteInformation(DataGridView dgv, string path)
        {
            // Returns without writing a file when the grid has no columns.
            HSSFWorkbook myWorkBook = null;
            if (dgv.ColumnCount != 0)//如果有数据，创建对象
                myWorkBook = new HSSFWorkbook();
            else
                return;

            //创建excel表部分
            HSSFSheet sheet = (HSSFSheet)myWorkBook.CreateSheet(FSurvey.Properties.Resources.strFlowSummaryTable);
            HSSFRow headerrow = (HSSFRow)sheet.CreateRow(0);
            // HaveValue has one flag per grid column, telling the row loop which cells to export.
            List<Boolean> HaveValue = new List<bool>();

            //写入表头
            int index = 0;
            // Visible columns are packed to the left; with column 1 hidden, grid column 2 becomes
            // Excel column 1. This loop assumes the grid has at least headerData.Length columns.
            for (int i = 0; i < headerData.Length; i++)
            {
                //可见列导出
                if (dataViewer1.Columns[i].Visible)
                {
                    HSSFCell headcell = (HSSFCell)headerrow.CreateCell(index, NPOI.SS.UserModel.CellType.String);
                    var headerstr = headerData[i];
                    headcell.SetCellValue(headerstr);
                    HaveValue.Add(true);
                    index++;
                }
                else
                {
                    HaveValue.Add(false);
                }
            }

            //写入内容
            DataGridViewRow datarow;
            // Each grid row k becomes Excel row k+1, below the header row.
            for (int k = 0; k < dgv.RowCount; k++)
            {
                HSSFRow row = (HSSFRow)sheet.CreateRow(k + 1);
                datarow = dgv.Rows[k];//_row;
                int v = 0;
                for (int g = 0; g < datarow.Cells.Count; g++)//列数
                {
                    if (HaveValue[g])
                    {
                        // Every value is written as text, using its ToString form, so the numbers
                        // keep their displayed rounding; a null value becomes an empty string.
                        HSSFCell cell = (HSSFCell)row.CreateCell(v);
                        cell.SetCellType(NPOI.SS.UserModel.CellType.String);
                        var cstr = "";
                        if (datarow.Cells[g].Value != null)
                        {
                            cstr = datarow.Cells[g].Value.ToString();
                        }
                        cell.SetCellValue(cstr);
                        v++;
                    }
                }
            }
            // Sizes as many sheet columns as the grid has, hidden ones included.
            for (int j = 0; j < dataViewer1.Columns.Count; j++)
            {
                sheet.AutoSizeColumn(j);
            }
            //创建文件流，写入文件
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                //导出Excel
                myWorkBook.Write(stream, false);
            }
        }

        #region MyRegion

        /// <summary>
        /// Control.MousePosition is in screen coordinates, which is what ContextMenuStrip.Show(int,
        /// int) expects, so the menu opens at the cursor.
        /// </summary>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cmsMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        #endregion
    }
}
