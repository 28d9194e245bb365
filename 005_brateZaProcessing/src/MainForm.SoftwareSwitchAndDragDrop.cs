/*
 * Switches to one of two external programs and handles the form's file drag-and-drop. Each switch
 * handler asks the user to confirm, records a choice in an INI file, and starts an executable
 * whose path is stored in the application settings. It closes this form only when that program was
 * actually started. DisConnectedAllPlot unsubscribes the form's menu, toolbar and form-level
 * handlers, and two logging helpers marshal their writes onto the UI thread. Drag-and-drop takes
 * the first dropped file if its extension matches one of three patterns, skips it if it is already
 * loaded, builds a survey line from it, and replaces PostManger.Lines before refreshing the view.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using iPCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        #region void tsmiiFlowSoftware_Click(object sender, EventArgs e)  确认后写入配置并启动对应软件
        /// <summary>
        /// 确认后写入配置并启动对应软件,启动成功后关闭本窗体
        /// </summary>
        private void tsmiiFlowSoftware_Click(object sender, EventArgs e)
        {
            // The dialog text comes from ApRbb88IVV0TMbs4ZhT and the caption from
            // YnrbFi8tJ4VwM3yva0Z. Any result other than OK, including closing the box, returns
            // before the config is touched or anything is launched.
            if (MessageBox.Show(ApRbb88IVV0TMbs4ZhT(), YnrbFi8tJ4VwM3yva0Z(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The INI file path is read from the setting keyed by cM3wcRUoWRWnIjgmPg5(764).
            // tsmiiFlowH_Click uses the same key, so both handlers write into the same file.
            FCollector.Functions.LastConfig lastConfig = new FCollector.Functions.LastConfig((string)Properties.Settings.Default[cM3wcRUoWRWnIjgmPg5(764)]);
            // The first two arguments give where the value goes and are shared with
            // tsmiiFlowH_Click. This handler writes the value from cM3wcRUoWRWnIjgmPg5(890), and
            // that value is the only difference in what the two handlers record.
            lastConfig.INIWriteValue(cM3wcRUoWRWnIjgmPg5(844), cM3wcRUoWRWnIjgmPg5(870), cM3wcRUoWRWnIjgmPg5(890));
            string filepath = (string)Properties.Settings.Default[cM3wcRUoWRWnIjgmPg5(896)];
            // The program is started only if the file exists and no process runs under the file's
            // base name. For example, a path ending in "\Tool.exe" is checked against processes
            // named "Tool". If either test fails, the INI value is already written but the form
            // stays open.
            if (File.Exists(filepath) && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(filepath)).Length < 1)
            {
                Process.Start(filepath);
                this.Close();
            }
        }
        #endregion

        #region void tsmiiFlowH_Click(object sender, EventArgs e)  确认后写入配置并启动对应软件
        /// <summary>
        /// 确认后写入配置并启动对应软件,启动成功后关闭本窗体
        /// </summary>
        private void tsmiiFlowH_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ApRbb88IVV0TMbs4ZhT(), YnrbFi8tJ4VwM3yva0Z(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            FCollector.Functions.LastConfig lastConfig = new FCollector.Functions.LastConfig((string)Properties.Settings.Default[cM3wcRUoWRWnIjgmPg5(764)]);
            // Writes to the same place as tsmiiFlowSoftware_Click, but with the value from
            // cM3wcRUoWRWnIjgmPg5(920).
            lastConfig.INIWriteValue(cM3wcRUoWRWnIjgmPg5(844), cM3wcRUoWRWnIjgmPg5(870), cM3wcRUoWRWnIjgmPg5(920));
            // The executable path comes from a different setting key than the one used by
            // tsmiiFlowSoftware_Click.
            string filepath = (string)Properties.Settings.Default[cM3wcRUoWRWnIjgmPg5(926)];
            // The same existence and already-running test applies; the form closes only after
            // Process.Start returns.
            if (File.Exists(filepath) && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(filepath)).Length < 1)
            {
                Process.Start(filepath);
                this.Close();
            }
        }
        #endregion

        #region public void DisConnectedAllPlot()  断开所有菜单、工具栏和窗体的事件处理
        /// <summary>
        /// 断开所有菜单、工具栏和窗体的事件处理
        /// </summary>
        public void DisConnectedAllPlot()
        {
            // Each removal builds a new delegate for the same method on this instance. Delegate
            // equality makes it match the handler attached earlier, and removing a handler that is
            // not attached has no effect, so calling this method twice does no harm.
            this.tsbSpeedCollect.Click -= new System.EventHandler(this.tsbSpeedCollect_Click);
            this.tsmiProfileAvg.Click -= new System.EventHandler(this.tsmiProfileAvg_Click);
            this.tsmiParaSet.Click -= new System.EventHandler(this.tsmiParaSet_Click);
            this.tsmiCoordSetting.Click -= new System.EventHandler(this.tsmiCoordSetting_Click);
            // Once this is removed, MainForm_FormClosing no longer runs when the form is closed.
            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.tsmiTimeSeriesTable.Click -= new System.EventHandler(this.tsmTimeSeriesTable_Click);
            this.tsmiDataAvgTable.Click -= new System.EventHandler(this.tsmiDataAvgTable_Click);
            this.Activated -= new System.EventHandler(this.MainForm_Activated);
            this.tsmiCtrlPointAdd.Click -= new System.EventHandler(this.tsmiCtrlPointAdd_Click);
            this.tsmiPrintReview.Click -= new System.EventHandler(this.tsmiPrintReview_Click);
            this.tsbCtrlPointAdd.Click -= new System.EventHandler(this.tsbCtrlPointAdd_Click);
            this.Deactivate -= new System.EventHandler(this.MainForm_Deactivate);
            this.DragDrop -= new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.tsmiDataAverageExtract.Click -= new System.EventHandler(this.tsmiDataAverageExtract_Click);
            this.tsmiRoseVel.Click -= new System.EventHandler(this.tsmiRoseVel_Click);
            this.tsmiEnglish.Click -= new System.EventHandler(this.tsmiEnglish_Click);
            this.tsmiProjectMamage.Click -= new System.EventHandler(this.tsmiProjectMamage_Click);
            this.tsmiPaperSetting.Click -= new System.EventHandler(this.tsmiPaperSetting_Click);
            this.tsmiVectorVelDir.Click -= new System.EventHandler(this.tsmiVectorVelDir_Click);
            this.tsmiUpdateCheck.Click -= new System.EventHandler(this.tsmiUpdateCheck_Click);
            this.tsmiVelocityTable.Click -= new System.EventHandler(this.tsmiVelocityTable_Click);
            this.tsmiApplicationClose.Click -= new System.EventHandler(this.tsmiApplicationClose_Click);
            this.tsmiDepth.Click -= new System.EventHandler(this.tsmiDepth_Click);
            this.tsmiNewProject.Click -= new System.EventHandler(this.tsmiNewProject_Click);
            this.tsmiDefault.Click -= new System.EventHandler(this.tsmiDefault_Click);
            this.tsmiLogInfo.Click -= new System.EventHandler(this.tsmiLogInfo_Click);
            this.tsmiCombine.Click -= new System.EventHandler(this.tsmiCombine_Click);
            this.tsmiRadarVel.Click -= new System.EventHandler(this.tsmiRadarVel_Click);
            this.tsbFileProcess.Click -= new System.EventHandler(this.tsbFileProcess_Click);
            this.tsmiChinese.Click -= new System.EventHandler(this.tsmiChinese_Click);
            this.tsmiDataLoad.Click -= new System.EventHandler(this.tsmiDataLoad_Click);
            this.tsmiProperty.Click -= new System.EventHandler(this.tsmiProperty_Click);
            this.tsmiTimeSeries.Click -= new System.EventHandler(this.tsmTimeSeries_Click);
            this.tsmiVelocity.Click -= new System.EventHandler(this.tsmiVelocity_Click);
            this.tsmiDirection.Click -= new System.EventHandler(this.tsmiDirection_Click);
            this.tsmiVelExtract.Click -= new System.EventHandler(this.tsmiVelExtract_Click);
            this.tsmiDepthExtract.Click -= new System.EventHandler(this.tsmiDepthExtract_Click);
            this.tsmiTransfer.Click -= new System.EventHandler(this.tsmiTransfer_Click);
            this.tsmiCut.Click -= new System.EventHandler(this.tsmiCut_Click);
            this.tsmiWareSetting.Click -= new System.EventHandler(this.tsmiWareSetting_Click);
            this.tsmiUserGuide.Click -= new System.EventHandler(this.tsmiUserGuide_Click);
            this.tsmiWareVersion.Click -= new System.EventHandler(this.tsmiWareVersion_Click);
            this.tsbDataLoad.Click -= new System.EventHandler(this.tsbDataLoad_Click);
            this.tsbDataSet.Click -= new System.EventHandler(this.tsbDataSet_Click);
            this.tsbSpeedAvg.Click -= new System.EventHandler(this.tsbSpeedAvg_Click);
            // Removing Load matters only if the form has not been shown yet; after loading, the
            // event does not fire again.
            this.Load -= new System.EventHandler(this.MainForm_Load);
            // With both DragEnter and DragDrop removed, files dropped on the form are no longer
            // loaded.
            this.DragEnter -= new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
        }
        #endregion

        #region 异常信息写入本地日志
        /// <summary>
        /// 跨线程调用委托-------  委托+匿名方法
        /// </summary>
        private void WriteInfoToLogFile(string info)
        {
            // InvokeRequired is true on any thread other than the one that created the form.
            // BeginInvoke queues the same call onto the UI thread and returns at once, so the
            // entry is written later and the captured info string travels in the lambda.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler((object sender, EventArgs e) =>
                {
                    this.WriteInfoToLogFile(info);
                }));
            }
            else
            {
                // On the UI thread, the text goes straight to the shared Logger instance.
                iPCollector.DataStruct.Logger.getInstance.Log(info);
            }
        }
        #endregion

        #region 异常信息写入本地日志
        /// <summary>
        /// 跨线程调用委托-------  委托+匿名方法
        /// </summary>
        private void WriteRunningErrInfoToLogFile(string location, Exception info)
        {
            // The same marshalling as WriteInfoToLogFile; both location and the exception are
            // captured for the queued call.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler((object sender, EventArgs e) =>
                {
                    this.WriteRunningErrInfoToLogFile(location, info);
                }));
            }
            else
            {
                iPCollector.DataStruct.Logger.getInstance.WriteRunningErrInfo(location, info);
            }
        }
        #endregion

        #region private void MainForm_DragDrop(object sender, DragEventArgs e) 能拖曳调查线数据文件的加载方式
        /// <summary>
        /// 能拖曳调查线数据文件和原始数据文件的加载方式
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first path of a multi-file drop is used; any other dropped files are
            // ignored.
            string filePath = (((string[])e.Data.GetData(DataFormats.FileDrop, true))[0]).ToString();
            string extOfCurPath = Path.GetExtension(filePath);
            // Path.GetExtension keeps the leading dot, for example ".txt". That extension must
            // match at least one of the three patterns; otherwise the drop is ignored.
            if (!Regex.IsMatch(extOfCurPath, brateZaFileSys.DataExt, RegexOptions.Compiled | RegexOptions.IgnoreCase)
                && !Regex.IsMatch(extOfCurPath, brateZaFileSys.TextExt, RegexOptions.Compiled | RegexOptions.IgnoreCase)
                && !Regex.IsMatch(extOfCurPath, brateZaFileSys.ADPExt, RegexOptions.Compiled | RegexOptions.IgnoreCase))
            {
                return;
            }
            // Working on a copy leaves PostManger.Lines unchanged until the single assignment at
            // the end.
            List<iPSurveyLine> sls = new List<iPSurveyLine>();//此处用于判断sls中是否包含同一个文件路径的线的检测,若果有则后来文件加载不进来
            sls.AddRange(PostManger.Lines);
            if (PostManger.Lines.Length != 0)
            {
                // Paths are compared by exact, case-sensitive string equality, so the same file
                // reached through a differently cased path counts as new.
                if (sls.Where(curline => curline.FilePath == filePath).Count() != 0)
                {
                    return;
                }
            }
            iPSurveyLine Temp = new iPSurveyLine();
            PSurveyFile iPSurveyFile = new PSurveyFile();
            Temp.FilePath = filePath;
            Temp.FileName = Path.GetFileName(filePath);
            // DataExt is tested first, so an extension that matches DataExt and another pattern is
            // read as a data file.
            if (Regex.IsMatch(extOfCurPath, brateZaFileSys.DataExt, RegexOptions.IgnoreCase | RegexOptions.Compiled))
            {
                // ReferHeading is set only when the file opens and reads; on failure, a message is
                // shown and ResultDatas is not assigned here.
                if (iPSurveyFile.Open(filePath, OpenMode.FileRead))
                {
                    Temp.ResultDatas = iPSurveyFile.ReadSurveyFile();
                    PostManger.CurParaSet.ReferHeading = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag;
                }
                else
                {
                    MessageBox.Show(jbydPk4dlx3sBNyphp());
                }
                // Close runs whether or not Open succeeded.
                iPSurveyFile.Close();
            }
            else
            {
                if (Regex.IsMatch(extOfCurPath, brateZaFileSys.ADPExt, RegexOptions.IgnoreCase | RegexOptions.Compiled)
                    || Regex.IsMatch(extOfCurPath, brateZaFileSys.TextExt, RegexOptions.IgnoreCase | RegexOptions.Compiled))
                {
                    // For ADP and text extensions the line parses the file itself, instead of
                    // going through PSurveyFile.
                    Temp.ReadSurveyLine(filePath);
                    PostManger.CurParaSet.ReferHeading = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag;
                }
            }
            // For "D:\data\L1.txt", FileName is "L1.txt" and LineName is "L1".
            Temp.LineName = Path.GetFileNameWithoutExtension(filePath);
            // Results are calculated before cloning, so the copy added to the list carries them.
            Temp.CalculateFlowResult();
            sls.Add((iPSurveyLine)Temp.Clone());
            // The new line is appended last, at index Lines.Length - 1, but the current index is
            // reset to 0, the first line.
            PostManger.curLineIndex = 0;
            PostManger.Lines = sls.ToArray();
            // The refresh is passed the drag event's own sender and arguments.
            PostManger.RefreshLineAndChartInfo(sender, e);
            GCCollect.ClearMemory();
        }
        #endregion

        #region private void MainForm_DragEnter(object sender, DragEventArgs e) 拖曳支持 当拖曳文件进入窗体时候,更改拖曳的样式的
        /// <summary>
        /// 拖曳支持-- 当拖曳文件进入窗体时候,更改拖曳的样式的
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // tag starts false, so data without a file list ends with DragDropEffects.None.
            bool tag = false;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                // As in MainForm_DragDrop, only the first dropped file's extension decides.
                string extOfCurPath = Path.GetExtension((((string[])e.Data.GetData(DataFormats.FileDrop, true))[0]).ToString());
                if (Regex.IsMatch(extOfCurPath, brateZaFileSys.DataExt, RegexOptions.IgnoreCase | RegexOptions.Compiled)
                    || Regex.IsMatch(extOfCurPath, brateZaFileSys.TextExt, RegexOptions.IgnoreCase | RegexOptions.Compiled))
                    tag = true;
                else
                {
                    if (Regex.IsMatch(extOfCurPath, brateZaFileSys.ADPExt, RegexOptions.IgnoreCase | RegexOptions.Compiled))
                        tag = true;
                    else
                    {
                        tag = false;
                    }
                }
            }
            // Link lets the drop go through to MainForm_DragDrop, while None blocks it. Because of
            // this, DragDrop normally only sees files that already passed the same three patterns.
            if (tag == true)
            { e.Effect = DragDropEffects.Link; }
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion
    }
}
