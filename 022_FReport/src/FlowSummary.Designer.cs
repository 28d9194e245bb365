using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FReport
{
    public partial class FlowSummary : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FlowSummary));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            panel1 = new Panel();
            dataGridView1 = new DataGridView();
            toolStrip1 = new ToolStrip();
            tsbExportExcel = new ToolStripButton();
            tsbExportPDF = new ToolStripButton();
            tsbServeyResult = new ToolStripButton();
            tsbClearSelect = new ToolStripButton();
            tsbClose = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel();
            tsbTextShow = new ToolStripTextBox();
            toolStripLabel2 = new ToolStripLabel();
            cmsTable = new ContextMenuStrip(components);
            tsmiStartEdge = new ToolStripMenuItem();
            tsmiPingCollectNum = new ToolStripMenuItem();
            tsmiStartTime = new ToolStripMenuItem();
            tsmiTotalQ = new ToolStripMenuItem();
            tsmiRelativelyPoor = new ToolStripMenuItem();
            tsmiTotalArea = new ToolStripMenuItem();
            tsmiAverageDischarge = new ToolStripMenuItem();
            tsmiFlowRate = new ToolStripMenuItem();
            tsmiFlowDirection = new ToolStripMenuItem();
            tsmiMaxFlowRate = new ToolStripMenuItem();
            tsmiBoatSpeed = new ToolStripMenuItem();
            tsmiHead = new ToolStripMenuItem();
            tsmiAreaDivideByWidth = new ToolStripMenuItem();
            tsmiActualTrafficRate = new ToolStripMenuItem();
            tsmiWaterDepth = new ToolStripMenuItem();
            tsmiMaxWaterDepth = new ToolStripMenuItem();
            tsmiRiverWidth = new ToolStripMenuItem();
            tsmiPathLength = new ToolStripMenuItem();
            tsmiLineDis = new ToolStripMenuItem();
            tsmiLeftDis = new ToolStripMenuItem();
            tsmiRightDis = new ToolStripMenuItem();
            tsmiFlowRateReference = new ToolStripMenuItem();
            tsmiWaterDepthReference = new ToolStripMenuItem();
            tsmiflowtop = new ToolStripMenuItem();
            tsmiflowbottom = new ToolStripMenuItem();
            tsmiflowleft = new ToolStripMenuItem();
            tsmiflowright = new ToolStripMenuItem();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            toolStrip1.SuspendLayout();
            cmsTable.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.Controls.Add(dataGridView1);
            resources.ApplyResources(panel1, "panel1");
            panel1.Dock = DockStyle.Fill;
            panel1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            panel1.Location = new Point(0, 25);
            panel1.Name = "panel1";
            panel1.Size = new Size(860, 279);
            panel1.TabIndex = 8;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView1.BackgroundColor = Color.White;
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dataGridView1, "dataGridView1");
            dataGridView1.Dock = DockStyle.Top;
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.Size = new Size(860, 23);
            dataGridView1.TabIndex = 11;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            dataGridView1.CellPainting += dataGridView1_CellPainting;
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = Color.White;
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbExportExcel, tsbExportPDF, tsbServeyResult, tsbClearSelect, tsbClose, toolStripSeparator1, toolStripLabel1, tsbTextShow, toolStripLabel2 });
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(860, 25);
            toolStrip1.TabIndex = 9;
            // 
            // tsbExportExcel
            // 
            tsbExportExcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbExportExcel.Image = (Image)resources.GetObject("tsbExportExcel.Image");
            tsbExportExcel.ImageTransparentColor = Color.Magenta;
            resources.ApplyResources(tsbExportExcel, "tsbExportExcel");
            tsbExportExcel.Name = "tsbExportExcel";
            tsbExportExcel.Size = new Size(60, 22);
            tsbExportExcel.Text = "导出Excel";
            tsbExportExcel.Click += btnExportToExcel_Click;
            // 
            // tsbExportPDF
            // 
            tsbExportPDF.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbExportPDF.Image = (Image)resources.GetObject("tsbExportPDF.Image");
            tsbExportPDF.ImageTransparentColor = Color.Magenta;
            resources.ApplyResources(tsbExportPDF, "tsbExportPDF");
            tsbExportPDF.Name = "tsbExportPDF";
            tsbExportPDF.Size = new Size(55, 22);
            tsbExportPDF.Text = "预览PDF";
            tsbExportPDF.Click += btnExportToPDF_Click;
            // 
            // tsbServeyResult
            // 
            tsbServeyResult.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbServeyResult.Image = (Image)resources.GetObject("tsbServeyResult.Image");
            tsbServeyResult.ImageTransparentColor = Color.Magenta;
            resources.ApplyResources(tsbServeyResult, "tsbServeyResult");
            tsbServeyResult.Name = "tsbServeyResult";
            tsbServeyResult.Size = new Size(60, 22);
            tsbServeyResult.Text = "测验成果";
            tsbServeyResult.Click += tsbServeyResult_Click;
            // 
            // tsbClearSelect
            // 
            tsbClearSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbClearSelect.Image = (Image)resources.GetObject("tsbClearSelect.Image");
            tsbClearSelect.ImageTransparentColor = Color.Magenta;
            resources.ApplyResources(tsbClearSelect, "tsbClearSelect");
            tsbClearSelect.Name = "tsbClearSelect";
            tsbClearSelect.Size = new Size(36, 22);
            tsbClearSelect.Text = "撤销";
            tsbClearSelect.Click += tsbClearSelect_Click;
            // 
            // tsbClose
            // 
            tsbClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbClose.Image = (Image)resources.GetObject("tsbClose.Image");
            resources.ApplyResources(tsbClose, "tsbClose");
            tsbClose.Name = "tsbClose";
            tsbClose.Click += btnClose_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
            toolStripLabel1.Size = new Size(68, 22);
            toolStripLabel1.Text = "文字备注:  ";
            // 
            // tsbTextShow
            // 
            resources.ApplyResources(tsbTextShow, "tsbTextShow");
            tsbTextShow.Name = "tsbTextShow";
            tsbTextShow.Size = new Size(100, 25);
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(toolStripLabel2, "toolStripLabel2");
            toolStripLabel2.Size = new Size(0, 22);
            // 
            // cmsTable
            // 
            cmsTable.Items.AddRange(new ToolStripItem[] { tsmiStartEdge, tsmiPingCollectNum, tsmiStartTime, tsmiTotalQ, tsmiRelativelyPoor, tsmiTotalArea, tsmiAverageDischarge, tsmiFlowRate, tsmiFlowDirection, tsmiMaxFlowRate, tsmiBoatSpeed, tsmiHead, tsmiAreaDivideByWidth, tsmiActualTrafficRate, tsmiWaterDepth, tsmiMaxWaterDepth, tsmiRiverWidth, tsmiPathLength, tsmiLineDis, tsmiLeftDis, tsmiRightDis, tsmiFlowRateReference, tsmiWaterDepthReference, tsmiflowtop, tsmiflowbottom, tsmiflowleft, tsmiflowright });
            resources.ApplyResources(cmsTable, "cmsTable");
            cmsTable.Name = "contextMenuStrip1";
            cmsTable.Size = new Size(146, 598);
            // 
            // tsmiStartEdge
            // 
            tsmiStartEdge.Checked = true;
            tsmiStartEdge.CheckOnClick = true;
            tsmiStartEdge.CheckState = CheckState.Checked;
            tsmiStartEdge.Name = "tsmiStartEdge";
            resources.ApplyResources(tsmiStartEdge, "tsmiStartEdge");
            tsmiStartEdge.Size = new Size(145, 22);
            tsmiStartEdge.Text = "起点距";
            tsmiStartEdge.Click += RefreshTable_Click;
            // 
            // tsmiPingCollectNum
            // 
            tsmiPingCollectNum.Checked = true;
            tsmiPingCollectNum.CheckOnClick = true;
            tsmiPingCollectNum.CheckState = CheckState.Checked;
            tsmiPingCollectNum.Name = "tsmiPingCollectNum";
            resources.ApplyResources(tsmiPingCollectNum, "tsmiPingCollectNum");
            tsmiPingCollectNum.Size = new Size(145, 22);
            tsmiPingCollectNum.Text = "ping垂线数";
            tsmiPingCollectNum.Click += RefreshTable_Click;
            // 
            // tsmiStartTime
            // 
            tsmiStartTime.Checked = true;
            tsmiStartTime.CheckOnClick = true;
            tsmiStartTime.CheckState = CheckState.Checked;
            tsmiStartTime.Name = "tsmiStartTime";
            resources.ApplyResources(tsmiStartTime, "tsmiStartTime");
            tsmiStartTime.Size = new Size(145, 22);
            tsmiStartTime.Text = "施测时间";
            tsmiStartTime.Click += RefreshTable_Click;
            // 
            // tsmiTotalQ
            // 
            tsmiTotalQ.Checked = true;
            tsmiTotalQ.CheckOnClick = true;
            tsmiTotalQ.CheckState = CheckState.Checked;
            tsmiTotalQ.Name = "tsmiTotalQ";
            resources.ApplyResources(tsmiTotalQ, "tsmiTotalQ");
            tsmiTotalQ.Size = new Size(145, 22);
            tsmiTotalQ.Text = "推算流量";
            tsmiTotalQ.Click += RefreshTable_Click;
            // 
            // tsmiRelativelyPoor
            // 
            tsmiRelativelyPoor.Checked = true;
            tsmiRelativelyPoor.CheckOnClick = true;
            tsmiRelativelyPoor.CheckState = CheckState.Checked;
            tsmiRelativelyPoor.Name = "tsmiRelativelyPoor";
            resources.ApplyResources(tsmiRelativelyPoor, "tsmiRelativelyPoor");
            tsmiRelativelyPoor.Size = new Size(145, 22);
            tsmiRelativelyPoor.Text = "开始——结束";
            tsmiRelativelyPoor.Click += RefreshTable_Click;
            // 
            // tsmiTotalArea
            // 
            tsmiTotalArea.Checked = true;
            tsmiTotalArea.CheckOnClick = true;
            tsmiTotalArea.CheckState = CheckState.Checked;
            tsmiTotalArea.Name = "tsmiTotalArea";
            resources.ApplyResources(tsmiTotalArea, "tsmiTotalArea");
            tsmiTotalArea.Size = new Size(145, 22);
            tsmiTotalArea.Text = "断面面积";
            tsmiTotalArea.Click += RefreshTable_Click;
            // 
            // tsmiAverageDischarge
            // 
            tsmiAverageDischarge.Checked = true;
            tsmiAverageDischarge.CheckOnClick = true;
            tsmiAverageDischarge.CheckState = CheckState.Checked;
            tsmiAverageDischarge.Name = "tsmiAverageDischarge";
            resources.ApplyResources(tsmiAverageDischarge, "tsmiAverageDischarge");
            tsmiAverageDischarge.Size = new Size(145, 22);
            tsmiAverageDischarge.Text = "平均流速";
            tsmiAverageDischarge.Click += RefreshTable_Click;
            // 
            // tsmiFlowRate
            // 
            tsmiFlowRate.Checked = true;
            tsmiFlowRate.CheckOnClick = true;
            tsmiFlowRate.CheckState = CheckState.Checked;
            tsmiFlowRate.Name = "tsmiFlowRate";
            resources.ApplyResources(tsmiFlowRate, "tsmiFlowRate");
            tsmiFlowRate.Size = new Size(145, 22);
            tsmiFlowRate.Text = "电门点流速";
            tsmiFlowRate.Click += RefreshTable_Click;
            // 
            // tsmiFlowDirection
            // 
            tsmiFlowDirection.Checked = true;
            tsmiFlowDirection.CheckOnClick = true;
            tsmiFlowDirection.CheckState = CheckState.Checked;
            tsmiFlowDirection.Name = "tsmiFlowDirection";
            resources.ApplyResources(tsmiFlowDirection, "tsmiFlowDirection");
            tsmiFlowDirection.Size = new Size(145, 22);
            tsmiFlowDirection.Text = "电门点流向";
            tsmiFlowDirection.Click += RefreshTable_Click;
            // 
            // tsmiMaxFlowRate
            // 
            tsmiMaxFlowRate.Checked = true;
            tsmiMaxFlowRate.CheckOnClick = true;
            tsmiMaxFlowRate.CheckState = CheckState.Checked;
            tsmiMaxFlowRate.Name = "tsmiMaxFlowRate";
            resources.ApplyResources(tsmiMaxFlowRate, "tsmiMaxFlowRate");
            tsmiMaxFlowRate.Size = new Size(145, 22);
            tsmiMaxFlowRate.Text = "最大点流速";
            tsmiMaxFlowRate.Click += RefreshTable_Click;
            // 
            // tsmiBoatSpeed
            // 
            tsmiBoatSpeed.Checked = true;
            tsmiBoatSpeed.CheckOnClick = true;
            tsmiBoatSpeed.CheckState = CheckState.Checked;
            tsmiBoatSpeed.Name = "tsmiBoatSpeed";
            resources.ApplyResources(tsmiBoatSpeed, "tsmiBoatSpeed");
            tsmiBoatSpeed.Size = new Size(145, 22);
            tsmiBoatSpeed.Text = "船速";
            tsmiBoatSpeed.Click += RefreshTable_Click;
            // 
            // tsmiHead
            // 
            tsmiHead.Checked = true;
            tsmiHead.CheckOnClick = true;
            tsmiHead.CheckState = CheckState.Checked;
            tsmiHead.Name = "tsmiHead";
            resources.ApplyResources(tsmiHead, "tsmiHead");
            tsmiHead.Size = new Size(145, 22);
            tsmiHead.Text = "水头";
            tsmiHead.Click += RefreshTable_Click;
            // 
            // tsmiAreaDivideByWidth
            // 
            tsmiAreaDivideByWidth.Checked = true;
            tsmiAreaDivideByWidth.CheckOnClick = true;
            tsmiAreaDivideByWidth.CheckState = CheckState.Checked;
            tsmiAreaDivideByWidth.Name = "tsmiAreaDivideByWidth";
            resources.ApplyResources(tsmiAreaDivideByWidth, "tsmiAreaDivideByWidth");
            tsmiAreaDivideByWidth.Size = new Size(145, 22);
            tsmiAreaDivideByWidth.Text = "面宽比";
            tsmiAreaDivideByWidth.Click += RefreshTable_Click;
            // 
            // tsmiActualTrafficRate
            // 
            tsmiActualTrafficRate.Checked = true;
            tsmiActualTrafficRate.CheckOnClick = true;
            tsmiActualTrafficRate.CheckState = CheckState.Checked;
            tsmiActualTrafficRate.Name = "tsmiActualTrafficRate";
            resources.ApplyResources(tsmiActualTrafficRate, "tsmiActualTrafficRate");
            tsmiActualTrafficRate.Size = new Size(145, 22);
            tsmiActualTrafficRate.Text = "实测流量";
            tsmiActualTrafficRate.Click += RefreshTable_Click;
            // 
            // tsmiWaterDepth
            // 
            tsmiWaterDepth.Checked = true;
            tsmiWaterDepth.CheckOnClick = true;
            tsmiWaterDepth.CheckState = CheckState.Checked;
            tsmiWaterDepth.Name = "tsmiWaterDepth";
            resources.ApplyResources(tsmiWaterDepth, "tsmiWaterDepth");
            tsmiWaterDepth.Size = new Size(145, 22);
            tsmiWaterDepth.Text = "平均水深";
            tsmiWaterDepth.Click += RefreshTable_Click;
            // 
            // tsmiMaxWaterDepth
            // 
            tsmiMaxWaterDepth.Checked = true;
            tsmiMaxWaterDepth.CheckOnClick = true;
            tsmiMaxWaterDepth.CheckState = CheckState.Checked;
            tsmiMaxWaterDepth.Name = "tsmiMaxWaterDepth";
            resources.ApplyResources(tsmiMaxWaterDepth, "tsmiMaxWaterDepth");
            tsmiMaxWaterDepth.Click += RefreshTable_Click;
            // 
            // tsmiRiverWidth
            // 
            tsmiRiverWidth.Checked = true;
            tsmiRiverWidth.CheckOnClick = true;
            tsmiRiverWidth.CheckState = CheckState.Checked;
            tsmiRiverWidth.Name = "tsmiRiverWidth";
            resources.ApplyResources(tsmiRiverWidth, "tsmiRiverWidth");
            tsmiRiverWidth.Click += RefreshTable_Click;
            // 
            // tsmiPathLength
            // 
            tsmiPathLength.Checked = true;
            tsmiPathLength.CheckOnClick = true;
            tsmiPathLength.CheckState = CheckState.Checked;
            tsmiPathLength.Name = "tsmiPathLength";
            resources.ApplyResources(tsmiPathLength, "tsmiPathLength");
            tsmiPathLength.Size = new Size(145, 22);
            tsmiPathLength.Text = "过船路程";
            tsmiPathLength.Click += RefreshTable_Click;
            // 
            // tsmiLineDis
            // 
            tsmiLineDis.Checked = true;
            tsmiLineDis.CheckOnClick = true;
            tsmiLineDis.CheckState = CheckState.Checked;
            tsmiLineDis.Name = "tsmiLineDis";
            resources.ApplyResources(tsmiLineDis, "tsmiLineDis");
            tsmiLineDis.Size = new Size(145, 22);
            tsmiLineDis.Text = "沿宽深";
            tsmiLineDis.Click += RefreshTable_Click;
            // 
            // tsmiLeftDis
            // 
            tsmiLeftDis.Checked = true;
            tsmiLeftDis.CheckOnClick = true;
            tsmiLeftDis.CheckState = CheckState.Checked;
            tsmiLeftDis.Name = "tsmiLeftDis";
            resources.ApplyResources(tsmiLeftDis, "tsmiLeftDis");
            tsmiLeftDis.Size = new Size(145, 22);
            tsmiLeftDis.Text = "岸距（左）";
            tsmiLeftDis.Click += RefreshTable_Click;
            // 
            // tsmiRightDis
            // 
            tsmiRightDis.Checked = true;
            tsmiRightDis.CheckOnClick = true;
            tsmiRightDis.CheckState = CheckState.Checked;
            tsmiRightDis.Name = "tsmiRightDis";
            resources.ApplyResources(tsmiRightDis, "tsmiRightDis");
            tsmiRightDis.Size = new Size(145, 22);
            tsmiRightDis.Text = "岸距（右）";
            tsmiRightDis.Click += RefreshTable_Click;
            // 
            // tsmiFlowRateReference
            // 
            tsmiFlowRateReference.Checked = true;
            tsmiFlowRateReference.CheckOnClick = true;
            tsmiFlowRateReference.CheckState = CheckState.Checked;
            tsmiFlowRateReference.Name = "tsmiFlowRateReference";
            resources.ApplyResources(tsmiFlowRateReference, "tsmiFlowRateReference");
            tsmiFlowRateReference.Size = new Size(145, 22);
            tsmiFlowRateReference.Text = "流速比对";
            tsmiFlowRateReference.Click += RefreshTable_Click;
            // 
            // tsmiWaterDepthReference
            // 
            tsmiWaterDepthReference.Checked = true;
            tsmiWaterDepthReference.CheckOnClick = true;
            tsmiWaterDepthReference.CheckState = CheckState.Checked;
            tsmiWaterDepthReference.Name = "tsmiWaterDepthReference";
            resources.ApplyResources(tsmiWaterDepthReference, "tsmiWaterDepthReference");
            tsmiWaterDepthReference.Size = new Size(145, 22);
            tsmiWaterDepthReference.Text = "水深比对";
            tsmiWaterDepthReference.Click += RefreshTable_Click;
            // 
            // tsmiflowtop
            // 
            tsmiflowtop.Checked = true;
            tsmiflowtop.CheckOnClick = true;
            tsmiflowtop.CheckState = CheckState.Checked;
            tsmiflowtop.Name = "tsmiflowtop";
            resources.ApplyResources(tsmiflowtop, "tsmiflowtop");
            tsmiflowtop.Size = new Size(145, 22);
            tsmiflowtop.Text = "流向图（上）";
            // 
            // tsmiflowbottom
            // 
            tsmiflowbottom.Checked = true;
            tsmiflowbottom.CheckOnClick = true;
            tsmiflowbottom.CheckState = CheckState.Checked;
            tsmiflowbottom.Name = "tsmiflowbottom";
            resources.ApplyResources(tsmiflowbottom, "tsmiflowbottom");
            tsmiflowbottom.Size = new Size(145, 22);
            tsmiflowbottom.Text = "流向图（下）";
            // 
            // tsmiflowleft
            // 
            tsmiflowleft.Checked = true;
            tsmiflowleft.CheckOnClick = true;
            tsmiflowleft.CheckState = CheckState.Checked;
            tsmiflowleft.Name = "tsmiflowleft";
            resources.ApplyResources(tsmiflowleft, "tsmiflowleft");
            tsmiflowleft.Size = new Size(145, 22);
            tsmiflowleft.Text = "流向图（左）";
            // 
            // tsmiflowright
            // 
            tsmiflowright.Checked = true;
            tsmiflowright.CheckOnClick = true;
            tsmiflowright.CheckState = CheckState.Checked;
            tsmiflowright.Name = "tsmiflowright";
            resources.ApplyResources(tsmiflowright, "tsmiflowright");
            tsmiflowright.Size = new Size(145, 22);
            tsmiflowright.Text = "流向图（右）";
            // 
            // FlowSummary
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(860, 304);
            ContextMenuStrip = cmsTable;
            Controls.Add(panel1);
            Controls.Add(toolStrip1);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FlowSummary";
            Text = resources.GetString("$this.Text");
            FormClosing += FlowSummary_FormClosing;
            Shown += FlowSummary_Shown;
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            cmsTable.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
