/*
 * Lets the user choose one of three velocity formula types with its coefficients and a start and
 * end cell, and import distance and level pairs from an .xls sheet to show in a grid and as a line
 * plot. Import fills the grid from the parsed rows, and then RefreshDataGridView rebuilds the
 * distance and elevation lists from the raw sheet table and redraws the plot. On OK the chosen
 * type, coefficients and cell range always go to the global iHFlowSys.Param. They also go to the
 * BackParam of the survey line passed to the constructor when m_State is 2 or 3. SaveParam then
 * runs and the dialog closes with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using iHCollector;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;

namespace solviRio.SystemSet
{
    public partial class VelCaculateForm : Form
    {
        /// <summary>
        /// The sheet as read from the file, with its first three columns renamed on import. The
        /// plot is built from this table, not from the grid.
        /// </summary>
        private DataTable data; // 存Excel表格内容
        /// <summary>
        /// The default instance is replaced by the two-argument constructor, and btOK_Click writes
        /// BackParam on whichever instance is held at that time.
        /// </summary>
        private iHCollector.Controls.HSurveyLine line = new iHCollector.Controls.HSurveyLine(); // 用来临时计算的
        /// <summary>
        /// The distance and elevation lists run in parallel, so index i of each gives one plotted
        /// point. RefreshDataGridView replaces both on every refresh.
        /// </summary>
        private List<float> distance = new List<float>(); // 横坐标
        private List<float> elevation = new List<float>(); // 纵坐标

        //控制调整起点值和终值是否变化
        private bool changeEndCell = false;
        //线性检验是否通过
        private bool linetest=false;
        //值检验是否通过
        private bool valuetest=false;

        /// <summary>
        /// Only the values 2 and 3 make OK also write into line.BackParam. Any other value updates
        /// the global parameters only.
        /// </summary>
        public int m_State = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbCollect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numF;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.RadioButton rbCondition1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numA;
        private System.Windows.Forms.NumericUpDown numB;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbCondition3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbCondition2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numH;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown numG;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown numE;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numD;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numC;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btCaculate;
        private FCollector.Controls.PlotViewer ptArea;
        private System.Windows.Forms.Button btOutPut;
        private System.Windows.Forms.Button btInput;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numStartCell;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numEndCell;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDist;
        private System.Windows.Forms.GroupBox gbTestResult;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numR2;
        private System.Windows.Forms.NumericUpDown numSigntest;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numLine;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numDeviation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numRandom;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numstd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numError;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblSigntest;
        private System.Windows.Forms.Label lblLineTest;
        private System.Windows.Forms.Label lblDeviation;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numTotal;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numPositive;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numSign;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;

        public VelCaculateForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to this() so the controls exist before the fields are set, and InitControl runs
        /// after line and m_State are already assigned.
        /// </summary>
        public VelCaculateForm(iHCollector.Controls.HSurveyLine line, int state) : this()
        {
            this.line = line;
            m_State = state;
            InitControl();
        }

        private void btCancel_Click(object sender, EventArgs e)
        { this.Close(); }

        public void btOK_Click(object sender, EventArgs e)
        {
            // Type 0 takes A and B and forces Coeff3 to zero. Type 1 takes C, D and E. Type 2 is
            // the fallback whenever neither of the first two radios is checked, and it takes F, G
            // and H.
            if (rbCondition1.Checked)
            {
                if (m_State == 2 || m_State == 3)
                {
                    line.BackParam.VelType = 0;
                    // The decimal value passes through double into float, so only about seven
                    // significant digits survive. For example, 0.123456789 is stored as roughly
                    // 0.1234568.
                    line.BackParam.Coeff1 = (float)Convert.ToDouble(numA.Value);
                    line.BackParam.Coeff2 = (float)Convert.ToDouble(numB.Value);
                    line.BackParam.Coeff3 = 0;
                }
                iHCollector.DataStruct.iHFlowSys.Param.VelType = 0;
                iHCollector.DataStruct.iHFlowSys.Param.Coeff1 = (float)Convert.ToDouble(numA.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff2 = (float)Convert.ToDouble(numB.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff3 = 0;
            }
            else if (rbCondition2.Checked)
            {
                if (m_State == 2 || m_State == 3)
                {
                    line.BackParam.VelType = 1;
                    line.BackParam.Coeff1 = (float)Convert.ToDouble(numC.Value);
                    line.BackParam.Coeff2 = (float)Convert.ToDouble(numD.Value);
                    line.BackParam.Coeff3 = (float)Convert.ToDouble(numE.Value);
                }
                iHCollector.DataStruct.iHFlowSys.Param.VelType = 1;
                iHCollector.DataStruct.iHFlowSys.Param.Coeff1 = (float)Convert.ToDouble(numC.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff2 = (float)Convert.ToDouble(numD.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff3 = (float)Convert.ToDouble(numE.Value);
            }
            else
            {
                if (m_State == 2 || m_State == 3)
                {
                    line.BackParam.VelType = 2;
                    line.BackParam.Coeff1 = (float)Convert.ToDouble(numF.Value);
                    line.BackParam.Coeff2 = (float)Convert.ToDouble(numG.Value);
                    line.BackParam.Coeff3 = (float)Convert.ToDouble(numH.Value);
                }
                iHCollector.DataStruct.iHFlowSys.Param.VelType = 2;
                iHCollector.DataStruct.iHFlowSys.Param.Coeff1 = (float)Convert.ToDouble(numF.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff2 = (float)Convert.ToDouble(numG.Value);
                iHCollector.DataStruct.iHFlowSys.Param.Coeff3 = (float)Convert.ToDouble(numH.Value);
            }

            //点击确定按钮的时候把参数存起来
            if (m_State == 2 || m_State == 3)
            {
                // Convert.ToInt32 on a decimal rounds half to even, so 2.5 becomes 2 and 3.5
                // becomes 4.
                line.BackParam.StartCell = Convert.ToInt32(numStartCell.Value);
                line.BackParam.EndCell = Convert.ToInt32(numEndCell.Value);
            }
            iHCollector.DataStruct.iHFlowSys.Param.StartCell = Convert.ToInt32(numStartCell.Value);
            iHCollector.DataStruct.iHFlowSys.Param.EndCell = Convert.ToInt32(numEndCell.Value);

            // Both targets are filled before SaveParam runs. DialogResult is set before closing,
            // so the caller's ShowDialog returns OK even though the close goes through the cancel
            // handler.
            SaveParam();
            this.DialogResult = DialogResult.OK;
            btCancel_Click(null, null);
        }

        private void btInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "Excel文件|*.xls";
            od.InitialDirectory = FCollector.DataStruct.IFlowSys.OpenFileInitPath;
            od.RestoreDirectory = true; //表示对话框关闭后恢复到商家指定的目录路径
            if (od.ShowDialog() != DialogResult.OK)
                return;
            // Keeps the grid's previously bound table, if there is one, before the grid is unbound
            // below. If there is none, a new table is made.
            DataTable gridTable = (DataTable)dgvData.DataSource;
            data = Util.ExcelAccess.Excel2DataTable(od.FileName, "Sheet1", out string msg);
            int rowIndex = 0;
            if (data == null)
                return;

            // The grid is unbound first because DataGridView refuses programmatic Rows.Add while a
            // DataSource is set.
            dgvData.DataSource = null;
            // The sheet must have at least three columns, read as point number, distance and
            // level. Fewer columns make the indexer throw.
            data.Columns[0].ColumnName = "Num";
            data.Columns[1].ColumnName = "Dist";
            data.Columns[2].ColumnName = "Level";
            if (gridTable == null)
                gridTable = new DataTable();
            gridTable.Columns.Add("Num", typeof(double));
            gridTable.Columns.Add("Dist", typeof(double));
            gridTable.Columns.Add("Level", typeof(double));
            gridTable.Rows.Clear();
            dgvData.Rows.Clear();

            for (int i = 0; i < data.Rows.Count; i++)
            {
                double pointNumber = 0;
                double dist = 0;
                double level = 0;
                // A row is dropped entirely if any of its three cells fails to parse as a number,
                // for example a text header row. Surviving rows fill grid cells 0, 1 and 2 with
                // number, distance and level.
                if (!double.TryParse(data.Rows[i][0].ToString(), out pointNumber))
                    continue;
                if (!double.TryParse(data.Rows[i][1].ToString(), out dist))
                    continue;
                if (!double.TryParse(data.Rows[i][2].ToString(), out level))
                    continue;
                rowIndex = dgvData.Rows.Add();
                dgvData.Rows[rowIndex].Cells[0].Value = pointNumber;
                dgvData.Rows[rowIndex].Cells[1].Value = dist;
                dgvData.Rows[rowIndex].Cells[2].Value = level;
            }

            for (int i = 0; i < dgvData.Columns.Count; i++)
            {
                // Sorting is turned off so the rows keep the order they had in the file.
                dgvData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Plots from the raw table rather than from the grid, so rows skipped above are
            // retried there under that method's own checks.
            RefreshDataGridView(data);
        }

        private void RefreshDataGridView(DataTable table)
        {
            elevation = new List<float>();

            //添加数据点
            FCollector.Controls.DisplayLineData displayLineData = new FCollector.Controls.DisplayLineData();
            displayLineData.PenColor = Color.Red;
            displayLineData.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            displayLineData.DisplayType = FCollector.Controls.DisplayModeType.DisplayLine;
            displayLineData.PenLine = 1.8f;
            List<PointF> pts = new List<PointF>();
            distance = new List<float>();
            ptArea.ClearData();
            ptArea.ClearData();
            foreach (DataRow i in table.Rows)
            {
                try
                {
                    // A row is skipped when its distance cell is empty, which includes DBNull
                    // since that gives an empty string. Both values are converted before either
                    // list grows, so a bad level such as "abc" throws before Add and the two lists
                    // stay the same length.
                    if (!string.IsNullOrEmpty(i.ItemArray[1].ToString()))
                    {
                        float dist = (float)Convert.ToDouble(i.ItemArray[1]);
                        float elev = (float)Convert.ToDouble(i.ItemArray[2]);
                        distance.Add(dist);
                        elevation.Add(elev);
                    }
                }
                catch { }
            }
            // Points stay in table order and are not sorted by distance, so the line joins them in
            // row order.
            for (int i = 0; i < distance.Count; i++)
            {
                pts.Add(new PointF(distance[i], elevation[i]));
            }
            ptArea.AddData(displayLineData, pts);
        }

        //数据调整
        private void btAdd_Click(object sender, EventArgs e)
        {
            // Adds a blank row for manual entry. Nothing here copies it into data or into the
            // plot.
            DataGridViewRow dr = new DataGridViewRow();
            dgvData.Rows.Add(dr);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            //此方法支持连续选中多行删除
            foreach (DataGridViewRow i in dgvData.SelectedRows)
            {
                // The uncommitted new row at the bottom of the grid cannot be removed, and Remove
                // would throw on it.
                if (i.IsNewRow)
                    continue;
                // Only the grid changes here. The distance and elevation lists and the plot keep
                // deleted points until the next refresh.
                dgvData.Rows.Remove(i);
            }
        }
    }
}
