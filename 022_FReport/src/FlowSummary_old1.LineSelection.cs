/*
 * Keeps per-line selection state in step with the checkboxes drawn over dataGridView1.
 * UpdateTableInfos finds a line by comparing checkbox text with FileName, stores the state in
 * checklist at that index, rebuilds the grid and its summary rows, and syncs the header box
 * ckBoxSum. UpdateLineSelectStatus copies the state to IsSelect, and UpdateSelectLinesNum counts
 * it for the toolbar. The header box, created by AddAllCheckBox, pushes its state to every line
 * and every box in ckBoxList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using FSurveyLib;
using FCollector;
using FCollector.MyClass;
using FCollector.BLL;
using FCollector.DataConvert;
using FCollector.DataStruct;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using System.Xml.Serialization;
using FReport.MyReport;
using NPOI.XSSF.UserModel;
using FSurveyLib.FReportForm;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq.Expressions;
using FReport.FormCSurvey;

namespace FReport
{
    public partial class FlowSummary_old1 : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Returns the GCHandle as a native integer; the weak handle does not keep obj alive.
        /// </summary>
        public nint getMemory(object obj)
        {
            GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(obj, System.Runtime.InteropServices.GCHandleType.WeakTrackResurrection);
            nint ptr = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle);
            return ptr;
        }

        /// <summary>
        /// checklist is indexed in parallel with surveyLines, so it needs at least as many entries.
        /// </summary>
        void UpdateTableInfos(CheckBox ckb)
        {
            int i;
            for (i = 0; i < surveyLines.Count(); i++)
            {
                if (ckb.Text == surveyLines[i].FileName.ToString())
                {
                    checklist[i] = ckb.Checked;
                    dataGridView1.DataSource = BindDataTable(false);
                    ListClear();
                    GetListSummary(dataGridView1);
                    // Each Remove shortens RowCount, so the three calls take the last three rows:
                    // with 10 rows they remove index 7 three times, which holds original rows 7, 8
                    // and 9 in turn.
                    dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
                    dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                    dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                    DataGrid_Average(dataGridView1);
                }
            }

            // Unchecking the header raises ckBoxSum_CheckedChanged, which pushes the unchecked
            // state to all lines; the return skips the all-selected check.
            if (!checklist.Contains(true))
            {
                if (ckBoxSum.Checked)
                {
                    ckBoxSum.Checked = false;
                    return;
                }
            }
            if (!checklist.Contains(false))
            {
                if (!ckBoxSum.Checked)
                {
                    ckBoxSum.Checked = true;
                }
            }
        }
        void UpdateLineSelectStatus(CheckBox ckb)
        {
            int i;
            for (i = 0; i < surveyLines.Count(); i++)
            {
                // There is no break, so every line with a matching file name takes the state.
                if (ckb.Text == surveyLines[i].FileName.ToString())
                {
                    surveyLines[i].IsSelect = ckb.Checked;
                    Console.WriteLine(surveyLines[i].FileName);
                    continue;
                }
            }
        }
        /// <summary>
        /// Shows "0" when surveyLines is null; otherwise it shows the count of lines with IsSelect
        /// set.
        /// </summary>
        void UpdateSelectLinesNum()
        {
            int checkNumbers = 0;
            if (surveyLines != null)
            {
                for (int i = 0; i < surveyLines.Count; i++)
                {
                    if (surveyLines[i].IsSelect)
                    {
                        checkNumbers++;
                    }
                }
                tsbTextShow.Text = checkNumbers.ToString();
            }
            else
            {
                tsbTextShow.Text = "0";
            }
        }
        void ckBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < surveyLines.Count(); i++)
            {
                // A throwaway CheckBox carries the file name and header state into
                // ckBox_CheckedChanged, one call per line.
                object ckb = new CheckBox() { Text = surveyLines[i].FileName.ToString(), Checked = ckBoxSum.Checked } as CheckBox;
                ckBox_CheckedChanged(ckb, e);
            }
            // Cell [0][0] shows "△" while the header is checked and a blank otherwise.
            dataTable.Rows[0][0] = " ";
            if (ckBoxSum.Checked)
            {
                dataTable.Rows[0][0] = "△";
            }
            if (ckBoxList.Count > 0)
            {
                foreach (var item in ckBoxList)
                {
                    item.Checked = ckBoxSum.Checked;
                }
            }
        }
        void AddAllCheckBox()
        {
            Rectangle rect;
            ckBoxSum = new CheckBox();
            ckBoxSum.Checked = true;
            ckBoxSum.Name = "空列";
            rect = dataGridView1.GetCellDisplayRectangle(1, 1, true);

            ckBoxSum.Size = new Size(13, 13);
            // With rect.X 100 and a column 0 width of 60, X is 100 + 30 - 40 = 90.
            ckBoxSum.Location = new Point(rect.Location.X + this.dataGridView1.Columns[0].Width / 2 - 40, rect.Location.Y + 10);

            // Attached after Checked is first set, so that set raises no event; the final set
            // keeps the same value and raises none either.
            ckBoxSum.CheckedChanged += new EventHandler(ckBoxSum_CheckedChanged); ;
            dataGridView1.Controls.Add(ckBoxSum);
            ckBoxSum.Checked = true;
        }
    }
}
