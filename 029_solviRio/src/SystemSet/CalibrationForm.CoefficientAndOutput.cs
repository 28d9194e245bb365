/*
 * Judges calibration fits and exports calibration results to an Excel workbook through NPOI.
 * knCaculate compares a statistic against a threshold chosen by sample size, and
 * coefficientCaculate scores fitted coefficients as one minus the residual sum of squares over the
 * total sum of squares. The radio-button handler keeps three condition options exclusive and
 * disables the export button on every change. btOutput_Click asks for three table titles and a
 * file path, then writes the rows in rowlist and the values in avgvellist into one sheet. It then
 * places titles through CreateTitle, adds chart1 and a further table, and saves the file;
 * GetCellValue converts NPOI cells to string, double or int with defaults.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool knCaculate(int n, double t)
        {
            // Returns true only when |t| is strictly below the threshold kn, which is picked from
            // bands of k = n - 1.
            bool result = false;
            double kn = 0;
            int k = n - 1;
            // Bands: k below 7 gives 1.94, 7–8 gives 1.86, 9–12 gives 1.81, 13–17 gives 1.75,
            // 18–24 gives 1.73, 25–44 gives 1.7, 45–60 gives 1.67, above 60 gives 1.65; for
            // example n = 10 gives k = 9 and kn = 1.81, so t = 1.9 yields false.
            if (k < 25)
            {
                if (k < 13) { if (k < 9) { if (k < 7) { kn = 1.94; } else { kn = 1.86; } } else { kn = 1.81; } }
                else { if (k < 18) { kn = 1.75; } else { kn = 1.73; } }
            }
            else { if (k < 45) { kn = 1.7; } else { if (k <= 60) { kn = 1.67; } else { kn = 1.65; } } }
            if (Math.Abs(t) < kn) { result = true; } else { result = false; }
            return result;
        }

        /// <summary>
        /// calculate
        /// </summary>
        /// <param name="type">0,linear regression equation</param>
        /// <param name="type">1,quadratic regression equation</param>
        /// <param name="type">2,linear regression equation with level term</param>
        /// <param name="arr1">measurement value</param>
        /// <param name="arr2">correct value</param>
        /// <param name="result">regression coefficient</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double coefficientCaculate(int type, double[] arr1, double[] arr2, double[] level, double[] result)
        {
            // A type other than 0, 1 or 2 skips every branch and returns 0; arr2 (and level for
            // type 2) must be at least as long as arr1, or indexing throws.
            double cc = 0.0, ss = 0.0, ss0 = 0.0;

            if (type == 0)
            {
                ss = 0;
                ss0 = 0;
                for (int i = 0; i < arr1.Length; i++)
                {
                    // Squared residual of the line; for example result {1, 2}, x = 3 predicts 7,
                    // and y = 8 adds 1 to ss.
                    ss += Math.Pow((result[0] + result[1] * arr1[i] - arr2[i]), 2);
                    // The mean of arr2 is recomputed on each pass but is the same every time; if
                    // all arr2 values are equal, ss0 stays 0 and the double division gives
                    // -Infinity or NaN instead of throwing.
                    ss0 += Math.Pow((arr2[i] - arr2.ToList().Average()), 2);
                }
                cc = 1 - ss / ss0;
            }
            else if (type == 1)
            {
                ss = 0;
                ss0 = 0;
                for (int i = 0; i < arr1.Length; i++)
                {
                    // Quadratic model: result[0] + result[1]·x + result[2]·x².
                    ss += Math.Pow((result[0] + result[1] * arr1[i] + result[2] * arr1[i] * arr1[i] - arr2[i]), 2);
                    ss0 += Math.Pow((arr2[i] - arr2.ToList().Average()), 2);
                }
                cc = 1 - ss / ss0;
            }
            else if (type == 2)
            {
                ss = 0;
                ss0 = 0;
                for (int i = 0; i < arr1.Length; i++)
                {
                    // The slope here depends on the row's level: result[1] + result[2]·level[i]
                    // multiplies x.
                    ss += Math.Pow((result[0] + (result[1] + result[2] * level[i]) * arr1[i] - arr2[i]), 2);
                    ss0 += Math.Pow((arr2[i] - arr2.ToList().Average()), 2);
                }
                cc = 1 - ss / ss0;
            }

            return cc;
        }

        /// <summary>
        /// 选中情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbCondition1_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all three radio buttons; it tells them apart by comparing sender
            // with each field.
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                // Only the button that became checked acts; because it is checked, each
                // conditional evaluates to false and clears the other two.
                if (rb == rbCondition1)
                {
                    rbCondition2.Checked = rbCondition1.Checked ? false : true;
                    rbCondition3.Checked = rbCondition1.Checked ? false : true;
                }
                else if (rb == rbCondition2)
                {
                    rbCondition1.Checked = rbCondition2.Checked ? false : true;
                    rbCondition3.Checked = rbCondition2.Checked ? false : true;
                }
                else
                {
                    rbCondition1.Checked = rbCondition3.Checked ? false : true;
                    rbCondition2.Checked = rbCondition3.Checked ? false : true;
                }
                // Both branches disable btOutput, so any change of condition leaves export
                // unavailable until other code enables it again.
                btOutput.Enabled = false;
            }
            else
            {
                btOutput.Enabled = false;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 获取表格数据
        /// </summary>
        private object GetCellValue(ICell cell, Type targetType)
        {
            // A null cell gives the type's default, such as 0 or 0.0 for value types, and null for
            // reference types.
            if (cell == null) { if (targetType.IsValueType) { return Activator.CreateInstance(targetType); } return null; }
            try
            {
                // For double and int, numeric cells are read directly and string cells are parsed;
                // any other cell type or a failed parse gives 0. The int cast truncates, so 3.7
                // becomes 3; unhandled target types fall back to the cell's text.
                if (targetType == typeof(string)) { return cell.ToString(); }
                else if (targetType == typeof(double)) { if (cell.CellType == CellType.Numeric) { var x = cell.NumericCellValue; return x; } if (cell.CellType == CellType.String) { double x; if (double.TryParse(cell.StringCellValue, out x)) { return x; } return 0.0; } return 0.0; }
                else if (targetType == typeof(int)) { if (cell.CellType == CellType.Numeric) { var x = (int)cell.NumericCellValue; return x; } if (cell.CellType == CellType.String) { int x; if (int.TryParse(cell.StringCellValue, out x)) { return x; } return 0; } return 0; }
                else { return cell.ToString(); }
            }
            catch (Exception)
            {
                // Any conversion exception also returns the default instead of propagating.
                return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is exported when rowlist is empty; the message text comes from a form
                // label.
                if (rowlist.Count == 0) { MessageBox.Show(tsmsg4.Text); return; }
                // The name dialog supplies the three titles used for the merged heading, the
                // second heading and the extra table.
                DataOutputNameForm frm = new DataOutputNameForm();
                frm.TopMost = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Title = tsmsg2.Text;
                        dialog.Filter = tsmsg3.Text;
                        dialog.RestoreDirectory = true;
                        if (dialog.ShowDialog() != DialogResult.OK) { return; }
                        string path = dialog.FileName;
                        string table1 = frm.strTable1;
                        string table2 = frm.strTable2;
                        string table3 = frm.strTable3;
                        IWorkbook workbook = new XSSFWorkbook();
                        ISheet sheet1 = null;
                        ICellStyle titleStyle = workbook.CreateCellStyle();
                        titleStyle.BorderBottom = BorderStyle.Thin;
                        titleStyle.BorderLeft = BorderStyle.Thin;
                        titleStyle.BorderRight = BorderStyle.Thin;
                        titleStyle.BorderTop = BorderStyle.Thin;
                        sheet1 = workbook.CreateSheet(tsmsg5.Text);

                        // The first title goes in row 0, merged across columns 0–3; row 1 then
                        // holds the four bordered header cells.
                        CreateTitle(table1, sheet1, 0, 0, 3);
                        if (sheet1.GetRow(0) == null) { sheet1.CreateRow(0); }
                        var row2 = sheet1.GetRow(1) ?? sheet1.CreateRow(1);
                        var cell1 = row2.CreateCell(0); cell1.SetCellValue(tsmsg6.Text);
                        cell1.CellStyle = titleStyle;
                        var cell2 = row2.CreateCell(1); cell2.SetCellValue(msg6.Text);
                        cell2.CellStyle = titleStyle;
                        var cell3 = row2.CreateCell(2); cell3.SetCellValue(tsmsg7.Text);
                        cell3.CellStyle = titleStyle;
                        var cell4 = row2.CreateCell(3); cell4.SetCellValue(msg7.Text);
                        cell4.CellStyle = titleStyle;

                        // Sorts by the date in column 5 and reassigns rowlist, so the form keeps
                        // the sorted order; a value that is not a date throws, and the outer catch
                        // ends the export with no message.
                        rowlist = rowlist.OrderBy(row => Convert.ToDateTime(row.Cells[5].Value)).ToList();
                        // Data starts at sheet row 2 (i + 1 with i from 1), so it sits below the
                        // header row.
                        for (int i = 1; i <= rowlist.Count; i++)
                        {
                            var frow1 = sheet1.CreateRow(i + 1);
                            var cell01 = frow1.CreateCell(0);
                            cell01.SetCellValue(rowlist[i - 1].Cells[0].Value?.ToString() ?? "");
                            cell01.CellStyle = titleStyle;
                            var cell11 = frow1.CreateCell(1);
                            double cell11num = 0;
                            // A failed parse leaves 0 in the cell rather than skipping the row.
                            double.TryParse(rowlist[i - 1].Cells[1].Value?.ToString(), out cell11num);
                            cell11.SetCellValue(cell11num);
                            cell11.CellStyle = titleStyle;
                            var cell21 = frow1.CreateCell(2);
                            double cell21num = 0;
                            double.TryParse(rowlist[i - 1].Cells[2].Value?.ToString(), out cell21num);
                            double cell21double;
                            // The column-2 value is formatted to six decimals, passed through
                            // FlowSpeedProcess as text and parsed back; an unparsable result
                            // writes 0.
                            double.TryParse(FlowSpeedProcess(cell21num.ToString("F6")), out cell21double);
                            cell21.SetCellValue(cell21double);
                            cell21.CellStyle = titleStyle;
                            var cell31 = frow1.CreateCell(3);
                            double cell31num = 0;
                            double.TryParse(rowlist[i - 1].Cells[3].Value?.ToString(), out cell31num);
                            cell31.SetCellValue(Math.Round(cell31num, 3));
                            cell31.CellStyle = titleStyle;
                            var cell41 = frow1.CreateCell(4);
                            double cell41num = 0;
                            // avgvellist is matched to the sorted rows by index; rows beyond its
                            // length get 0.
                            if (i - 1 < avgvellist.Count()) { cell41num = avgvellist[i - 1]; }
                            cell41.SetCellValue(cell41num);
                            cell41.CellStyle = titleStyle;
                        }

                        // The second title sits in row 1, columns 7–12, beside the header cells.
                        CreateTitle(table2, sheet1, 1, 7, 12);

                        ExportChartToExcel(sheet1, chart1, null, 7, 2, 20, 25);

                        CreateTable(workbook, sheet1, table3);

                        // Write failures are shown through ExportList; FileMode.Create overwrites
                        // an existing file at the chosen path.
                        try
                        {
                            using (FileStream fileStream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                            {
                                workbook.Write(fileStream, false);
                                MessageBox.Show(msg0003.Text);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ExportList(ex));
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateTitle(object title, object sheet, int rowNum, int startCol, int endCol)
        {
            // Arguments arrive as object and are cast to ISheet; a null sheet or a sheet without a
            // workbook throws ArgumentNullException.
            if (sheet == null || ((ISheet)sheet).Workbook == null) { throw new ArgumentNullException("sheet"); }

            // An existing row or cell is reused, so a title can share a row that already holds
            // other cells.
            var frow = ((ISheet)sheet).GetRow(rowNum) ?? ((ISheet)sheet).CreateRow(rowNum);
            var fcell = frow.GetCell(startCol) ?? frow.CreateCell(startCol);
            fcell.SetCellValue((string)title);

            // Merges the title across startCol..endCol on the same row.
            CellRangeAddress fregion = new CellRangeAddress(rowNum, rowNum, startCol, endCol);
            ((ISheet)sheet).AddMergedRegion(fregion);

            // Each call adds a new style to the workbook, with no borders or font settings, and
            // assigns it to the title cell.
            ICellStyle wrapStyle = (((ISheet)sheet).Workbook).CreateCellStyle();
            fcell.CellStyle = wrapStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ICellStyle CreateTitleStyle(object workbook)
        {
            // Builds a thin-bordered, centred style with a bold 16-point font; each call creates a
            // new style and a new font in the workbook.
            ICellStyle titleStyle = ((IWorkbook)workbook).CreateCellStyle();
            titleStyle.BorderBottom = BorderStyle.Thin;
            titleStyle.BorderLeft = BorderStyle.Thin;
            titleStyle.BorderRight = BorderStyle.Thin;
            titleStyle.BorderTop = BorderStyle.Thin;
            titleStyle.Alignment = HorizontalAlignment.Center;
            titleStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = ((IWorkbook)workbook).CreateFont();
            font.IsBold = true;
            font.FontHeightInPoints = 16;
            titleStyle.SetFont(font);
            return titleStyle;
        }

    }
}
