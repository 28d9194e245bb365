/*
 * Keeps a table of GNSS readings for the survey line it is given, with one row per record, and
 * exports that table to an .xls file. CurrentLineChange and ResetFormToInitState hook the line's
 * OnCurIflowInfoChange event to SurveyLine_OnCurIflowInfoChange. While surveying or stopped, that
 * handler rebuilds the whole table from the line's record list; in other states it appends one row
 * through RefreshData. GetRowData turns each record's NMEA messages into ten cell strings and
 * shares the pingNumber counter with the clearing methods. The context menu toggles column
 * visibility, and the export writes only the visible columns.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ResourceLibrary.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    /// <summary>
    /// 自身属性Pro.中已经绑定此Form为测线表使用。
    /// </summary>
    public partial class GPSTableForm : BaseGridViewer
    {
        #region 全局变量

        /// <summary>
        /// The only line whose event drives this table; every resubscribe removes the handler from
        /// it before replacing it.
        /// </summary>
        FSurveyLine surveyLine;

        #endregion
        /// <summary>
        /// Set by the host and run when the docked form becomes hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        #region 构造、析构

        public GPSTableForm()
        {
            InitializeComponent();
            this.DockStateChanged += GPSTableForm_DockStateChanged;
        }

        #endregion

        #region 数据初始化

        /// <summary>
        /// The column order here is shared with the ten slots of GetRowData, the indexes in
        /// DataDisplay and the header row of the Excel export, so all four must change together.
        /// </summary>
        string[] headerData = new string[] {Resources.strPingNum1,
                        Resources.strUTC,
                        Resources.strLongitude1,
                        Resources.strLatitude1,
                        Resources.strSatellitesNumber,
                        Resources.strGNSSQuality,
                        Resources.strAltitude,
                        Resources.strGroundSpeed_kn,
                        Resources.strGroundSpeed_kmh,
                        Resources.strHeading1};

        string[] tooltipList = new string[] {Resources.strLengthUnit,
                        Resources.strLengthUnit,
                        Resources.strLengthUnit,
                        Resources.strLengthUnit,
                        Resources.strLengthUnit,
                        Resources.strLengthUnit,
                        Resources.strKnUnit,
                        Resources.strGroundSpeedUint,
                        Resources.strHeadUnit };
        /// <summary>
        /// Widths match headerData by index; this set is used when IFlowSys.CurrentLanguage is 0,
        /// and headerWidthEnglish is used for any other value.
        /// </summary>
        int[] headerWidth = new int[] { 50, 105, 110, 110, 100, 70, 57, 100, 100, 100 };
        int[] headerWidthEnglish = new int[] { 50, 105, 110, 110, 120, 70, 100, 100, 70, 70 };
        /// <summary>
        /// Running row number used in column 0 while surveying; GetRowData increments it and both
        /// row-clearing methods reset it to 0.
        /// </summary>
        int pingNumber = 0;

        /// <summary>
        /// 测线改变事件回调
        /// </summary>
        /// <param name="line"></param>
       public void CurrentLineChange(FSurveyLine line)
        {
            if (line != null)
            {
                // Unhooking the previous line stops it from adding rows, and prevents a double
                // subscription when the same line is passed again.
                if (surveyLine != null)
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                // Fills the table at once from the line's current record instead of waiting for
                // its next event.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
                pingNumber = 0;
                // Reset after the immediate fill so that the next event always passes the
                // line-name check and rebuilds the table.
                oldLineName = "";
            }
        }
        /// <summary>
        /// File name of the line whose records were last loaded; an empty value forces the next
        /// survey-state event to rebuild.
        /// </summary>
        string oldLineName;
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            try
            {
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survering
                || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.SStop)
                {

                    // A rebuild runs only when the line's file name changed or OriFlowRecordList
                    // and iFlowRecordList differ in count; otherwise the event adds nothing in
                    // these two states.
                    if (oldLineName != surveyLine.FileName || surveyLine.OriFlowRecordList.Count != surveyLine.iFlowRecordList.Count)
                    {
                        oldLineName = surveyLine.FileName;
                        // Clearing must happen on the UI thread. From a worker thread it is
                        // marshalled with Invoke, and it is skipped when the window handle does
                        // not exist yet.
                        if (this.dataViewer1.InvokeRequired)
                        {
                            if (IsHandleCreated)
                                this.Invoke(new EventHandler(ClearRowsOnLineChange));
                        }
                        else
                        {
                            if (dataViewer1.Rows.Count > 0)
                            {
                                dataViewer1.Rows.Clear();
                                pingNumber = 0;
                            }
                        }

                        // Headers are applied only when the grid does not already have exactly ten
                        // columns, so an existing layout and its hidden columns survive a rebuild.
                        if (this.dataViewer1.ColumnCount != this.headerData.Length)
                        {
                            if (IFlowSys.CurrentLanguage == 0)
                                this.dataViewer1.SetHeader(headerData, headerWidth, tooltipList);
                            else
                                this.dataViewer1.SetHeader(headerData, headerWidthEnglish, tooltipList);
                        }

                        // Records without OriADPData are skipped, so the row count can be lower
                        // than the record count.
                        foreach (iFlowInfo info in surveyLine.iFlowRecordList)
                        {
                            var oriAdp = info.OriADPData;
                            if (oriAdp == null)
                            {
                                continue;
                            }
                            var value = GetRowData(oriAdp, info);
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new EventHandler((a, b) => { dataViewer1.AddRowData(value); }));
                            }
                            else
                            {
                                this.dataViewer1.AddRowData(value);
                            }
                        }
                    }
                }
                else if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.SLineChanging && flowInfo != null)//如果可以收到NMEA，就开始显示
                {
                    // In any other state except SLineChanging, a non-null record is added as one
                    // new row.
                    RefreshData(flowInfo.OriADPData, flowInfo);
                }
            }
            catch (Exception ex)
            {
                // The exception is reported under a "namespace\full type name\method" key and is
                // not rethrown, so a failed event leaves the table as it stands.
                var classname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var fullname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var methodname = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var runningErr = $"{classname}\\{fullname}\\{methodname}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(runningErr, ex);
            }
        }
        /// <summary>
        /// Invoke blocks until the UI thread has added the row; if the handle is not created yet,
        /// the row is dropped.
        /// </summary>
        private void RefreshData(ADPInfo obj, iFlowInfo info)
        {
            if (obj == null)
            {
                return;
            }
            var value = GetRowData(obj, info);
            if (IsHandleCreated)
                this.Invoke(new EventHandler((a, b) => { dataViewer1.AddRowData(value); }));
        }
        /// <summary>
        /// 清除GPS状态表中的数据
        /// </summary>
        private void ClearData()
        {
            this.dataViewer1.Rows.Clear();
        }
        /// <summary>
        /// 重设GPS数据显示界面
        /// </summary>
        /// <param name="line"></param>
       public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
            oldLineName = "";
            ClearData();
        }
        private string[] GetRowData(ADPInfo obj, iFlowInfo info)
        {
            // Slot i matches headerData[i]. A slot with no matching NMEA message stays empty.
            string[] adpDS_GNSSs = new string[10] { "", "", "", "", "", "", "", "", "", "", };
            try
            {
                // Uses the record's own ping number by default. While SurveyStatus is Survering,
                // it is replaced by the running counter, so the rows of a rebuild are numbered 1,
                // 2, 3 after a clear.
                adpDS_GNSSs[0] = info.CurSingleData.PingNum.ToString();
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survering)
                {
                    adpDS_GNSSs[0] = (pingNumber + 1).ToString();
                    pingNumber++;
                }
                // Cleared before the messages are scanned, so a record without a qualifying GGA
                // message leaves the quality status empty.
                iFlowAcquireStatue.GPSQuality = "";

                ADPDS_GNSS[] GPSInfos = obj.GNSS;
                // Each slot is filled only while it is still empty, so the first message of each
                // type in the array sets the value and later duplicates are ignored.
                for (int i = 0; i < GPSInfos.Length; i++)
                {
                    ADPDS_GNSS gPSInfo = GPSInfos[i];
                    if (gPSInfo.Type == NMEAType.GNHDT)
                    {
                        // A heading is written only if it is zero or more.
                        if (adpDS_GNSSs[9] == "" && gPSInfo.Heading >= 0)
                            adpDS_GNSSs[9] = gPSInfo.Heading.ToString("0.000");
                    }
                    if (gPSInfo.Type == NMEAType.VTG || gPSInfo.Type == NMEAType.GNVTG)//VTG
                    {
                        if (adpDS_GNSSs[7] == "")
                            adpDS_GNSSs[7] = gPSInfo.GroundSpeed_kn.ToString("0.0");
                        if (adpDS_GNSSs[8] == "")
                            adpDS_GNSSs[8] = gPSInfo.GroundSpeed_kmh.ToString("0.0");
                    }
                    if (gPSInfo.Type == NMEAType.GGA || gPSInfo.Type == NMEAType.GNGGA)
                    {
                        if (adpDS_GNSSs[1] == "")
                            adpDS_GNSSs[1] = gPSInfo.Time.ToLongTimeString();
                        // Converts decimal degrees to degrees, minutes and seconds. For 114.5125,
                        // degree is 114, tempM is 0.5125 × 60 = 30.75 and M is 30. Str is then
                        // (114.5125 − 114 − 30/60) × 3600 = 45.0, which gives "114°30′45.0".
                        double degree = Math.Floor(gPSInfo.Longitude);
                        double tempM = (gPSInfo.Longitude - Math.Floor(gPSInfo.Longitude)) * 60;
                        double M = Math.Floor(tempM);
                        double Str = (gPSInfo.Longitude - degree - M / 60) * 3600;
                        if (adpDS_GNSSs[2] == "")
                            adpDS_GNSSs[2] = degree + "°" + M + "′" + Str.ToString("0.0");

                        // The same conversion applied to latitude. For 22.25, the result is 22, 15
                        // and 0.0, which gives "22°15′0.0".
                        double degree1 = Math.Floor(gPSInfo.Latitude);
                        double TempM1 = (gPSInfo.Latitude - Math.Floor(gPSInfo.Latitude)) * 60;
                        double M1 = Math.Floor(TempM1);
                        double Str1 = (gPSInfo.Latitude - degree1 - M1 / 60) * 3600;
                        if (adpDS_GNSSs[3] == "")
                            adpDS_GNSSs[3] = degree1 + "°" + M1 + "′" + Str1.ToString("0.0");
                        if (adpDS_GNSSs[4] == "")
                            adpDS_GNSSs[4] = gPSInfo.SatellitesNumber.ToString();
                        // Any quality value not listed in the switch keeps its enum name as the
                        // cell text.
                        string quality = gPSInfo.Quality.ToString();
                        switch (gPSInfo.Quality)
                        {
                            case GNSSQuality.G_INIT:
                                quality = Resources.strG_Q_Initialization;
                                break;
                            case GNSSQuality.G_1:
                                quality = Resources.strG_Q_Single;
                                break;
                            case GNSSQuality.G_2:
                                quality = Resources.strG_Q_Difference_code;
                                break;
                            case GNSSQuality.G_3:
                                quality = Resources.strG_Q_InvalidPPS;
                                break;
                            case GNSSQuality.G_4:
                                quality = Resources.strG_Q_Fixed;
                                break;
                            case GNSSQuality.G_5:
                                quality = Resources.strG_Q_Float;
                                break;
                            case GNSSQuality.G_E:
                                quality = Resources.strG_Q_Estimating;
                                break;
                            case GNSSQuality.G_M:
                                quality = Resources.strG_Q_Manual;
                                break;
                            case GNSSQuality.G_S:
                                quality = Resources.strG_Q_Analog;
                                break;
                            case GNSSQuality.G_9:
                                quality = Resources.strG_Q_Difference_WAAS;
                                break;
                        }
                        if (adpDS_GNSSs[5] == "")
                            adpDS_GNSSs[5] = quality;

                        if (adpDS_GNSSs[6] == "")
                            adpDS_GNSSs[6] = gPSInfo.Altitude.ToString("0.000");

                        // Status fields are updated only when IFlowSys.DeviceState equals 5.
                        if (IFlowSys.DeviceState == 5)
                        {
                            iFlowAcquireStatue.GPSStatus = true;
                            iFlowAcquireStatue.GPSQuality = quality;
                        }
                    }
                    // StatusChange runs once per GNSS message rather than once per record. It goes
                    // through the UI thread when the handle exists.
                    if (IsHandleCreated)
                        this.Invoke(new EventHandler((a, b) => { iFlowAcquireStatue.StatusChange(); }));
                    else
                        iFlowAcquireStatue.StatusChange();
                }
            }
            catch (Exception ex)
            {
                var classname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var fullname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var methodname = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var runningErr = $"{classname}\\{fullname}\\{methodname}";
                // The partly filled array is still returned after a failure, so the row is added
                // with whatever slots were set before the exception.
                IFlowSys.SendCurRunnningErrInfo?.Invoke(runningErr, ex);
            }
            return adpDS_GNSSs;
        }

        #endregion
        #region 报告输出
        /// <summary>
        /// 调用基类的关闭panel的方法
        /// </summary>
        private void GPSTableForm_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose is set in InitializeComponent, so closing the panel hides it. This check
            // lets the host menu react to that.
            if (this.IsHidden)
            {
                ChangeMenuView?.Invoke();
            }
        }
        public override DataGridView GetPrintData()
        {
            // The base call runs first; the grid itself is returned as the data to print.
            base.GetPrintData();
            return dataViewer1;
        }
        #region 保存为excel/txt
        /// <summary>
        /// 导出到EXCEL表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSaveAsExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfDialog = new SaveFileDialog();
            sfDialog.Title = Resources.strSaveExcel;
            sfDialog.Filter = "xls files(*.xls)|*.xls";
            sfDialog.InitialDirectory = "";
            sfDialog.RestoreDirectory = true;
            // When a project path is set, the suggested file name is the name of its parent
            // directory plus ".xls".
            if (IFlowSys.CurrentProjectPath != null && IFlowSys.CurrentProjectPath != "")
            {
                string parentName = (new DirectoryInfo(IFlowSys.CurrentProjectPath)).Parent.Name;
                sfDialog.FileName = parentName + ".xls";
            }
            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                // An export runs only when the grid has columns; otherwise the export error is
                // shown.
                if (this.dataViewer1.ColumnCount > 0)
                {
                    // Checking for a lock first gives an in-use message instead of a failure on
                    // FileMode.Create.
                    if (FileOperateHelper.IsFileLocked(sfDialog.FileName))
                    {
                        MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    WriteInformation(this.dataViewer1, sfDialog.FileName);
                    MessageBox.Show(Resources.strExportSuccess);
                }
                else
                {
                    MessageBox.Show(Resources.strExportError);
                }
            }
        }
        /// <summary>
        /// 将表格中显示的列写入Excel文件
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="path"></param>
        private void WriteInformation(DataGridView dgv, string path)
        {
            if (dgv.ColumnCount == 0)
                return;
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(Resources.strFlowSummaryTable);
            IRow headerRow = sheet.CreateRow(0);
            // Records the visibility of each grid column, so the data loop can skip the same
            // columns as the header loop. If columns 1 and 4 are hidden, grid columns 0, 2, 3 and
            // 5–9 become sheet columns 0–7.
            List<bool> visibleColumns = new List<bool>();
            int cellIndex = 0;
            for (int i = 0; i < headerData.Length; i++)
            {
                if (this.dataViewer1.Columns[i].Visible)
                {
                    ICell headerCell = headerRow.CreateCell(cellIndex, CellType.String);
                    headerCell.SetCellValue(headerData[i]);
                    visibleColumns.Add(true);
                    cellIndex++;
                }
                else
                {
                    visibleColumns.Add(false);
                }
            }
            for (int k = 0; k < dgv.RowCount; k++)
            {
                // Data rows are offset by one because sheet row 0 holds the headers.
                IRow row = sheet.CreateRow(k + 1);
                DataGridViewRow gridRow = dgv.Rows[k];
                cellIndex = 0;
                for (int q = 0; q < gridRow.Cells.Count; q++)
                {
                    if (!visibleColumns[q])
                        continue;
                    ICell cell = row.CreateCell(cellIndex);
                    cell.SetCellType(CellType.String);
                    string cellText = "";
                    // Empty cells are written as empty strings rather than left out.
                    if (gridRow.Cells[q].Value != null)
                        cellText = gridRow.Cells[q].Value.ToString();
                    cell.SetCellValue(cellText);
                    cellIndex++;
                }
            }
            // Runs over every grid column index, including hidden ones.
            for (int t = 0; t < this.dataViewer1.Columns.Count; t++)
            {
                sheet.AutoSizeColumn(t);
            }
            // FileMode.Create overwrites any existing file at the path.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fs, false);
            }
        }
        #endregion
        #endregion

        #region 右键菜单
        /// <summary>
        /// 鼠标按下事件处理――鼠标右键按下显示右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                // The menu opens at the cursor's screen position, which Control.MousePosition
                // gives.
                this.cmsMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }
        /// <summary>
        /// 右键菜单中刷新界面TSMenuItemRefreshTable_Click（）中需要显示的元素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            // The item's check mark is flipped here, then the visibility of all ten columns is
            // reapplied from the current checks.
            ToolStripMenuItem tem = sender as ToolStripMenuItem;
            if (tem.Checked == true)
                tem.Checked = false;
            else
                tem.Checked = true;

            DataDisplay();
        }
        /// <summary>
        /// 显示并记住显示界面的信息
        /// </summary>
        public void DataDisplay()
        {
            // Menu items map to column indexes 0–9 in the same order as headerData. The grid must
            // already have ten columns, or indexing fails.
            JudgeShowOrHide(tsmiPingNum.Checked, 0);
            JudgeShowOrHide(tsmiUTCTime.Checked, 1);
            JudgeShowOrHide(tsmiLongitude.Checked, 2);
            JudgeShowOrHide(tsmiLatitude.Checked, 3);
            JudgeShowOrHide(tsmiSatellitesNumber.Checked, 4);
            JudgeShowOrHide(tsmiGNSSQuality.Checked, 5);
            JudgeShowOrHide(tsmiAltitude.Checked, 6);
            JudgeShowOrHide(tsmiGroundSpeed_kn.Checked, 7);
            JudgeShowOrHide(tsmiGroundSpeed_kmh.Checked, 8);
            JudgeShowOrHide(tsmiHeading.Checked, 9);
        }
        /// <summary>
        /// 根据菜单上的隐藏事件，重新设置表格的隐藏显示
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="columnIndex"></param>
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            if (isChecked)
                this.dataViewer1.Columns[columnIndex].Visible = true;
            else
                this.dataViewer1.Columns[columnIndex].Visible = false;
        }
        #endregion

        /// <summary>
        ///  释放占用资源
        /// </summary>
        /// <param name="disposing">是否释放资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are cleared and pingNumber is reset only when rows exist; an already empty grid
        /// keeps its counter.
        /// </summary>
        private void ClearRowsOnSurveyStatus(object a, EventArgs b)
        {
            if (this.dataViewer1.Rows.Count > 0)
            {
                this.dataViewer1.Rows.Clear();
                this.pingNumber = 0;
            }
        }

        private void ClearRowsOnLineChange(object a, EventArgs b)
        {
            if (this.dataViewer1.Rows.Count > 0)
            {
                this.dataViewer1.Rows.Clear();
                this.pingNumber = 0;
            }
        }

        /// <summary>
        /// Grid calls here are made directly, so this method must run on the UI thread; only the
        /// SLineChange branch marshals with Invoke.
        /// </summary>
        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            try
            {
                if (obj == SurveyStatusType.SConnect)
                {
                    iFlowInfo[] records;
                    this.dataViewer1.Rows.Clear();
                    if (this.dataViewer1.ColumnCount != this.headerData.Length)
                    {
                        if (IFlowSys.CurrentLanguage == 0)
                            this.dataViewer1.SetHeader(headerData, headerWidth, tooltipList);
                        else
                            this.dataViewer1.SetHeader(headerData, headerWidthEnglish, tooltipList);
                    }

                    if (surveyLine != null && surveyLine.iFlowRecordList.Count > 0)
                    {
                        // Copies the records to an array first, so the loop works on a snapshot of
                        // the list.
                        records = surveyLine.iFlowRecordList.ToArray();
                        for (int i = 0; i < records.Length; i++)
                        {
                            iFlowInfo info = records[i];
                            ADPInfo adp = info.OriADPData;
                            if (adp == null)
                            {
                                continue;
                            }
                            string[] value;
                            value = GetRowData(adp, info);
                            this.dataViewer1.AddRowData(value);
                        }
                    }
                }
                else if (obj == SurveyStatusType.SLineChange)
                {
                    if (this.IsHandleCreated)
                        this.Invoke(new EventHandler(ClearRowsOnSurveyStatus));
                }
            }
            catch (Exception ex)
            {
                var classname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var fullname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var methodname = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var runningErr = $"{classname}\\{fullname}\\{methodname}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(runningErr, ex);
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// All ten column items start checked, so every column is visible at first. Each column
        /// item toggles through RefreshTable_Click, and the last item runs the Excel export.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSTableForm));
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPingNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUTCTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLongitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLatitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSatellitesNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGNSSQuality = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAltitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGroundSpeed_kn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGroundSpeed_kmh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHeading = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAsExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            resources.ApplyResources(this.cmsMenu, "cmsMenu");
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPingNum,
            this.tsmiUTCTime,
            this.tsmiLongitude,
            this.tsmiLatitude,
            this.tsmiSatellitesNumber,
            this.tsmiGNSSQuality,
            this.tsmiAltitude,
            this.tsmiGroundSpeed_kn,
            this.tsmiGroundSpeed_kmh,
            this.tsmiHeading,
            this.tsmiSaveAsExcel});
            this.cmsMenu.Name = "cmsMenu";
            // 
            // tsmiPingNum
            // 
            resources.ApplyResources(this.tsmiPingNum, "tsmiPingNum");
            this.tsmiPingNum.Checked = true;
            this.tsmiPingNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingNum.Name = "tsmiPingNum";
            this.tsmiPingNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiUTCTime
            // 
            resources.ApplyResources(this.tsmiUTCTime, "tsmiUTCTime");
            this.tsmiUTCTime.Checked = true;
            this.tsmiUTCTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiUTCTime.Name = "tsmiUTCTime";
            this.tsmiUTCTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLongitude
            // 
            resources.ApplyResources(this.tsmiLongitude, "tsmiLongitude");
            this.tsmiLongitude.Checked = true;
            this.tsmiLongitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLongitude.Name = "tsmiLongitude";
            this.tsmiLongitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLatitude
            // 
            resources.ApplyResources(this.tsmiLatitude, "tsmiLatitude");
            this.tsmiLatitude.Checked = true;
            this.tsmiLatitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLatitude.Name = "tsmiLatitude";
            this.tsmiLatitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiSatellitesNumber
            // 
            resources.ApplyResources(this.tsmiSatellitesNumber, "tsmiSatellitesNumber");
            this.tsmiSatellitesNumber.Checked = true;
            this.tsmiSatellitesNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSatellitesNumber.Name = "tsmiSatellitesNumber";
            this.tsmiSatellitesNumber.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiGNSSQuality
            // 
            resources.ApplyResources(this.tsmiGNSSQuality, "tsmiGNSSQuality");
            this.tsmiGNSSQuality.Checked = true;
            this.tsmiGNSSQuality.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGNSSQuality.Name = "tsmiGNSSQuality";
            this.tsmiGNSSQuality.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAltitude
            // 
            resources.ApplyResources(this.tsmiAltitude, "tsmiAltitude");
            this.tsmiAltitude.Checked = true;
            this.tsmiAltitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAltitude.Name = "tsmiAltitude";
            this.tsmiAltitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiGroundSpeed_kn
            // 
            resources.ApplyResources(this.tsmiGroundSpeed_kn, "tsmiGroundSpeed_kn");
            this.tsmiGroundSpeed_kn.Checked = true;
            this.tsmiGroundSpeed_kn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGroundSpeed_kn.Name = "tsmiGroundSpeed_kn";
            this.tsmiGroundSpeed_kn.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiGroundSpeed_kmh
            // 
            resources.ApplyResources(this.tsmiGroundSpeed_kmh, "tsmiGroundSpeed_kmh");
            this.tsmiGroundSpeed_kmh.Checked = true;
            this.tsmiGroundSpeed_kmh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGroundSpeed_kmh.Name = "tsmiGroundSpeed_kmh";
            this.tsmiGroundSpeed_kmh.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiHeading
            // 
            resources.ApplyResources(this.tsmiHeading, "tsmiHeading");
            this.tsmiHeading.Checked = true;
            this.tsmiHeading.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiHeading.Name = "tsmiHeading";
            this.tsmiHeading.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiSaveAsExcel
            // 
            resources.ApplyResources(this.tsmiSaveAsExcel, "tsmiSaveAsExcel");
            this.tsmiSaveAsExcel.Name = "tsmiSaveAsExcel";
            this.tsmiSaveAsExcel.Click += new System.EventHandler(this.tsmiSaveAsExcel_Click);
            // 
            // GPSTableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "GPSTableForm";
            this.DockStateChanged += new System.EventHandler(this.GPSTableForm_DockStateChanged);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The context menu that holds the column toggles and the export item.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAsExcel;
        private System.Windows.Forms.ToolStripMenuItem tsmiPingNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiUTCTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiLongitude;
        private System.Windows.Forms.ToolStripMenuItem tsmiLatitude;
        private System.Windows.Forms.ToolStripMenuItem tsmiSatellitesNumber;
        private System.Windows.Forms.ToolStripMenuItem tsmiGNSSQuality;
        private System.Windows.Forms.ToolStripMenuItem tsmiAltitude;
        private System.Windows.Forms.ToolStripMenuItem tsmiGroundSpeed_kn;
        private System.Windows.Forms.ToolStripMenuItem tsmiGroundSpeed_kmh;
        private System.Windows.Forms.ToolStripMenuItem tsmiHeading;
    }
}
