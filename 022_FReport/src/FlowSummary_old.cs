/*
 * Shows flow statistics for each survey line in a dockable window. A grid is bound to the table
 * from BindDataTable, its three trailing rows are removed, and a check box is laid over the grid
 * for each line that has MidSection flow records. Toggling a box updates the table figures, then
 * that line's selection state, then the selected-line count. Display reads surveyLines, which the
 * list-taking constructor sets, and fills the check box lists and column names as per-instance
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector;

namespace FReport
{
    /// <summary>
    /// 流量测量统计信息视窗类 继承DockContent
    /// </summary>
    public partial class FlowSummary_old : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// 每条测线的流量
        /// </summary>
        private List<double> flow = new List<double>();
        /// <summary>
        /// 每条测线远距离流量
        /// </summary>
        private List<double> flowrate = new List<double>();
        /// <summary>
        /// 每条测线的面积
        /// </summary>
        private List<double> area = new List<double>();
        /// <summary>
        /// 每条测线的面积
        /// </summary>
        private List<double> areaa = new List<double>();
        /// <summary>
        /// 每条测线的速度
        /// </summary>
        private List<double> speed = new List<double>();
        /// <summary>
        /// 每条测线的速度
        /// </summary>
        private List<double> speeddir = new List<double>();
        /// <summary>
        /// 每条测线的最大速度
        /// </summary>
        private List<double> maxspeed = new List<double>();
        /// <summary>
        /// 每条测线的船速
        /// </summary>
        private List<double> boatspeed = new List<double>();
        /// <summary>
        /// 每条测线的船向
        /// </summary>
        private List<double> heading = new List<double>();
        /// <summary>
        /// 每条测线的面积
        /// </summary>
        private List<double> areawide = new List<double>();
        /// <summary>
        /// 每条测线的面积
        /// </summary>
        private List<double> ratioArea = new List<double>();
        /// <summary>
        /// 每条测线的水深
        /// </summary>
        private List<double> depth = new List<double>();
        /// <summary>
        /// 每条测线的最大水深
        /// </summary>
        private List<double> maxdepth = new List<double>();
        /// <summary>
        /// 每条测线的河宽
        /// </summary>
        private List<double> riverwide = new List<double>();
        /// <summary>
        /// 每条测线总轨迹长度
        /// </summary>
        private List<double> tracklength = new List<double>();
        /// <summary>
        /// 每条测线总距离长度
        /// </summary>
        private List<double> linelength = new List<double>();
        /// <summary>
        /// 测线中的PING总数
        /// </summary>
        private List<double> pingNumList = new List<double>();

        /// <summary>
        /// 测线信息集合
        /// </summary>
        private List<DataStruct.FSurveyLine> surveyLines;
        /// <summary>
        /// 表格绑定的数据表
        /// </summary>
        private DataTable dataTable = new DataTable();
        private int RecCount;

        private List<string> rowData = new List<string>();

        /// <summary>
        /// Holds the most recently created check box during Display; each qualifying line gets a
        /// new instance.
        /// </summary>
        private CheckBox ckBox = new CheckBox();
        /// <summary>
        /// Holds only the lines that have MidSection records, in surveyLines order, so its indices
        /// can differ from those of surveyLines.
        /// </summary>
        private List<CheckBox> ckBoxList = new List<CheckBox>();
        private CheckBox ckBoxSum = new CheckBox();
        /// <summary>
        /// Gets one entry for every survey line, including lines without a check box, which stay
        /// false, so its indices follow surveyLines rather than ckBoxList.
        /// </summary>
        private List<bool> checklist = new List<bool>();
        public int paintFlag = 0;
        private double QTotalMean;

        private Button btnExportToExcel = new Button();
        private Button btnExportToPDF = new Button();
        private Button btnFlowResult = new Button();
        private Button btnClose = new Button();
        /// <summary>
        /// Display appends the table's column names in column order, and each further call to
        /// Display appends them again.
        /// </summary>
        private List<string> ColnameList = new List<string>();

        /// <summary>
        /// ShowFlowResultTable
        /// 流量统计结果委托
        /// </summary>
        public Action<object, EventArgs> ShowFlowResultTable;

        private System.ComponentModel.IContainer components = null;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlowSummary_old()
        {
            InitializeComponent();
            // All four buttons share this 100 by 32 size; Display sets their positions and
            // visibility.
            Size buttonSize = new Size(100, 32);

            btnExportToExcel.Text = Properties.Resources.ExportToExcel;
            btnExportToExcel.Size = buttonSize;
            btnExportToExcel.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnExportToExcel.Click += new EventHandler(btnExportToExcel_Click);

            btnExportToPDF.Text = Properties.Resources.ExportToPDF;
            btnExportToPDF.Size = buttonSize;
            btnExportToPDF.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnExportToPDF.Click += new EventHandler(btnExportToPDF_Click);

            btnFlowResult.Text = Properties.Resources.FlowResult;
            btnFlowResult.Size = buttonSize;
            btnFlowResult.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnFlowResult.Click += new EventHandler(btnFlowResult_Click);

            btnClose.Text = Properties.Resources.Close;
            btnClose.Size = buttonSize;
            btnClose.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnClose.Click += new EventHandler(btnClose_Click);
        }

        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="fsurveylines">要显示的集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlowSummary_old(List<DataStruct.FSurveyLine> fsurveylines) : this()
        {
            // Stored by reference, so changes made by the caller to the list are seen when Display
            // runs later.
            this.surveyLines = fsurveylines;
        }

        /// <summary>
        /// 初始化流量统计表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Display()
        {
            int checkIndex = 0;
            Rectangle rowRect;

            // The grid shows what BindDataTable returns, but the column names below are read from
            // the dataTable field, not from the DataSource.
            dataGridView1.DataSource = BindDataTable(true);
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[0].Width = 70;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            for (int c = 0; c < dataTable.Columns.Count; c++)
            {
                ColnameList.Add(dataTable.Columns[c].ColumnName);
            }

            // The check boxes sit at fixed pixel offsets and are never moved, so letting users
            // reorder rows would leave them beside the wrong rows.
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
                 dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Blanks the first column on every row except the last three, because the check boxes
            // are drawn over that area; the grid refreshes after each row.
            for (int i = 0; i < dataGridView1.RowCount - 3; i++)
            {
                dataGridView1[0, i].Value = "";
                dataGridView1.Refresh();
            }

            for (int i = dataGridView1.RowCount - 3; i < dataGridView1.RowCount; i++)
            {
                dataGridView1.Rows[i].ReadOnly = true;
            }

            AddAllCheckBox();

            // Check boxes are stacked by checkIndex rather than by j, so lines without MidSection
            // records leave no gap.
            for (int j = 0; j < surveyLines.Count; j++)
            {
                List<DataStruct.iFlowInfo> flowInfoList = surveyLines[j].iFlowRecordList.Where(m => (m.FlowMode == "MidSection")).ToList();
                // The flag is added before the MidSection test so checklist keeps one entry per
                // survey line.
                checklist.Add(false);
                if (flowInfoList.Count > 0)
                {
                    ckBox = new CheckBox();
                    // Checked is set before the handler is attached below, so creating the box
                    // raises no CheckedChanged event.
                    ckBox.Checked = surveyLines[j].IsSelect;
                    ckBoxList.Add(ckBox);
                    ckBox.Name = "" + surveyLines[j].FileName.ToString();
                    // The X offset is the left edge of column 1 plus half of column 0's 70-pixel
                    // width minus 40, which is 5 pixels left of column 1. The Y offset is the top
                    // of cell (1,2) plus 38 plus 23 per box, so the third box (checkIndex 2) is 84
                    // pixels below that cell.
                    rowRect = dataGridView1.GetCellDisplayRectangle(1, 2, true);
                    ckBox.Size = new Size(13, 13);
                    ckBox.Location = new Point(rowRect.Location.X + dataGridView1.Columns[0].Width / 2 - 40, rowRect.Location.Y + 38 + checkIndex * 23);
                    ckBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
                    dataGridView1.Controls.Add(ckBox);
                    // Replaces the false added above with the line's stored selection.
                    checklist[checklist.Count - 1] = surveyLines[j].IsSelect;
                    dataGridView1.Refresh();
                    checkIndex++;
                }
            }

            // Each removal shortens the grid, so the three calls take the same original rows. With
            // N rows, index N-3 goes first, then index N-3 of the N-1 remaining (originally N-2),
            // then index N-3 of the N-2 remaining (originally N-1).
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);

            // Runs after the trailing rows are removed, so it sees only the remaining rows.
            this.DataGrid_Average(dataGridView1);

            int rowHeight = dataGridView1.Rows[0].Height;
            // Buttons are centred at one fifth to four fifths of the window width and placed two
            // row heights below the last row. For example, a width of 1000 puts their left edges
            // at 150, 350, 550 and 750.
            btnExportToExcel.Location = new Point(this.Width / 5 - btnExportToExcel.Width / 2, rowHeight * (dataGridView1.Rows.Count + 2));
            btnExportToPDF.Location = new Point(this.Width * 2 / 5 - btnExportToPDF.Width / 2, rowHeight * (dataGridView1.Rows.Count + 2));
            btnFlowResult.Location = new Point(this.Width * 3 / 5 - btnFlowResult.Width / 2, rowHeight * (dataGridView1.Rows.Count + 2));
            btnClose.Location = new Point(this.Width * 4 / 5 - btnClose.Width / 2, rowHeight * (dataGridView1.Rows.Count + 2));

            btnClose.Visible = false;
            btnExportToExcel.Visible = false;
            btnExportToPDF.Visible = false;
            btnFlowResult.Visible = false;

            // The window only grows here; it is never shrunk to fit a shorter grid.
            if (dataGridView1.Height >= this.Size.Height)
            {
                this.Height = dataGridView1.Height + 10;
            }

            // No CheckedChanged event fired while the boxes were created, so the unchecked lines
            // are applied to the table here with the same call the handler uses.
            foreach (CheckBox item in ckBoxList)
            {
                if (!item.Checked)
                {
                    this.UpdateTableInfos(item);
                }
            }

            this.UpdateSelectLinesNum();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The direct cast throws if sender is not a CheckBox; the null test below only covers
            // a null sender.
            CheckBox cb = (CheckBox)sender;
            if (cb != null)
            {
                // Table figures are updated before the line's selection state is changed, and the
                // selected-line count is recomputed last, after both.
                this.UpdateTableInfos(cb);
                this.UpdateLineSelectStatus(cb);

                this.UpdateSelectLinesNum();
            }
        }
    }
}
