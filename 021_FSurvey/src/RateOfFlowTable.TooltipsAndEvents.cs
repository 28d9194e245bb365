/*
 * Part of the RateOfFlowTable grid window, it builds unit-aware localized column tooltips, resets
 * and redraws the table, and handles closing, docking and the right-click column menu.
 * ResetFormToInitState moves the info-change subscription from the previous survey line to the new
 * one, then ClearData empties the flow data, rebuilds an empty DisplayDataTable from the headers,
 * language-specific widths and tooltips, and calls DataShow. DataShow and ChangeUnitLabelInfos
 * push their work onto the UI thread with Invoke once the window handle exists. The right-click
 * menu's item clicks set the check state of a group of child items, and those checks are then read
 * back through DataDisplay.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FSurvey
{
    /// <summary>
    /// RateOfFlowTable
    /// </summary>
    public partial class RateOfFlowTable : BaseGridViewer
    {
        #region method
        /// <summary>
        /// Initialize the Tips information list
        /// </summary>
        void InitTooltipList()
        {
            // This array is handed to DisplayDataTable together with headerData and the header
            // widths, so each entry's position matters. Note that ToolTip71 and ToolTip72 sit
            // between ToolTip60 and ToolTip61. Keep that placement if columns are added or moved.
            // The unit texts (length, speed, area and flow unit names) are read
            // once here. If the current unit changes, this method must run again before the
            // tooltips reflect it.
            this.tooltipList = new string[] {
                "RateOfFlow_ToolTip01".BeLang(),
                "RateOfFlow_ToolTip02".BeLang(),
                string.Format("RateOfFlow_ToolTip03".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), "RateOfFlow_ToolTip03_Param".BeLang()),
                "RateOfFlow_ToolTip04".BeLang(),
                "RateOfFlow_ToolTip05".BeLang(),
                string.Format("RateOfFlow_ToolTip06".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), "RateOfFlow_ToolTip06_Param".BeLang()),
                string.Format("RateOfFlow_ToolTip07".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit), "RateOfFlow_ToolTip07_Param".BeLang()),
                "RateOfFlow_ToolTip08".BeLang(),
                "RateOfFlow_ToolTip09".BeLang(),
                "RateOfFlow_ToolTip10".BeLang(),
                "RateOfFlow_ToolTip11".BeLang(),
                "RateOfFlow_ToolTip12".BeLang(),
                string.Format("RateOfFlow_ToolTip13".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip14".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip15".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip16".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip17".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip18".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip19".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip20".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip21".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)),
                string.Format("RateOfFlow_ToolTip22".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                string.Format("RateOfFlow_ToolTip23".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)),
                string.Format("RateOfFlow_ToolTip24".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)),
                string.Format("RateOfFlow_ToolTip25".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)),
                string.Format("RateOfFlow_ToolTip26".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                "RateOfFlow_ToolTip27".BeLang(),
                string.Format("RateOfFlow_ToolTip28".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip29".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                "RateOfFlow_ToolTip30".BeLang("类型"),
                "RateOfFlow_ToolTip31".BeLang("类型"),
                "RateOfFlow_ToolTip32".BeLang("类型"),
                "RateOfFlow_ToolTip33".BeLang("类型"),
                "RateOfFlow_ToolTip34".BeLang(),
                string.Format("RateOfFlow_ToolTip35".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip36".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip37".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip38".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip39".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip40".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip41".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip42".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip43".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip44".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip45".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip46".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip47".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                string.Format("RateOfFlow_ToolTip48".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                "RateOfFlow_ToolTip49".BeLang(),
                "RateOfFlow_ToolTip50".BeLang(),
                string.Format("RateOfFlow_ToolTip51".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)),
                "RateOfFlow_ToolTip52".BeLang(),
                "RateOfFlow_ToolTip53".BeLang(),
                 string.Format("RateOfFlow_ToolTip54".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)),
                "RateOfFlow_ToolTip55".BeLang(),
                string.Format("RateOfFlow_ToolTip56".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                 string.Format("RateOfFlow_ToolTip57".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)),
                "RateOfFlow_ToolTip58".BeLang(),
                string.Format("RateOfFlow_ToolTip59".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)),
                "RateOfFlow_ToolTip60".BeLang(),
                string.Format("RateOfFlow_ToolTip71".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)),
                 string.Format("RateOfFlow_ToolTip72".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)),
                "RateOfFlow_ToolTip61".BeLang(),
                "RateOfFlow_ToolTip62".BeLang(),
                "RateOfFlow_ToolTip63".BeLang(),
                "RateOfFlow_ToolTip64".BeLang(),
                string.Format("RateOfFlow_ToolTip65".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)),
                 string.Format("RateOfFlow_ToolTip66".BeLang(), UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)),
                "RateOfFlow_ToolTip67".BeLang(),
                "RateOfFlow_ToolTip68".BeLang(),
                "RateOfFlow_ToolTip69".BeLang(),
                "RateOfFlow_ToolTip70".BeLang(),};
        }

        /// <summary>
        /// Data presentation
        /// </summary>
        void DataShow()
        {
            // When the handle exists, the work is marshalled to the UI thread with a synchronous
            // Invoke and this method returns. The null check and SetDataDisplay below therefore
            // run only while no handle has been created yet.
            if (this.IsHandleCreated)
            {
                // Control.Invoke blocks the caller until DataShowOnUiThread finishes on the thread
                // that owns the handle, so the display is current when DataShow returns; from that
                // same thread it simply runs inline.
                this.Invoke(new EventHandler(this.DataShowOnUiThread));
                // Returning here keeps the direct SetDataDisplay path below from setting the grid
                // a second time once the UI-thread handler has run.
                return;
            }

            //Check that the data not are null
            if (this.disDataTable == null || this.disDataTable.rowDataArray == null) return;

            // Both the table and its row array are known to be non-null at this point, so
            // SetDataDisplay is never handed an empty table object from this path.
            dataViewer1.SetDataDisplay(this.disDataTable);
        }

        /// <summary>
        /// Select the appropriate header at menu changed
        /// </summary>
        void ChangeUnitLabelInfos()
        {
            // Without a handle the call does nothing at all, so a unit change made before the
            // window is created is not queued and is not shown later by this method.
            if (this.IsHandleCreated)
            {
                // The handler runs synchronously on the UI thread, so header labels are updated
                // before ChangeUnitLabelInfos returns to the caller.
                this.Invoke(new EventHandler(this.ChangeUnitLabelInfosOnUiThread));
            }
        }

        /// <summary>
        /// Reset form to initial state
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // Detaching from the previous line first means its later info changes no longer reach
            // this table; without this, switching lines would leave two lines feeding the same
            // grid. ReferenceEquals is used so any overloaded equality operator on FSurveyLine is
            // not involved.
            if (!object.ReferenceEquals(this.surveyLine, null))
            {
                this.surveyLine.OnCurIflowInfoChange -= this.SurveyLine_OnCurIflowInfoChange;
            }
            // A null line leaves the table with no subscription at all, which is how the window is
            // detached from every line.
            if (!object.ReferenceEquals(line, null))
            {
                line.OnCurIflowInfoChange += this.SurveyLine_OnCurIflowInfoChange;
            }
            // The field is assigned before ClearData and the replay below, so anything those calls
            // or the change handler read from surveyLine already sees the new line.
            this.surveyLine = line;
            // Clearing always happens, even when line is null, so switching to no line shows only
            // the empty headers.
            this.ClearData();

            if (!object.ReferenceEquals(line, null))
            {
                // The line's current info is replayed through the same change handler so the grid
                // shows existing data at once instead of waiting for the next change event.
                this.SurveyLine_OnCurIflowInfoChange(line, line.CurIflowInfo);
            }
        }

        /// <summary>
        /// Clear data
        /// </summary>
        void ClearData()
        {
            //1.Clear data
            this.flowData = null;

            //2 The initial header information
            if (IFlowSys.CurrentLanguage == 0)
                this.disDataTable = new DisplayDataTable(this.headerData, this.headerWidth, this.tooltipList);
            else
                this.disDataTable = new DisplayDataTable(this.headerData, this.headerWidthEnglish, this.tooltipList);

            //3.Data presentation
            this.DataShow();
        }

        /// <summary>
        /// Retrieves data to print
        /// </summary>
        /// <returns></returns>
        public override DataGridView GetPrintData()
        {
            // Refresh repaints the control and its children synchronously, so pending display
            // changes are drawn before the grid is handed over for printing.
            this.Refresh();
            // The live grid control itself is returned, so the printed rows and columns are
            // whatever the grid holds at this moment.
            return this.dataViewer1;
        }

        /// <summary>
        /// Clearing resources
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RateOfFlowTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing here releases the table as soon as its form closes, so it is not expected
            // to be reused after closing.
            this.Dispose();
        }

        /// <summary>
        /// The interface shows the hide event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RateOfFlowTable_DockStateChanged(object sender, EventArgs e)
        {
            // Only the transition to hidden triggers ChangeMenuView; becoming visible again
            // through a dock change does nothing in this handler.
            if (this.IsHidden)
            {
                this.ChangeMenuView();
            }
        }

        /// <summary>
        /// Display the right menu information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // With no rows there is nothing for the menu to act on, so no context menu is offered
            // on an empty table.
            if (this.dataViewer1.Rows.Count <= 0)
                return;

            // Left and middle clicks fall through untouched, leaving normal grid selection
            // behaviour intact.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Control.MousePosition is in screen coordinates, which is what this overload of
                // Show expects, so the menu opens at the cursor wherever the grid sits.
                this.cmsMenuList.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// Update the currently selected header information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshTable_Click1(object sender, EventArgs e)
        {
            // The handler must only be attached to ToolStripMenuItem instances, because the cast
            // result is used below without a null check.
            ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
            bool allCheck = false;
            // The click flips the item's own check and allCheck records the new state; for
            // example, clicking an unchecked item with three sub-items checks it and all three
            // sub-items, and a second click unchecks all four.
            if (tsmItem.Checked)
            {
                tsmItem.Checked = false;
                allCheck = false;
            }
            else
            {
                tsmItem.Checked = true;
                allCheck = true;
            }
            for (int i = 0; i < tsmItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem tsmTempItem = tsmItem.DropDownItems[i] as ToolStripMenuItem;
                // Separators and other entries that are not menu items are skipped, so they
                // neither throw nor count against the checked set.
                if (tsmTempItem == null) continue;
                tsmTempItem.Checked = allCheck;
            }
            // DataDisplay runs only after every child check is updated, so the table is rebuilt
            // once from the final menu state rather than once per item.
            this.DataDisplay();
        }
        #endregion
    }
}
