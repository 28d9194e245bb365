/*
 * Collects per-line summary values and handles the buttons and grid painting of a survey summary
 * form. GetListSummary walks the survey lines in step with checklist and, for each checked line,
 * converts its summary results from metric units into the current display unit and appends them to
 * parallel lists, so position i in every list describes the same line. The first cell-paint event
 * trims the grid's last three rows and rebuilds them through DataGrid_Average. Both export buttons
 * pass the grid to WriteInformation at the chosen path; the PDF button then reloads that file with
 * Spire.Xls and saves it over itself as PDF.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Spire.Xls;
using Spire.Xls.Core;
using Spire.Xls.Core.Spreadsheet;

using FCollector.DataStruct;

using WeifenLuo.WinFormsUI.Docking;
using ShareResource;

namespace FReport
{
    public partial class FlowSummary_old1 : DockContent
    {
        /// <summary>
        /// Appends to the lists without clearing them, so each call adds one entry per checked
        /// line; unchecked lines add nothing, which keeps all lists the same length.
        /// </summary>
        private void GetListSummary(DataGridView dv)
        {
            int lineNum = surveyLines.Count();//断面 
            int lineIndex;// 断面
            FSurveyLine line;// 用于临时数据存储
            bool Included;
            float nSlope = 0.0f;
            float areaui = 0.0f;
            float maxSpeedui = 0.0f;
            float waterWidthui = 0.0f;
            float meanflowui = 0.0f;
            float meanAreaui = 0.0f;
            float meanSpeedui = 0.0f;
            float boatspeedui = 0.0f;
            float lineLength = 0.0f;
            double wDMean = 0.0f;//水深
            float maxDpui = 0.0f;
            float riverWidthui = 0.0f;
            float boatTrackLengthui = 0.0f;
            // 计算流量比
            QTotalMean = GetAverage(GetQTotalList(), false);
            // 数据内容
            for (lineIndex = 0; lineIndex < lineNum; lineIndex++)
            {
                line = surveyLines[lineIndex];
                Included = checklist[lineIndex];
                // bool.ToString() yields "True" or "False", so this skips exactly the unchecked
                // lines.
                if (Included.ToString() != "True") // 没有选中的删去
                {
                    continue;
                }

                

                // Each value is stored in metric units and converted to the unit chosen in
                // IFlowSys.IFowTask.CurUnit before it is listed.
                meanflowui = (float)FHydroMath.UnitConvert.TransFromM3sToAbbrUnit(line.summaryResult.result.QTotal, IFlowSys.IFowTask.CurUnit);
                 


                boatspeedui = (float)FHydroMath.UnitConvert.TransFromMsToAbbrUnit(line.summaryResult.result.VboatMean, IFlowSys.IFowTask.CurUnit);



                areaui = (float)FHydroMath.UnitConvert.TransFromM2ToAbbrUnit(line.summaryResult.result.SArea, IFlowSys.IFowTask.CurUnit);
                

                maxSpeedui = (float)FHydroMath.UnitConvert.TransFromMsToAbbrUnit(line.summaryResult.VelWaterMax, IFlowSys.IFowTask.CurUnit);
                 


                // Cross-section area divided by width, then converted as a length: 200 m² over 50
                // m gives 4 m. With a width of zero the float division gives infinity or NaN
                // rather than throwing.
                waterWidthui = line.summaryResult.result.SArea / line.summaryResult.result.Wide;
                waterWidthui = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(waterWidthui, IFlowSys.IFowTask.CurUnit);


                // QPerS goes through the same m/s conversion as the velocities.
                meanAreaui = line.summaryResult.result.QPerS;
                meanAreaui = (float)FHydroMath.UnitConvert.TransFromMsToAbbrUnit(meanAreaui, IFlowSys.IFowTask.CurUnit);

                meanSpeedui = line.summaryResult.result.VelMean;
                meanSpeedui = (float)FHydroMath.UnitConvert.TransFromMsToAbbrUnit(meanSpeedui, IFlowSys.IFowTask.CurUnit);

                lineLength = line.summaryResult.result.Disline;
                lineLength = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(lineLength, IFlowSys.IFowTask.CurUnit);

                maxDpui = (float)line.summaryResult.WaterDepthMax;
                maxDpui = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(maxDpui, IFlowSys.IFowTask.CurUnit);

                riverWidthui = line.summaryResult.result.Wide;
                riverWidthui = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(riverWidthui, IFlowSys.IFowTask.CurUnit);

                boatTrackLengthui = line.summaryResult.result.Distrack;
                boatTrackLengthui = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(boatTrackLengthui, IFlowSys.IFowTask.CurUnit);

                // The track direction, the mean direction and the area ratio are stored as they
                // are, with no unit conversion.
                nSlope = line.summaryResult.result.Drtrack;

                wDMean = line.summaryResult.WaterDepthMean;
                wDMean = (float)FHydroMath.UnitConvert.TransFromMToAbbrUnit(wDMean, IFlowSys.IFowTask.CurUnit);

                boatspeed.Add(boatspeedui);

                linelength.Add(lineLength);
                tracklength.Add(boatTrackLengthui);
                flow.Add(meanflowui);
                speed.Add(meanSpeedui);
                speeddir.Add(line.summaryResult.result.DirMean);

                heading.Add(nSlope);
                areawide.Add(waterWidthui);
                area.Add(areaui);
                ratioArea.Add(line.summaryResult.result.RatioArea);
                areaa.Add(meanAreaui);
                // The ratio of raw m³/s values, so it is unit-free: a QTotal of 110 against a mean
                // of 100 gives 1.1. It relies on QTotalMean being set above, before the loop.
                flowrate.Add(line.summaryResult.result.QTotal / QTotalMean);
                depth.Add(wDMean);
                maxdepth.Add(maxDpui);
                riverwide.Add(riverWidthui);
                maxspeed.Add(maxSpeedui);

            }
        }
        private void FlowSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets the result to OK however the form is closed, so a caller of ShowDialog always
            // sees OK.
            this.DialogResult = DialogResult.OK;
        }
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // paintFlag makes this run only on the first paint; without it every repaint would
            // remove three more rows.
            if (paintFlag == 0)
            {
                // Each removal shrinks RowCount, so the three indexes all land on the same
                // position. With 10 rows, index 7 is removed three times, which removes the
                // original rows 7, 8 and 9.
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
                paintFlag = 1;
            }
        }

        private void btnFlowResult_Click(object sender, EventArgs e)
        {
            // Does nothing if no handler is subscribed.
            ShowFlowResultTable?.Invoke(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExportToPDF_Click(object sender, EventArgs e)
        {
            string str = null;
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.SetFilter("pdf文件(*.pdf)|*.pdf");
            savefile.FileName = "";
            savefile.RestoreDirectory = true;
            // The dialog opens in the PDF folder under CommResPath. DirectoryInfo only resolves
            // the full path; it does not create the folder.
            string path = SysEnv.CommResPath + @"\PDF";
            DirectoryInfo dir = new DirectoryInfo(path);
            string name = dir.FullName;
            str = name;
            savefile.InitialDirectory = str;
            //Export the DataGridView to Excel.
            if (savefile.ShowDialog() == DialogResult.OK)
            {
                string fileName = savefile.FileName;
                // WriteInformation sits outside the try, so its exceptions are not caught by the
                // handler below.
                WriteInformation(dataGridView1, fileName);
                try
                {
                    Spire.Xls.Workbook book = new Spire.Xls.Workbook();
                    // Loads the file WriteInformation just wrote at the chosen path, then
                    // overwrites that same path with the PDF.
                    book.LoadFromFile(fileName);
                    Worksheet sheet = book.Worksheets[0];
                    sheet.PageSetup.PaperSize = PaperSizeType.PaperA3;
                    sheet.PageSetup.Orientation = PageOrientationType.Landscape;
                    sheet.GridLinesColor = Spire.Xls.ExcelColors.Black;
                    sheet.GridLinesVisible = true;
                    sheet.PageSetup.Order = OrderType.DownThenOver;
                    // Only this second assignment takes effect, so pages are ordered over then
                    // down.
                    sheet.PageSetup.Order = OrderType.OverThenDown;
                    book.SaveToFile(savefile.FileName, Spire.Xls.FileFormat.PDF);
                    MessageBox.Show("导出成功！");
                    Process p = new Process();
                    // Opens the finished PDF by starting a process on its path.
                    p.StartInfo = new ProcessStartInfo(savefile.FileName, "");
                    p.Start();
                }
                catch
                {
                    // Any failure in loading, saving or opening lands here with the same read-only
                    // hint.
                    MessageBox.Show("出现异常！若出现只读情况，请取消只读标记！");
                }
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            string str = null;
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.SetFilter("Excel文件(*.xls)|*.xls");
            savefile.FileName = "";
            savefile.RestoreDirectory = true;
            string path = SysEnv.CommResPath + @"\PDF";
            DirectoryInfo dir = new DirectoryInfo(path);
            string name = dir.FullName;
            str = name;
            savefile.InitialDirectory = str;
            //Export the DataGridView to Excel.
            if (savefile.ShowDialog() == DialogResult.OK)
            {
                // Stops before writing when the header list and the grid columns differ in count.
                // The PDF export does not make this check.
                if (ColnameList.Count != dataGridView1.Columns.Count)
                {
                    MessageBox.Show("表头与表格列数不一致，无法导出！");
                    return;
                }
                WriteInformation(dataGridView1, savefile.FileName);
                MessageBox.Show("导出成功！");
            }
        }

        
    }
}
