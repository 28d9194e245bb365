/*
 * Writes the calibration results into an NPOI workbook as a bordered two-column block and adds a
 * PNG picture of a chart, and shows the text of a hovered chart point in a tooltip. CreateTable
 * reads the form's controls (numR2, numSigntest, lblSigntest and others) and writes them as text
 * into columns 7 and 8, rows 28 to 38 (zero-based). CreateTitle is called for row 27 of the same
 * columns, so the title sits directly above the block. ExportChartToExcel renders a Chart in
 * memory and anchors the image on a sheet. SetBorderForMergedRegion gives one style to every cell
 * of a rectangular range.
 */
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Runtime.CompilerServices;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The arguments arrive as object and are cast, so a wrong type throws
        /// InvalidCastException. Both bounds are inclusive: rows 2–3 and columns 0–1 style four
        /// cells. Styling every cell, not only the first one, puts the borders along the whole
        /// merged area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetBorderForMergedRegion(object sheet, object region, object style)
        {
            ISheet targetSheet = (ISheet)sheet;
            CellRangeAddressBase range = (CellRangeAddressBase)region;
            ICellStyle cellStyle = (ICellStyle)style;
            for (int RowNum = range.FirstRow; RowNum <= range.LastRow; RowNum++)
            {
                // GetRow returns null for a row that does not exist yet, so an existing row is
                // reused and its other cells are kept.
                IRow row = targetSheet.GetRow(RowNum) ?? targetSheet.CreateRow(RowNum);
                for (int ColNum = range.FirstColumn; ColNum <= range.LastColumn; ColNum++)
                {
                    // An existing cell keeps its value, and only its style is replaced.
                    ICell cell = row.GetCell(ColNum) ?? row.CreateCell(ColNum);
                    cell.CellStyle = cellStyle;
                }
            }
        }
        /// <summary>
        /// Unlike the helper above, this method creates each cell fresh with CreateCell instead of
        /// looking it up first. Label cells in column 7 that have no text still get the border, so
        /// the grid stays closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateTable(IWorkbook workbook, ISheet isheet, string tablename)
        {
            string cellText;
            ICellStyle style;
            ICell cell;
            IRow row;
            // This one style object is shared by every cell in the table instead of creating a
            // style for each cell.
            style = workbook.CreateCellStyle();
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            CreateTitle(tablename, isheet, 27, 7, 8);

            row = isheet.GetRow(28) ?? isheet.CreateRow(28);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue("");
            cell.CellStyle = style;

            row = isheet.GetRow(29) ?? isheet.CreateRow(29);
            cell = row.CreateCell(7);
            cell.SetCellValue("相关性");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            // "0.##" keeps at most two decimals and drops trailing zeros: 0.5 gives "0.5" and
            // 0.876 gives "0.88".
            cell.SetCellValue(numR2.Value.ToString("0.##"));
            cell.CellStyle = style;

            row = isheet.GetRow(30) ?? isheet.CreateRow(30);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            // This builds the text "[value, label)". For example, a value of 0.05 and a label text
            // of 0.1 give "[0.050, 0.1)". The value is stored as a string, not as a number.
            cellText = "[" + numSigntest.Value.ToString("0.000") + ", " + lblSigntest.Text + ")";
            cell.SetCellValue(cellText);
            cell.CellStyle = style;

            row = isheet.GetRow(31) ?? isheet.CreateRow(31);
            cell = row.CreateCell(7);
            cell.SetCellValue("趋势测试");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cellText = "[" + numLine.Value.ToString("0.000") + ", " + lblLineTest.Text + ")";
            cell.SetCellValue(cellText);
            cell.CellStyle = style;

            row = isheet.GetRow(32) ?? isheet.CreateRow(32);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cellText = "[" + numDeviation.Value.ToString("0.000") + ", " + lblDeviation.Text + ")";
            cell.SetCellValue(cellText);
            cell.CellStyle = style;

            row = isheet.GetRow(33) ?? isheet.CreateRow(33);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            // A plain ToString() uses the current culture, so the decimal separator follows the
            // machine's settings.
            cellText = "" + numstd.Value.ToString();
            cell.SetCellValue(cellText);
            cell.CellStyle = style;

            row = isheet.GetRow(34) ?? isheet.CreateRow(34);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue(numRandom.Value.ToString());
            cell.CellStyle = style;

            row = isheet.GetRow(35) ?? isheet.CreateRow(35);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue(numError.Value.ToString());
            cell.CellStyle = style;

            row = isheet.GetRow(36) ?? isheet.CreateRow(36);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue(numTotal.Value.ToString());
            cell.CellStyle = style;

            row = isheet.GetRow(37) ?? isheet.CreateRow(37);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue(numPositive.Value.ToString());
            cell.CellStyle = style;

            row = isheet.GetRow(38) ?? isheet.CreateRow(38);
            cell = row.CreateCell(7);
            cell.SetCellValue("");
            cell.CellStyle = style;
            cell = row.CreateCell(8);
            cell.SetCellValue(numSign.Value.ToString());
            cell.CellStyle = style;

            try
            {
                // Any exception from auto-sizing is ignored. The columns then keep their default
                // widths and the sheet is still written.
                isheet.AutoSizeColumn(7);
                isheet.AutoSizeColumn(8);
            }
            catch
            {
            }
        }
        /// <summary>
        /// The chart is saved as PNG into a MemoryStream and its bytes are added to the workbook's
        /// pictures. The returned index links that picture data to an anchor that starts at cell
        /// (col1, row1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportChartToExcel(ISheet sheet, Chart chart1, string imagePath, int col1, int row1, int col2, int row2)
        {
            byte[] bytes;
            int pictureIdx;
            MemoryStream stream = new MemoryStream();
            try
            {
                chart1.SaveImage(stream, ChartImageFormat.Png);
                bytes = stream.ToArray();
                pictureIdx = sheet.Workbook.AddPicture(bytes, PictureType.PNG);
                IDrawing drawing = sheet.CreateDrawingPatriarch();
                IClientAnchor anchor = drawing.CreateAnchor(0, 0, 0, 0, col1, row1, col2, row2);
                // Resize() resets the picture to its own image size, measured from the top-left
                // cell. Because of this, col2 and row2 do not fix how far the picture finally
                // extends.
                drawing.CreatePicture(anchor, pictureIdx).Resize();
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Hovering over anything other than a data point returns early and leaves the current
            // tooltip unchanged.
            if (e.HitTestResult.ChartElementType != ChartElementType.DataPoint)
            {
                return;
            }
            int pointIndex = e.HitTestResult.PointIndex;
            // PointIndex is an index into the hit series' own Points collection.
            DataPoint dataPoint = e.HitTestResult.Series.Points[pointIndex];
            if (dataPoint == null)
            {
                return;
            }
            toolTip1.SetToolTip(chart1, dataPoint.ToString());
            toolTip1.IsBalloon = true;
        }
    }
}
