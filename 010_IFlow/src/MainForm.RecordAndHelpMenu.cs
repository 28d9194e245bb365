using FCollector.DataStruct;
using FReport;
using FReport.Controls;
using FReport.Functions;
using FSurvey;
using FSurveyLib;
using Logger;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WareSetter;
using WareSetter.Controls;
using WeifenLuo.WinFormsUI.Docking;

using IFlow.Properties;

using PrintService = iHCollector.Functions.PrintService;
namespace IFlow
{
    /// <summary>
    /// iFlow数据采集主程序类
    /// </summary>
	public partial class MainForm : Form
	{
        //菜单 工具栏事件处理

        //1 文件
        private void tsmiPageSet_Click(object sender, EventArgs e)
        {
            isInPageSetting = true;
            this.printer.UserPageSetting().ShowDialog();
        }

        /// <summary>
        /// Variant that applies the user's page setup to printdocument and then opens the record
        /// preview, if that preview dialog exists. UserPageSetting() is called twice, once to show
        /// the dialog and once to read its PrinterSettings.
        /// </summary>
        private void tsmiPageSet_Click1(object sender, EventArgs e)
        {
            isInPageSetting = true;
            this.printer.UserPageSetting().ShowDialog();
            this.printdocument.OriginAtMargins = true;
            this.printdocument.PrinterSettings = this.printer.UserPageSetting().PrinterSettings;
            if (recordPrintPreviewDialog != null)
            {
                recordPrintPreviewDialog.Document = this.printdocument;
                recordPrintPreviewDialog.ShowDialog();
            }
        }

        private void tsmiDefault_Click(object sender, EventArgs e)
        {
            // With no MDI children, the layout is reloaded straight away. Otherwise every child is
            // closed first so that LoadWindow starts from an empty workspace.
            if (this.MdiChildren.Length == 0)
            {
                this.LoadWindow();
                return;
            }

            // Closing forms can change MdiChildren, so the array is taken once before the loop and
            // the loop runs over that fixed copy.
            Form[] winContents = this.MdiChildren;

            for (int i = 0; i < winContents.Length; i++)
            {
                winContents[i].Close();
            }

            this.LoadWindow();
        }
        /// <summary>
        /// Start, record and stop-record all simulate a click on the same toolbar button. That
        /// button is expected to toggle between states itself.
        /// </summary>
        private void tsmiLanuch_Click(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }

        private void tsmiRecord_Click(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }

        private void tsmiStopRecord_Click(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }

        private void tsmiStopLanuch_Click(object sender, EventArgs e)
        {
            this.tsbStopSend.PerformClick();
        }

        private void tsmiUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual is expected as a .chm file in the startup folder and is opened
                // maximized through its file association. If the file is missing or cannot be
                // opened, the error is logged and forwarded, and nothing is shown to the user.
                Process process = new Process { StartInfo = { WindowStyle = ProcessWindowStyle.Maximized } };

                process.StartInfo.FileName = Application.StartupPath + "\\使用手册(软件版).chm";
                process.Start();
            }
            catch (Exception innerException)
            {
                // No path separator is added between StartupPath and the text that follows in this
                // log message.
                LogUtil.LogError(Application.StartupPath + "iFlow.tsmiUserGuide_Click(object, System.EventArgs):使用手册(软件版).chm");
                string namespaceName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodInfo.GetCurrentMethod().Name;
                // The error callback is copied to a local and null-checked, so a handler that is
                // not set is simply skipped.
                var SendCurRunnningErrInfo = FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo;
                if (SendCurRunnningErrInfo != null)
                {
                    SendCurRunnningErrInfo(namespaceName + ":" + typeName + ":" + methodName, innerException);
                }
            }
        }

