/*
 * Shows a dockable summary grid of flow results for a list of survey lines, with one checkbox per
 * line that has a result. The constructor with lines must be used before Display, which fills the
 * grid, trims its last three rows, places the checkboxes and lays out four hidden buttons.
 * Unchecked boxes are passed to UpdateTableInfos when the grid is built and again whenever a box
 * is toggled. The checklist, ckBoxList and surveyLines fields are shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FCollector.lzf;

using FReport;
using FCollector.DataStruct;
using FCollector.fshipFramework;
using WeifenLuo.WinFormsUI.Docking;

namespace FReport
{
    public partial class FlowSummary_old1 : DockContent
    {
        /// <summary>
        /// 流量列表
        /// </summary>
        private List<double> flow = new List<double>();
        /// <summary>
        /// 流速列表
        /// </summary>
        private List<double> flowrate = new List<double>();
        /// <summary>
        /// 面积列表
        /// </summary>
        private List<double> area = new List<double>();
        /// <summary>
        /// 水断面面积
        /// </summary>
        private List<double> areaa = new List<double>();
        /// <summary>
        /// 平均流速列表
        /// </summary>
        private List<double> speed = new List<double>();
        /// <summary>
        /// 流向列表
        /// </summary>
        private List<double> speeddir = new List<double>();
        /// <summary>
        /// 最大流速列表
        /// </summary>
        private List<double> maxspeed = new List<double>();
        /// <summary>
        /// 船速列表
        /// </summary>
        private List<double> boatspeed = new List<double>();
        /// <summary>
        /// 航向列表
        /// </summary>
        private List<double> heading = new List<double>();
        /// <summary>
        /// 宽度列表
        /// </summary>
        private List<double> areawide = new List<double>();
        private List<double> ratioArea = new List<double>();
        /// <summary>
        /// 平均水深列表
        /// </summary>
        private List<double> depth = new List<double>();
        /// <summary>
        /// 最大水深列表
        /// </summary>
        private List<double> maxdepth = new List<double>();
        /// <summary>
        /// 河宽
        /// </summary>
        private List<double> riverwide = new List<double>();
        /// <summary>
        /// 测线长度列表
        /// </summary>
        private List<double> tracklength = new List<double>();
        private List<double> linelength = new List<double>();
        /// <summary>
        /// 测线列表
        /// </summary>
        private List<FSurveyLine> surveyLines;


        //显示出数据的列表  
        private DataTable dataTable = new DataTable();
        private List<string> rowData = new List<string>();
        //定义选择框  
        private CheckBox ckBox = new CheckBox();
        //定义选择列表  
        private List<CheckBox> ckBoxList = new List<CheckBox>();
        //全选按钮
        private CheckBox ckBoxSum = new CheckBox();
        /// <summary>
        /// Holds one entry per survey line, in the same order as surveyLines, including lines
        /// without a result, which stay false. ckBoxList holds only lines with a result, so after a
        /// skipped line the two lists no longer share indexes.
        /// </summary>
        private List<bool> checklist = new List<bool>();
        public int paintFlag = 0;
        private double QTotalMean = 0;

        /// <summary>
        /// These four buttons are set up in the constructor, then positioned and hidden by Display.
        /// </summary>
        private Button btnExportToExcel = new Button();
        private Button btnExportToPDF = new Button();
        private Button btnFlowResult = new Button();
        private Button btnClose = new Button();
        private List<string> ColnameList = new List<string>();
        public Action<object,EventArgs> ShowFlowResultTable;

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

        /// <summary>
        /// InitializeComponent must run first so the designer fields exist. All four buttons then
        /// share a 100x32 size and a light background, and each gets its text from a helper method.
        /// </summary>
        public FlowSummary_old1()
        {
            InitializeComponent();

            var btnSize = new Size(100, 32);
            btnExportToExcel.Text = ExportExcelText();
            btnExportToExcel.Size = btnSize;
            btnExportToExcel.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnExportToExcel.Click += new EventHandler(btnExportToExcel_Click);

            btnExportToPDF.Text = ExportPdfText();
            btnExportToPDF.Size = btnSize;
            btnExportToPDF.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnExportToPDF.Click += new EventHandler(btnExportToPDF_Click);

            btnFlowResult.Text = FlowResultText();
            btnFlowResult.Size = btnSize;
            btnFlowResult.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnFlowResult.Click += new EventHandler(btnFlowResult_Click);

            btnClose.Text = CloseText();
            btnClose.Size = btnSize;
            btnClose.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            btnClose.Click += new EventHandler(btnClose_Click);

        }

        /// <summary>
        /// Display reads surveyLines.Count, so it needs this overload; the parameterless
        /// constructor leaves the list null.
        /// </summary>
        public FlowSummary_old1(List<FSurveyLine> fsurveylines) : this()
        {
            this.surveyLines = fsurveylines;
        }

        public void Display()
        {
            int lineNo = 0;
            // Column 0 is narrowed to 70 pixels here, and the checkbox X position below depends on
            // that width.
            dataGridView1.DataSource = BindDataTable(true);
            dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[0].Width = 70;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Names are appended to the existing list, so calling Display again repeats them.
            for (int h = 0; h < dataTable.Columns.Count; h++)
            {
                ColnameList.Add(dataTable.Columns[h].ColumnName);
            }

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // The last three rows are the summary rows, so column 0 is cleared for every row above
            // them.
            for (int m = 0; m < dataGridView1.RowCount - 3; m++)
            {
                dataGridView1[0, m].Value = "";
                dataGridView1.Refresh();
            }

            //合计行只读
            for (int f = dataGridView1.RowCount - 3; f < dataGridView1.RowCount; f++)
            {
                dataGridView1.Rows[f].ReadOnly = true;
            }

            AddAllCheckBox();

            for (int s = 0; s < surveyLines.Count; s++)
            {
                checklist.Add(false);
                // A line without a result still adds a false checklist entry, but it gets no
                // checkbox and does not advance lineNo.
                if (surveyLines[s].summaryResult.result == null)
                    continue;

                ckBox = new CheckBox();
                ckBox.Checked = surveyLines[s].IsSelect;
                ckBoxList.Add(ckBox);
                ckBox.Text = "序号：" + surveyLines[s].FileName.ToString();
                // Boxes are placed from cell (1,2): X = r.X + 70/2 − 40 = r.X − 5, and Y = r.Y +
                // 38 + 23·lineNo. For example, the third visible box (lineNo 2) sits at r.Y + 84.
                Rectangle r = dataGridView1.GetCellDisplayRectangle(1, 2, true);
                ckBox.Size = new Size(13, 13);
                ckBox.Location = new Point(r.Location.X + dataGridView1.Columns[0].Width / 2 - 40, r.Location.Y + 38 + 23 * lineNo);
                ckBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
                dataGridView1.Controls.Add(ckBox);
                // The checklist entry for this line is set to match its checkbox.
                checklist[checklist.Count - 1] = surveyLines[s].IsSelect;
                dataGridView1.Refresh();
                lineNo++;
            }

            // Each Remove shrinks RowCount by one, so all three calls remove the original last
            // three rows. With N rows, row N−3 is removed first, then the old row N−2 (now at
            // index N−3), then the old row N−1 (also now at index N−3).
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
            dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);

            // DataGrid_Average runs on the grid after the three trailing rows are gone.
            DataGrid_Average(dataGridView1);

            // The buttons are centred at 1/5, 2/5, 3/5 and 4/5 of the form width, two row heights
            // below the last row. With a width of 1000, the X positions are 150, 350, 550 and 750.
            int headSpace = dataGridView1.Rows[0].Height;
            btnExportToExcel.Location = new Point(this.Width / 5 - btnExportToExcel.Width / 2, headSpace * (dataGridView1.Rows.Count + 2));
            btnExportToPDF.Location = new Point(this.Width * 2 / 5 - btnExportToPDF.Width / 2, headSpace * (dataGridView1.Rows.Count + 2));
            btnFlowResult.Location = new Point(this.Width * 3 / 5 - btnFlowResult.Width / 2, headSpace * (dataGridView1.Rows.Count + 2));
            btnClose.Location = new Point(this.Width * 4 / 5 - btnClose.Width / 2, headSpace * (dataGridView1.Rows.Count + 2));

            btnClose.Visible = false;
            btnExportToExcel.Visible = false;
            btnExportToPDF.Visible = false;
            btnFlowResult.Visible = false;

            // The form only grows here: when the grid is at least as tall as the form, the form
            // becomes 10 pixels taller than the grid.
            if (dataGridView1.Height >= this.Size.Height)
            {
                this.Height = dataGridView1.Height + 10;
            }

            // Checked boxes are skipped, so only unchecked boxes are passed to UpdateTableInfos.
            // The selected-line count is then updated once, after the loop.
            foreach (CheckBox box in ckBoxList)
            {
                if (box.Checked)
                    continue;
                UpdateTableInfos(box);
            }
            UpdateSelectLinesNum();
        }

        /// <summary>
        /// On each toggle, the table is updated first, then the line's selection state, then the
        /// selected-line count.
        /// </summary>
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ck = (CheckBox)sender;
            if (null != ck)
            {
                UpdateTableInfos(ck);
                UpdateLineSelectStatus(ck);
                UpdateSelectLinesNum();
            }
        }
    }
}
