/*
 * Splits the measurement rows read from the grid into two banks by their angle and writes them
 * into the two MeasureResult slots. The angle pair comes from whichever radio button is checked.
 * The file also paints merged cells in rowMergeView1 so that vertical runs of equal values look
 * like one cell. It writes the 4×3 CorrectionData table into grid columns 2 to 4, enables sending
 * only while a check box is ticked, and releases designer components on dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FDeviceConnect
{
    /// <summary>
    /// 改正数修正界面
    /// </summary>
    public partial class BeamCorrectForm : Form
    {
        /// <summary>
        /// 录入数据combogridview
        /// </summary>
        void GetInputMeasureResultData()
        {
            //根据左右岸的角度分组数据
            float[] angle = new float[2];
            // Stores the chosen method in the CoorectMenthd field, then maps it to the left and
            // right bank angles: method 0 gives -45/45, method 1 gives 0/90 and method 2 gives
            // 45/135.
            CoorectMenthd = GetCoorectMenthd();

            switch (CoorectMenthd)
            {
                case 0:
                    {
                        angle[0] = -45;
                        angle[1] = 45;
                        break;
                    }
                case 1:
                    {
                        angle[0] = 0;
                        angle[1] = 90;
                        break;
                    }
                case 2:
                    {
                        angle[0] = 45;
                        angle[1] = 135;
                        break;
                    }
            }

            List<SurInfo> sers = GetDataGridViewAllData();
            // With no rows or more than 40 rows the method returns before touching MeasureResult,
            // so the previous index values and arrays stay as they were.
            if (sers.Count <= 0 || sers.Count > 40)
                return;

            List<float> GGAData = new List<float>();
            List<float> SpeedData = new List<float>();
            List<float> MagneticData = new List<float>();
            List<float> VGGAData = new List<float>();
            List<float> VSpeedData = new List<float>();
            List<float> HeadingData = new List<float>();

            for (int i = 0; i < sers.Count; i++)
            {
                // The match is exact float equality with the bank angles. Rows whose Angle equals
                // neither angle are dropped, so a row at 30 under method 1 goes into neither bank.
                if (sers[i].Angle == angle[0])//左岸
                {
                    GGAData.Add(sers[i].BoatVel_GGA); SpeedData.Add(sers[i].BoatVel_Btm); MagneticData.Add(sers[i].Heading);
                }
                else if (sers[i].Angle == angle[1])//右岸
                {
                    VGGAData.Add(sers[i].BoatVel_GGA); VSpeedData.Add(sers[i].BoatVel_Btm); HeadingData.Add(sers[i].Heading);
                }
            }

            // The index is set to the full group count before the size check below. So the index
            // can exceed the stored samples when the group is larger than the VGGA array.
            this.MeasureResult[0].index = GGAData.Count;
            this.MeasureResult[1].index = VGGAData.Count;

            // The copy runs only when the whole group fits in the arrays. Otherwise the arrays
            // keep their earlier contents. Entries past the count are not cleared either, so stale
            // values from a longer earlier run remain after them.
            if (GGAData.Count > 0 && GGAData.Count <= MeasureResult[0].VGGA.Length)
            {
                for (int i = 0; i < GGAData.Count; i++)
                {
                    MeasureResult[0].VGGA[i] = GGAData[i];
                    MeasureResult[0].VBTM[i] = SpeedData[i];
                    MeasureResult[0].Heading[i] = MagneticData[i];
                }
            }
            if (VGGAData.Count > 0 && VGGAData.Count <= MeasureResult[1].VGGA.Length)
            {
                for (int i = 0; i < VGGAData.Count; i++)
                {
                    MeasureResult[1].VGGA[i] = VGGAData[i];
                    MeasureResult[1].VBTM[i] = VSpeedData[i];
                    MeasureResult[1].Heading[i] = HeadingData[i];
                }
            }

            GGAData.Clear();
            SpeedData.Clear();
            MagneticData.Clear();
            VGGAData.Clear();
            VSpeedData.Clear();
            HeadingData.Clear();
        }

        /// <summary>
        /// Builds three spaces per unit of length. For example, length 2 gives six spaces and
        /// length 0 gives an empty string.
        /// </summary>
        string GetLineStr(int length)
        {
            string str = "";
            for (int i = 0; i < length; i++)
            {
                str += "   ";
            }
            return str;
        }

        /// <summary>
        /// Returns 1 when no radio button is checked, so the 0/90 angle pair is the fallback.
        /// </summary>
        int GetCoorectMenthd()
        {
            int menthd = 1;
            if (rdb0.Checked)
            {
                menthd = 0;
            }
            else if (rdb1.Checked)
            {
                menthd = 1;
            }
            else if (rdb2.Checked)
            {
                menthd = 2;
            }
            return menthd;
        }


        #region 对合并行赋值
        /// <summary>
        /// Paints a non-empty cell as part of a merged block by counting how many adjacent rows in
        /// the same column hold the same text. It then centres that text over the whole block and
        /// draws only the outer grid lines.
        /// </summary>
        private void rowMergeView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            #region   //画合并单元格的格式： 
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                //空单元格不合并
                if (e.Value != null && e.Value.ToString() != string.Empty)
                {
                    //向上相同的行数
                    int upRows = 0;
                    //向下相同的行数
                    int downRows = 0;
                    //合并的总行数
                    int count = 0;
                    //单元格宽度
                    int cellWidth = e.CellBounds.Width;

                    //向下查找相同的单元格
                    for (int i = e.RowIndex; i < rowMergeView1.Rows.Count; i++)
                    {
                        // Both scans start at the current row, so downRows and upRows each count
                        // it once.
                        if (Convert.ToString(rowMergeView1.Rows[i].Cells[e.ColumnIndex].Value) == e.Value.ToString())
                            downRows++;
                        else
                            break;
                    }
                    //向上查找相同的单元格
                    for (int j = e.RowIndex; j >= 0; j--)
                    {
                        if (Convert.ToString(rowMergeView1.Rows[j].Cells[e.ColumnIndex].Value) == e.Value.ToString())
                            upRows++;
                        else
                            break;
                    }
                    // Subtracts the current row, which both counts include. For example, if rows
                    // 2–4 hold equal text and row 3 is painted, down=2, up=2 and count=3.
                    count = upRows + downRows - 1;

                    using (Brush gridBrush = new SolidBrush(this.rowMergeView1.GridColor), backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        using (Pen gridLinePen = new Pen(gridBrush))
                        {
                            //清除单元格： 
                            e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
                            //在合并区域中间画内容
                            if (e.Value != null)
                            {
                                int cellHeight = e.CellBounds.Height;
                                SizeF sf = e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font);

                                // Moves the y origin up by (upRows-1) row heights to the block's
                                // top row, then centres vertically over count rows. With a height
                                // of 20, upRows=2 and count=3, the text is centred in a 60-pixel
                                // span starting 20 pixels above this cell. This assumes every row
                                // in the block has the same height.
                                e.Graphics.DrawString((String)e.Value.ToString(), e.CellStyle.Font,
                                    Brushes.Black, e.CellBounds.X + (cellWidth - sf.Width) / 2, e.CellBounds.Y - cellHeight * (upRows - 1) + (cellHeight * count - sf.Height) / 2, StringFormat.GenericDefault);
                            }
                            //下一行内容不同时画下边线
                            if (e.RowIndex < rowMergeView1.Rows.Count - 1)
                            {
                                // The bottom line is drawn only where the next row's text differs,
                                // so no separators appear inside a merged block.
                                if (Convert.ToString(rowMergeView1.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value) != e.Value.ToString())
                                {
                                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                                         e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                                }
                            }
                            //最后一行画下边线
                            if (e.RowIndex == rowMergeView1.Rows.Count - 1)
                            {
                                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left + 2,
                                          e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                            }
                            //画右边边界线
                            e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                            // Marks the cell as painted so that the grid's default painting does
                            // not redraw the per-cell text and borders over the merged drawing.
                            e.Handled = true;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion 对合并行赋值

        private void cbxBruning_CheckedChanged(object sender, EventArgs e)
        {
            // The send button follows the check box state both ways.
            if (cbxBruning.Checked)
                btnSending.Enabled = true;
            else
                btnSending.Enabled = false;
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            // Length counts all elements of the two-dimensional array, so 12 means the full 4×3
            // table.
            if (CorrectionData != null && CorrectionData.Length == 12)//修正值不可为空
            {
                // Rows 0–3 receive CorrectionData[i,0..2] in columns 2–4. The first two values
                // show up to four decimals, for example 1.23456 becomes "1.2346". The third shows
                // one decimal, for example 12.34 becomes "12.3".
                if (rowMergeView1.RowCount >= 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            string datxD = "";
                            if (k != 2)
                                datxD = "0.####";
                            else
                                datxD = "0.#";
                            rowMergeView1.Rows[i].Cells[k + 2].Value = CorrectionData[i, k].ToString(datxD);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets Form finish its
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
