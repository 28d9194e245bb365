/*
 * A dockable window that shows survey lines in a grid and keeps a count of how many are selected.
 * The constructor allocates empty working lists. Only for one flow-type setting does it hook the
 * Shown event, which places a select-all checkbox in the header of the first column once the form
 * appears. Display binds the table, turns off sorting and row editing, passes the grid to
 * DataGrid_Average, resizes the form and then refreshes the count box from the survey-line list. A
 * selection change is written into the survey-line object at the given index and reported by that
 * line's file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing.Printing;
using FCollector;

namespace FReport
{
    public partial class FlowSummary : DockContent
    {
        private List<double> flow;
        private List<double> flowrate;
        private List<double> area;
        private List<double> areaa;
        private List<double> speed;
        private List<double> maxspeed;
        private List<double> boatspeed;
        private List<double> areawide;
        private List<double> ratioArea;
        private List<double> depth;
        private List<double> maxdepth;
        private List<double> leftdis;
        private List<double> rightdis;
        private List<double> riverwide;
        private List<double> tracklength;
        private List<double> linelength;
        private List<double> flowtop;
        private List<double> flowbtm;
        private List<double> flowleft;
        private List<double> flowright;
        private List<FSurveyLine> surveyLines;// 所有断面测验数据（面板）
        private DataTable dataTable;
        private List<string> rowData;//每行数据
        /// <summary>
        /// Its entries set the starting state of the header checkbox: a single false leaves it
        /// unchecked.
        /// </summary>
        private List<bool> checklist;
        public int paintFlag;
        double QTotalMean;
        private List<string> ColnameList;
        private DatagridviewCheckboxHeaderCell cbHeader;
        //返回流量结果界面
        public Action<object, EventArgs> ShowFlowResultTable;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbExportExcel;
        private Panel panel1;
        private ToolStripButton tsbExportPDF;
        private ToolStripButton tsbServeyResult;
        private ToolStripButton tsbClearSelect;
        private ToolStripButton tsbClose;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox tsbTextShow;
        private ToolStripLabel toolStripLabel2;
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiStartEdge;
        private ToolStripMenuItem tsmiPingCollectNum;
        private ToolStripMenuItem tsmiStartTime;
        private ToolStripMenuItem tsmiTotalQ;
        private ToolStripMenuItem tsmiTotalArea;
        private ToolStripMenuItem tsmiAverageDischarge;
        private ToolStripMenuItem tsmiFlowRate;
        private ToolStripMenuItem tsmiFlowDirection;
        private ToolStripMenuItem tsmiMaxFlowRate;
        private ToolStripMenuItem tsmiBoatSpeed;
        private ToolStripMenuItem tsmiHead;
        private ToolStripMenuItem tsmiAreaDivideByWidth;
        private ToolStripMenuItem tsmiActualTrafficRate;
        private ToolStripMenuItem tsmiRelativelyPoor;
        private ToolStripMenuItem tsmiWaterDepth;
        private ToolStripMenuItem tsmiMaxWaterDepth;
        private ToolStripMenuItem tsmiRiverWidth;
        private ToolStripMenuItem tsmiPathLength;
        private ToolStripMenuItem tsmiLineDis;
        private ToolStripMenuItem tsmiFlowRateReference;
        private ToolStripMenuItem tsmiWaterDepthReference;
        private ToolStripMenuItem tsmiLeftDis;
        private ToolStripMenuItem tsmiRightDis;
        private ToolStripMenuItem tsmiflowtop;
        private ToolStripMenuItem tsmiflowbottom;
        private ToolStripMenuItem tsmiflowleft;
        private ToolStripMenuItem tsmiflowright;

        /// <summary>
        /// Every list and the table start out empty. surveyLines stays null unless the overloaded
        /// constructor is used, and the count box treats null as zero lines.
        /// </summary>
        public FlowSummary()
        {
            InitializeComponent();
            flow = new List<double>();
            flowrate = new List<double>();
            area = new List<double>();
            areaa = new List<double>();
            speed = new List<double>();
            maxspeed = new List<double>();
            boatspeed = new List<double>();
            areawide = new List<double>();
            ratioArea = new List<double>();
            depth = new List<double>();
            maxdepth = new List<double>();
            leftdis = new List<double>();
            rightdis = new List<double>();
            riverwide = new List<double>();
            tracklength = new List<double>();
            linelength = new List<double>();
            flowtop = new List<double>();
            flowbtm = new List<double>();
            flowleft = new List<double>();
            flowright = new List<double>();
            dataTable = new DataTable();
            rowData = new List<string>();
            ColnameList = new List<string>();
            checklist = new List<bool>();
            // The test compares the setting's string form. With any other setting AddAllCheckBox
            // never runs and column 0 keeps its default header.
            if (IFlowSys.iFlowTypeDsg.ToString() == "ManboShipFlaw") // 035's iFlowTypeDsg has no ManboShipFlaw value (yet)
            {
                Shown += FlowSummary_Shown;
            }
        }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="fsurveylines"></param>
        public FlowSummary(List<FSurveyLine> fsurveylines)
            : this()
        {
            // The caller's list is stored by reference, so IsSelect changes made here land on the
            // same objects the caller holds.
            surveyLines = fsurveylines;
        }
        #region 显示表面数据
        public void Display()
        {
            // The returned table becomes the data source. The lookups by column index that follow
            // assume it has at least two columns.
            dataGridView1.DataSource = BindDataTable();
            dataGridView1.Columns[0].Visible = true;
            dataGridView1.Columns[1].Visible = true;
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[0].Width = 70;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Names are collected in table order, so the i-th entry added here names column i of
            // dataTable.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                ColnameList.Add(dataTable.Columns[i].ColumnName);
            }
            // Sorting is switched off on every column, so clicking a header does not reorder rows.
            for (int m = 0; m < dataGridView1.ColumnCount; m++)
            {
                dataGridView1.Columns[m].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Each row present after binding is made read-only; rows added later are not covered
            // by this loop.
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                dataGridView1.Rows[i].ReadOnly = true;
            }
            DataGrid_Average(dataGridView1);
            // The form grows only when the grid is at least as tall as the client area. For
            // example, a 400-pixel grid in a 380-pixel client area sets the form height to 410.
            if (dataGridView1.Height >= this.ClientSize.Height)
            {
                int newHeight = dataGridView1.Height + 10;
                this.Height = newHeight;
            }

            // Runs after binding, so the count reflects the IsSelect flags at the moment the table
            // is displayed.
            UpdateSelectLinesNum();

        }

        #endregion

        #region 更新断面是否选中
        /// <summary>
        /// 根据勾选框对应位置，更改断面选中状态
        /// </summary>
        /// <param name="index"></param>
        /// <param name="checkState"></param>
        private void UpdateLineSelectStatus(int index, bool checkState)
        {
            // index must lie within surveyLines, and the list must be non-null. The flag is set
            // first, then the change is reported using the line's file name.
            surveyLines[index].IsSelect = checkState;
            GeneralInterface.UpdateSurveyLineIsSectStatus(surveyLines[index].FileName);
        }
        #endregion

        #region 显示选中的断面个数
        private void UpdateSelectLinesNum()
        {
            // A null list and an empty list both show "0"; the null case covers a form built with
            // the parameterless constructor.
            if (surveyLines == null)
            {
                tsbTextShow.Text = "0";
                return;

            }
            if (surveyLines.Count <= 0)
            {
                tsbTextShow.Text = "0";
                return;
            }

            // Counts the lines whose IsSelect is true. For example, five lines with two selected
            // shows "2".
            int selectNum = 0;
            for (int i = 0; i < surveyLines.Count; i++)
            {
                if (surveyLines[i].IsSelect)
                {
                    selectNum++;
                }
                else
                    continue;

            }
            tsbTextShow.Text = selectNum.ToString();
        }
        #endregion

        #region 窗口显示
        private void FlowSummary_Shown(object sender, EventArgs e)
        {
            AddAllCheckBox();
        }
        #endregion

        #region 添加全选框
        //添加全选复选框
        private void AddAllCheckBox()
        {
            // Each call creates a fresh header cell and attaches the click handler to it.
            cbHeader = new DatagridviewCheckboxHeaderCell();
            cbHeader.OnCheckBoxClicked += new DatagridviewCheckboxHeaderCell.HeaderEventHander(cbHeader_OnCheckBoxClicked);
            (dataGridView1.Columns[0] as DataGridViewCheckBoxColumn).HeaderCell = cbHeader;
            // An empty checklist contains no false, so in that case the header starts checked.
            if (checklist.Contains(false))
            {
                cbHeader.checkState = false;
            }
            else
            {
                cbHeader.checkState = true;
            }
        }
        #endregion
        /// <summary>
        /// Wraps obj in a weak GCHandle that tracks resurrection, so the handle alone does not keep
        /// obj alive, and returns the handle's IntPtr form. GCHandle.FromIntPtr turns that value
        /// back into the handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr getMemory(Object obj)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(obj, GCHandleType.WeakTrackResurrection));
        }


    }
}
