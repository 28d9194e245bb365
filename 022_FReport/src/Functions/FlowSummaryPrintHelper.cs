/*
 * Prints one page of a flow summary by copying the report form onto the page. The PrintPage
 * handler first draws each top-level Label's text where it sits on the form, and turns labels
 * named as line labels into drawn strokes. It then draws the form's merged-row grid as a bordered
 * table: a band of group titles, the column headers, up to 22 leading data rows and the final
 * three rows. All positions come from control locations and cell sizes, so the printout follows
 * the on-screen layout, scaled to 0.98. Other private helpers draw a fixed set of line segments,
 * and a grid that gives every column one shared width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using FReport.Functions;
using FReport.Properties;
using FReport.Controls;

namespace FReport.Functions
{
    /// <summary>
    /// Has no fields. Each method builds its own fonts, brushes and string formats, and works only
    /// on the Graphics and controls passed to it.
    /// </summary>
    public class FlowSummaryPrintHelper
    {
        /// <summary>
        /// Intended as a PrintPage handler; sender is not read. HasMorePages is left at its
        /// default, so this handler yields a single page. Labels are drawn before the grid, so grid
        /// borders land on top of any label text they overlap.
        /// </summary>
        public void PrintFlowSummary(object sender, PrintPageEventArgs e, WinRiverIIReport printForm)
        {
            Graphics g = e.Graphics;
            // Scales every coordinate and size that follows to 98%, e.g. a label at X=500 prints
            // at 490 page units.
            g.PageScale = 0.98f;
            // This one pen draws both the line labels and every grid border.
            Pen p = new Pen(Color.Black);
            /*PRINT LABEL*/
            PrintLabel1(printForm, g, p);
            /*PRINT DATAGRID*/
            PrintDataGrid(printForm.rowMergeView2, g, p);
        }

        /// <summary>
        /// Draws the text of each direct child of the form whose runtime type string equals
        /// "Control", shifted 10 units right of its form location. Controls nested inside
        /// containers are not visited.
        /// </summary>
        private void PrintLabel(Form c, Graphics g, Pen p)
        {
            foreach (Control ctrl in c.Controls)
            { 
                if (ctrl.GetType().ToString() == "Control")
                    g.DrawString(ctrl.Text, ctrl.Font, Brushes.Black, (float)ctrl.Location.X + 10, ctrl.Location.Y);
            }
        }
        /// <summary>
        /// Walks only the form's direct children. The text of every Label is drawn at its form
        /// location, and for line labels this happens before they are turned into strokes.
        /// </summary>
        private void PrintLabel1(Form c, Graphics g, Pen p)
        {
            Label lbl;
            Size size;
            foreach (Control ctrl in c.Controls)
            {
                if (ctrl is Label)
                    g.DrawString(ctrl.Text, ctrl.Font, Brushes.Black, ctrl.Location.X, ctrl.Location.Y);
                // Non-labels stop here. A label goes on only if its name contains "LineLabel",
                // which marks it as a rule to be stroked.
                lbl = ctrl as Label;
                if (lbl == null)
                    continue;
                if (!lbl.Name.Contains("LineLabel"))
                    continue;
                // This hides the label on the live form itself, and it stays hidden after
                // printing.
                ctrl.Visible = false;
                size = lbl.Size;
                // A label 1 unit wide becomes a vertical stroke down its height, e.g. at (120,40)
                // with height 60 the line runs to (120,100). A 1-by-1 label passes both tests and
                // gets both strokes.
                if (size.Width == 1)
                    g.DrawLine(p, lbl.Location.X, lbl.Location.Y, lbl.Location.X, lbl.Location.Y + lbl.Size.Height);
                size = lbl.Size;
                // A label 1 unit high becomes a horizontal stroke across its width.
                if (size.Height == 1)
                    g.DrawLine(p, lbl.Location.X, lbl.Location.Y, lbl.Location.X + lbl.Size.Width, lbl.Location.Y);
            }
        }
        /// <summary>
        /// Draws 19 fixed segments in page units. The i-th start point pairs with the i-th end
        /// point, so both lists must keep the same length and order when segments change.
        /// </summary>
        private void ConductAndPrintLine(Graphics g, Pen p)
        {
            /*section For End Point*/
            List<Point> start;
            List<Point> end;
            #region for end point
            start = new List<Point>();
            end = new List<Point>();

            start.Add(new Point(10, 48));
            start.Add(new Point(100, 48));
            start.Add(new Point(10, 48));
            start.Add(new Point(10, 100));
            start.Add(new Point(730, 48));
            start.Add(new Point(10, 106));
            start.Add(new Point(100, 106));
            start.Add(new Point(10, 106));
            start.Add(new Point(400, 106));
            start.Add(new Point(730, 106));
            start.Add(new Point(10, 198));
            start.Add(new Point(10, 206));
            start.Add(new Point(10, 206));
            start.Add(new Point(100, 206));
            start.Add(new Point(480, 206));
            start.Add(new Point(10, 206));
            start.Add(new Point(400, 206));
            start.Add(new Point(730, 206));
            start.Add(new Point(10, 325));

            end.Add(new Point(38, 48));
            end.Add(new Point(730, 48));
            end.Add(new Point(10, 100));
            end.Add(new Point(730, 100));
            end.Add(new Point(730, 100));
            end.Add(new Point(38, 106));
            end.Add(new Point(730, 106));
            end.Add(new Point(10, 198));
            end.Add(new Point(400, 198));
            end.Add(new Point(730, 198));
            end.Add(new Point(730, 198));
            end.Add(new Point(10, 325));
            end.Add(new Point(38, 206));
            end.Add(new Point(430, 206));
            end.Add(new Point(730, 206));
            end.Add(new Point(10, 325));
            end.Add(new Point(400, 325));
            end.Add(new Point(730, 325));
            end.Add(new Point(730, 325));

            #endregion

            PrintLine(start, end, g, p);
        }

        /// <summary>
        /// Loops over start.Count and indexes end with the same i, so an end list shorter than
        /// start throws ArgumentOutOfRangeException.
        /// </summary>
        private void PrintLine(List<Point> start, List<Point> end, Graphics g, Pen p)
        {
            for(int i=0;i < start.Count; i++)
                g.DrawLine(p, start[i], end[i]);
        }

        /// <summary>
        /// Lays out the same table as PrintDataGrid, but gives every column the first cell's width
        /// plus 2 and every row the first cell's height plus 1. Group titles therefore sit at
        /// multiples of that width: with width 40, the discharge title starts 200 right of the grid
        /// and spans 240.
        /// </summary>
        private void PrintDataGridOld(RowMergeView row, Graphics g, Pen p)
        {
            Font gridFontBold = new Font("Microsoft Yahei", 10);
            Font gridFontCell = new Font("宋体", 8);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            int left = row.Left;
            int top = row.Top;
            Size headerCellSize;
            headerCellSize = row.Columns[0].HeaderCell.Size;
            // The header band is the header cell's height plus 10. Its top half holds group
            // titles, and the headers of spanned columns fill the bottom half.
            int rowHeaderHeight = headerCellSize.Height + 10;
            int columnsWidth;
            int height;
            // With no rows, the header cell's width and height are used for columns and rows
            // instead.
            if (row.Rows.Count > 0)
                columnsWidth = row.Rows[0].Cells[0].Size.Width + 2;
            else
                columnsWidth = headerCellSize.Width;
            if (row.Rows.Count > 0)
                height = row.Rows[0].Cells[0].Size.Height + 1;
            else
                height = headerCellSize.Height;

            /*title row*/
            g.DrawString(Resources.strEdgeDistance, gridFontBold, blackBrush,
                new RectangleF(left + 2 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(left + 2 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2));
            g.DrawString(Resources.strFlowDischarge, gridFontBold, blackBrush,
                new RectangleF(left + 5 * columnsWidth, top, 6 * columnsWidth, rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(left + 5 * columnsWidth, top, 6 * columnsWidth, rowHeaderHeight / 2));
            g.DrawString(Resources.strTime, gridFontBold, blackBrush,
                new RectangleF(left + 13 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(left + 13 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2));
            g.DrawString(Resources.strSpeed, gridFontBold, blackBrush,
                new RectangleF(left + 15 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(left + 15 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2));
            g.DrawString(Resources.strBadDataRate, gridFontBold, blackBrush,
                new RectangleF(left + 17 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(left + 17 * columnsWidth, top, 2 * columnsWidth, rowHeaderHeight / 2));
            // The remark goes one row below the last row; the +1 leaves a row-high gap after the
            // table.
            g.DrawString(Resources.strRemark + "", gridFontBold, blackBrush,
                new PointF(left, top + rowHeaderHeight + height * (row.Rows.Count + 1)));

            for (int i = 0; i < row.Columns.Count; i++)
            {
                int cellX = left + columnsWidth * i;
                int cellY;
                int cellHeight;
                /*header of column*/
                if (row.SpanRows.ContainsKey(i))
                {
                    cellY = top + rowHeaderHeight / 2;
                    cellHeight = rowHeaderHeight / 2;
                }
                else
                {
                    cellY = top;
                    cellHeight = rowHeaderHeight;
                }
                g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidth, cellHeight));
                g.DrawString(row.Columns[i].HeaderCell.Value.ToString(), gridFontBold, Brushes.Black,
                    new RectangleF(cellX, cellY, columnsWidth, cellHeight), strFormat);

                /*first rows*/
                for (int j = 0; j < (row.Rows.Count - 3 < 22 ? row.Rows.Count - 3 : 22); j++)
                {
                    cellX = row.Left + columnsWidth * i;
                    cellY = row.Top + rowHeaderHeight + height * j;
                    g.DrawString(row.Rows[j].Cells[i].Value.ToString(), gridFontCell, blackBrush,
                        new RectangleF(cellX, cellY, columnsWidth, height), strFormat);
                    g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidth, height));
                }

                /*last three rows*/
                for (int rowSpanWidth = 1; rowSpanWidth < 4; rowSpanWidth++)
                {
                    int lastRow = row.Rows.Count - rowSpanWidth;
                    if (lastRow < 0)
                        continue;
                    cellX = row.Left + columnsWidth * i;
                    cellY = row.Top + rowHeaderHeight + height * lastRow;
                    // In these rows, column 0's cell spans two column widths and column 1 draws
                    // nothing.
                    if (i == 0)
                    {
                        g.DrawString(row.Rows[lastRow].Cells[i].Value.ToString(), gridFontCell, blackBrush,
                            new RectangleF(cellX, cellY, 2 * columnsWidth, height), strFormat);
                        g.DrawRectangle(p, new Rectangle(cellX, cellY, 2 * columnsWidth, height));
                    }
                    else if (i != 1)
                    {
                        g.DrawString(row.Rows[lastRow].Cells[i].Value.ToString(), gridFontCell, blackBrush,
                            new RectangleF(cellX, cellY, columnsWidth, height), strFormat);
                        g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidth, height));
                    }
                }
            }
        }
        /// <summary>
        /// Draws the grid as a bordered table using each column's own width, read from the first
        /// row's cells, so printed columns keep the on-screen widths.
        /// </summary>
        private void PrintDataGrid(RowMergeView row, Graphics g, Pen p)
        {
            int columnsPositionX;
            int columnsPositionY;
            int rowHeaderHeight;
            int rowEdgeDistance;
            int titleX;
            int cellX;
            int cellY;
            int headerHeight;
            Size headerCellSize;
            Font gridFontBold;
            Font gridFontHeader;
            StringFormat strFormat;
            List<int> columnsWidthList;
            SolidBrush blackBrush;

            /*font setting*/
            gridFontBold = new Font("Microsoft Yahei", 10);
            gridFontHeader = new Font("宋体", 8);
            blackBrush = new SolidBrush(Color.Black);
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            columnsPositionX = row.Left;
            columnsPositionY = row.Top;

            headerCellSize = row.Columns[0].HeaderCell.Size;
            rowHeaderHeight = headerCellSize.Height + 10;
            // Row height is the first cell's height plus 5, e.g. 22 gives 27. Without rows, it is
            // the header cell's height plus 4.
            if (row.Rows.Count > 0)
                rowEdgeDistance = row.Rows[0].Cells[0].Size.Height + 1 + 4;
            else
                rowEdgeDistance = headerCellSize.Height + 4;

            /*make Tiled Width*/
            columnsWidthList = new List<int>();
            // Width i comes from cell i of row 0 and is later used for column i. A grid with no
            // rows leaves the list empty.
            if (row.Rows.Count > 0)
            {
                foreach (DataGridViewCell cell in row.Rows[0].Cells)
                {
                    columnsWidthList.Add(cell.Size.Width);
                }
            }
            // The title groups reach index 18, so a grid with fewer than 19 widths, including one
            // with no rows, prints no table at all. Labels drawn earlier still appear.
            if (columnsWidthList.Count < 19)
                return;

            /*Start draw title row*/
            #region
            titleX = 0;
            titleX += columnsPositionX;
            // The first group title starts after columns 0 and 1, which have no title above them.
            titleX += columnsWidthList[0] + columnsWidthList[1];
            /*Print Edge Distance*/
            g.DrawString(Resources.strEdgeDistance, gridFontBold, blackBrush,
                new RectangleF(titleX, columnsPositionY, columnsWidthList[2] + columnsWidthList[3], rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(titleX, columnsPositionY, columnsWidthList[2] + columnsWidthList[3], rowHeaderHeight / 2));
            // Moves past the Edge Distance group (columns 2–3) and also past column 4, which has
            // no title, so Discharge starts at column 5.
            titleX += columnsWidthList[2] + columnsWidthList[3] + columnsWidthList[4];
            /*Print Discharge*/
            g.DrawString(Resources.strFlowDischarge, gridFontBold, blackBrush,
                new RectangleF(titleX, columnsPositionY, columnsWidthList[5] + columnsWidthList[6] + columnsWidthList[7] + columnsWidthList[8] + columnsWidthList[9] + columnsWidthList[10]
                , rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(titleX, columnsPositionY, columnsWidthList[5] + columnsWidthList[6] + columnsWidthList[7] + columnsWidthList[8] + columnsWidthList[9] + columnsWidthList[10]
                , rowHeaderHeight / 2));
            // Moves past the Discharge group (columns 5–10) plus the untitled columns 11 and 12.
            titleX += columnsWidthList[5] + columnsWidthList[6] + columnsWidthList[7] + columnsWidthList[8] + columnsWidthList[9] + columnsWidthList[10] + columnsWidthList[11] + columnsWidthList[12];
            /*Print Time*/
            g.DrawString(Resources.strTime, gridFontBold, blackBrush,
                new RectangleF(titleX, columnsPositionY, columnsWidthList[13] + columnsWidthList[14], rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(titleX, columnsPositionY, columnsWidthList[13] + columnsWidthList[14], rowHeaderHeight / 2));
            // The Time, Speed and Bad Data Rate groups (13–14, 15–16, 17–18) sit side by side, so
            // each advance is just the previous group's width.
            titleX += columnsWidthList[13] + columnsWidthList[14];
            /*Print Speed*/
            g.DrawString(Resources.strSpeed, gridFontBold, blackBrush,
                new RectangleF(titleX, columnsPositionY, columnsWidthList[15] + columnsWidthList[16], rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(titleX, columnsPositionY, columnsWidthList[15] + columnsWidthList[16], rowHeaderHeight / 2));
            titleX += columnsWidthList[15] + columnsWidthList[16];
            /*Print Bad Data Rate*/
            g.DrawString(Resources.strBadDataRate, gridFontBold, blackBrush,
                new RectangleF(titleX, columnsPositionY, columnsWidthList[17] + columnsWidthList[18], rowHeaderHeight / 2), strFormat);
            g.DrawRectangle(p, new Rectangle(titleX, columnsPositionY, columnsWidthList[17] + columnsWidthList[18], rowHeaderHeight / 2));
            /*Print Remark*/
            g.DrawString(Resources.strRemark + "", gridFontBold, blackBrush,
                new PointF(columnsPositionX, columnsPositionY + rowHeaderHeight + rowEdgeDistance * (row.Rows.Count + 1)));
            #endregion

            /*Start Write data clumns*/
            #region
            cellX = 0;
            cellX += columnsPositionX;
            // cellX is the running sum of the earlier columns' widths. For widths 50, 60 and 40,
            // the columns start at Left, Left+50 and Left+110.
            for (int i = 0; i < row.Columns.Count; i++)
            {
                if (i != 0)
                    cellX += columnsWidthList[i - 1];

                /*header of column*/
                if (row.SpanRows.ContainsKey(i))
                {
                    cellY = columnsPositionY + rowHeaderHeight / 2;
                    headerHeight = rowHeaderHeight / 2;
                }
                else
                {
                    cellY = columnsPositionY;
                    headerHeight = rowHeaderHeight;
                }
                g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidthList[i], headerHeight));
                g.DrawString(row.Columns[i].HeaderCell.Value.ToString(), gridFontBold, Brushes.Black,
                    new RectangleF(cellX, cellY, columnsWidthList[i], headerHeight), strFormat);

                /*first rows*/
                for (int j = 0; j < (row.Rows.Count - 3 < 22 ? row.Rows.Count - 3 : 22); j++)
                {
                    // Each row's top is its index times the row height, measured down from the
                    // bottom of the header band.
                    cellY = row.Top + rowHeaderHeight + rowEdgeDistance * j;
                    g.DrawString(row.Rows[j].Cells[i].Value.ToString(), gridFontHeader, blackBrush,
                        new RectangleF(cellX, cellY, columnsWidthList[i], rowEdgeDistance), strFormat);
                    g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidthList[i], rowEdgeDistance));
                }

                /*last three rows*/
                for (int rowSpanWidth = 1; rowSpanWidth < 4; rowSpanWidth++)
                {
                    int lastRow = row.Rows.Count - rowSpanWidth;
                    if (lastRow < 0)
                        continue;
                    cellY = row.Top + rowHeaderHeight + rowEdgeDistance * lastRow;
                    // In these rows, column 0's cell is drawn across the widths of columns 0 and
                    // 1. Column 1 draws no cell of its own, so its value does not print.
                    if (i == 0)
                    {
                        g.DrawString(row.Rows[lastRow].Cells[i].Value.ToString(), gridFontHeader, blackBrush,
                            new RectangleF(cellX, cellY, columnsWidthList[0] + columnsWidthList[1], rowEdgeDistance), strFormat);
                        g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidthList[0] + columnsWidthList[1], rowEdgeDistance));
                    }
                    else if (i != 1)
                    {
                        g.DrawString(row.Rows[lastRow].Cells[i].Value.ToString(), gridFontHeader, blackBrush,
                            new RectangleF(cellX, cellY, columnsWidthList[i], rowEdgeDistance), strFormat);
                        g.DrawRectangle(p, new Rectangle(cellX, cellY, columnsWidthList[i], rowEdgeDistance));
                    }
                }
            }
            #endregion

        }
    }
}