#if REPEAT_OF_FULLER_COPY // tsmiDeveloperMode_Click, tsmiUpdateCheck_Click, UpdateSorftwareDeveloperMode: the fuller copy in 045 MainForm.WorkFormMenu.cs, 045 MainForm.ModeMenu.cs is built
        private void tsmiDeveloperMode_Click(object sender, EventArgs e)
        {
            using (ModeSwitchForm modeSwitchForm = new ModeSwitchForm())
            {
                if (modeSwitchForm.ShowDialog() == DialogResult.OK)
                {

                    //模式有变动时
                    if ((modeSwitchForm.CurSet != FCollector.DataStruct.iFlowWareSetting.DeveloperMode))
                    {
                        FCollector.DataStruct.iFlowWareSetting.DeveloperMode = modeSwitchForm.CurSet;
                        UpdateSorftwareDeveloperMode();
                    }
                }
            }
        }

        private void tsmiUpdateCheck_Click(object sender, EventArgs e)
        {
            string exepath = Path.Combine(FolderHelper.FlowCalPath, ShareResource.Instance.Setting.UpdateFileName);

            // If the updater executable is not found, the menu item does nothing and gives no
            // message.
            if (File.Exists(exepath))
            {
                // Disposing the Process object right after Start only releases the handle. The
                // updater itself keeps running.
                using (var process = new Process())
                {
                    string Arguments = "";
                    // Languages 0 and 2 map to English and Chinese, and 1 maps to "tibet". Any
                    // other value falls back to English.
                    if (IFlowSys.CurrentLanguage == 0)
                    {
                        Arguments = "--language English";
                    }
                    else if (IFlowSys.CurrentLanguage == 1)
                    {
                        Arguments = "--language tibet";
                    }
                    else if (IFlowSys.CurrentLanguage == 2)
                    {
                        Arguments = "--language Chinese";
                    }
                    else
                    {
                        Arguments = "--language English";
                    }
                    ProcessStartInfo info = new ProcessStartInfo(exepath, Arguments);

                    // 配置进程启动信息
                    process.StartInfo = info;

                    // 启动升级程序
                    process.Start();
                }
            }
        }

        /// <summary>
        /// 更新软件开发者模式
        /// </summary>
        private void UpdateSorftwareDeveloperMode()
        {
            // The new mode is saved first. The windows are then rebuilt and the current survey
            // status is pushed again so that the controls match the new mode.
            FCollector.DataStruct.iFlowWareSetting.Save();
            resetMainWindows();
            IFowTask_OnSurveyStatusChange(FCollector.DataStruct.IFlowSys.IFowTask.Status);

            string updatePath = FolderHelper.FlowCalPath;
            // Developer mode creates the updater file in FlowCalPath, creating the folder first if
            // needed. Leaving developer mode deletes that file if it exists.
            if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
            {
                if (!Directory.Exists(updatePath))
                {
                    Directory.CreateDirectory(updatePath);
                }
                FileHelper.CreateFile(Path.Combine(updatePath, "QUADATIAUpdate.exe"));
            }
            else if (Directory.Exists(updatePath))
            {
                string exepath = Path.Combine(updatePath, "QUADATIAUpdate.exe");
                if (File.Exists(exepath))
                {
                    FileHelper.DelFile(exepath);
                }
            }
        }
