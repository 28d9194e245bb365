using FCollector.Controls;
using NPOI.SS.Formula.Functions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSurvey
{
    /// <summary>
    /// 表格显示窗体
    /// </summary>
    public partial class SinglePingTableForm : BaseGridViewer
    {
        #region 界面初始化函数
        /// <summary>
        /// 界面重绘函数
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SinglePingTableForm));
            this.cmsShowMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiVelocity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelativeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNRelativeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiERelativeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVRelativeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiErrRelativeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEarthVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNorthVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEastVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVerticalVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiErrorVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamVel1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamVel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamVel3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamVel4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVector = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelocityDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelevance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelevance1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelevance2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelevance3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelevance4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEchoIntensity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEchoIntensity1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEchoIntensity2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEchoIntensity3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEchoIntensity4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiActualFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOnlyShowValidCell = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAsExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAllPingasExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsShowMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsShowMenu
            // 
            resources.ApplyResources(this.cmsShowMenu, "cmsShowMenu");
            this.cmsShowMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBeamVel,
            this.tsmiRelativeVel,
            this.tsmiEarthVel,
            this.tsmiVector,
            this.tsmiRelevance,
            this.tsmiEchoIntensity,
            this.tsmiActualFlow,
            this.tsmiOnlyShowValidCell,
            this.tsmiSaveAsExcel,
            this.tsmiSaveAllPingasExcel});
            this.cmsShowMenu.Name = "cmsShowMenu";
            // 
            // tsmiVelocity
            // 
            this.tsmiVelocity.Checked = true;
            this.tsmiVelocity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelocity.Name = "tsmiVelocity";
            resources.ApplyResources(this.tsmiVelocity, "tsmiVelocity");
            this.tsmiVelocity.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelativeVel
            // 
            this.tsmiRelativeVel.Checked = true;
            this.tsmiRelativeVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelativeVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNRelativeVel,
            this.tsmiERelativeVel,
            this.tsmiVRelativeVel,
            this.tsmiErrRelativeVel});
            this.tsmiRelativeVel.Name = "tsmiRelativeVel";
            resources.ApplyResources(this.tsmiRelativeVel, "tsmiRelativeVel");
            this.tsmiRelativeVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiNRelativeVel
            // 
            this.tsmiNRelativeVel.Checked = true;
            this.tsmiNRelativeVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiNRelativeVel.Name = "tsmiNRelativeVel";
            resources.ApplyResources(this.tsmiNRelativeVel, "tsmiNRelativeVel");
            this.tsmiNRelativeVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiERelativeVel
            // 
            this.tsmiERelativeVel.Checked = true;
            this.tsmiERelativeVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiERelativeVel.Name = "tsmiERelativeVel";
            resources.ApplyResources(this.tsmiERelativeVel, "tsmiERelativeVel");
            this.tsmiERelativeVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVRelativeVel
            // 
            this.tsmiVRelativeVel.Checked = true;
            this.tsmiVRelativeVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVRelativeVel.Name = "tsmiVRelativeVel";
            resources.ApplyResources(this.tsmiVRelativeVel, "tsmiVRelativeVel");
            this.tsmiVRelativeVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiErrRelativeVel
            // 
            this.tsmiErrRelativeVel.Checked = true;
            this.tsmiErrRelativeVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiErrRelativeVel.Name = "tsmiErrRelativeVel";
            resources.ApplyResources(this.tsmiErrRelativeVel, "tsmiErrRelativeVel");
            this.tsmiErrRelativeVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEarthVel
            // 
            this.tsmiEarthVel.Checked = true;
            this.tsmiEarthVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEarthVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNorthVel,
            this.tsmiEastVel,
            this.tsmiVerticalVel,
            this.tsmiErrorVel});
            this.tsmiEarthVel.Name = "tsmiEarthVel";
            resources.ApplyResources(this.tsmiEarthVel, "tsmiEarthVel");
            this.tsmiEarthVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiNorthVel
            // 
            this.tsmiNorthVel.Checked = true;
            this.tsmiNorthVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiNorthVel.Name = "tsmiNorthVel";
            resources.ApplyResources(this.tsmiNorthVel, "tsmiNorthVel");
            this.tsmiNorthVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEastVel
            // 
            this.tsmiEastVel.Checked = true;
            this.tsmiEastVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEastVel.Name = "tsmiEastVel";
            resources.ApplyResources(this.tsmiEastVel, "tsmiEastVel");
            this.tsmiEastVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVerticalVel
            // 
            this.tsmiVerticalVel.Checked = true;
            this.tsmiVerticalVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVerticalVel.Name = "tsmiVerticalVel";
            resources.ApplyResources(this.tsmiVerticalVel, "tsmiVerticalVel");
            this.tsmiVerticalVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiErrorVel
            // 
            this.tsmiErrorVel.Checked = true;
            this.tsmiErrorVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiErrorVel.Name = "tsmiErrorVel";
            resources.ApplyResources(this.tsmiErrorVel, "tsmiErrorVel");
            this.tsmiErrorVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBeamVel
            // 
            this.tsmiBeamVel.Checked = true;
            this.tsmiBeamVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBeamVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBeamVel1,
            this.tsmiBeamVel2,
            this.tsmiBeamVel3,
            this.tsmiBeamVel4});
            this.tsmiBeamVel.Name = "tsmiBeamVel";
            resources.ApplyResources(this.tsmiBeamVel, "tsmiBeamVel");
            this.tsmiBeamVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBeamVel1
            // 
            this.tsmiBeamVel1.Checked = true;
            this.tsmiBeamVel1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBeamVel1.Name = "tsmiBeamVel1";
            resources.ApplyResources(this.tsmiBeamVel1, "tsmiBeamVel1");
            this.tsmiBeamVel1.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBeamVel2
            // 
            this.tsmiBeamVel2.Checked = true;
            this.tsmiBeamVel2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBeamVel2.Name = "tsmiBeamVel2";
            resources.ApplyResources(this.tsmiBeamVel2, "tsmiBeamVel2");
            this.tsmiBeamVel2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBeamVel3
            // 
            this.tsmiBeamVel3.Checked = true;
            this.tsmiBeamVel3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBeamVel3.Name = "tsmiBeamVel3";
            resources.ApplyResources(this.tsmiBeamVel3, "tsmiBeamVel3");
            this.tsmiBeamVel3.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBeamVel4
            // 
            this.tsmiBeamVel4.Checked = true;
            this.tsmiBeamVel4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBeamVel4.Name = "tsmiBeamVel4";
            resources.ApplyResources(this.tsmiBeamVel4, "tsmiBeamVel4");
            this.tsmiBeamVel4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVector
            // 
            this.tsmiVector.Checked = true;
            this.tsmiVector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVector.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelocity,
            this.tsmiVelocityDir});
            this.tsmiVector.Name = "tsmiVector";
            resources.ApplyResources(this.tsmiVector, "tsmiVector");
            this.tsmiVector.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelocityDir
            // 
            this.tsmiVelocityDir.Checked = true;
            this.tsmiVelocityDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelocityDir.Name = "tsmiVelocityDir";
            resources.ApplyResources(this.tsmiVelocityDir, "tsmiVelocityDir");
            this.tsmiVelocityDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelevance
            // 
            this.tsmiRelevance.Checked = true;
            this.tsmiRelevance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelevance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRelevance1,
            this.tsmiRelevance2,
            this.tsmiRelevance3,
            this.tsmiRelevance4});
            this.tsmiRelevance.Name = "tsmiRelevance";
            resources.ApplyResources(this.tsmiRelevance, "tsmiRelevance");
            this.tsmiRelevance.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelevance1
            // 
            this.tsmiRelevance1.Checked = true;
            this.tsmiRelevance1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelevance1.Name = "tsmiRelevance1";
            resources.ApplyResources(this.tsmiRelevance1, "tsmiRelevance1");
            this.tsmiRelevance1.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelevance2
            // 
            this.tsmiRelevance2.Checked = true;
            this.tsmiRelevance2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelevance2.Name = "tsmiRelevance2";
            resources.ApplyResources(this.tsmiRelevance2, "tsmiRelevance2");
            this.tsmiRelevance2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelevance3
            // 
            this.tsmiRelevance3.Checked = true;
            this.tsmiRelevance3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelevance3.Name = "tsmiRelevance3";
            resources.ApplyResources(this.tsmiRelevance3, "tsmiRelevance3");
            this.tsmiRelevance3.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRelevance4
            // 
            this.tsmiRelevance4.Checked = true;
            this.tsmiRelevance4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRelevance4.Name = "tsmiRelevance4";
            resources.ApplyResources(this.tsmiRelevance4, "tsmiRelevance4");
            this.tsmiRelevance4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEchoIntensity
            // 
            this.tsmiEchoIntensity.Checked = true;
            this.tsmiEchoIntensity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEchoIntensity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEchoIntensity1,
            this.tsmiEchoIntensity2,
            this.tsmiEchoIntensity3,
            this.tsmiEchoIntensity4});
            this.tsmiEchoIntensity.Name = "tsmiEchoIntensity";
            resources.ApplyResources(this.tsmiEchoIntensity, "tsmiEchoIntensity");
            this.tsmiEchoIntensity.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEchoIntensity1
            // 
            this.tsmiEchoIntensity1.Checked = true;
            this.tsmiEchoIntensity1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEchoIntensity1.Name = "tsmiEchoIntensity1";
            resources.ApplyResources(this.tsmiEchoIntensity1, "tsmiEchoIntensity1");
            this.tsmiEchoIntensity1.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEchoIntensity2
            // 
            this.tsmiEchoIntensity2.Checked = true;
            this.tsmiEchoIntensity2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEchoIntensity2.Name = "tsmiEchoIntensity2";
            resources.ApplyResources(this.tsmiEchoIntensity2, "tsmiEchoIntensity2");
            this.tsmiEchoIntensity2.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEchoIntensity3
            // 
            this.tsmiEchoIntensity3.Checked = true;
            this.tsmiEchoIntensity3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEchoIntensity3.Name = "tsmiEchoIntensity3";
            resources.ApplyResources(this.tsmiEchoIntensity3, "tsmiEchoIntensity3");
            this.tsmiEchoIntensity3.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEchoIntensity4
            // 
            this.tsmiEchoIntensity4.Checked = true;
            this.tsmiEchoIntensity4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEchoIntensity4.Name = "tsmiEchoIntensity4";
            resources.ApplyResources(this.tsmiEchoIntensity4, "tsmiEchoIntensity4");
            this.tsmiEchoIntensity4.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiActualFlow
            // 
            this.tsmiActualFlow.Checked = true;
            this.tsmiActualFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiActualFlow.Name = "tsmiActualFlow";
            resources.ApplyResources(this.tsmiActualFlow, "tsmiActualFlow");
            this.tsmiActualFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiOnlyShowValidCell
            // 
            this.tsmiOnlyShowValidCell.Name = "tsmiOnlyShowValidCell";
            resources.ApplyResources(this.tsmiOnlyShowValidCell, "tsmiOnlyShowValidCell");
            this.tsmiOnlyShowValidCell.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiSaveAsExcel
            // 
            this.tsmiSaveAsExcel.Name = "tsmiSaveAsExcel";
            resources.ApplyResources(this.tsmiSaveAsExcel, "tsmiSaveAsExcel");
            this.tsmiSaveAsExcel.Click += new System.EventHandler(this.tsmiSaveAsExcel_Click);
            // 
            // tsmiSaveAllPingasExcel
            // 
            this.tsmiSaveAllPingasExcel.Name = "tsmiSaveAllPingasExcel";
            resources.ApplyResources(this.tsmiSaveAllPingasExcel, "tsmiSaveAllPingasExcel");
            this.tsmiSaveAllPingasExcel.Click += new System.EventHandler(this.tsmiSaveAllPingasExcel_Click);
            // 
            // SinglePingTableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "SinglePingTableForm";
            this.DockStateChanged += new System.EventHandler(this.SinglePingTableForm_DockStateChanged);
            this.cmsShowMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 菜单项

        /// <summary>
        /// 显示数据的菜单项
        /// </summary>
        private ContextMenuStrip cmsShowMenu;

        /// <summary>
        /// 是否显示速度
        /// </summary>
        private ToolStripMenuItem tsmiVelocity;

        /// <summary>
        /// 是否显示相对速度
        /// </summary>
        private ToolStripMenuItem tsmiRelativeVel;

        /// <summary>
        /// 是否显示水层相对速度
        /// </summary>
        private ToolStripMenuItem tsmiNRelativeVel;

        /// <summary>
        /// 是否显示地相对东向速度
        /// </summary>
        private ToolStripMenuItem tsmiERelativeVel;

        /// <summary>
        /// 是否显示地相对垂向速度
        /// </summary>
        private ToolStripMenuItem tsmiVRelativeVel;

        /// <summary>
        /// 是否显示相对误差速度
        /// </summary>
        private ToolStripMenuItem tsmiErrRelativeVel;

        /// <summary>
        /// 是否显示大地速度
        /// </summary>
        private ToolStripMenuItem tsmiEarthVel;

        /// <summary>
        /// 是否显示地北向大地速度
        /// </summary>
        private ToolStripMenuItem tsmiNorthVel;

        /// <summary>
        /// 是否显示地东向大地速度
        /// </summary>
        private ToolStripMenuItem tsmiEastVel;

        /// <summary>
        /// 是否显示地垂向速度
        /// </summary>
        private ToolStripMenuItem tsmiVerticalVel;

        /// <summary>
        /// 是否显示误差速度
        /// </summary>
        private ToolStripMenuItem tsmiErrorVel;

        /// <summary>
        /// 是否显示波束速度
        /// </summary>
        private ToolStripMenuItem tsmiBeamVel;

        /// <summary>
        /// 是否显示波束速度一
        /// </summary>
        private ToolStripMenuItem tsmiBeamVel1;

        /// <summary>
        /// 是否显示波束速度二
        /// </summary>
        private ToolStripMenuItem tsmiBeamVel2;

        /// <summary>
        /// 是否显示波束速度三
        /// </summary>
        private ToolStripMenuItem tsmiBeamVel3;

        /// <summary>
        /// 是否显示波束速度四
        /// </summary>
        private ToolStripMenuItem tsmiBeamVel4;

        /// <summary>
        /// 是否显示速度矢量
        /// </summary>
        private ToolStripMenuItem tsmiVector;

        /// <summary>
        /// 是否显示速度方位角
        /// </summary>
        private ToolStripMenuItem tsmiVelocityDir;

        /// <summary>
        /// 是否显示速度可信度
        /// </summary>
        private ToolStripMenuItem tsmiRelevance;

        /// <summary>
        /// 是否显示速度可信度一
        /// </summary>
        private ToolStripMenuItem tsmiRelevance1;

        /// <summary>
        /// 是否显示速度可信度二
        /// </summary>
        private ToolStripMenuItem tsmiRelevance2;

        /// <summary>
        /// 是否显示速度可信度三
        /// </summary>
        private ToolStripMenuItem tsmiRelevance3;

        /// <summary>
        /// 是否显示速度可信度四
        /// </summary>
        private ToolStripMenuItem tsmiRelevance4;

        /// <summary>
        /// 是否显示回波强度
        /// </summary>
        private ToolStripMenuItem tsmiEchoIntensity;

        /// <summary>
        /// 是否显示回波强度一
        /// </summary>
        private ToolStripMenuItem tsmiEchoIntensity1;

        /// <summary>
        /// 是否显示回波强度二
        /// </summary>
        private ToolStripMenuItem tsmiEchoIntensity2;

        /// <summary>
        /// 是否显示回波强度三
        /// </summary>
        private ToolStripMenuItem tsmiEchoIntensity3;

        /// <summary>
        /// 是否显示回波强度四
        /// </summary>
        private ToolStripMenuItem tsmiEchoIntensity4;

        /// <summary>
        /// 是否显示流量
        /// </summary>
        private ToolStripMenuItem tsmiActualFlow;

        /// <summary>
        /// 只显示有效数据
        /// </summary>
        private ToolStripMenuItem tsmiOnlyShowValidCell;

        /// <summary>
        /// 将算表格数据保存为Excel
        /// </summary>
        private ToolStripMenuItem tsmiSaveAsExcel;
        /// <summary>
        /// 如果勾选该项则表格保存全部数据到excel
        /// </summary>
        private ToolStripMenuItem tsmiSaveAllPingasExcel;

        #endregion
    }
}
