/*
 * Shows the records of the current survey line as a 23-column table in a dockable grid, with a
 * right-click menu that hides or shows columns and exports the visible ones to an Excel workbook.
 * A line is attached through CurrentLineChange or ResetFormToInitState, which subscribe to its
 * OnCurIflowInfoChange event. Each event rebuilds a new DisplayDataTable from the line's records
 * on a worker thread, converting measured values to the current unit system and replacing four
 * marker values with an invalid-data text. The finished table reaches the grid on the UI thread
 * through Invoke. Column order is shared by headerData, tooltipList, the per-record row array and
 * the indices in DataDisplay, so all four must change together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.Controls;
using FCollector.DataStruct;
using System.IO;
using NPOI.HSSF.UserModel;

namespace FSurvey
{
    public partial class SequentialForm : BaseGridViewer
    {
        /// <summary>
        /// Line whose OnCurIflowInfoChange event this form is subscribed to; the attach methods
        /// unsubscribe the previous line before storing a new one, so at most one subscription is
        /// held.
        /// </summary>
        private FSurveyLine surveyLine;
        /// <summary>
        /// Reset to a new ResultData at the start of each rebuild, then overwritten with each
        /// record's cloned data, so after a rebuild it holds the last row read; ClearData sets it
        /// to null.
        /// </summary>
        private ResultData referData;

        /// <summary>
        /// Called with no null check when the docked form becomes hidden, so the owner must assign
        /// it before the dock state can change.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        
        /// <summary>
        /// 表头数据
        /// </summary>
        private string[] headerData ;
        /// <summary>
        /// Unit text per column, index-aligned with headerData; the export appends a non-empty
        /// entry in brackets to the header text.
        /// </summary>
        private string[] tooltipList;

        //流量系统表格数据
        private DisplayDataTable disDataTable;

        //列宽度
        private int[] headerWidth = new int[] { 50, 150, 100, 100, 70, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
        /// <summary>
        /// Used in place of headerWidth whenever the current language is not Chinese; both arrays
        /// hold 23 widths, one per column.
        /// </summary>
        private int[] headerWidthEnglish = new int[] { 50, 150, 100, 100, 70, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        /// <summary>
        /// Designer container; Dispose releases it together with the context menu created in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cmsMenuList;
        /// <summary>
        /// Each column item's Checked state is read by DataDisplay to show or hide one grid column;
        /// the three group items (water, boat, flow) mirror the state of their drop-down children.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmiPinNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiTimeNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaterDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiEffectCellNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaterVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurWVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurWDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiAverWVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiAverWDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurBoatDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiAverBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiAverBoatDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiTrackLength;
        private System.Windows.Forms.ToolStripMenuItem tsmiLinearDist;
        private System.Windows.Forms.ToolStripMenuItem tsmiRiverWidth;
        private System.Windows.Forms.ToolStripMenuItem tsmiSumArea;
        private System.Windows.Forms.ToolStripMenuItem tsmiFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiStartFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiEndFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiTopFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiActualFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiBottomFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiQFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToExcel;

        #region 窗体事件
        public void SequialForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the 23 unit strings from the current unit system, so it must run again after a
        /// unit change, before the table is rebuilt. Index 0 and 4 are blank, 1 and 2 hold the time
        /// format resource, 3 and 13 to 15 the length unit, 5 and 7 velocity, 9 and 11 speed, the
        /// even slots 6 to 12 the heading unit, 16 area and 17 to 22 flow.
        /// </summary>
        private void InitTooltipList()
        {
            tooltipList = new string[] {"",
                Properties.Resources.strTimeUnit,
                Properties.Resources.strTimeUnit, UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), "",
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit), Properties.Resources.strHeadUnit,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit), Properties.Resources.strHeadUnit,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), Properties.Resources.strHeadUnit,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), Properties.Resources.strHeadUnit,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit),
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)};
        }
        /// <summary>
        /// A null line is ignored and the current subscription stays. Otherwise the old line's
        /// handler is removed before the new one is added, and the handler is called once directly
        /// so the table fills without waiting for the next event.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        /// <summary>
        /// Rebuilds the whole table from every record of the sending line, not just the changed
        /// one. Being async void, it returns to the caller at the await; exceptions inside the
        /// worker are caught there and never reach the caller.
        /// </summary>
        private async void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            int count = 0;
            DateTime currentTime;
            var line = sender as FSurveyLine;
            if (line == null)
                return;
            // While the survey status is 准备测流 the table is left as it is and nothing is rebuilt.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.准备测流)
                return;
            DisplayDataTable table;
            if (IFlowSys.CurrentLanguage == QUADATIA.PublicData.CurrentLanguage.Chinese)
                table = new DisplayDataTable(headerData, headerWidth, tooltipList);
            else
                table = new DisplayDataTable(headerData, headerWidthEnglish, tooltipList);
            // The new table is published before it is filled, so a later rebuild that starts
            // meanwhile replaces disDataTable, and the check after the await drops the older
            // table.
            disDataTable = table;
            referData = new ResultData();
            string formata = "F2";
            string formatb = "F4";
            // The record count is read once, before the worker starts, so records appended during
            // the build are picked up only by the next event.
            count = line.iFlowRecordList.Count;
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                        // A record without single data ends the whole build: the lambda returns,
                        // and rows already added stay in the table and are still shown.
                        if (line.iFlowRecordList[i].CurSingleData == null)
                            return;
                        ResultData rowData = (ResultData)(line.iFlowRecordList[i].CurSingleData).Clone();
                        referData = rowData;
                        currentTime = SecondsToDateTime(rowData.CurTime);

                        // Returns the 15 converted values; their positions are fixed by
                        // GetSubrowData, and the row below reads them by index.
                        List<float> subRowData = GetSubrowData(rowData);

                        // The 23 cells, in grid column order: row number, two times, then
                        // converted values interleaved with the raw direction fields. Converted
                        // velocities and speeds use two decimals; depth, directions, lengths, area
                        // and flows use four.
                        string[] subStr = { (i + 1).ToString(),
                    currentTime.ToString(Properties.Resources.strTimeUnit), rowData.Time.ToString(Properties.Resources.strTimeUnit), subRowData[0].ToString(formatb),
                    rowData.ValidCell.ToString(), subRowData[1].ToString(formata),
                    rowData.CurDir.ToString(formatb), subRowData[2].ToString(formata),
                    rowData.DirMean.ToString(formatb), subRowData[3].ToString(formata),
                    rowData.DirVboat.ToString(formatb), subRowData[4].ToString(formata), rowData.Drtrack.ToString(formatb), subRowData[5].ToString(formatb),
                    subRowData[6].ToString(formatb), subRowData[7].ToString(formatb), subRowData[8].ToString(formatb), subRowData[9].ToString(formatb),subRowData[10].ToString(formatb), 
                    subRowData[11].ToString(formatb), subRowData[12].ToString(formatb), subRowData[13].ToString(formatb), subRowData[14].ToString(formatb)};
                        double temp = 0;
                        // Any cell that parses to exactly one of the four marker values is
                        // replaced by the invalid-data text. Example: a raw depth of 32767 is left
                        // unconverted, formatted as "32767.0000", parsed back to 32767 and shown
                        // as invalid.
                        string[] show = Array.ConvertAll(subStr, s =>
                        {
                            if(double.TryParse(s,out temp))
                            {
                                if (temp == 32.768 || temp == -32.768 || temp == 32767 || temp == -32768)
                                    return Properties.Resources.strInvalidData;
                                else
                                    return s;
                            }
                            else
                            {
                                return s;
                            }
                        });
                            
                        table.AddData(show);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only written to the console; the partly filled table still goes
                    // on to be displayed.
                    Console.WriteLine(ex.Message);
                }
            });
            // Shows the table only if no newer rebuild has replaced disDataTable while this one
            // was running.
            if (table == disDataTable)
                DataShow();
        }
        /// <summary>
        /// Returns one float per field, always 15, in this order: depth, current and mean water
        /// velocity, current and mean boat speed, track length, line distance, width, area, then
        /// start, end, top, actual, bottom and total flow. A field equal to a marker value is
        /// passed through unconverted so the marker check in the row builder can still match it.
        /// </summary>
        private List<float> GetSubrowData(ResultData resultData)
        {
            List<float> vs = new List<float>();
            float f = 0;
            f = resultData.Hmean;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                // Converts from the stored length value to the length unit currently selected for
                // the task; the velocity, speed, area and flow branches below do the same with
                // their own unit.
                vs.Add((float)iFlowUnit.ChangeLengthUnit(f, IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            f = resultData.CurVel;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeVelocityUnit(f, IFlowSys.IFowTask.CurUnit.Velocityunit));
            }
            //（返回值：平均水速）
            f = resultData.VelMean;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeVelocityUnit(f, IFlowSys.IFowTask.CurUnit.Velocityunit));
            }
            f = resultData.Vboat;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeSpeedUnit(f, IFlowSys.IFowTask.CurUnit.Speedunit));
            }
            f = resultData.VboatMean;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeSpeedUnit(f, IFlowSys.IFowTask.CurUnit.Speedunit));
            }

            //（返回值：测线长度）(返回值：图上距离)(返回值：宽度)(返回值：面积)
            f = resultData.Distrack;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeLengthUnit(f, IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            f = resultData.Disline;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeLengthUnit(f, IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            f = resultData.Wide;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeLengthUnit(f, IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            f = resultData.SArea;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeAreaUnit(f, IFlowSys.IFowTask.CurUnit.Areaunit));
            }
            f = resultData.QStart;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            f = resultData.QEnd;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            f = resultData.QTop;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            f = resultData.QReal;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            f = resultData.QBottom;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            f = resultData.QTotal;
            if (f == 32.768f || f == -32.768f || f == 32767f || f == -32768f)
            {
                vs.Add(f);
            }
            else
            {
                vs.Add((float)iFlowUnit.ChangeFlowUnit(f, IFlowSys.IFowTask.CurUnit.Flowunit));
            }
            return vs;
        }
        //切换单位制
        private void ChangeUnitLabelInfos()
        {
            // Runs the refresh on the thread that owns the window handle; before the handle exists
            // the call does nothing.
            if (IsHandleCreated)
                Invoke(new EventHandler(OnChangeUnitLabel));
        }
        private void OnChangeUnitLabel(object a, EventArgs b)
        {
            // Tooltips are rebuilt first so the headers and the table that follows both carry the
            // new unit names.
            InitTooltipList();
            if (surveyLine != null)
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        /// <summary>
        /// 以秒来计算
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            // Negative seconds are clamped to zero, which yields the epoch itself.
            if (second < 0)
                second = 0;
            // The result is the epoch plus the given seconds; its Kind is Unspecified, which
            // ToLocalTime treats as UTC, so 3600 seconds becomes one hour after the epoch, shifted
            // into the machine's local time zone.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // 设置返回参考值  
            DateTime dtResult = dtStart.AddSeconds(second);

            return dtResult.ToLocalTime();
        }
        private void DataShow()
        {
            // Invoke runs OnDataShow on the UI thread and waits for it; without a created handle
            // the grid is not updated.
            if (IsHandleCreated)
                Invoke(new EventHandler(OnDataShow));
        }
        private void OnDataShow(object a, EventArgs b)
        {
            // Hands the grid the table only once a row array exists.
            if(disDataTable!=null && disDataTable.rowDataArray != null)
        dataViewer1.SetDataNewDisplay(disDataTable);
        }
        public void ResetFormToInitState(FSurveyLine line)
        {
            // The table is emptied and shown first; a line given is then rebuilt into a table of its own.
            ClearData();
            if (line != null)
            {
                // Same subscription swap as in CurrentLineChange; with a null line the previous
                // line stays subscribed and only the cleared table is shown.
                if (surveyLine != null)
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }
        /// <summary>
        /// 当测线为空时，简单表格初始化
        /// </summary>
        private void ClearData()
        {
            // Builds an empty table with headers and the width set for the current language, then
            // displays it, so the grid keeps its columns with no rows.
            referData = null;

            if (IFlowSys.CurrentLanguage != QUADATIA.PublicData.CurrentLanguage.Chinese)
            {
                disDataTable = new DisplayDataTable(headerData, headerWidthEnglish, tooltipList);

            }
            else
            {
                disDataTable = new DisplayDataTable(headerData, headerWidth, tooltipList);
            }
            DataShow();
        }
        /// <summary>
        /// Runs the base step, then returns the grid itself as the data to print.
        /// </summary>
        public override DataGridView GetPrintData()
        {
            base.GetPrintData();
            return dataViewer1;
        }
        private void SequentialForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hides the window; the designer also sets HideOnClose, so the form and its state
            // are kept for reuse.
            this.Hide();
        }
        private void SequentialForm_DockStateChanged(object sender, EventArgs e)
        {
            // Notifies the owner only when the new dock state leaves the form hidden.
            if (IsHidden)
                ChangeMenuView();
        }
        /// <summary>
        /// 鼠标点击，选择参数
        /// </summary>
        private void DataViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // The column menu is offered only after a table has been built or cleared at least
            // once.
            if (disDataTable == null)
                return;
            if (e.Button == MouseButtons.Right)
                cmsMenuList.Show(MousePosition.X, MousePosition.Y);
        }
        #endregion
        //控制表列状态
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            // Handles the individual column items: toggles the clicked item, then keeps its group
            // parent consistent. Unchecking a child unchecks the parent if any child is now off;
            // checking one checks the parent once all children are on. Example: unchecking current
            // water direction clears the water group item.
            ToolStripMenuItem menuStrip = sender as ToolStripMenuItem;
            bool isWaterItem = menuStrip.Name == tsmiCurWVel.Name || menuStrip.Name == tsmiCurWDir.Name
                || menuStrip.Name == tsmiAverWVel.Name || menuStrip.Name == tsmiAverWDir.Name;
            bool isBoatItem = menuStrip.Name == tsmiCurBoatVel.Name || menuStrip.Name == tsmiCurBoatDir.Name
                || menuStrip.Name == tsmiAverBoatVel.Name || menuStrip.Name == tsmiAverBoatDir.Name;
            // The flow group test also counts the total-flow item, although the parent's
            // all-checked test below covers only its five drop-down children.
            bool isFlowItem = menuStrip.Name == tsmiStartFlow.Name || menuStrip.Name == tsmiEndFlow.Name || menuStrip.Name == tsmiTopFlow.Name
                || menuStrip.Name == tsmiActualFlow.Name || menuStrip.Name == tsmiBottomFlow.Name || menuStrip.Name == tsmiQFlow.Name;
            bool allWater, allBoat, allFlow;
            if (menuStrip.Checked)
            {
                menuStrip.Checked = false;
                allWater = tsmiCurWVel.Checked && tsmiCurWDir.Checked && tsmiAverWVel.Checked && tsmiAverWDir.Checked;
                if (isWaterItem && !allWater)
                    tsmiWaterVel.Checked = false;
                allBoat = tsmiCurBoatVel.Checked && tsmiCurBoatDir.Checked && tsmiAverBoatVel.Checked && tsmiAverBoatDir.Checked;
                if (isBoatItem && !allBoat)
                    tsmiBoatVel.Checked = false;
                allFlow = tsmiStartFlow.Checked && tsmiEndFlow.Checked && tsmiTopFlow.Checked && tsmiActualFlow.Checked && tsmiBottomFlow.Checked;
                if (isFlowItem && !allFlow)
                    tsmiFlow.Checked = false;
            }
            else
            {
                menuStrip.Checked = true;
                allWater = tsmiCurWVel.Checked && tsmiCurWDir.Checked && tsmiAverWVel.Checked && tsmiAverWDir.Checked;
                if (isWaterItem && allWater)
                    tsmiWaterVel.Checked = true;
                allBoat = tsmiCurBoatVel.Checked && tsmiCurBoatDir.Checked && tsmiAverBoatVel.Checked && tsmiAverBoatDir.Checked;
                if (isBoatItem && allBoat)
                    tsmiBoatVel.Checked = true;
                allFlow = tsmiStartFlow.Checked && tsmiEndFlow.Checked && tsmiTopFlow.Checked && tsmiActualFlow.Checked && tsmiBottomFlow.Checked;
                if (isFlowItem && allFlow)
                    tsmiFlow.Checked = true;
            }
            DataDisplay();
        }
        /// <summary>
        /// Handles the three group items: toggles the parent and copies its new state to all its
        /// children, then refreshes column visibility.
        /// </summary>
        private void RefreshTable_Click1(object sender, EventArgs e)
        {
            ToolStripMenuItem menuStrip = sender as ToolStripMenuItem;
            bool isChecked = !menuStrip.Checked;
            menuStrip.Checked = isChecked;
            if (menuStrip.Name == tsmiWaterVel.Name)
            {
                tsmiCurWVel.Checked = isChecked;
                tsmiCurWDir.Checked = isChecked;
                tsmiAverWVel.Checked = isChecked;
                tsmiAverWDir.Checked = isChecked;
            }
            else if (menuStrip.Name == tsmiBoatVel.Name)
            {
                tsmiCurBoatVel.Checked = isChecked;
                tsmiCurBoatDir.Checked = isChecked;
                tsmiAverBoatVel.Checked = isChecked;
                tsmiAverBoatDir.Checked = isChecked;
            }
            else if (menuStrip.Name == tsmiFlow.Name)
            {
                tsmiStartFlow.Checked = isChecked;
                tsmiEndFlow.Checked = isChecked;
                tsmiTopFlow.Checked = isChecked;
                tsmiActualFlow.Checked = isChecked;
                tsmiBottomFlow.Checked = isChecked;
            }
            DataDisplay();
        }
        /// <summary>
        /// Applies every menu item's Checked state to grid columns 0 to 22, matching the cell order
        /// built per record; expects the grid to already hold at least 23 columns.
        /// </summary>
        public void DataDisplay()
        {
            JudgeShowOrHide(tsmiPinNum.Checked, 0);

            JudgeShowOrHide(tsmiTime.Checked, 1);

            JudgeShowOrHide(tsmiTimeNum.Checked, 2);

            JudgeShowOrHide(tsmiWaterDepth.Checked, 3);

            JudgeShowOrHide(tsmiEffectCellNum.Checked, 4);

            JudgeShowOrHide(tsmiCurWVel.Checked, 5);

            JudgeShowOrHide(tsmiCurWDir.Checked, 6);

            JudgeShowOrHide(tsmiAverWVel.Checked, 7);

            JudgeShowOrHide(tsmiAverWDir.Checked, 8);

            JudgeShowOrHide(tsmiCurBoatVel.Checked, 9);

            JudgeShowOrHide(tsmiCurBoatDir.Checked, 10);

            JudgeShowOrHide(tsmiAverBoatVel.Checked, 11);

            JudgeShowOrHide(tsmiAverBoatDir.Checked, 12);

            JudgeShowOrHide(tsmiTrackLength.Checked, 13);

            JudgeShowOrHide(tsmiLinearDist.Checked, 14);

            JudgeShowOrHide(tsmiRiverWidth.Checked, 15);

            JudgeShowOrHide(tsmiSumArea.Checked, 16);

            JudgeShowOrHide(tsmiStartFlow.Checked, 17);

            JudgeShowOrHide(tsmiEndFlow.Checked, 18);

            JudgeShowOrHide(tsmiTopFlow.Checked, 19);

            JudgeShowOrHide(tsmiActualFlow.Checked, 20);

            JudgeShowOrHide(tsmiBottomFlow.Checked, 21);

            JudgeShowOrHide(tsmiQFlow.Checked, 22);
        }
        /// <summary>
        /// Showing any column also turns the header row on; hiding a column never turns it off.
        /// </summary>
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            if (isChecked)
            {
                dataViewer1.Columns[columnIndex].Visible = true;
                dataViewer1.ColumnHeadersVisible = true;
            }
            else
                dataViewer1.Columns[columnIndex].Visible = false;
        }
        //导出Excel表格
        private void tsmiExportToExcel_Click(object sender, EventArgs e)
        {
                // The file is chosen first; the table is checked only after the user confirms.
                SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = Properties.Resources.strSaveExcel;
            dialog.Filter = "Excel 2003(*.xls)|*.xls|Excel 2007(*.xlsx)|*.xlsx";
            dialog.InitialDirectory = "";
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // A null table, a missing row array or zero rows all end with the export error message
            // and no file.
            if (disDataTable == null || disDataTable.rowDataArray == null || disDataTable.rowDataArray.Length == 0)
            {
                MessageBox.Show(Properties.Resources.strExportError);
                return;
            }
            else
            {
                    WriteInformation(disDataTable,dialog.FileName);
                MessageBox.Show(Properties.Resources.strExportSuccess);
            }
        }
        /// <summary>
        /// Writes only the columns visible in the grid, packed to the left. With column 4 hidden,
        /// header 5 lands in sheet column 4, and each data row skips the same positions using the
        /// per-column flags. Every value is written as text.
        /// </summary>
        private void WriteInformation(DisplayDataTable ddt,string path)
        {
            // With no headers nothing is written and no file is created.
            if (ddt.HeaderData.Length == 0)
                return;

            HSSFWorkbook workbook = new HSSFWorkbook();
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(Properties.Resources.strFlowSummaryTable);
            HSSFRow headerRow = (HSSFRow)sheet.CreateRow(0);

            //提取已显示的列
            List<bool> flag = new List<bool>();
            
            // handling header.

            int v = 0;
            // One flag is recorded per header, visible or not, so flag indices match header and
            // row-cell indices.
            for (int i = 0; i < ddt.HeaderData.Length; i++)
            {
                if (!dataViewer1.Columns[i].Visible)
                {
                    flag.Add(false);
                    continue;
                }
                HSSFCell headcell = (HSSFCell)headerRow.CreateCell(v, NPOI.SS.UserModel.CellType.String);
                string s = ddt.HeaderData[i];
                // A non-empty unit is appended in brackets; for example a header "Width" with unit
                // "m" becomes "Width[m]".
                if (ddt.TooltipList != null && i<ddt.TooltipList.Length && ddt.TooltipList[i] != "")
                {
                    s = s + "[" + ddt.TooltipList[i] + "]";
                }
                headcell.SetCellValue(s);
                flag.Add(true);
                v++;

            }
            string[] str;
            // handling value.
            for (int k = 0; k < ddt.rowDataArray.Length; k++)
            {
                HSSFRow dataRow = (HSSFRow)sheet.CreateRow(k + 1);
                str = ddt.rowDataArray[k];
                int q = 0;
                for (int columnIndex = 0; columnIndex < str.Length; columnIndex++)
                {
                    // Rows are expected to be no longer than the header array, since each cell
                    // index is looked up in the flags.
                    if (!flag[columnIndex])
                        continue;

                    string stemp = str[columnIndex].ToString();

                    HSSFCell newCell = (HSSFCell)dataRow.CreateCell(q);
                    newCell.SetCellType(NPOI.SS.UserModel.CellType.String);
                    newCell.SetCellValue(stemp);
                    q++;
                }
            }
            // Auto-sizes one sheet column per grid column, which can include columns beyond the
            // last one written when some are hidden.
            for (int t = 0; t < dataViewer1.Columns.Count; t++)
            {
                sheet.AutoSizeColumn(t);
            }
            // FileMode.Create overwrites an existing file at the chosen path.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fs, false);
                return;
            }
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose rather than from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: every column item starts checked, so all columns show by default. The
        /// water, boat and flow parents own their drop-down children and use the group handler,
        /// while every other column item uses the single-item handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequentialForm));
            this.cmsMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPinNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEffectCellNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurWVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurWDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAverWVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAverWDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurBoatDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAverBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAverBoatDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrackLength = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearDist = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRiverWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSumArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStartFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEndFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTopFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiActualFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBottomFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenuList.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenuList
            // 
            resources.ApplyResources(this.cmsMenuList, "cmsMenuList");
            this.cmsMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPinNum,
            this.tsmiTime,
            this.tsmiTimeNum,
            this.tsmiWaterDepth,
            this.tsmiEffectCellNum,
            this.tsmiWaterVel,
            this.tsmiBoatVel,
            this.tsmiTrackLength,
            this.tsmiLinearDist,
            this.tsmiRiverWidth,
            this.tsmiSumArea,
            this.tsmiFlow,
            this.tsmiQFlow,
            this.tsmiExportToExcel});
            this.cmsMenuList.Name = "cmsMenuList";
            // 
            // tsmiPinNum
            // 
            resources.ApplyResources(this.tsmiPinNum, "tsmiPinNum");
            this.tsmiPinNum.Checked = true;
            this.tsmiPinNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPinNum.Name = "tsmiPinNum";
            this.tsmiPinNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTime
            // 
            resources.ApplyResources(this.tsmiTime, "tsmiTime");
            this.tsmiTime.Checked = true;
            this.tsmiTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTime.Name = "tsmiTime";
            this.tsmiTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTimeNum
            // 
            resources.ApplyResources(this.tsmiTimeNum, "tsmiTimeNum");
            this.tsmiTimeNum.Checked = true;
            this.tsmiTimeNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTimeNum.Name = "tsmiTimeNum";
            this.tsmiTimeNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterDepth
            // 
            resources.ApplyResources(this.tsmiWaterDepth, "tsmiWaterDepth");
            this.tsmiWaterDepth.Checked = true;
            this.tsmiWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterDepth.Name = "tsmiWaterDepth";
            this.tsmiWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEffectCellNum
            // 
            resources.ApplyResources(this.tsmiEffectCellNum, "tsmiEffectCellNum");
            this.tsmiEffectCellNum.Checked = true;
            this.tsmiEffectCellNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEffectCellNum.Name = "tsmiEffectCellNum";
            this.tsmiEffectCellNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterVel
            // 
            resources.ApplyResources(this.tsmiWaterVel, "tsmiWaterVel");
            this.tsmiWaterVel.Checked = true;
            this.tsmiWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCurWVel,
            this.tsmiCurWDir,
            this.tsmiAverWVel,
            this.tsmiAverWDir});
            this.tsmiWaterVel.Name = "tsmiWaterVel";
            this.tsmiWaterVel.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiCurWVel
            // 
            resources.ApplyResources(this.tsmiCurWVel, "tsmiCurWVel");
            this.tsmiCurWVel.Checked = true;
            this.tsmiCurWVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurWVel.Name = "tsmiCurWVel";
            this.tsmiCurWVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurWDir
            // 
            resources.ApplyResources(this.tsmiCurWDir, "tsmiCurWDir");
            this.tsmiCurWDir.Checked = true;
            this.tsmiCurWDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurWDir.Name = "tsmiCurWDir";
            this.tsmiCurWDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAverWVel
            // 
            resources.ApplyResources(this.tsmiAverWVel, "tsmiAverWVel");
            this.tsmiAverWVel.Checked = true;
            this.tsmiAverWVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAverWVel.Name = "tsmiAverWVel";
            this.tsmiAverWVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAverWDir
            // 
            resources.ApplyResources(this.tsmiAverWDir, "tsmiAverWDir");
            this.tsmiAverWDir.Checked = true;
            this.tsmiAverWDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAverWDir.Name = "tsmiAverWDir";
            this.tsmiAverWDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBoatVel
            // 
            resources.ApplyResources(this.tsmiBoatVel, "tsmiBoatVel");
            this.tsmiBoatVel.Checked = true;
            this.tsmiBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBoatVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCurBoatVel,
            this.tsmiCurBoatDir,
            this.tsmiAverBoatVel,
            this.tsmiAverBoatDir});
            this.tsmiBoatVel.Name = "tsmiBoatVel";
            this.tsmiBoatVel.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiCurBoatVel
            // 
            resources.ApplyResources(this.tsmiCurBoatVel, "tsmiCurBoatVel");
            this.tsmiCurBoatVel.Checked = true;
            this.tsmiCurBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurBoatVel.Name = "tsmiCurBoatVel";
            this.tsmiCurBoatVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurBoatDir
            // 
            resources.ApplyResources(this.tsmiCurBoatDir, "tsmiCurBoatDir");
            this.tsmiCurBoatDir.Checked = true;
            this.tsmiCurBoatDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurBoatDir.Name = "tsmiCurBoatDir";
            this.tsmiCurBoatDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAverBoatVel
            // 
            resources.ApplyResources(this.tsmiAverBoatVel, "tsmiAverBoatVel");
            this.tsmiAverBoatVel.Checked = true;
            this.tsmiAverBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAverBoatVel.Name = "tsmiAverBoatVel";
            this.tsmiAverBoatVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAverBoatDir
            // 
            resources.ApplyResources(this.tsmiAverBoatDir, "tsmiAverBoatDir");
            this.tsmiAverBoatDir.Checked = true;
            this.tsmiAverBoatDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAverBoatDir.Name = "tsmiAverBoatDir";
            this.tsmiAverBoatDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTrackLength
            // 
            resources.ApplyResources(this.tsmiTrackLength, "tsmiTrackLength");
            this.tsmiTrackLength.Checked = true;
            this.tsmiTrackLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTrackLength.Name = "tsmiTrackLength";
            this.tsmiTrackLength.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLinearDist
            // 
            resources.ApplyResources(this.tsmiLinearDist, "tsmiLinearDist");
            this.tsmiLinearDist.Checked = true;
            this.tsmiLinearDist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLinearDist.Name = "tsmiLinearDist";
            this.tsmiLinearDist.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRiverWidth
            // 
            resources.ApplyResources(this.tsmiRiverWidth, "tsmiRiverWidth");
            this.tsmiRiverWidth.Checked = true;
            this.tsmiRiverWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRiverWidth.Name = "tsmiRiverWidth";
            this.tsmiRiverWidth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiSumArea
            // 
            resources.ApplyResources(this.tsmiSumArea, "tsmiSumArea");
            this.tsmiSumArea.Checked = true;
            this.tsmiSumArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSumArea.Name = "tsmiSumArea";
            this.tsmiSumArea.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiFlow
            // 
            resources.ApplyResources(this.tsmiFlow, "tsmiFlow");
            this.tsmiFlow.Checked = true;
            this.tsmiFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFlow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStartFlow,
            this.tsmiEndFlow,
            this.tsmiTopFlow,
            this.tsmiActualFlow,
            this.tsmiBottomFlow});
            this.tsmiFlow.Name = "tsmiFlow";
            this.tsmiFlow.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiStartFlow
            // 
            resources.ApplyResources(this.tsmiStartFlow, "tsmiStartFlow");
            this.tsmiStartFlow.Checked = true;
            this.tsmiStartFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiStartFlow.Name = "tsmiStartFlow";
            this.tsmiStartFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEndFlow
            // 
            resources.ApplyResources(this.tsmiEndFlow, "tsmiEndFlow");
            this.tsmiEndFlow.Checked = true;
            this.tsmiEndFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEndFlow.Name = "tsmiEndFlow";
            this.tsmiEndFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTopFlow
            // 
            resources.ApplyResources(this.tsmiTopFlow, "tsmiTopFlow");
            this.tsmiTopFlow.Checked = true;
            this.tsmiTopFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTopFlow.Name = "tsmiTopFlow";
            this.tsmiTopFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiActualFlow
            // 
            resources.ApplyResources(this.tsmiActualFlow, "tsmiActualFlow");
            this.tsmiActualFlow.Checked = true;
            this.tsmiActualFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiActualFlow.Name = "tsmiActualFlow";
            this.tsmiActualFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBottomFlow
            // 
            resources.ApplyResources(this.tsmiBottomFlow, "tsmiBottomFlow");
            this.tsmiBottomFlow.Checked = true;
            this.tsmiBottomFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBottomFlow.Name = "tsmiBottomFlow";
            this.tsmiBottomFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiQFlow
            // 
            resources.ApplyResources(this.tsmiQFlow, "tsmiQFlow");
            this.tsmiQFlow.Checked = true;
            this.tsmiQFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiQFlow.Name = "tsmiQFlow";
            this.tsmiQFlow.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiExportToExcel
            // 
            resources.ApplyResources(this.tsmiExportToExcel, "tsmiExportToExcel");
            this.tsmiExportToExcel.Name = "tsmiExportToExcel";
            this.tsmiExportToExcel.Click += new System.EventHandler(this.tsmiExportToExcel_Click);
            // 
            // SequentialForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "SequentialForm";
            this.DockStateChanged += new System.EventHandler(this.SequentialForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SequentialForm_FormClosing);
            this.cmsMenuList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