#endif

        private void tsmiPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                printPreviewDialog.Document = this.printdocument;

                this.printdocument.DefaultPageSettings.Margins = PrintSettings.Instance.PrintDocumentForAll.DefaultPageSettings.Margins;
                // Landscape is always forced here, whatever the shared print settings say.
                // Margins, paper size and OriginAtMargins are copied from PrintSettings.
                this.printdocument.DefaultPageSettings.Landscape = true;
                this.printdocument.DefaultPageSettings.PaperSize = PrintSettings.Instance.PrintDocumentForAll.DefaultPageSettings.PaperSize;
                this.printdocument.OriginAtMargins = PrintSettings.Instance.PrintDocumentForAll.OriginAtMargins;
                // Removing the handler before adding it keeps exactly one PrintPage subscription
                // on the shared printdocument. Without this, each preview would add one more
                // handler, and every page would be drawn once per earlier preview.
                this.printdocument.PrintPage -= new PrintPageEventHandler(this.printDocumentForAll_PrintPage);
                this.printdocument.PrintPage += new PrintPageEventHandler(this.printDocumentForAll_PrintPage);

                // The preview dialog's built-in tool strip is looked up by its control name
                // "toolStrip1". Find returns an empty array if that name is absent, and then
                // indexing it throws into the catch below, so no preview is shown.
                ToolStrip toolStrip = (printPreviewDialog.Controls.Find("toolStrip1", true)[0] as ToolStrip);
                // Item 0 of the stock tool strip is disabled before the two custom buttons are
                // inserted at positions 0 and 1. After the inserts that disabled item sits at
                // index 2.
                toolStrip.Items[0].Enabled = false;
                ToolStripButton printButton = new ToolStripButton
                {
                    Text = "DigitalFlow",
                    Image = Resources.Digital_Flow
                };
                printButton.Click += PrintResultReport;
                toolStrip.Items.Insert(0, printButton);
                ToolStripButton exportButton = new ToolStripButton
                {
                    Text = "Export",
                    Image = Resources.导出
                };
                exportButton.Click += Export;
                toolStrip.Items.Insert(1, exportButton);

                printPreviewDialog.Icon = Resources.PrintIcon;
                printPreviewDialog.ShowInTaskbar = false;

                // Walk the dock contents from last to first. A floating window that is activated
                // wins at once and ends the loop. Otherwise the content with the lowest index
                // whose pane is the active document pane is kept, because later (lower-index)
                // matches overwrite earlier ones. If nothing matches, activeContent keeps whatever
                // it held before this call.
                int index = this.dockPanel1.Contents.Count - 1;
                while (index >= 0)
                {
                    DockContent dockContent = this.dockPanel1.Contents[index] as DockContent;
                    if (dockContent != null)
                    {
                        if (dockContent.DockState == DockState.Float && dockContent.IsActivated)
                        {
                            this.activeContent = dockContent;
                            break;
                        }
                        if (dockContent.Pane.IsActiveDocumentPane)
                        {
                            this.activeContent = dockContent;
                        }
                    }
                    index--;
                }

                printPreviewDialog.FormClosing += new FormClosingEventHandler(printPreviewDialog_FormClosing);
                if (this.activeContent != null)
                {
                    PrintService printService = new PrintService();
                    GetViewData getViewData = new GetViewData();
                    string name = this.activeContent.Name;
                    // For the five data table windows, the preview document is replaced with one
                    // built from that window's grid data. For any other window name, the shared
                    // printdocument set up above stays as the document.
                    if (name == "singlePingTableForm")
                    {
                        printPreviewDialog.Document = printService.PrintDataTable(getViewData.ViewData(this.singlePingTableForm.dataViewer1));
                    }
                    else if (name == "gpsTableForm")
                    {
                        printPreviewDialog.Document = printService.PrintDataTable(getViewData.ViewData(this.gpsTableForm.dataViewer1));
                    }
                    else if (name == "sequentialForm")
                    {
                        printPreviewDialog.Document = printService.PrintDataTable(getViewData.ViewData(this.sequentialForm.dataViewer1));
                    }
                    else if (name == "profileAverageForm")
                    {
                        printPreviewDialog.Document = printService.PrintDataTable(getViewData.ViewData(this.profileAverageForm.dataViewer1));
                    }
                    else if (name == "rateOfFlowTable")
                    {
                        printPreviewDialog.Document = printService.PrintDataTable(getViewData.ViewData(this.rateOfFlowTable.dataViewer1));
                    }
                }

                // Only the flow result, radar picture and map windows are refused, each with its
                // own tip. Any other non-null active content opens the preview, even one whose
                // name matches none of the five tables.
                if (this.activeContent != null
                    && this.activeContent.Name != "flowResult"
                    && this.activeContent.Name != "radarPicture"
                    && this.activeContent.Name != "mapViewForm")
                {
                    printPreviewDialog.Refresh();
                    printPreviewDialog.ShowDialog();
                }
                else if (this.activeContent == null || this.activeContent.Name == "")
                {
                    MessageBox.Show(Resources.NoPrintWindowTip);
                }
                else
                {
                    string name = this.activeContent.Name;
                    if (name == "flowResult")
                    {
                        MessageBox.Show(Resources.FlowResultPrintTip);
                    }
                    else if (name == "radarPicture")
                    {
                        MessageBox.Show(Resources.RadarPicturePrintTip);
                    }
                    else if (name == "mapViewForm")
                    {
                        MessageBox.Show(Resources.MapViewPrintTip);
                    }
                }
            }
            catch (Exception innerException)
            {
                string namespaceName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodInfo.GetCurrentMethod().Name;
                var SendCurRunnningErrInfo = FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo;
                if (SendCurRunnningErrInfo != null)
                {
                    SendCurRunnningErrInfo(namespaceName + ":" + typeName + ":" + methodName, innerException);
                }
            }
        }
            
        private void tsmiFlowTable_Click(object sender, EventArgs e)
        {
            // Only one flow result window is allowed at a time. The field is cleared when that
            // window closes, which lets the menu open a new one.
            if (this.flowResult != null)
            {
                return;
            }
            this.flowResult = new FlowResult(this.surveyManager);
            this.flowResult.StartPosition = FormStartPosition.CenterScreen;
            this.flowResult.BringToFront();
            this.flowResult.Show(this);
            this.flowResult.FormClosed += new FormClosedEventHandler(this.FlowResult_FormClosed);
        }
        private void FlowResult_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.flowResult = null;
        }
    }
}
