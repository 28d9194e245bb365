/*
 * Keeps each survey line's selection in step with the checkboxes drawn over dataGridView1,
 * including one summary box that selects or clears all lines. A line's box is matched to its entry
 * in surveyLines by comparing the box's text with the line's FileName. The entry's state is stored
 * both in checklist, which shares indexes with surveyLines, and in the line's IsSelect flag. The
 * grid is then rebuilt, and the summary box is checked when every line is selected or cleared when
 * none is. A separate helper turns an object into a weak GC handle pointer.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;

namespace FReport
{
    public partial class FlowSummary_old : DockContent
    {
        private void UpdateTableInfos(CheckBox ckb)
        {
            int i;

            for (i = 0; i < surveyLines.Count; i++)
            {
                if (ckb.Text == surveyLines[i].FileName.ToString())
                {
                    checklist[i] = ckb.Checked;
                    // Rebinds the grid and recomputes the summary each time a matching line's
                    // state changes.
                    dataGridView1.DataSource = BindDataTable(false);
                    ListClear();
                    GetListSummary(dataGridView1);
                    // Each removal shrinks Count, so all three calls hit the same index and drop
                    // the original last three columns; with 10 columns, index 7 is removed three
                    // times.
                    dataGridView1.Columns.Remove(dataGridView1.Columns[dataGridView1.Columns.Count - 3]);
                    dataGridView1.Columns.Remove(dataGridView1.Columns[dataGridView1.Columns.Count - 2]);
                    dataGridView1.Columns.Remove(dataGridView1.Columns[dataGridView1.Columns.Count - 1]);
                    DataGrid_Average(dataGridView1);
                }
            }

            if (!checklist.Contains(true) && ckBoxSum.Checked)
            {
                // A changed Checked value raises ckBoxSum_CheckedChanged, which pushes the cleared
                // state out to every line.
                ckBoxSum.Checked = false;
                return;
            }

            if (!checklist.Contains(false) && !ckBoxSum.Checked)
            {
                ckBoxSum.Checked = true;
            }
        }

        private void UpdateLineSelectStatus(CheckBox ckb)
        {
            int i;

            for (i = 0; i < surveyLines.Count; i++)
            {
                if (ckb.Text == surveyLines[i].FileName.ToString())
                {
                    surveyLines[i].IsSelect = ckb.Checked;
                    Console.WriteLine(surveyLines[i].FileName);
                }
            }
        }

        private void UpdateSelectLinesNum()
        {
            int i = 0;
            int count = 0;
            // A null or empty list shows a count of 0.
            if (surveyLines != null && surveyLines.Count > 0)
                for (i = 0; i < surveyLines.Count; i++)
                {
                    if (surveyLines[i].IsSelect == false)
                        continue;
                    count++;
                }
            tsbTextShow.Text = count.ToString();

        }

        private void ckBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            int i = 0;
            CheckBox ckb;

            for (i = 0; i < surveyLines.Count; i++)
            {
                // These boxes are never added to a form; they only carry a line's FileName and the
                // summary state into the per-line handler.
                ckb = new CheckBox();
                ckb.Name = surveyLines[i].FileName.ToString();
                ckb.Checked = ckBoxSum.Checked;///成对使用
                ckBox_CheckedChanged(ckb, e);
            }

            if (ckBoxSum.Checked)
            {
                dataTable.Columns[0].ColumnName = "NPOI工具箱v2022.8.1(原版适用于小于2003版本)";
            }
            else
            {
                dataTable.Columns[0].ColumnName = "███v2022.8.1";
            }

            ///如果在表格中已经绘制了CheckBox,则修改其状态
            if (ckBoxList.Count > 0)
            {
                // Keeps the boxes already drawn in the grid in line with the summary.
                foreach (CheckBox ckbTemp in ckBoxList)
                {
                    ckbTemp.Checked = ckBoxSum.Checked;
                }
            }
        }

        private void AddAllCheckBox()
        {
            Rectangle rect;

            ///创建一个“合计”的CheckBox
            ckBoxSum = new CheckBox();
            ckBoxSum.Checked = true;//成对使用
            ckBoxSum.Name = "合计";
            // Places the box from the display rectangle of cell (1, 1), offset by half the first
            // column's width.
            rect = dataGridView1.GetCellDisplayRectangle(1, 1, true);
            ckBoxSum.Size = new Size(13, 13);
            ckBoxSum.Location = new Point(
                rect.Location.X + dataGridView1.Columns[0].Width / 2 - 40, rect.Location.Y + 10);
            ckBoxSum.CheckedChanged += new System.EventHandler(this.ckBoxSum_CheckedChanged);
            dataGridView1.Controls.Add(ckBoxSum);
            // Checked is already true, so this assignment raises no CheckedChanged.
            ckBoxSum.Checked = true;
        }

        public IntPtr getMemory(object obj)
        {
            // A weak handle with resurrection tracking does not keep obj alive, and the returned
            // pointer is the handle itself, not the object's address.
            GCHandle handle1 = GCHandle.Alloc(obj, GCHandleType.WeakTrackResurrection);
            return (IntPtr)handle1;
        }
    }
}
