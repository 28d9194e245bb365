/*
 * Shows a table of extraction results inside a BaseWindow. When built with a manager, the grid is
 * bound to a DataTable of 39 string columns (index 0 to 38) and given 30 blank rows. It then
 * subscribes to the manager's OnDataOutPutChange event. The handler can run on any thread, so it
 * passes each result to UpdateTableInfo on the UI thread. ColumnRefresh resets the row count and,
 * once a manager is set, hands off to DataDisplay.
 */
using System.Windows.Forms;
using FCollector.Controls;
using FCollector;
using iPCollector.DataStruct;
using iPCollector.Functions;
using System.Data;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesTable : BaseWindow
    { 
        /// <summary>
        /// Runs only the designer setup, so no DataTable is bound and bratezaManager stays null.
        /// </summary>
        public TimeSeriesTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so dataGridView1 exists before
        /// DataGridViewInit uses it.
        /// </summary>
        public TimeSeriesTable(brateZaManager manager) : this()
        {
            // The manager is stored before DataGridViewInit so that its ColumnRefresh(30) call
            // passes the null check and reaches DataDisplay.
            bratezaManager = manager;
            DataGridViewInit();
            bratezaManager.OnDataOutPutChange += projectMangerTable_OnCurLineChange;
        }

        /// <summary>
        /// 数据输出变化: shows the extraction results; called from any thread.
        /// </summary>
        public void projectMangerTable_OnCurLineChange(DataOutPut data)
        {
            // A result with null resultData is swapped for new DataOutPut(true), so
            // UpdateTableInfo never gets null result data.
            if (data.resultData == null)
            {
                data = new DataOutPut(true);
            }
            // Invoke runs UpdateTableInfo on the UI thread and blocks the calling thread until it
            // returns.
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => UpdateTableInfo(data)));
            }
            else
            {
                UpdateTableInfo(data);
            }
        }

        /// <summary>
        /// Gives the grid exactly rowCount empty rows and shows the columns the menu has checked.
        /// </summary>
        void ColumnRefresh(int rowCount)
        {
            // The cast gives null when nothing is bound or the source is not a DataTable, and then
            // the method does nothing.
            DataTable dt = dataGridView1.DataSource as DataTable;
            if (dt == null)
            {
                return;
            }
            // A grid bound before it had a binding context (Mono) has made no columns yet: bind it again.
            if (dataGridView1.Columns.Count == 0)
            {
                dataGridView1.DataSource = null;
                dataGridView1.DataSource = dt;
            }
            // Rows are cleared before adding, so the table ends with exactly rowCount rows
            // whatever it held before. For example, 12 old rows with rowCount 30 gives 30 rows. A
            // rowCount of zero or less leaves it empty.
            dt.Rows.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                // The added rows have no values set, so every cell starts as DBNull.
                dt.Rows.Add(dt.NewRow());
            }
            // DataDisplay is skipped when there is no manager.
            if (bratezaManager != null)
            {
                DataDisplay();
            }
        }

        brateZaManager bratezaManager;
        HistoryDirectory historyDirectory;
        
        public MethodInvoker ChangeMenuView;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiGroupId;
        private ToolStripMenuItem tsmiTime;
        private ToolStripMenuItem tsmiWaterVel0;
        private ToolStripMenuItem tsmiVelX0;
        private ToolStripMenuItem tsmiVelY0;
        private ToolStripMenuItem tsmiVel0;
        private ToolStripMenuItem tsmiDir0;
        private ToolStripMenuItem tsmiWaterVel0_2;
        private ToolStripMenuItem tsmiVelX0_2;
        private ToolStripMenuItem tsmiVelY0_2;
        private ToolStripMenuItem tsmiVel0_2;
        private ToolStripMenuItem tsmiDir0_2;
        private ToolStripMenuItem tsmiWaterVel0_4;
        private ToolStripMenuItem tsmiVelX0_4;
        private ToolStripMenuItem tsmiVelY0_4;
        private ToolStripMenuItem tsmiVel0_4;
        private ToolStripMenuItem tsmiDir0_4;
        private ToolStripMenuItem tsmiWaterVel0_6;
        private ToolStripMenuItem tsmiVelX0_6;
        private ToolStripMenuItem tsmiVelY0_6;
        private ToolStripMenuItem tsmiVel0_6;
        private ToolStripMenuItem tsmiDir0_6;
        private ToolStripMenuItem tsmiWaterVel0_8;
        private ToolStripMenuItem tsmiVelX0_8;
        private ToolStripMenuItem tsmiVelY0_8;
        private ToolStripMenuItem tsmiVel0_8;
        private ToolStripMenuItem tsmiDir0_8;
        private ToolStripMenuItem tsmiWaterVel;
        private ToolStripMenuItem tsmiVelX;
        private ToolStripMenuItem tsmiVelY;
        private ToolStripMenuItem tsmiVel;
        private ToolStripMenuItem tsmiDir;
        private ToolStripMenuItem tsmiPingAvgWaterVel;
        private ToolStripMenuItem tsmiPingAvgVelX;
        private ToolStripMenuItem tsmiPingAvgVelY;
        private ToolStripMenuItem tsmiPingAvgVel;
        private ToolStripMenuItem tsmiPingAvgDir;
        private ToolStripMenuItem tsmiWaterDepth;
        private ToolStripMenuItem tsmiLatitude;
        private ToolStripMenuItem tsmiLongitude;
        private ToolStripMenuItem tsmiShipVel;
        private ToolStripMenuItem tsmiAvgShipVel;
        private ToolStripMenuItem tsmiAvgShipDir;
        private ToolStripMenuItem tsmiWaterVel0_5;
        private ToolStripMenuItem tsmiVelX0_5;
        private ToolStripMenuItem tsmiVelY0_5;
        private ToolStripMenuItem tsmiVel0_5;
        private ToolStripMenuItem tsmiDir0_5;
        public DataGridView dataGridView1;

        void DataGridViewInit()
        {
            // Clearing the designer's columns leaves only the columns generated from the DataTable
            // below.
            dataGridView1.Columns.Clear();
            // Columns.Add with only a name creates string columns, so every cell holds text.
            DataTable dt = new DataTable(); 
            dt.Columns.Add("编号");//0
            dt.Columns.Add("时间");//1
            // Columns 2 to 6 form one group of five (water velocity, X, Y, speed and direction).
            // Each later group repeats the five with a 0.2, 0.4, 0.5, 0.6 or 0.8 suffix, followed
            // by the ping-average group at 32 to 36.
            dt.Columns.Add("Water-Vel");//2
            dt.Columns.Add("X-Vel");//3
            dt.Columns.Add("Y-Vel");//4
            dt.Columns.Add("Vel");//5
            dt.Columns.Add("Dir");//6
            dt.Columns.Add("Water-Vel-0.2");//7
            dt.Columns.Add("X-Vel-0.2");//8
            dt.Columns.Add("Y-Vel-0.2");//9
            dt.Columns.Add("Vel-0.2");//10
            dt.Columns.Add("Dir-0.2");//11
            dt.Columns.Add("Water-Vel-0.4");//12
            dt.Columns.Add("X-Vel-0.4");//13
            dt.Columns.Add("Y-Vel-0.4");//14
            dt.Columns.Add("Vel-0.4");//15
            dt.Columns.Add("Dir-0.4");//16
            dt.Columns.Add("Water-Vel-0.5");//17
            dt.Columns.Add("X-Vel-0.5");//18
            dt.Columns.Add("Y-Vel-0.5");//19
            dt.Columns.Add("Vel-0.5");//20
            dt.Columns.Add("Dir-0.5");//21
            dt.Columns.Add("Water-Vel-0.6");//22
            dt.Columns.Add("X-Vel-0.6");//23
            dt.Columns.Add("Y-Vel-0.6");//24
            dt.Columns.Add("Vel-0.6");//25
            dt.Columns.Add("Dir-0.6");//26
            dt.Columns.Add("Water-Vel-0.8");//27
            dt.Columns.Add("X-Vel-0.8");//28
            dt.Columns.Add("Y-Vel-0.8");//29
            dt.Columns.Add("Vel-0.8");//30
            dt.Columns.Add("Dir-0.8");//31
            dt.Columns.Add("Ping-AvgWater-Vel");//32
            dt.Columns.Add("Ping-AvgX-Vel");//33
            dt.Columns.Add("Ping-AvgY-Vel");//34
            dt.Columns.Add("Ping-AvgVel");//35
            dt.Columns.Add("Ping-AvgDir");//36
            dt.Columns.Add("Depth(m)");//37
            dt.Columns.Add("Latitude");//38
            // Binding makes the grid generate one column per DataTable column. The loop below
            // needs those columns to exist.
            dataGridView1.DataSource = dt;
              
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // With sorting turned off, a header click cannot reorder the rows, so they stay in
                // the order they were filled.
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dataGridView1.RowHeadersVisible = false;//去掉行头
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Starts the grid with 30 blank rows and, since the manager is already set, calls
            // DataDisplay.
            ColumnRefresh(30);
        }

    }
}
