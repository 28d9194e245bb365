namespace iPDataProcess.Controls
{
    /// <summary>
    /// 时间序列表
    /// </summary>
    public partial class TimeSeriesTable : FCollector.Controls.BaseWindow
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSeriesTable));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmsTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiGroupId = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelY = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelX = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVelY = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVelX = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLatitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLongitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgShipDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.cmsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.cmsTable;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            // 
            // cmsTable
            // 
            this.cmsTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGroupId,
            this.tsmiTime,
            this.tsmiWaterVel0,
            this.tsmiWaterVel0_2,
            this.tsmiWaterVel0_4,
            this.tsmiWaterVel0_5,
            this.tsmiWaterVel0_6,
            this.tsmiWaterVel0_8,
            this.tsmiWaterVel,
            this.tsmiPingAvgWaterVel,
            this.tsmiWaterDepth,
            this.tsmiLatitude,
            this.tsmiLongitude,
            this.tsmiShipVel,
            this.tsmiExport});
            this.cmsTable.Name = "cmsTable";
            resources.ApplyResources(this.cmsTable, "cmsTable");
            // 
            // tsmiGroupId
            // 
            this.tsmiGroupId.Checked = true;
            this.tsmiGroupId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGroupId.Name = "tsmiGroupId";
            resources.ApplyResources(this.tsmiGroupId, "tsmiGroupId");
            this.tsmiGroupId.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTime
            // 
            this.tsmiTime.Checked = true;
            this.tsmiTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTime.Name = "tsmiTime";
            resources.ApplyResources(this.tsmiTime, "tsmiTime");
            this.tsmiTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0
            // 
            this.tsmiWaterVel0.Checked = true;
            this.tsmiWaterVel0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0,
            this.tsmiVelX0,
            this.tsmiVel0,
            this.tsmiDir0});
            this.tsmiWaterVel0.Name = "tsmiWaterVel0";
            resources.ApplyResources(this.tsmiWaterVel0, "tsmiWaterVel0");
            this.tsmiWaterVel0.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0
            // 
            this.tsmiVelY0.Checked = true;
            this.tsmiVelY0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0.Name = "tsmiVelY0";
            resources.ApplyResources(this.tsmiVelY0, "tsmiVelY0");
            this.tsmiVelY0.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0
            // 
            this.tsmiVelX0.Checked = true;
            this.tsmiVelX0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0.Name = "tsmiVelX0";
            resources.ApplyResources(this.tsmiVelX0, "tsmiVelX0");
            this.tsmiVelX0.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0
            // 
            this.tsmiVel0.Checked = true;
            this.tsmiVel0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0.Name = "tsmiVel0";
            resources.ApplyResources(this.tsmiVel0, "tsmiVel0");
            this.tsmiVel0.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0
            // 
            this.tsmiDir0.Checked = true;
            this.tsmiDir0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0.Name = "tsmiDir0";
            resources.ApplyResources(this.tsmiDir0, "tsmiDir0");
            this.tsmiDir0.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0_2
            // 
            this.tsmiWaterVel0_2.Checked = true;
            this.tsmiWaterVel0_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0_2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0_2,
            this.tsmiVelX0_2,
            this.tsmiVel0_2,
            this.tsmiDir0_2});
            this.tsmiWaterVel0_2.Name = "tsmiWaterVel0_2";
            resources.ApplyResources(this.tsmiWaterVel0_2, "tsmiWaterVel0_2");
            this.tsmiWaterVel0_2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0_2
            // 
            this.tsmiVelY0_2.Checked = true;
            this.tsmiVelY0_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0_2.Name = "tsmiVelY0_2";
            resources.ApplyResources(this.tsmiVelY0_2, "tsmiVelY0_2");
            this.tsmiVelY0_2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0_2
            // 
            this.tsmiVelX0_2.Checked = true;
            this.tsmiVelX0_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0_2.Name = "tsmiVelX0_2";
            resources.ApplyResources(this.tsmiVelX0_2, "tsmiVelX0_2");
            this.tsmiVelX0_2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0_2
            // 
            this.tsmiVel0_2.Checked = true;
            this.tsmiVel0_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0_2.Name = "tsmiVel0_2";
            resources.ApplyResources(this.tsmiVel0_2, "tsmiVel0_2");
            this.tsmiVel0_2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0_2
            // 
            this.tsmiDir0_2.Checked = true;
            this.tsmiDir0_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0_2.Name = "tsmiDir0_2";
            resources.ApplyResources(this.tsmiDir0_2, "tsmiDir0_2");
            this.tsmiDir0_2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0_4
            // 
            this.tsmiWaterVel0_4.Checked = true;
            this.tsmiWaterVel0_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0_4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0_4,
            this.tsmiVelX0_4,
            this.tsmiVel0_4,
            this.tsmiDir0_4});
            this.tsmiWaterVel0_4.Name = "tsmiWaterVel0_4";
            resources.ApplyResources(this.tsmiWaterVel0_4, "tsmiWaterVel0_4");
            this.tsmiWaterVel0_4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0_4
            // 
            this.tsmiVelY0_4.Checked = true;
            this.tsmiVelY0_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0_4.Name = "tsmiVelY0_4";
            resources.ApplyResources(this.tsmiVelY0_4, "tsmiVelY0_4");
            this.tsmiVelY0_4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0_4
            // 
            this.tsmiVelX0_4.Checked = true;
            this.tsmiVelX0_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0_4.Name = "tsmiVelX0_4";
            resources.ApplyResources(this.tsmiVelX0_4, "tsmiVelX0_4");
            this.tsmiVelX0_4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0_4
            // 
            this.tsmiVel0_4.Checked = true;
            this.tsmiVel0_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0_4.Name = "tsmiVel0_4";
            resources.ApplyResources(this.tsmiVel0_4, "tsmiVel0_4");
            this.tsmiVel0_4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0_4
            // 
            this.tsmiDir0_4.Checked = true;
            this.tsmiDir0_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0_4.Name = "tsmiDir0_4";
            resources.ApplyResources(this.tsmiDir0_4, "tsmiDir0_4");
            this.tsmiDir0_4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0_5
            // 
            this.tsmiWaterVel0_5.Checked = true;
            this.tsmiWaterVel0_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0_5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0_5,
            this.tsmiVelX0_5,
            this.tsmiVel0_5,
            this.tsmiDir0_5});
            this.tsmiWaterVel0_5.Name = "tsmiWaterVel0_5";
            resources.ApplyResources(this.tsmiWaterVel0_5, "tsmiWaterVel0_5");
            this.tsmiWaterVel0_5.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0_5
            // 
            this.tsmiVelY0_5.Checked = true;
            this.tsmiVelY0_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0_5.Name = "tsmiVelY0_5";
            resources.ApplyResources(this.tsmiVelY0_5, "tsmiVelY0_5");
            this.tsmiVelY0_5.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0_5
            // 
            this.tsmiVelX0_5.Checked = true;
            this.tsmiVelX0_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0_5.Name = "tsmiVelX0_5";
            resources.ApplyResources(this.tsmiVelX0_5, "tsmiVelX0_5");
            this.tsmiVelX0_5.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0_5
            // 
            this.tsmiVel0_5.Checked = true;
            this.tsmiVel0_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0_5.Name = "tsmiVel0_5";
            resources.ApplyResources(this.tsmiVel0_5, "tsmiVel0_5");
            this.tsmiVel0_5.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0_5
            // 
            this.tsmiDir0_5.Checked = true;
            this.tsmiDir0_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0_5.Name = "tsmiDir0_5";
            resources.ApplyResources(this.tsmiDir0_5, "tsmiDir0_5");
            this.tsmiDir0_5.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0_6
            // 
            this.tsmiWaterVel0_6.Checked = true;
            this.tsmiWaterVel0_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0_6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0_6,
            this.tsmiVelX0_6,
            this.tsmiVel0_6,
            this.tsmiDir0_6});
            this.tsmiWaterVel0_6.Name = "tsmiWaterVel0_6";
            resources.ApplyResources(this.tsmiWaterVel0_6, "tsmiWaterVel0_6");
            this.tsmiWaterVel0_6.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0_6
            // 
            this.tsmiVelY0_6.Checked = true;
            this.tsmiVelY0_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0_6.Name = "tsmiVelY0_6";
            resources.ApplyResources(this.tsmiVelY0_6, "tsmiVelY0_6");
            this.tsmiVelY0_6.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0_6
            // 
            this.tsmiVelX0_6.Checked = true;
            this.tsmiVelX0_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0_6.Name = "tsmiVelX0_6";
            resources.ApplyResources(this.tsmiVelX0_6, "tsmiVelX0_6");
            this.tsmiVelX0_6.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0_6
            // 
            this.tsmiVel0_6.Checked = true;
            this.tsmiVel0_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0_6.Name = "tsmiVel0_6";
            resources.ApplyResources(this.tsmiVel0_6, "tsmiVel0_6");
            this.tsmiVel0_6.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0_6
            // 
            this.tsmiDir0_6.Checked = true;
            this.tsmiDir0_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0_6.Name = "tsmiDir0_6";
            resources.ApplyResources(this.tsmiDir0_6, "tsmiDir0_6");
            this.tsmiDir0_6.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel0_8
            // 
            this.tsmiWaterVel0_8.Checked = true;
            this.tsmiWaterVel0_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel0_8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY0_8,
            this.tsmiVelX0_8,
            this.tsmiVel0_8,
            this.tsmiDir0_8});
            this.tsmiWaterVel0_8.Name = "tsmiWaterVel0_8";
            resources.ApplyResources(this.tsmiWaterVel0_8, "tsmiWaterVel0_8");
            this.tsmiWaterVel0_8.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY0_8
            // 
            this.tsmiVelY0_8.Checked = true;
            this.tsmiVelY0_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY0_8.Name = "tsmiVelY0_8";
            resources.ApplyResources(this.tsmiVelY0_8, "tsmiVelY0_8");
            this.tsmiVelY0_8.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX0_8
            // 
            this.tsmiVelX0_8.Checked = true;
            this.tsmiVelX0_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX0_8.Name = "tsmiVelX0_8";
            resources.ApplyResources(this.tsmiVelX0_8, "tsmiVelX0_8");
            this.tsmiVelX0_8.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel0_8
            // 
            this.tsmiVel0_8.Checked = true;
            this.tsmiVel0_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel0_8.Name = "tsmiVel0_8";
            resources.ApplyResources(this.tsmiVel0_8, "tsmiVel0_8");
            this.tsmiVel0_8.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir0_8
            // 
            this.tsmiDir0_8.Checked = true;
            this.tsmiDir0_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir0_8.Name = "tsmiDir0_8";
            resources.ApplyResources(this.tsmiDir0_8, "tsmiDir0_8");
            this.tsmiDir0_8.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel
            // 
            this.tsmiWaterVel.Checked = true;
            this.tsmiWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelY,
            this.tsmiVelX,
            this.tsmiVel,
            this.tsmiDir});
            this.tsmiWaterVel.Name = "tsmiWaterVel";
            resources.ApplyResources(this.tsmiWaterVel, "tsmiWaterVel");
            this.tsmiWaterVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelY
            // 
            this.tsmiVelY.Checked = true;
            this.tsmiVelY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelY.Name = "tsmiVelY";
            resources.ApplyResources(this.tsmiVelY, "tsmiVelY");
            this.tsmiVelY.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelX
            // 
            this.tsmiVelX.Checked = true;
            this.tsmiVelX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelX.Name = "tsmiVelX";
            resources.ApplyResources(this.tsmiVelX, "tsmiVelX");
            this.tsmiVelX.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel
            // 
            this.tsmiVel.Checked = true;
            this.tsmiVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel.Name = "tsmiVel";
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDir
            // 
            this.tsmiDir.Checked = true;
            this.tsmiDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDir.Name = "tsmiDir";
            resources.ApplyResources(this.tsmiDir, "tsmiDir");
            this.tsmiDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingAvgWaterVel
            // 
            this.tsmiPingAvgWaterVel.Checked = true;
            this.tsmiPingAvgWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingAvgWaterVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPingAvgVelY,
            this.tsmiPingAvgVelX,
            this.tsmiPingAvgVel,
            this.tsmiPingAvgDir});
            this.tsmiPingAvgWaterVel.Name = "tsmiPingAvgWaterVel";
            resources.ApplyResources(this.tsmiPingAvgWaterVel, "tsmiPingAvgWaterVel");
            this.tsmiPingAvgWaterVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingAvgVelY
            // 
            this.tsmiPingAvgVelY.Checked = true;
            this.tsmiPingAvgVelY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingAvgVelY.Name = "tsmiPingAvgVelY";
            resources.ApplyResources(this.tsmiPingAvgVelY, "tsmiPingAvgVelY");
            this.tsmiPingAvgVelY.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingAvgVelX
            // 
            this.tsmiPingAvgVelX.Checked = true;
            this.tsmiPingAvgVelX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingAvgVelX.Name = "tsmiPingAvgVelX";
            resources.ApplyResources(this.tsmiPingAvgVelX, "tsmiPingAvgVelX");
            this.tsmiPingAvgVelX.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingAvgVel
            // 
            this.tsmiPingAvgVel.Checked = true;
            this.tsmiPingAvgVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingAvgVel.Name = "tsmiPingAvgVel";
            resources.ApplyResources(this.tsmiPingAvgVel, "tsmiPingAvgVel");
            this.tsmiPingAvgVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingAvgDir
            // 
            this.tsmiPingAvgDir.Checked = true;
            this.tsmiPingAvgDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingAvgDir.Name = "tsmiPingAvgDir";
            resources.ApplyResources(this.tsmiPingAvgDir, "tsmiPingAvgDir");
            this.tsmiPingAvgDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterDepth
            // 
            this.tsmiWaterDepth.Checked = true;
            this.tsmiWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterDepth.Name = "tsmiWaterDepth";
            resources.ApplyResources(this.tsmiWaterDepth, "tsmiWaterDepth");
            this.tsmiWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLatitude
            // 
            this.tsmiLatitude.Checked = true;
            this.tsmiLatitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLatitude.Name = "tsmiLatitude";
            resources.ApplyResources(this.tsmiLatitude, "tsmiLatitude");
            this.tsmiLatitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLongitude
            // 
            this.tsmiLongitude.Checked = true;
            this.tsmiLongitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLongitude.Name = "tsmiLongitude";
            resources.ApplyResources(this.tsmiLongitude, "tsmiLongitude");
            this.tsmiLongitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiShipVel
            // 
            this.tsmiShipVel.Checked = true;
            this.tsmiShipVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShipVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAvgShipVel,
            this.tsmiAvgShipDir});
            this.tsmiShipVel.Name = "tsmiShipVel";
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAvgShipVel
            // 
            this.tsmiAvgShipVel.Checked = true;
            this.tsmiAvgShipVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAvgShipVel.Name = "tsmiAvgShipVel";
            resources.ApplyResources(this.tsmiAvgShipVel, "tsmiAvgShipVel");
            this.tsmiAvgShipVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAvgShipDir
            // 
            this.tsmiAvgShipDir.Checked = true;
            this.tsmiAvgShipDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAvgShipDir.Name = "tsmiAvgShipDir";
            resources.ApplyResources(this.tsmiAvgShipDir, "tsmiAvgShipDir");
            this.tsmiAvgShipDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // TimeSeriesTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.HideOnClose = true;
            this.Name = "TimeSeriesTable";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.TimeSeriesTable_DockStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
