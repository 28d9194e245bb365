namespace FVerticalVelocity
{
    partial class FVerticalSummary
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalSummary));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Ch = new System.Windows.Forms.DataGridViewImageColumn();
            this.Field = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Start = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.End = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Line = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Point = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PointSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mrr1 = new FVerticalVelocity.FVerticalSummary.DatagridviewCheckboxHeaderColumn();
            this.Margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VelUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OXMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Uw = new FVerticalVelocity.FVerticalSummary.DatagridviewCheckboxHeaderColumn();
            this.StartOX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndOX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OXStdM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartConductance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndConductance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConductanceStdM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PHStdM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartYL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndYL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.YLStdM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTrans = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTrans = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransStdM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegmentDepthF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegmentDepthT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepthTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaDepthMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaDepthMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartAngle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndAngle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartMag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndMag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartGnssLgt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndGnssLgt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartGnssLtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndGnssLtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartRcdElev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndRcdElev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AngleDif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanAngle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanMag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanOX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanConductance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanYL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanTrans = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanGnssLgt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanGnssLtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanGnssRcdElev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripButton_ExportExcel = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_ExportPdf = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_PrintPdf = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_Write = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_Reload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_Pptx = new System.Windows.Forms.ToolStripButton();
            this.button2 = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMenu_AllChart = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBox_Dispaly = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ch,
            this.Field,
            this.DateTime,
            this.Start,
            this.End,
            this.Line,
            this.Point,
            this.StartPoint,
            this.EndPoint,
            this.PointSN,
            this.Mrr1,
            this.Margin,
            this.VelUnit,
            this.OXMethod,
            this.Location,
            this.Uw,
            this.StartOX,
            this.EndOX,
            this.OXStdM,
            this.StartConductance,
            this.EndConductance,
            this.ConductanceStdM,
            this.StartPH,
            this.EndPH,
            this.PHStdM,
            this.StartYL,
            this.EndYL,
            this.YLStdM,
            this.StartTrans,
            this.EndTrans,
            this.TransStdM,
            this.SegmentDepthF,
            this.SegmentDepthT,
            this.DepthTotal,
            this.DeltaDepthMin,
            this.DeltaDepthMax,
            this.DeltaDepth,
            this.StartU,
            this.EndU,
            this.StartV,
            this.EndV,
            this.StartAngle,
            this.EndAngle,
            this.StartMag,
            this.EndMag,
            this.StartGnssLgt,
            this.EndGnssLgt,
            this.StartGnssLtt,
            this.EndGnssLtt,
            this.StartRcdElev,
            this.EndRcdElev,
            this.AngleDif,
            this.MeanU,
            this.MeanV,
            this.MeanAngle,
            this.MeanMag,
            this.MeanOX,
            this.MeanConductance,
            this.MeanPH,
            this.MeanYL,
            this.MeanTrans,
            this.MeanGnssLgt,
            this.MeanGnssLtt,
            this.MeanGnssRcdElev});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // Ch
            // 
            resources.ApplyResources(this.Ch, "Ch");
            this.Ch.Image = global::FVerticalVelocity.Properties.Resources.blank;
            this.Ch.Name = "Ch";
            this.Ch.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Ch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Ch.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Field
            // 
            resources.ApplyResources(this.Field, "Field");
            this.Field.Name = "Field";
            this.Field.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Field.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Field.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // DateTime
            // 
            resources.ApplyResources(this.DateTime, "DateTime");
            this.DateTime.Name = "DateTime";
            this.DateTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DateTime.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Start
            // 
            resources.ApplyResources(this.Start, "Start");
            this.Start.Name = "Start";
            this.Start.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Start.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Start.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // End
            // 
            resources.ApplyResources(this.End, "End");
            this.End.Name = "End";
            this.End.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.End.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.End.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Line
            // 
            resources.ApplyResources(this.Line, "Line");
            this.Line.Name = "Line";
            this.Line.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Line.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Line.CellTemplate.Style.BackColor = System.Drawing.Color.Aqua;
            // 
            // Point
            // 
            resources.ApplyResources(this.Point, "Point");
            this.Point.Name = "Point";
            this.Point.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Point.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Point.CellTemplate.Style.BackColor = System.Drawing.Color.Aqua;
            // 
            // StartPoint
            // 
            resources.ApplyResources(this.StartPoint, "StartPoint");
            this.StartPoint.Name = "StartPoint";
            this.StartPoint.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartPoint.CellTemplate.Style.BackColor = System.Drawing.Color.Aqua;
            // 
            // EndPoint
            // 
            resources.ApplyResources(this.EndPoint, "EndPoint");
            this.EndPoint.Name = "EndPoint";
            this.EndPoint.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndPoint.CellTemplate.Style.BackColor = System.Drawing.Color.Aqua;
            // 
            // PointSN
            // 
            resources.ApplyResources(this.PointSN, "PointSN");
            this.PointSN.Name = "PointSN";
            this.PointSN.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PointSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PointSN.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Mrr1
            // 
            resources.ApplyResources(this.Mrr1, "Mrr1");
            this.Mrr1.Name = "Mrr1";
            // 
            // Margin
            // 
            resources.ApplyResources(this.Margin, "Margin");
            this.Margin.Name = "Margin";
            this.Margin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Margin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Margin.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // VelUnit
            // 
            resources.ApplyResources(this.VelUnit, "VelUnit");
            this.VelUnit.Name = "VelUnit";
            this.VelUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.VelUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VelUnit.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // OXMethod
            // 
            resources.ApplyResources(this.OXMethod, "OXMethod");
            this.OXMethod.Name = "OXMethod";
            this.OXMethod.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OXMethod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OXMethod.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Location
            // 
            resources.ApplyResources(this.Location, "Location");
            this.Location.Name = "Location";
            this.Location.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Location.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Location.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // Uw
            // 
            resources.ApplyResources(this.Uw, "Uw");
            this.Uw.Name = "Uw";
            // 
            // StartOX
            // 
            resources.ApplyResources(this.StartOX, "StartOX");
            this.StartOX.Name = "StartOX";
            this.StartOX.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartOX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartOX.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // EndOX
            // 
            resources.ApplyResources(this.EndOX, "EndOX");
            this.EndOX.Name = "EndOX";
            this.EndOX.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndOX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndOX.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // OXStdM
            // 
            resources.ApplyResources(this.OXStdM, "OXStdM");
            this.OXStdM.Name = "OXStdM";
            this.OXStdM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OXStdM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartConductance
            // 
            resources.ApplyResources(this.StartConductance, "StartConductance");
            this.StartConductance.Name = "StartConductance";
            this.StartConductance.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartConductance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartConductance.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // EndConductance
            // 
            resources.ApplyResources(this.EndConductance, "EndConductance");
            this.EndConductance.Name = "EndConductance";
            this.EndConductance.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndConductance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndConductance.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // ConductanceStdM
            // 
            resources.ApplyResources(this.ConductanceStdM, "ConductanceStdM");
            this.ConductanceStdM.Name = "ConductanceStdM";
            this.ConductanceStdM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ConductanceStdM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartPH
            // 
            resources.ApplyResources(this.StartPH, "StartPH");
            this.StartPH.Name = "StartPH";
            this.StartPH.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartPH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartPH.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // EndPH
            // 
            resources.ApplyResources(this.EndPH, "EndPH");
            this.EndPH.Name = "EndPH";
            this.EndPH.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndPH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndPH.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // PHStdM
            // 
            resources.ApplyResources(this.PHStdM, "PHStdM");
            this.PHStdM.Name = "PHStdM";
            this.PHStdM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PHStdM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartYL
            // 
            resources.ApplyResources(this.StartYL, "StartYL");
            this.StartYL.Name = "StartYL";
            this.StartYL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartYL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartYL.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // EndYL
            // 
            resources.ApplyResources(this.EndYL, "EndYL");
            this.EndYL.Name = "EndYL";
            this.EndYL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndYL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndYL.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // YLStdM
            // 
            resources.ApplyResources(this.YLStdM, "YLStdM");
            this.YLStdM.Name = "YLStdM";
            this.YLStdM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.YLStdM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartTrans
            // 
            resources.ApplyResources(this.StartTrans, "StartTrans");
            this.StartTrans.Name = "StartTrans";
            this.StartTrans.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartTrans.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTrans.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // EndTrans
            // 
            resources.ApplyResources(this.EndTrans, "EndTrans");
            this.EndTrans.Name = "EndTrans";
            this.EndTrans.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndTrans.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndTrans.CellTemplate.Style.BackColor = System.Drawing.Color.Lime;
            // 
            // TransStdM
            // 
            resources.ApplyResources(this.TransStdM, "TransStdM");
            this.TransStdM.Name = "TransStdM";
            this.TransStdM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TransStdM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SegmentDepthF
            // 
            resources.ApplyResources(this.SegmentDepthF, "SegmentDepthF");
            this.SegmentDepthF.Name = "SegmentDepthF";
            this.SegmentDepthF.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SegmentDepthF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SegmentDepthF.CellTemplate.Style.BackColor = System.Drawing.Color.Gold;
            // 
            // SegmentDepthT
            // 
            resources.ApplyResources(this.SegmentDepthT, "SegmentDepthT");
            this.SegmentDepthT.Name = "SegmentDepthT";
            this.SegmentDepthT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SegmentDepthT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SegmentDepthT.CellTemplate.Style.BackColor = System.Drawing.Color.Gold;
            // 
            // DepthTotal
            // 
            resources.ApplyResources(this.DepthTotal, "DepthTotal");
            this.DepthTotal.Name = "DepthTotal";
            this.DepthTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DepthTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DepthTotal.CellTemplate.Style.BackColor = System.Drawing.Color.Gold;
            // 
            // DeltaDepthMin
            // 
            resources.ApplyResources(this.DeltaDepthMin, "DeltaDepthMin");
            this.DeltaDepthMin.Name = "DeltaDepthMin";
            this.DeltaDepthMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeltaDepthMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DeltaDepthMax
            // 
            resources.ApplyResources(this.DeltaDepthMax, "DeltaDepthMax");
            this.DeltaDepthMax.Name = "DeltaDepthMax";
            this.DeltaDepthMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeltaDepthMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DeltaDepth
            // 
            resources.ApplyResources(this.DeltaDepth, "DeltaDepth");
            this.DeltaDepth.Name = "DeltaDepth";
            this.DeltaDepth.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeltaDepth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartU
            // 
            resources.ApplyResources(this.StartU, "StartU");
            this.StartU.Name = "StartU";
            this.StartU.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndU
            // 
            resources.ApplyResources(this.EndU, "EndU");
            this.EndU.Name = "EndU";
            this.EndU.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartV
            // 
            resources.ApplyResources(this.StartV, "StartV");
            this.StartV.Name = "StartV";
            this.StartV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndV
            // 
            resources.ApplyResources(this.EndV, "EndV");
            this.EndV.Name = "EndV";
            this.EndV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartAngle
            // 
            resources.ApplyResources(this.StartAngle, "StartAngle");
            this.StartAngle.Name = "StartAngle";
            this.StartAngle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndAngle
            // 
            resources.ApplyResources(this.EndAngle, "EndAngle");
            this.EndAngle.Name = "EndAngle";
            this.EndAngle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartMag
            // 
            resources.ApplyResources(this.StartMag, "StartMag");
            this.StartMag.Name = "StartMag";
            this.StartMag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartMag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndMag
            // 
            resources.ApplyResources(this.EndMag, "EndMag");
            this.EndMag.Name = "EndMag";
            this.EndMag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndMag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartGnssLgt
            // 
            resources.ApplyResources(this.StartGnssLgt, "StartGnssLgt");
            this.StartGnssLgt.Name = "StartGnssLgt";
            this.StartGnssLgt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartGnssLgt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndGnssLgt
            // 
            resources.ApplyResources(this.EndGnssLgt, "EndGnssLgt");
            this.EndGnssLgt.Name = "EndGnssLgt";
            this.EndGnssLgt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndGnssLgt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartGnssLtt
            // 
            resources.ApplyResources(this.StartGnssLtt, "StartGnssLtt");
            this.StartGnssLtt.Name = "StartGnssLtt";
            this.StartGnssLtt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartGnssLtt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndGnssLtt
            // 
            resources.ApplyResources(this.EndGnssLtt, "EndGnssLtt");
            this.EndGnssLtt.Name = "EndGnssLtt";
            this.EndGnssLtt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndGnssLtt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartRcdElev
            // 
            resources.ApplyResources(this.StartRcdElev, "StartRcdElev");
            this.StartRcdElev.Name = "StartRcdElev";
            this.StartRcdElev.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartRcdElev.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndRcdElev
            // 
            resources.ApplyResources(this.EndRcdElev, "EndRcdElev");
            this.EndRcdElev.Name = "EndRcdElev";
            this.EndRcdElev.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EndRcdElev.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AngleDif
            // 
            resources.ApplyResources(this.AngleDif, "AngleDif");
            this.AngleDif.Name = "AngleDif";
            this.AngleDif.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AngleDif.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanU
            // 
            resources.ApplyResources(this.MeanU, "MeanU");
            this.MeanU.Name = "MeanU";
            this.MeanU.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanV
            // 
            resources.ApplyResources(this.MeanV, "MeanV");
            this.MeanV.Name = "MeanV";
            this.MeanV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanAngle
            // 
            resources.ApplyResources(this.MeanAngle, "MeanAngle");
            this.MeanAngle.Name = "MeanAngle";
            this.MeanAngle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanMag
            // 
            resources.ApplyResources(this.MeanMag, "MeanMag");
            this.MeanMag.Name = "MeanMag";
            this.MeanMag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanMag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanOX
            // 
            resources.ApplyResources(this.MeanOX, "MeanOX");
            this.MeanOX.Name = "MeanOX";
            this.MeanOX.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanOX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanConductance
            // 
            resources.ApplyResources(this.MeanConductance, "MeanConductance");
            this.MeanConductance.Name = "MeanConductance";
            this.MeanConductance.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanConductance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanPH
            // 
            resources.ApplyResources(this.MeanPH, "MeanPH");
            this.MeanPH.Name = "MeanPH";
            this.MeanPH.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanPH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanYL
            // 
            resources.ApplyResources(this.MeanYL, "MeanYL");
            this.MeanYL.Name = "MeanYL";
            this.MeanYL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanYL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanTrans
            // 
            resources.ApplyResources(this.MeanTrans, "MeanTrans");
            this.MeanTrans.Name = "MeanTrans";
            this.MeanTrans.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanTrans.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanGnssLgt
            // 
            resources.ApplyResources(this.MeanGnssLgt, "MeanGnssLgt");
            this.MeanGnssLgt.Name = "MeanGnssLgt";
            this.MeanGnssLgt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanGnssLgt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanGnssLtt
            // 
            resources.ApplyResources(this.MeanGnssLtt, "MeanGnssLtt");
            this.MeanGnssLtt.Name = "MeanGnssLtt";
            this.MeanGnssLtt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanGnssLtt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeanGnssRcdElev
            // 
            resources.ApplyResources(this.MeanGnssRcdElev, "MeanGnssRcdElev");
            this.MeanGnssRcdElev.Name = "MeanGnssRcdElev";
            this.MeanGnssRcdElev.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MeanGnssRcdElev.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButton_ExportExcel,
            this.ToolStripButton_ExportPdf,
            this.ToolStripButton_PrintPdf,
            this.ToolStripButton_Write,
            this.ToolStripButton_Reload,
            this.ToolStripButton_Pptx});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // ToolStripButton_ExportExcel
            // 
            this.ToolStripButton_ExportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_ExportExcel.Image = global::FVerticalVelocity.Properties.Resources.ExcelLogo;
            resources.ApplyResources(this.ToolStripButton_ExportExcel, "ToolStripButton_ExportExcel");
            this.ToolStripButton_ExportExcel.Name = "ToolStripButton_ExportExcel";
            this.ToolStripButton_ExportExcel.Click += new System.EventHandler(this.ToolStripButton_ExportExcel_Click);
            // 
            // ToolStripButton_ExportPdf
            // 
            this.ToolStripButton_ExportPdf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_ExportPdf.Image = global::FVerticalVelocity.Properties.Resources.PDFLogo;
            resources.ApplyResources(this.ToolStripButton_ExportPdf, "ToolStripButton_ExportPdf");
            this.ToolStripButton_ExportPdf.Name = "ToolStripButton_ExportPdf";
            this.ToolStripButton_ExportPdf.Click += new System.EventHandler(this.ToolStripButton_ExportPdf_Click);
            // 
            // ToolStripButton_PrintPdf
            // 
            this.ToolStripButton_PrintPdf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_PrintPdf, "ToolStripButton_PrintPdf");
            this.ToolStripButton_PrintPdf.Name = "ToolStripButton_PrintPdf";
            this.ToolStripButton_PrintPdf.Click += new System.EventHandler(this.ToolStripButton_PrintPdf_Click);
            // 
            // ToolStripButton_Write
            // 
            this.ToolStripButton_Write.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_Write, "ToolStripButton_Write");
            this.ToolStripButton_Write.Name = "ToolStripButton_Write";
            this.ToolStripButton_Write.Click += new System.EventHandler(this.ToolStripButton_Write_Click);
            // 
            // ToolStripButton_Reload
            // 
            this.ToolStripButton_Reload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_Reload, "ToolStripButton_Reload");
            this.ToolStripButton_Reload.Name = "ToolStripButton_Reload";
            this.ToolStripButton_Reload.Click += new System.EventHandler(this.ToolStripButton_Reload_Click);
            // 
            // ToolStripButton_Pptx
            // 
            this.ToolStripButton_Pptx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_Pptx.Image = global::FVerticalVelocity.Properties.Resources.FlowTable;
            resources.ApplyResources(this.ToolStripButton_Pptx, "ToolStripButton_Pptx");
            this.ToolStripButton_Pptx.Name = "ToolStripButton_Pptx";
            this.ToolStripButton_Pptx.Click += new System.EventHandler(this.ToolStripButton_Pptx_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox_Dispaly);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip);
            this.splitContainer1.Panel2MinSize = 200;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CMenu_AllChart});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // CMenu_AllChart
            // 
            this.CMenu_AllChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CMenu_AllChart.Image = global::FVerticalVelocity.Properties.Resources.blank;
            this.CMenu_AllChart.Name = "CMenu_AllChart";
            resources.ApplyResources(this.CMenu_AllChart, "CMenu_AllChart");
            this.CMenu_AllChart.Click += new System.EventHandler(this.CMenu_AllChart_Click);
            // 
            // checkBox_Dispaly
            // 
            resources.ApplyResources(this.checkBox_Dispaly, "checkBox_Dispaly");
            this.checkBox_Dispaly.Checked = true;
            this.checkBox_Dispaly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Dispaly.Name = "checkBox_Dispaly";
            this.checkBox_Dispaly.UseVisualStyleBackColor = true;
            this.checkBox_Dispaly.CheckedChanged += new System.EventHandler(this.checkBox_Dispaly_CheckedChanged);
            // 
            // FVerticalSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.button2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FVerticalSummary";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalSummary_FormClosing);
            this.Shown += new System.EventHandler(this.FVerticalForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton ToolStripButton_ExportExcel;
        private System.Windows.Forms.ToolStripButton ToolStripButton_ExportPdf;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CMenu_AllChart;
        private System.Windows.Forms.CheckBox checkBox_Dispaly;
        private System.Windows.Forms.ToolStripButton ToolStripButton_PrintPdf;
        private System.Windows.Forms.ToolStripButton ToolStripButton_Write;
        private System.Windows.Forms.ToolStripButton ToolStripButton_Reload;
        private System.Windows.Forms.ToolStripButton ToolStripButton_Pptx;
        private System.Windows.Forms.DataGridViewImageColumn Ch;
        private System.Windows.Forms.DataGridViewTextBoxColumn Field;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Start;
        private System.Windows.Forms.DataGridViewTextBoxColumn End;
        private System.Windows.Forms.DataGridViewTextBoxColumn Line;
        private System.Windows.Forms.DataGridViewTextBoxColumn Point;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn PointSN;
        private DatagridviewCheckboxHeaderColumn Mrr1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn VelUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn OXMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Location;
        private DatagridviewCheckboxHeaderColumn Uw;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartOX;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndOX;
        private System.Windows.Forms.DataGridViewTextBoxColumn OXStdM;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartConductance;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndConductance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConductanceStdM;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn PHStdM;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartYL;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndYL;
        private System.Windows.Forms.DataGridViewTextBoxColumn YLStdM;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTrans;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndTrans;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransStdM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegmentDepthF;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegmentDepthT;
        private System.Windows.Forms.DataGridViewTextBoxColumn DepthTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeltaDepthMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeltaDepthMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeltaDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartU;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndU;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartV;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndV;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartAngle;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndAngle;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartMag;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndMag;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartGnssLgt;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndGnssLgt;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartGnssLtt;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndGnssLtt;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartRcdElev;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndRcdElev;
        private System.Windows.Forms.DataGridViewTextBoxColumn AngleDif;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanU;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanV;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanAngle;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanMag;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanOX;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanConductance;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanYL;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanTrans;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanGnssLgt;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanGnssLtt;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanGnssRcdElev;
    }
}
