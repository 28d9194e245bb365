/*
 * Handles the grid and button events of a docked flow summary window. Clicking the checkbox of a
 * survey-line row toggles it, clears the per-measure lists, refills them with GetListSummary from
 * the checked lines only, then removes the last three grid rows and rebuilds them with
 * DataGrid_Average. The first CellPainting call does the same row rebuild once, guarded by
 * paintFlag. The export buttons write the grid through WriteInformation; the PDF export first
 * writes a temporary xls and then converts it to PDF with Spire.Xls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FSurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using System.ComponentModel.Design;
using NPOI.SS.Formula.Functions;
using ShareResource;
using Spire.Xls;

namespace FReport
{   
    /// <summary>
    /// 20181205 功能变更为流量统计表，可以导出excel，显示所有计算出来的数值，可以不可选进行流量汇总
    /// </summary>
    public partial class FlowSummary_old : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 0)//只响应第一列的复选框
            {
                return;
            }
            // EditedFormattedValue gives the checkbox state as shown, including an edit that has
            // not been committed yet; the text "False" means unchecked.
            string checkValue = dataGridView1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString();
            // Clicks on the three summary rows are ignored, so their checkboxes never change the
            // statistics.
            if (e.RowIndex >= dataGridView1.RowCount - 3)//最后三行是汇总行
            {
                return;
            }
            if (checkValue == "False")
            {
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = true;
            }
            else
            {
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = false;
            }
            dataGridView1.Refresh();
            //重新统计选中测线，并重新生成汇总行
            ListClear();
            GetListSummary(dataGridView1);
            // Each removal lowers RowCount by one, so these three calls remove the three original
            // summary rows. For example, with 10 rows they remove index 7, then index 7 of 9
            // (originally 8), then index 7 of 8 (originally 9).
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
            DataGrid_Average(dataGridView1);
        }
        /// <summary>
        /// For each checked line, reads one ResultData per non-null record and takes the line
        /// totals from the last record. Values are converted to output units with CurUnit before
        /// they are added to the lists, so each list gains one entry per checked line, in
        /// surveyLines order.
        /// </summary>
        private void GetListSummary(DataGridView dv)
        {
                int surveyLineCnt = surveyLines.Count();
                // QTotalMean is computed once before the loop and used as the divisor for every
                // line's flowrate entry.
                QTotalMean = GetAverage(GetQTotalList(), false);
                for (int i = 0; i < surveyLineCnt; i++)
                {
                    // checklist is indexed in parallel with surveyLines and must have at least
                    // surveyLineCnt entries.
                    bool ischecked = checklist[i];
                    if (ischecked == false)
                    {
                        continue;
                    }
                    FSurveyLine FLine = surveyLines[i];
                    List<iFlowInfo> ilist = FLine.iFlowRecordList.Where(x => x != null).ToList();
                    List<ResultData> ensList = new List<ResultData>();//当前FLine的平均结果
                    int reference = FLine.BackPara.Reference;//2015.11.5底跟踪参考
                    iFlowInfo[] RecordList = ilist.ToArray();
                    for (int j = 0; j < RecordList.Length; j++)
                    {
                        object[] Ensembles = (object[])RecordList[j].ToArray();
                        // The bottom-track reference picks which element of each record's array is
                        // read; for example, Reference 1 reads Ensembles[1].
                        ensList.Add(ResultData.FromArray(Ensembles[reference]));
                    }
                    // The last record, ensList[RecCount - 1], holds the cumulative values for the
                    // whole line; a line with no non-null records would make this index -1 and
                    // throw.
                    RecCount = ilist.Count;
                    float ehand = (float)CaculateMaxVelocity(ensList);//计算出最大值的方式计算有效性
                    ehand = (float)(IFlowSys.IFowTask.CurUnit.ROut2V(ehand));
                    float depthMax = ensList.Max(x => x.Hmean);
                    depthMax = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(depthMax));
                    // Mean section depth is the final area divided by the final width, for example
                    // 300 / 150 = 2.
                    float areaWide = ensList[RecCount - 1].SArea / ensList[RecCount - 1].Wide;
                    areaWide = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(areaWide));
                    float flowValue = ensList[RecCount - 1].QTotal;
                    flowValue = (float)(IFlowSys.IFowTask.CurUnit.ROut2In(flowValue));
                    float areaValue = ensList[RecCount - 1].SArea;
                    areaValue = (float)(IFlowSys.IFowTask.CurUnit.ROut2Area(areaValue));
                    float qPerS = ensList[RecCount - 1].QPerS;
                    qPerS = (float)(IFlowSys.IFowTask.CurUnit.ROut2V(qPerS));
                    float velMean = ensList[RecCount - 1].VelMean;
                    velMean = (float)(IFlowSys.IFowTask.CurUnit.ROut2V(velMean));
                    float boatSpeed = ensList[RecCount - 1].VboatMean;
                    boatSpeed = (float)(IFlowSys.IFowTask.CurUnit.ROut2V(boatSpeed));
                    float riverWide = ensList[RecCount - 1].Wide;
                    riverWide = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(riverWide));
                    List<double> hmeanList = new List<double>();
                    for (int j = 0; j < RecCount; j++)
                    {
                        hmeanList.Add(ensList[j].Hmean);
                    }
                    // Mean depth averages Hmean over every record, while depthMax above takes the
                    // largest Hmean.
                    double depthmean = GetAverage(hmeanList, false);//流速计算时提取的水深
                    depthmean = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(depthmean));
                    float trackLength = ensList[RecCount - 1].Distrack;//航线长
                    trackLength = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(trackLength));
                    float lineLength = ensList[RecCount - 1].Disline;
                    lineLength = (float)(IFlowSys.IFowTask.CurUnit.ROut2L(lineLength));

                    pingNumList.Add(RecCount);
                    flow.Add(flowValue);
                    area.Add(areaValue);
                    areaa.Add(qPerS);
                    speed.Add(velMean);
                    speeddir.Add(ensList[RecCount - 1].DirMean);
                    maxspeed.Add(ehand);
                    boatspeed.Add(boatSpeed);
                    heading.Add(ensList[RecCount - 1].Drtrack);
                    areawide.Add(areaWide);
                    ratioArea.Add(ensList[RecCount - 1].RatioArea);//误差
                    // The ratio uses the unconverted QTotal over QTotalMean; for example, 120 /
                    // 100 gives 1.2.
                    flowrate.Add(ensList[RecCount - 1].QTotal / QTotalMean);
                    depth.Add(depthmean);
                    maxdepth.Add(depthMax);
                    riverwide.Add(riverWide);
                    tracklength.Add(trackLength);
                    linelength.Add(lineLength);
                }
        }
        private void FlowSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window reports OK however it is closed.
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            #region 只在第一次显示时重新生成汇总行
            // CellPainting fires for every painted cell, so without paintFlag the summary rows
            // would be removed and rebuilt on each paint; the flag limits this to the first call.
            if (paintFlag == 0)
            {
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
                paintFlag = 1;
            }
            #endregion
        }

        private void btnFlowResult_Click(object sender, EventArgs e)
        {
            // Forwards the click to the ShowFlowResultTable subscribers; nothing happens when
            // there are none.
            ShowFlowResultTable?.Invoke( sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExportToPDF_Click(object sender, EventArgs e)
        {
            #region 生成pdf，先写出临时excel表格再转换为pdf
            // The temporary xls has a fixed name and is rewritten on each click, even if the save
            // dialog below is then cancelled.
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FlowSummary"));
            string tempFile = Path.Combine(Path.GetTempPath(), "FlowSummary\\FlowSummary.xls");
            WriteInformation(dataGridView1, tempFile);
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Title = "导出PDF";
            saveDlg.Filter = "PDF文件|*.pdf";
            saveDlg.FileName = "Information";
            saveDlg.RestoreDirectory = true;
            DirectoryInfo dingf = new DirectoryInfo(Application.StartupPath);
            // The dialog starts in the parent of the program's startup directory.
            string path = dingf.Parent.FullName;//当前运行目录的上级目录
            saveDlg.InitialDirectory = path;
            if (saveDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string save_path = saveDlg.FileName;
            Workbook workbook = new Workbook();
            workbook.LoadFromFile(tempFile);
            Worksheet sheet = workbook.Worksheets[0];
            sheet.PageSetup.PaperSize = PaperSizeType.PaperA3;
            sheet.PageSetup.Orientation = PageOrientationType.Landscape;
            sheet.GridLineColor = default(ExcelColors);
            sheet.GridLinesVisible = true;
            sheet.PageSetup.Order = OrderType.DownThenOver;
            // Only this second Order value takes effect, because it overwrites the one set just
            // above.
            sheet.PageSetup.Order = OrderType.OverThenDown;
            workbook.SaveToFile(save_path, FileFormat.PDF);
            #endregion
            // Opens the saved PDF with the program that the system associates with the file.
            System.Diagnostics.Process.Start(save_path);
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            #region 导出excel表格
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Title = "导出Excel";
            saveDlg.Filter = "EXCEL文件|*.xls";
            saveDlg.FileName = "FlowsSummary";
            saveDlg.RestoreDirectory = true;
            DirectoryInfo dingf = new DirectoryInfo(Application.StartupPath);
            string path = dingf.Parent.FullName;//当前运行目录的上级目录
            saveDlg.InitialDirectory = path;
            if (saveDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //判断列名个数是否与列数相同
            if (ColnameList.ToArray().Length != dataGridView1.Columns.Count)
            {
                MessageBox.Show( "请关闭各结果文件后重试");
                return;
            }
            // The grid is written straight to the chosen path; no temporary file is used here.
            WriteInformation(dataGridView1, (string)saveDlg.FileName);
            MessageBox.Show("导出成功");
            #endregion
        }
    }
}
