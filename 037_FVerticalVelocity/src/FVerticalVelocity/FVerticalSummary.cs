/*
 * Shows one survey line's per-vertical results in a dockable grid and tracks which verticals the
 * user has ticked. Display binds the table built by BindDataTable, locks the grid against sorting
 * and editing, and refreshes the count of ticked verticals shown in the toolbar text box. The
 * checklist field holds one tick state per vertical, by position. UpdateSelectLinesNum,
 * GetSelectedVerticalIndices and the header checkbox all read it. The Shown handler installs the
 * header checkbox, so Display must have bound the grid before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FCollector.DataStruct;
using Spire.Xls;
using NPOI.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using FSurveyLib;//20250818
using NPOI.OpenXmlFormats.Dml;
using System.Linq;//20250812 新增结果过滤相关引用

namespace FVerticalVelocity
{
    public partial class FVerticalSummary : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Per-vertical value lists; the constructor creates them empty.
        /// </summary>
        private List<double> flow;
        private List<double> area;
        private List<double> speed;
        private List<double> speeddir;
        private List<double> depth;
        private List<double> linelength;
        private List<double> interval;
        private List<double> ADCPDepth;
        private List<double> times;
        private FSurveyLine surveyLine ;
        private DataTable dataTable;//dataGridView数据集
        private List<string> rowData;
        /// <summary>
        /// Entry i holds the tick state of vertical i in surveyLine.VerticalDataList.
        /// </summary>
        private List<bool> checklist;//dataGridView复选框状态集
        //记录dataGridView表头每个单元是否为绘制防止重复绘制 2025.08.11
        public int paintFlag=0;
        //记录当前断面流量
        private double QTotalMean=0;

        //20250812 新增结果过滤相关
        private List<string> ColnameList;//dataGridView单元文本列表
        /// <summary>
        /// Created in AddAllCheckBox; its state mirrors whether every checklist entry is true.
        /// </summary>
        private DatagridviewCheckboxHeaderCell cbHeader;//表头复选框

        public Action<object, EventArgs> ShowFlowResultTable;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbExportExcel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton tsbExportPDF;
        private System.Windows.Forms.ToolStripButton tsbServeyResult;
        private System.Windows.Forms.ToolStripButton tsbClearSelect;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tsbTextShow;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiStartDis;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaterDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiInterval;
        private System.Windows.Forms.ToolStripMenuItem tsmiArea;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanWaterVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanWaterDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiADCPDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiTotalQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiStartTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiTime;

        public FVerticalSummary()
        {
            InitializeComponent();
            flow = new List<double>();
            area = new List<double>();
            speed = new List<double>();
            speeddir = new List<double>();
            depth = new List<double>();
            linelength = new List<double>();
            interval = new List<double>();
            ADCPDepth = new List<double>();
            times = new List<double>();
            dataTable = new DataTable();
            rowData = new List<string>();
            checklist = new List<bool>();
            //20250812 新增结果过滤相关
            ColnameList = new List<string>();
        }
        //显示流量结果
        public void Display()
        {
            //绑定数据
            dataGridView1.DataSource = BindDataTable();
            // The first two columns stay read-only however the rows are later configured.
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].ReadOnly = true;
            //设置对齐方式
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[0].Width = 70;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Appends to ColnameList without clearing it first.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                ColnameList.Add(dataTable.Columns[i].ColumnName);
            }
            // Disabling sorting keeps grid row order equal to vertical order, which the
            // position-based checklist depends on.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                dataGridView1.Rows[i].ReadOnly = true;
            }
            DataGrid_Average(dataGridView1);

            //表格高度超出窗体时调整窗体高度
            if (dataGridView1.Height >= this.Size.Height)
            {
                // The form grows to the grid height plus a 10 pixel margin when the grid would
                // otherwise be clipped.
                this.Height = dataGridView1.Height + 10;
            }

            // Recounting after binding keeps the toolbar count in step with the new rows.
            UpdateSelectLinesNum();
        }
        
        private void UpdateLineSelectStatus(int index, bool checkState)
        {
            // The index is not range-checked; it must be below checklist.Count or the list indexer
            // throws.
            checklist[index] = checkState;
        }

        //更新道数
        private void UpdateSelectLinesNum()
        {
            // Shows 0 when there is no survey line or it has no verticals. Otherwise it shows the
            // number of true entries, for example checklist {true, false, true} gives "2".
            int index = 0;
            if (surveyLine == null)
            {
                tsbTextShow.Text = index.ToString();
                return;
            }
            if (surveyLine.VerticalDataList.Count > 0)
            {
                for (int i = 0; i < checklist.Count; i++)
                {
                    if (checklist[i])
                        index++;
                }

                tsbTextShow.Text = index.ToString();
            }
            else
            {
                index = 0;
                tsbTextShow.Text = index.ToString();
            }
        }

        /// <summary>
        /// Returns the positions of ticked verticals. A null checklist, or a checklist shorter than
        /// the vertical list, counts the uncovered verticals as ticked. For example, 4 verticals
        /// with checklist {true, false} give {0, 2, 3}.
        /// </summary>
        private List<int> GetSelectedVerticalIndices()
        {
            List<int> selected = new List<int>();
            if (surveyLine == null || surveyLine.VerticalDataList == null)
            {
                return selected;
            }
            for (int i = 0; i < surveyLine.VerticalDataList.Count; i++)
            {
                if (checklist == null || checklist.Count <= i || checklist[i])
                {
                    selected.Add(i);
                }
            }
            return selected;
        }
        //添加全选checkBox
        //20250812 新增用以帮助更新表头复选框
        private void FVerticalSummary_Shown(object sender, EventArgs e)
        {
            AddAllCheckBox();
        }
        private void AddAllCheckBox()
        {
            cbHeader = new DatagridviewCheckboxHeaderCell();
            cbHeader.CheckBoxClicked += new DatagridviewCheckboxHeaderCell.HeaderEventHander(cbHeader_OnCheckBoxClicked);
            //添加全选按钮到记录表第一行
            (dataGridView1.Columns[0] as DataGridViewCheckBoxColumn).HeaderCell = cbHeader;
            // The two tests are complementary: any unticked vertical clears the header box,
            // otherwise it is set, including when checklist is empty.
            if (checklist.Contains(false))
            {
                cbHeader.checkState = false;
            }
            if (!checklist.Contains(false))
            {
                cbHeader.checkState = true;
            }
        }

        public IntPtr getMemory(object obj)
        {
            // Allocates a weak handle that survives finalization tracking and returns it as a
            // pointer. The handle is not freed here, so whoever receives it must release it
            // through GCHandle.FromIntPtr(...).Free().
            return (IntPtr)GCHandle.Alloc(obj, GCHandleType.WeakTrackResurrection);
        }
    }
}
