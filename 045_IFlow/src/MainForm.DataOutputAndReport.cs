using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using FCollector.DataStruct;
using FReport;
using FReport.Functions;
using FSurvey;
using FSurvey.Controls.SamplingDataForm;
using System.Linq;
using FDeviceConnect;
using FDeviceDriver;
using FSurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using FResult.Controls;
using FResult;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using FCollector;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 系统函数
        /// <summary>
        /// 将数据保存为流量文档格式（对应于winriver2的*.000文件）
        /// </summary>
        /// <param name="savePath">保存路径</param>
        private void SaveWinriverIIPD0File(string savePath)
        {
            // Every survey line is written to savePath as "<FileName>.000", whether or not it is
            // selected.
            string fileName = "";
            List<string> lineNameList = new List<string>();
            for (int i = 0; i < surveyManager.Lines.Length; i++)
            {
                // The current line's records are already loaded and in use, so they are saved as
                // they are and not released.
                if (string.Equals(surveyManager.CurrentLine.FileName, surveyManager.Lines[i].FileName))
                {
                    fileName = savePath + "\\" + surveyManager.Lines[i].FileName + ".000";
                    //合并所有测线数据保存文件
                    if (surveyManager.Lines[i].iFlowRecordList.Count > 0)
                    {
                        surveyManager.SaveBytePD0File(surveyManager.Lines[i].iFlowRecordList, fileName);
                    }
                    else
                    {
                        // Lines with no records produce no file. Their names are collected so the
                        // user sees which exports were skipped.
                        lineNameList.Add(surveyManager.Lines[i].FileName + ".000");
                    }
                }
                else
                {
                    // Other lines are loaded from the project directory only for this export and
                    // released after saving, so only one extra line's records are held at a time.
                    surveyManager.Lines[i].ReloadRecordListData();
                    fileName = savePath + "\\" + surveyManager.Lines[i].FileName + ".000";
                    //合并所有测线数据保存文件
                    if (surveyManager.Lines[i].iFlowRecordList.Count > 0)
                    {
                        surveyManager.SaveBytePD0File(surveyManager.Lines[i].iFlowRecordList, fileName);
                        surveyManager.Lines[i].RecordListDataClear();
                    }
                    else
                    {
                        lineNameList.Add(surveyManager.Lines[i].FileName + ".000");
                    }
                }
            }
            if (lineNameList.Count <= 0)
            {
                UiInterface.MessageBoxShow("数据导出完成！");
            }
            else
            {
                string existLineName = "";
                foreach (string name in lineNameList)
                {
                    existLineName += name + "\n";
                }
                // Removes the last "\n". For example, "a.000\nb.000\n" becomes "a.000\nb.000". The
                // list is non-empty in this branch, so the string is at least one character long.
                existLineName = existLineName.Substring(0, existLineName.Length - 1);
                UiInterface.MessageBoxShow("数据导出完成！\n部分测线文件导出失败:\n" + existLineName + "\n" + "可能原因：导出路径有特殊字符或数据文件为空；解决办法：检查导出路径或重新碎部测量。");
            }

        }

        /// <summary>
        /// 保存PD7数据格式文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiPD7DataSave_Click(object sender, EventArgs e)
        {
            using (var pd7DataSaveForm = new ResultDataSave(FResult.DataStruct.PD7DataSaveParams.IsSave, FResult.DataStruct.PD7DataSaveParams.FileSaveDirectory))
            {
                if (pd7DataSaveForm.ShowDialog() == DialogResult.OK)
                {
                    // IsSave records whether adcpDevice_OnPD7Save is currently subscribed. The
                    // handler is only added or removed when the choice changes, so it is never
                    // attached twice and never removed when absent.
                    if (FResult.DataStruct.PD7DataSaveParams.IsSave)
                    {
                        if (!pd7DataSaveForm.IsSave)
                        {
                            // Unsubscribing stops further .pd7 writes. IsSave is cleared in the
                            // same step so it stays in step with the subscription.
                            SavePD7Datas -= new SaveiFlowInfoDatas(adcpDevice_OnPD7Save);//停止保存 .pd7 格式
                            FResult.DataStruct.PD7DataSaveParams.IsSave = false;
                        }
                    }
                    else if (pd7DataSaveForm.IsSave)
                    {
                        // Subscribing starts .pd7 writes. The new files are also shown in the file
                        // tree.
                        SavePD7Datas += new SaveiFlowInfoDatas(adcpDevice_OnPD7Save);//保存 .pd7 格式并显示到文件树
                        FResult.DataStruct.PD7DataSaveParams.IsSave = true;
                    }
                    // The folder is updated independently of the on/off choice, so it can be
                    // changed while saving continues.
                    if (!string.Equals(pd7DataSaveForm.PD7SaveDirectory, FResult.DataStruct.PD7DataSaveParams.FileSaveDirectory))
                    {
                        FResult.DataStruct.PD7DataSaveParams.FileSaveDirectory = pd7DataSaveForm.PD7SaveDirectory;
                    }
                }
            }
        }

        /// <summary>
        /// CLB导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // tsmClbOutput_Click, tsmBtmSample_Click, tsmProSample_Click, tsmVelSample_Click, tsmSurS...: the fuller copy in 010 MainForm.DataOutputMenu.cs, 010 MainForm.SamplingAndPrint.cs is built
        private void tsmClbOutput_Click(object sender, EventArgs e)
        {
            // 创建导出窗体
            FolderBrowserDialog dlg;
            // Both the manager and its current line must exist, because the loop below compares
            // every line's FileName with the current line's FileName.
            if (surveyManager == null || surveyManager.CurrentSurveyLine == null)
            {
                UiInterface.MessageBoxShow("空测线和CLB数据无法导出！");
                return;
            }
            dlg = new FolderBrowserDialog
            {
                Description = "选择保存路径",
                ShowNewFolderButton = true
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // 得到要保存的文件夹路径
                    string savePath = dlg.SelectedPath;
                    ClbData clb = new ClbData();
                    string path = "";
                    var unEnList = new List<string>();//未导出的文件（对应于要求导出的CLB数据丢失的情况）
                    // Only lines marked IsSelect are exported. Each one is written as
                    // "<FileName>.clb" in the chosen folder.
                    for (var i = 0; i < surveyManager.SurveyLines.Length; i++)
                    {
                        if (surveyManager.SurveyLines[i].IsSelect == false)//测线未被选择
                        {
                            continue;
                        }

                        // The current line already has its records in memory. Any other line is
                        // loaded from the project directory first and released after its file is
                        // written.
                        if (!string.Equals(surveyManager.CurrentSurveyLine.FileName, surveyManager.SurveyLines[i].FileName))
                        {
                            FSurveyLineManager.LoadIFlowRecordList(surveyManager.SurveyLines[i], Path.GetDirectoryName(IFlowSys.CurProjectPath));
                            if (surveyManager.SurveyLines[i].iFlowRecordList.Count > 0)
                            {
                                int fileNumber = 0;
                                foreach (var iflowinfo in surveyManager.SurveyLines[i].iFlowRecordList)
                                {
                                    if (iflowinfo.IsFileNumber(fileNumber))
                                    {
                                        fileNumber += 1;
                                    }
                                }
                            }
                            // A line with no records gets no file. It is reported by LineName
                            // rather than FileName in the message at the end.
                            path = savePath + "\\" + surveyManager.SurveyLines[i].FileName + ".clb";
                            if (surveyManager.SurveyLines[i].iFlowRecordList.Count > 0)
                            {
                                clb.SaveFile(surveyManager.SurveyLines[i], path);
                                FSurveyLineManager.DisPoseIFlowRecordList(surveyManager.SurveyLines[i]);
                            }
                            else
                            {
                                unEnList.Add(surveyManager.SurveyLines[i].LineName + ".clb");
                            }
                        }
                        else
                        {
                            path = savePath + "\\" + surveyManager.SurveyLines[i].FileName + ".clb";
                            if (surveyManager.SurveyLines[i].iFlowRecordList.Count > 0)
                            {
                                clb.SaveFile(surveyManager.SurveyLines[i], path);
                            }
                            else
                            {
                                unEnList.Add(surveyManager.SurveyLines[i].LineName + ".clb");
                            }
                        }
                    }
                    // An empty list means every selected line produced a .clb file.
                    if (unEnList.Count <= 0)
                    {
                        UiInterface.MessageBoxShow("测线数据导出完成！");
                    }
                    else
                    {
                        string unEStr = "";
                        foreach (var str in unEnList)
                        {
                            unEStr += str + "\n";
                        }
                        // The list is non-empty here, so the trailing "\n" is always present and
                        // can be cut off.
                        unEStr = unEStr.Substring(0, unEStr.Length - 1);
                        UiInterface.MessageBoxShow("测线数据导出失败:\n" + unEStr + "\n" + "原因：导出路径或CLB文件源特殊字符或数据为空！");
                    }
                }
                catch (Exception ex)
                {
                    UiInterface.MessageBoxShow("数据导出失败，请排除导出数据的问题后再次执行导出！");
                    // The namespace, type and method name are passed to the optional error sink.
                    // If no handler is attached, nothing beyond the message box is reported.
                    string exNameStr = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                    string typeName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                    string fuctionName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                    string outErrorInfo = exNameStr + "\n" + typeName + "\n" + fuctionName;
                    IFlowSys.SendCurRunnningErrInfo?.Invoke(outErrorInfo, ex);
                }
            }
        }

        /// <summary>
        /// 底跟踪重采样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmBtmSample_Click(object sender, System.EventArgs e)
        {
            // When modeFlag is nonzero, the request goes to FormtoMenu instead of opening the
            // tool. The same rule applies to all four resampling tools.
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            // The resampling forms are held as fields and shown as MDI children of this form.
            // Reopening them reuses the same instance.
            btmSampling.MdiParent = this;
            btmSampling.Show();

        }

        /// <summary>
        /// 剖面流速重采样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmProSample_Click(object sender, System.EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            proSampling.MdiParent = this;
            proSampling.Show();

        }

        /// <summary>
        /// 流速数据重采样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmVelSample_Click(object sender, System.EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            verSampling.MdiParent = this;
            verSampling.Show();

        }

        /// <summary>
        /// GPS数据重采样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmSurSample_Click(object sender, System.EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }

            surSampling.MdiParent = this;
            surSampling.Show();

        }
