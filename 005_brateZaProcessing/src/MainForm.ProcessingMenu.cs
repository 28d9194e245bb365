/*
 * Handles the main window's toolbar, menu and context-menu clicks: loading survey files, editing
 * parameter and control-point settings, opening extraction and file-processing dialogs, starting
 * the help document and the updater, and showing load progress. Most handlers open a modal dialog
 * around the shared PostManger object. When the dialog returns OK, they write results back into
 * PostManger and call Tsmi_OnItemClick to refresh the views. Several menu items only forward to a
 * toolbar button through PerformClick, so both entry points share one code path. File loading
 * reads each selected line, runs CaliParaFileProcess on it and reports progress through
 * PostManager_OnLoadingFile; only after the loop does it publish the lines to PostManger and call
 * PostManager_FileLoaded.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using iPCollector.DataStruct;
using iPAssistTools;
using HCollector;
using iPDataProcess.Controls;
using iPDataProcess.Controls.SystemSet;
using iPDataProcess.Function;
using iPDataOutput.Controls;
using iPDataOutput.Function;
using HCollector.FunctionClass;
using iPDataOutput;

namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        #region Methods

        #region 工具栏事件

        /// <summary>
        /// 恢复默认布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDefault_Click(object sender, EventArgs e)
        {
            //显示Docking停靠窗口 
            DockWindow();
            //显示时间
            timeSeriesForm?.timerShowday();
            //设置分析图表
            SetfFormView();
            //打开测流
            tsmiVelocity.Checked = true;
            //打开流向
            tsmiDirection.Checked = true;
            //打开测深
            tsmiDepth.Checked = true;

            return;
        }

        /// <summary>
        /// 系统日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiLogInfo_Click(object sender, EventArgs e)
        {
            //读取日志信息，并在信息框输出
            iPAssistTools.LogReader log = new iPAssistTools.LogReader();
            // The log viewer is shown modally, so this handler returns only after the viewer is
            // closed.
            log.ShowDialog();
        }

        /// <summary>
        /// 海流平均值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSpeedAvg_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDataLoad_Click(object sender, EventArgs e)
        {
            // The import dialog is given PostManger, and the lines the user picked are read back
            // from dlg.lines after it closes; the using block disposes the dialog once loading is
            // finished.
            using (FileImportForm dlg = new FileImportForm(PostManger))
            {
                dlg.ShowDialog();

                // On cancel nothing below runs, so PostManger.Lines keeps whatever was loaded
                // before.
                if (dlg.DialogResult == DialogResult.OK)
                {
                    // The logged count is the number of lines selected, including any that later
                    // fail to open.
                    SendLogInfo?.Invoke("正在导入文件...共计" + dlg.lines.Count.ToString());
                    List<iPSurveyLine> testLines = dlg.lines;
                    //遍历文件
                    iPCollector.DataStruct.PSurveyFile PFile = new iPCollector.DataStruct.PSurveyFile();

                    // With an empty selection the loop is skipped, but PostManger.Lines is still
                    // replaced by the empty array below and the views are refreshed.
                    if (testLines.Count > 0)
                    {
                        int count = 0;
                        foreach (iPSurveyLine line in testLines)
                        {
                            // Only the extension is kept and compared with string ==, which is an
                            // exact, case-sensitive match. A line matching neither branch gets no
                            // data read here, but it still goes through CaliParaFileProcess and is
                            // counted for progress.
                            var filePath = Path.GetExtension(line.FilePath);
                            if (filePath == brateZaFileSys.DataExt)
                            {
                                // 读取原始数据
                                if (!PFile.Open(line.FilePath, OpenMode.ReadOnly))
                                {
                                    MessageBox.Show("文件打开失败，请检查文件路径是否正确！");
                                    // continue skips CaliParaFileProcess and the progress update
                                    // for this line, so count ends short of the total by one for
                                    // each file that fails to open. The line itself stays in
                                    // dlg.lines and is still published below.
                                    continue;
                                }

                                // The survey data is read before Close. ReferHeading is then
                                // overwritten from the global task setting for every line read, so
                                // the value after the loop is that setting.
                                line.ResultDatas = PFile.ReadSurveyFile();
                                PostManger.CurParaSet.ReferHeading = IFlowSys.IFowTask.ParaSet.ExternalFlag;
                                PFile.Close();
                            }
                            else if (filePath == brateZaFileSys.ADPExt || filePath == brateZaFileSys.TextExt)
                            {
                                // For ADP and text extensions the line reads itself through
                                // ReadSurveyLine instead of going through PFile.
                                line.ReadSurveyLine(line.FilePath);//通过读取ini临时文件赋值原始数据最大值
                                PostManger.CurParaSet.ReferHeading = IFlowSys.IFowTask.ParaSet.ExternalFlag;
                            }

                            // Calibration runs for every line that was not skipped, whatever
                            // branch read it; tsbDataSet_Click runs it again on all lines after
                            // the settings change.
                            CaliParaFileProcess(line);

                            //更新加载进度
                            PostManager_OnLoadingFile(++count, testLines.Count);
                        }
                    }

                    // Lines are handed to PostManger only after every read, then the views are
                    // refreshed and the loaded event is raised, in that order.
                    PostManger.Lines = dlg.lines.ToArray();
                    Tsmi_OnItemClick(sender, e);
                    PostManager_FileLoaded();
                    SendLogInfo?.Invoke("文件导入成功");
                }
            }
        }

        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDataLoad_Click(object sender, EventArgs e)
        {
            // The menu item forwards to the toolbar button so both run tsbDataLoad_Click.
            tsbDataLoad.PerformClick();
        }

        /// <summary>
        /// 控制点文件导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCtrlPointAdd_Click(object sender, EventArgs e)
        {
            tsbCtrlPointAdd.PerformClick();
        }

        /// <summary>
        /// 海流速度提取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSpeedCollect_Click(object sender, EventArgs e)
        {
            // Mode 0 is passed, the same value tsmiVelExtract_Click uses.
            using (DataExtractForm dlg = new DataExtractForm(PostManger, 0))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 数据设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDataSet_Click(object sender, EventArgs e)
        {
            // PostManger is passed by ref, so the dialog can replace the reference itself; the
            // recalibration below reads PostManger again after the dialog closes.
            using (ParaSetContainer dlg = new ParaSetContainer(ref PostManger))
            {
                dlg.ShowDialog();

                if (dlg.DialogResult == DialogResult.OK)
                {
                    // When no lines are loaded and Lines is an empty array, the loop does nothing
                    // and only the refresh runs.
                    int count = PostManger.Lines.Length;
                    for (int i = 0; i < count; i++)
                    {
                        CaliParaFileProcess(PostManger.Lines[i]);
                    }

                    Tsmi_OnItemClick(sender, e);
                    SendLogInfo?.Invoke("设置修改生效");
                }
            }
        }


        /// <summary>
        /// 控制点添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCtrlPointAdd_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current control points, range, coordinate type and fixed
            // point. These are written back through GetSetting only on OK, so cancelling leaves
            // them unchanged.
            using (CtrlPointAddForm dlg = new CtrlPointAddForm(this.PostManger.CurParaSet.CtrlPoints, this.PostManger.CurParaSet.CtrlRange, this.PostManger.CurParaSet.CoordType, PostManger.CurParaSet.FixedPoint))
            {
                dlg.ShowDialog();

                if (dlg.DialogResult == DialogResult.OK)
                {
                    //更新到控制参数
                    dlg.GetSetting(ref this.PostManger.CurParaSet.CtrlPoints, ref this.PostManger.CurParaSet.CtrlRange, ref this.PostManger.CurParaSet.CoordType, ref this.PostManger.CurParaSet.FixedPoint);

                    // UseCtrlPoint is switched on only when lines are loaded and at least one
                    // point exists. It is never set to false here, so removing all points leaves
                    // an earlier true in place.
                    if (this.PostManger.Lines.Length != 0)
                    {
                        if (this.PostManger.CurParaSet.CtrlPoints.Count > 0)
                        {
                            this.PostManger.CurParaSet.UseCtrlPoint = true;
                        }
                    }
                    Tsmi_OnItemClick(sender, e);

                    SendLogInfo?.Invoke("控制点文件导入成功");
                }
            }
        }

        #endregion

        #region 文件事件

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hotkeys are unregistered only when the system-wide flag says they were in use.
            if (brateZaSys.getInstance.UseHotKey)
            {
                UnRegisterAndBindHotKey();
            }

            DisposeIntPtr();
            this.Dispose();
        }

        /// <summary>
        /// 文件合集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiFileProcess_Click(object sender, EventArgs e)
        {
            // Opened without a FileFunc argument, unlike the transfer, cut and combine items
            // below.
            using (FileProcessForm dlg = new FileProcessForm())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 文件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFileProcess_Click(object sender, EventArgs e)
        {
            // The toolbar button forwards to the cut menu item, so it opens FileProcessForm in Cut
            // mode.
            tsmiCut.PerformClick();
        }

        #endregion


        #region 帮助事件

        /// <summary>
        /// 版本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiWareVersion_Click(object sender, EventArgs e)
        {
            using (VersionForm version = new VersionForm())
            {
                version.ShowDialog();
            }
        }

        /// <summary>
        /// 帮助文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiUserGuide_Click(object sender, EventArgs e)
        {
            // Any exception while starting the document, such as a missing file, is swallowed and
            // the click does nothing.
            try
            {
                // 构造进程类的对象
                Process pro = new Process();
                // 设置它的窗口样式是最大化
                pro.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                // 设置用户文档的地址
                pro.StartInfo.FileName = Application.StartupPath + "\\UserGuide.pdf";
                pro.Start();
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 更新检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiUpdateCheck_Click(object sender, EventArgs e)
        {
            // The updater is looked up in the startup folder; if it is missing, the handler
            // returns without a message.
            string runFile = Application.StartupPath + "\\更新助手.exe";

            if (!File.Exists(runFile))
            {
                return;
            }

            Process process = new Process();

            try
            {
                string strCmdParam = "";
                // Language 1 passes "Core"; language 0 and any other value pass "mivonia".
                if (IFlowSys.CurrentLanguage == 0)
                {
                    strCmdParam = "mivonia";
                }
                else if (IFlowSys.CurrentLanguage == 1)
                {
                    strCmdParam = "Core";
                }
                else
                {
                    strCmdParam = "mivonia";
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(runFile, strCmdParam);

                process.StartInfo = startInfo;

                // There is no catch here, so a failure to start the updater propagates to the
                // caller after the finally block runs.
                process.Start();
            }
            finally
            {
                if (process != null)
                {
                    // Disposing the Process object releases its handle only; the updater that was
                    // started keeps running.
                    process.Dispose();
                }
            }
        }

        #endregion

        #region 菜单项事件
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiParaSet_Click(object sender, EventArgs e)
        {
            // The settings menu item reuses the data-settings toolbar path, including
            // recalibration of every loaded line on OK.
            tsbDataSet.PerformClick();
        }
        #endregion

        #region 右击菜单项事件 
        #region 数据输出

        /// <summary>
        /// 文件传输
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiTransfer_Click(object sender, EventArgs e)
        {
            // The transfer, cut and combine items share FileProcessForm, and the FileFunc value
            // chooses the operation.
            new FileProcessForm(FileFunc.Transfer).ShowDialog();
        }

        /// <summary>
        /// 文件裁剪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            new FileProcessForm(FileFunc.Cut).ShowDialog();
        }

        /// <summary>
        /// 文件合并
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCombine_Click(object sender, EventArgs e)
        {
            new FileProcessForm(FileFunc.Combine).ShowDialog();
        }

        #endregion

        #region Data Extract

        /// <summary>
        /// 海流提取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiVelExtract_Click(object sender, EventArgs e)
        {
            // The integer passed to DataExtractForm selects the extraction: 0 here, 1 for depth
            // and 2 for the average in the two handlers below.
            DataExtractForm dlg = new DataExtractForm(PostManger, 0);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 测深提取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDepthExtract_Click(object sender, EventArgs e)
        {
            DataExtractForm dlg = new DataExtractForm(PostManger, 1);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 海流数据平均值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDataAverageExtract_Click(object sender, EventArgs e)
        {
            DataExtractForm dlg = new DataExtractForm(PostManger, 2);
            dlg.ShowDialog();
        }

        #endregion
        #endregion

        /// <summary>
        /// 显示进度窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        private void brateZaManagerForm_RayTraceLine(object sender, string message)
        {
            using (MProgressBarForm dlg = new MProgressBarForm())
            {
                // Owner and CenterParent keep the borderless progress dialog centred over and tied
                // to the main window.
                dlg.Owner = this;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.ControlBox = true;
                // The work is handed to Calculator.brateZaManager_DataCalculate, and message reaches it
                // as DoWorkEventArgs.Argument. Only the string is forwarded; sender is not used
                // here.
                dlg.backgroundWorker1.DoWork += new DoWorkEventHandler(Calculator.brateZaManager_DataCalculate);
                // The worker is started before ShowDialog, so the calculation is already running
                // on a background thread while the modal dialog blocks this handler.
                dlg.backgroundWorker1.RunWorkerAsync(message);
                // Hiding the cancel button leaves the dialog with no way to stop the calculation
                // from here.
                dlg.btnCancel.Visible = false;
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// 文件加载事件
        /// </summary>
        /// <param name="loadedCount"></param>
        /// <param name="totalCount"></param>
        private void PostManager_OnLoadingFile(int loadedCount, int totalCount)
        {
            // When called off the UI thread, the update is posted back with BeginInvoke and this
            // call returns without waiting. The loading loop in tsbDataLoad_Click calls it
            // directly on the UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler((x, y) => PostManager_OnLoadingFile(loadedCount, totalCount)));
            }
            else
            {
                tspbFileLoadingbar.Visible = true;
                // Maximum is set before Value so the new value lies in range; for example, total 5
                // then value 3. Setting Value above Maximum would throw.
                tspbFileLoadingbar.Maximum = totalCount;
                tspbFileLoadingbar.Value = loadedCount;

                // Once the reported count reaches the total, the bar is hidden again. A run that
                // ends below the total leaves the bar visible.
                if (tspbFileLoadingbar.Value == tspbFileLoadingbar.Maximum)
                {
                    tspbFileLoadingbar.Visible = false;
                    return;
                }
            }
        }
        #endregion

        private void tsmiCoordSetting_Click(object sender, EventArgs e)
        {

        }
    }
}
