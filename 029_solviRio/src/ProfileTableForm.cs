/*
 * Shows a survey line's current flow record in a grid, one row per water layer, with distance,
 * beam and X/Y velocities, cell speed and direction, correlation and echo intensity.
 * CurrentLineChange attaches the form to a line's OnCurHflowInfoChange event. Each change marshals
 * onto the UI thread, where ClearData resizes the rows and then SetDisplayData fills them. A
 * global unit-type change and the form's Load event rerun the same refresh through
 * ChangeUnitLabelInfos and RefreshDisplay. Closing the form unhooks both handlers, and the context
 * menu exports the grid to Excel when the line has records.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solviRio.Properties;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.Streaming;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace solviRio
{
    /// <summary>
    /// 剖面表格
    /// </summary>
    public partial class ProfileTableForm : BaseGridViewer
    {
        /// <summary>
        /// The one line whose change event this form listens to; ClearData and RefreshDisplay read
        /// it, and ClearData dereferences it without a null check.
        /// </summary>
        private HSurveyLine surveyLine;
        /// <summary>
        /// Set once in the constructor together with headerWidth; both hold 13 entries, one per
        /// grid column.
        /// </summary>
        string[] headerData;
        int[] headerWidth;
        /// <summary>
        /// Called directly when the window becomes hidden, so it must be assigned before the form
        /// can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private IContainer components;
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiExportAllData;
        /// <summary>
        /// 修改当前流速显示的测线
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(HSurveyLine line)
        {
            // The old handler is removed first, so passing the same line twice never subscribes it
            // twice; a null line detaches the handler but leaves surveyLine pointing at the old
            // line.
            if (surveyLine != null)
                 surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            if (line == null) return;
            surveyLine = line;
            surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
        }
        /// <summary>
        /// 清空数据
        /// </summary> 
        private void ClearData()
        {
            // Rows only change when the layer count is known and differs. For example, 20 existing
            // rows and a 30-layer record clear the grid and add 30 blank rows, while a record
            // without raw data leaves the rows as they are.
            int rows = 0;
            if (surveyLine.CurHflowInfo != null && surveyLine.CurHflowInfo.OriPD0Data != null)
                rows = surveyLine.CurHflowInfo.OriPD0Data.FixedLeader.WaterLayerCount;
            if (dataViewer1.Rows.Count != rows && rows != 0)
            {
                dataViewer1.Rows.Clear();
                dataViewer1.Rows.Add(rows);
            }
        }
        /// <summary>
        /// 当前测流信息类修改时
        /// </summary> 
        private void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            // The sender is expected to be the HSurveyLine that raised the event.
            if (sender == null) return;
            HSurveyLine line = sender as HSurveyLine;
            if (line == null) return;
            if (line.CurHflowInfo == null) return;
            // Invoke is synchronous, so the resize finishes before the fill starts. Without a
            // window handle the resize is skipped and SetDisplayData runs on the calling thread.
            if (this.IsHandleCreated)//如果页面已经创建
            {
                this.Invoke(new EventHandler(
                    delegate
                    {
                        ClearData();
                    }
                    ));
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(
                    delegate
                    {
                        SetDisplayData(line.CurHflowInfo.OriPD0Data, line.CurHflowInfo);
                    }
                    ));
            }
            else
                SetDisplayData(line.CurHflowInfo.OriPD0Data, line.CurHflowInfo);
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="adp"></param>
        /// <param name="obj"></param>
        private void SetDisplayData(HPD0Info adp, HFlowInfo obj)
        {
            // Ei is the last row index; it is compared with layerCount - 1 to decide whether
            // ClearData must resize the grid, which reads surveyLine's current record and not adp.
            int Ei = dataViewer1.Rows.Count - 1;
            if (obj.CurHResultData == null || obj.CurHResultData.AllVelData == null) return;
            if (Ei != adp.FixedLeader.WaterLayerCount - 1)
                ClearData();
            // Row distance is the first-layer distance plus Di times the layer thickness, both
            // converted to the current length unit; for example, 0.5 and 0.25 give "1.00" for Di =
            // 2.
            float val, start;
            for (int Di = 0; Di < adp.FixedLeader.WaterLayerCount; Di++)
            {
                // 13 slots match the 13 headers; this method never writes index 12, so that column
                // stays empty.
                string[] rowdata = new string[]
                    {
                        string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty
                    };
                rowdata[0] = (Di + 1).ToString();//水层号
                start = (float)iHFlowUnit.ChangeLengthUnit(adp.FixedLeader.FirstLayerDistance, iHFlowSys.CurUnit.Lengthunit);
                val = (float)iHFlowUnit.ChangeLengthUnit(adp.FixedLeader.WaterLayerThickness, iHFlowSys.CurUnit.Lengthunit);
                rowdata[1] = (start + Di * val).ToString("F2");
                float Stream1, Stream2, Stream3, StreamAngle, IntensityEc1, IntensityEc2, CorForce1, CorForce2;
                // In beam coordinates the raw Cell1/Cell2 go to the beam columns 2–3 and the
                // computed VelX/VelY go to columns 4–5. Otherwise the raw Cell1/Cell2 are written
                // straight into columns 4–5 and the beam columns stay blank.
                if (adp.FixedLeader.CoorTrans == CoordinateTrans.Beam)
                {
                    Stream1 = adp.RelativeVelocity.Velocity[Di].Cell1;
                    // A value that fails FMath.IsValid leaves its cell as an empty string instead
                    // of being converted.
                    if (FMath.IsValid(Stream1)) { Stream1 = (float)iHFlowUnit.ChangeVelocityUnit(Stream1, iHFlowSys.CurUnit.Velocityunit); rowdata[2] = Stream1.ToString("F2"); }
                    Stream2 = adp.RelativeVelocity.Velocity[Di].Cell2;
                    if (FMath.IsValid(Stream2)) { Stream2 = (float)iHFlowUnit.ChangeVelocityUnit(Stream2, iHFlowSys.CurUnit.Velocityunit); rowdata[3] = Stream2.ToString("F2"); }
                    Stream1 = obj.CurHResultData.AllVelData[Di].VelX;
                    if (FMath.IsValid(Stream1)) { Stream1 = (float)iHFlowUnit.ChangeVelocityUnit(Stream1, iHFlowSys.CurUnit.Velocityunit); rowdata[4] = Stream1.ToString("F2"); }
                    Stream2 = obj.CurHResultData.AllVelData[Di].VelY;
                    if (FMath.IsValid(Stream2)) { Stream2 = (float)iHFlowUnit.ChangeVelocityUnit(Stream2, iHFlowSys.CurUnit.Velocityunit); rowdata[5] = Stream2.ToString("F2"); }
                }
                else
                {
                    Stream1 = adp.RelativeVelocity.Velocity[Di].Cell1;
                    if (FMath.IsValid(Stream1)) { Stream1 = (float)iHFlowUnit.ChangeVelocityUnit(Stream1, iHFlowSys.CurUnit.Velocityunit); rowdata[4] = Stream1.ToString("F2"); }
                    Stream2 = adp.RelativeVelocity.Velocity[Di].Cell2;
                    if (FMath.IsValid(Stream2)) { Stream2 = (float)iHFlowUnit.ChangeVelocityUnit(Stream2, iHFlowSys.CurUnit.Velocityunit); rowdata[5] = Stream2.ToString("F2"); }
                }
                Stream3 = obj.CurHResultData.AllVelData[Di].Vel;
                if (FMath.IsValid(Stream3)) { Stream3 = (float)iHFlowUnit.ChangeVelocityUnit(Stream3, iHFlowSys.CurUnit.Velocityunit); rowdata[6] = Stream3.ToString("F2"); }
                StreamAngle = obj.CurHResultData.AllVelData[Di].VelAngle;
                // The direction is shown as stored; unlike the velocities it gets no unit
                // conversion.
                if (FMath.IsValid(StreamAngle)) { rowdata[7] = StreamAngle.ToString("F2"); }
                // When the correlation or echo arrays are empty, -32768f is substituted and goes
                // through the same FMath.IsValid test; these counts use default ToString, not
                // "F2".
                CorForce1 = adp.Relevance.Relevances.Length > 0 ? adp.Relevance.Relevances[Di].Cell1 : -32768f;
                if (FMath.IsValid(CorForce1)) { rowdata[8] = CorForce1.ToString(); }
                CorForce2 = adp.Relevance.Relevances.Length > 0 ? adp.Relevance.Relevances[Di].Cell2 : -32768f;
                if (FMath.IsValid(CorForce2)) { rowdata[9] = CorForce2.ToString(); }
                IntensityEc1 = adp.EchoIntensity.Intensity.Length > 0 ? adp.EchoIntensity.Intensity[Di].Cell1 : -32768f;
                if (FMath.IsValid(IntensityEc1)) { rowdata[10] = IntensityEc1.ToString(); }
                IntensityEc2 = adp.EchoIntensity.Intensity.Length > 0 ? adp.EchoIntensity.Intensity[Di].Cell2 : -32768f;
                if (FMath.IsValid(IntensityEc2)) { rowdata[11] = IntensityEc2.ToString(); }
                // Writes into an existing row, so the grid must already have at least
                // WaterLayerCount rows, which the earlier ClearData call arranges.
                dataViewer1.Rows[Di].SetValues(rowdata);
            }
        }
        #region 报表输出EXCEL
        /// <summary>
        /// 窗口隐藏，实际不会释放
        /// </summary> 
        private void ProfileTableForm_DockStateChanged(object sender, EventArgs e)
        {
            //当窗体隐藏时调用  
            if (this.IsHidden)
            {
                // Because HideOnClose is set, closing only hides the window, and this callback
                // lets the owner update its menu.
                ChangeMenuView();
            }
        }
        /// <summary>
        /// 窗口关闭时
        /// </summary> 
        private void ProfileTableForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both subscriptions are removed here, the line event and the global unit event added
            // in the constructor.
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }
        //EXCEL输出
        private void tsmiExport_Click(object sender, EventArgs e)
        {
            // Export requires a line with at least one flow record; otherwise an information box
            // is shown.
            if (surveyLine != null && surveyLine.HFlowRecordList != null && surveyLine.HFlowRecordList.Count != 0)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resources.strSaveExcel;
                string filetype = iHSys.Config_ExcelFile;
                saveFileDialog.Filter = filetype;
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.RestoreDirectory = true;
                // The suggested file name is the parent folder's name of the current project path;
                // for a project folder named run1 inside a folder named survey, it becomes survey.
                if (!string.Equals(FCollector.DataStruct.IFlowSys.CurrentProjectPath, null) && FCollector.DataStruct.IFlowSys.CurrentProjectPath != "")
                {
                    DirectoryInfo d = new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurrentProjectPath);
                    string path = d.Parent.Name;
                    saveFileDialog.FileName = path;
                }
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is written only when the grid has columns.
                    if (dataViewer1.ColumnCount > 0)
                    {
                        WriteInformation(dataViewer1, saveFileDialog.FileName);
                        MessageBox.Show(Resources.strExportSuccess);
                    }
                    else
                        MessageBox.Show(Resources.strExportError);
                }
            }
            else
            {
                MessageBox.Show(Resources.strProfileTable, Resources.strExportError, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 放到事件里
        /// </summary> 
        private void RefreshDisplay(object sender, EventArgs e)
        {
            // Refresh reuses the change handler with the stored line, so a unit change redraws
            // every value in the new units.
            if (surveyLine != null)
                SurveyLine_OnCurHflowInfoChange(surveyLine);
        }
        #endregion
        /// <summary>
        /// Runs on Load and on each unit change; it does nothing until the window handle exists.
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(RefreshDisplay));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfileTableForm));
            this.cmsTable = new ContextMenuStrip(this.components);
            this.tsmiExport = new ToolStripMenuItem();
            this.tsmiExportAllData = new ToolStripMenuItem();
            this.cmsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsTable
            // 
            this.cmsTable.Items.AddRange(new ToolStripItem[] {
            this.tsmiExport,
            this.tsmiExportAllData});
            this.cmsTable.Name = "cmsTable";
            resources.ApplyResources(this.cmsTable, "cmsTable");
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // tsmiExportAllData 
            this.tsmiExportAllData.Name = "tsmiExportAllData";
            resources.ApplyResources(this.tsmiExportAllData, "tsmiExportAllData");
            this.tsmiExportAllData.Click += new System.EventHandler(this.tsmiExportAllData_Click);
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = this.cmsTable;
            this.HideOnClose = true;
            this.Name = "ProfileTableForm";
            this.ShowIcon = false;
            this.DockStateChanged += ProfileTableForm_DockStateChanged;
            this.FormClosing += ProfileTableForm_FormClosing;
            this.cmsTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 剖面表格窗口初始化
        /// </summary>
        public ProfileTableForm()
        {
            InitializeComponent();
            //剖面窗口表头和列宽度
            // These widths follow the header order and must stay 13 long, matching the row array.
            this.dataViewer1.HeadWidth = headerWidth = new int[] { 32, 48, 48, 40, 52, 52, 52, 52, 32, 32, 32, 32, 32 };
            this.dataViewer1.GridHeader = headerData = new string[] {  "#", Resources.strDistance, Resources.strBeam1, Resources.strBeam2,
                Resources.strVelX, Resources.strVelY, Resources.strCellVel, Resources.strCellDir, Resources.strCor1, Resources.strCor2, 
                Resources.strEcho1, Resources.strEcho2, Resources.StrCell};
            this.dataViewer1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            this.dataViewer1.BackgroundColor = Color.White;
            // The first two columns, layer number and distance, are frozen so they stay visible
            // while scrolling horizontally.
            for (int i = 0; i < dataViewer1.Columns.Count; i++)
                if (i < 2)
                {
                    this.dataViewer1.Columns[i].Frozen = true;
                }
            //当剖面窗口创建时
            this.Load += (p1, p2) =>
            {
                // The first fill happens on Load, once the handle exists and Invoke can be used.
                ChangeUnitLabelInfos();
            };
            // Global subscription, removed again in ProfileTableForm_FormClosing.
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }
        public ProfileTableForm(HSurveyLine line) : this()
        {
            // Chaining to this() builds the grid before the line is attached, so an event arriving
            // later finds the columns in place.
            CurrentLineChange(line);
        }
    }
}