#endif

        /// <summary>
        /// 自定义数据格式转换窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDefineOut_Click(object sender, System.EventArgs e)
        {
            // The export form receives this.surveyLine and is shown modelessly, so the main window
            // stays usable while it is open.
            FSurvey.SurveysExportForm dbFlowForm = new FSurvey.SurveysExportForm(this.surveyLine);
            dbFlowForm.StartPosition = FormStartPosition.CenterScreen;
            dbFlowForm.Show();
        }

        /// <summary>
        /// 输出打印内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // printDocumentForAll_PrintPage: the fuller copy in 010 MainForm.SamplingAndPrint.cs is built
        private void printDocumentForAll_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var point = new System.Drawing.Point();
            Graphics grp = (Graphics)e.Graphics;
            PrintClass printcs = new PrintClass();
            // The dock panel is resized to the printable width less 100 and the full printable
            // height before the active view is captured.
            InfomationdockPanel.Size = new System.Drawing.Size(e.MarginBounds.Width - 100, e.MarginBounds.Height);
            DockContent activeContent = this.activeContent;
            // The form is disabled while the active content is rendered to a bitmap, so user input
            // cannot change the view mid-capture.
            this.Enabled = false;
            // The capture uses the full page size, not the margin bounds, and is drawn at the page
            // origin.
            printImage = (System.Drawing.Bitmap)printcs.PrintDockContent(activeContent, new System.Drawing.Size(e.PageBounds.Width, e.PageBounds.Height));
            this.Enabled = true;
            // If the capture returns null, the page is left blank.
            if (printImage != null)
            {
                point.X = 0;
                point.Y = 0;
                grp.DrawImage(printImage, point);
            }
        }
#endif

        /// <summary>
        /// 输出结果报表打印表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintResultReport(Object sender, System.EventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            PrintDocument document = printdocument;
            PrintPreviewDialog preview = ((ToolStripItem)sender).Owner.FindForm() as PrintPreviewDialog;
            if (preview != null && preview.Document != null)
            {
                document = preview.Document;
            }
            pd.Document = document;
            // Page-range selection is offered in the dialog. Printing only starts if the user
            // confirms it.
            pd.AllowSomePages = true;

            //Check that the user didn't cancel the Print dialog
            if (pd.ShowDialog() == DialogResult.OK)
            {
                // The PrintPage event is raised for each page to be printed.
                document.Print();
            }
        }

        /// <summary>
        /// 打印流量表格合计,页面1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocumentForFlowSummary_PrintPage1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The flow-summary page is drawn by a separate helper from winRiverIIReport.
            var prints = new FlowSummaryPrintHelper();
            prints.PrintFlowSummary(sender, e, winRiverIIReport);
        }

        #endregion
    }
}
