using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FProjectTask;
using FSurvey;
using FDeviceConnect;
using FCollector;
using FResult;
using FCollector.DataStruct;
using FReport.Functions;
using System.IO;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;
using FResult.Controls;
using FResult.DataStruct;
using FReport.Controls;
using FSurveyLib;
using System.Collections.Concurrent;
using System.Linq;
using HCollector;
using FSurvey.Controls.SamplingDataForm;

namespace IFlow
{
    public partial class MainForm : Form
    {
#if REPEAT_OF_FULLER_COPY // tsmiDataCut_Click, tsmiPD0Output_Click: the fuller copy in 045 MainForm.ProjectSaveAndDataCut.cs is built
        private void tsmiDataCut_Click(object sender, EventArgs e)
        {
            // The cut tool is looked for next to the application executable; if it is missing,
            // nothing happens and no message is shown.
            string dataCutPath = Application.StartupPath + "\\DataCut.exe";
            if (File.Exists(dataCutPath))
            {
                System.Diagnostics.Process.Start(dataCutPath);
            }
        }
        private void tsmiPD0Output_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = null;
            if (surveyManager == null)
            {
                MessageBox.Show("请先创建项目");
                return;
            }
            if (surveyManager.Lines.Length == 0)
            {
                MessageBox.Show("请选中有效测线");
                return;
            }
            if (folderBrowserDialog == null)
            {
                folderBrowserDialog = new FolderBrowserDialog();
            }
            folderBrowserDialog.ShowNewFolderButton = true;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                string savePath = folderBrowserDialog.SelectedPath;
                SaveWinriverIIPD0File(savePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("PD0格式导出出现问题！");
                // The log key is built from namespace, type name and method signature, joined by
                // hyphens, and sent together with the exception.
                string nameSpace = this.GetType().Namespace;
                string fullName = this.GetType().FullName;
                string cu = System.Reflection.MethodInfo.GetCurrentMethod().ToString();
                string error = nameSpace + "-" + fullName + "-" + cu;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(error, ex);
            }
        }
#endif
        private void tsmiMMT_Click(object sender, EventArgs e)
        {
            string savePath = null;
            SaveFileDialog saveFileDialog;
            string filterText = "Win River 文件(*.mmt;)|*.mmt;";
            FSurveyLine[] surveyLines;
            if (surveyManager == null)
            {
                MessageBox.Show("请先创建项目");
                return;
            }
            if (surveyManager.Lines.Length == 0)
            {
                MessageBox.Show("请选中有效测线");
                return;
            }
            // Starts the dialog in the parent of the process working directory; this throws if the
            // working directory is a drive root, which has no parent.
            string initialDirectory = new DirectoryInfo(Environment.CurrentDirectory).Parent.FullName;
            saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = filterText;
            saveFileDialog.FileName = "";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = initialDirectory;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Selection is checked after the dialog, so the user can pick a file and still be told
            // no line is selected.
            surveyLines = surveyManager.Lines.Where(x => x.IsSelect == true).ToArray();
            if (surveyLines.Length==0)
            {
                MessageBox.Show("请选中有效测线");
                return;
            }
            savePath = saveFileDialog.FileName;
            // The PD0 files go next to the MMT file, in the same WinRiverII subfolder that the PD0
            // export uses.
            string saveDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(savePath));
            var mmtContent = new MMTFile();
            // Any existing file at the chosen path is deleted before the MMT content is written to
            // it.
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            mmtContent.Save(savePath, surveyLines, saveDirectory);
            SaveWinriverIIPD0File(saveDirectory, surveyLines);
        }
        /// <summary>
        /// Exports every line held by the survey manager, selected or not; the MMT path passes only
        /// the selected lines to the two-argument overload.
        /// </summary>
#if REPEAT_OF_FULLER_COPY // SaveWinriverIIPD0File: the fuller copy in 045 MainForm.DataOutputAndReport.cs is built
        private void SaveWinriverIIPD0File(string savePath)
        {
            SaveWinriverIIPD0File(savePath, surveyManager.Lines);
        }
#endif
        private void SaveWinriverIIPD0File(string savePath, FSurveyLine[] surveyLines)
        {
            string filename;
            List<string> badLines = new List<string>();
            for (int i = 0; i < surveyLines.Length; i++)
            {
                // Each line is written under a fixed "WinRiverII 5.10" subfolder of the chosen
                // directory, named after the line's FileName with the PD0 extension.
                filename = savePath + "\\WinRiverII 5.10" + "\\" + surveyLines[i].FileName + ".PD0";
                // Both branches make the same recalculation call; the comparison with the first
                // line only matters again after a successful write.
                if (surveyManager.Lines[0].FileName != surveyLines[i].FileName)
                {
                    RecalculateLineForWinRiverIIExport(surveyLines[i]);//自测线数据后的所有测线进行重计算处理
                }
                else
                {
                    RecalculateLineForWinRiverIIExport(surveyLines[i]);//处理基线
                }
                // A line with no records, or one the byte writer refuses, is listed as failed, and
                // the loop goes on with the remaining lines.
                if (surveyLines[i].iFlowRecordList.Count > 0)
                {
                    if (surveyManager.SaveBytePD0File(surveyLines[i].iFlowRecordList, filename))
                    {
                        // Only lines other than the first one are parsed again after their export,
                        // so the first line keeps the state the export recalculation left.
                        if (surveyManager.Lines[0].FileName != surveyLines[i].FileName)
                        {
                            RecalculateLineForReParsingQ9FilesWithHCollector(surveyLines[i]);
                        }
                        continue;
                    }
                    else
                    {
                        badLines.Add(surveyLines[i].FileName + ".PD0");
                        continue;
                    }
                }
                badLines.Add(surveyLines[i].FileName + ".PD0");
            }
            if (badLines.Count > 0)
            {
                string filenames = "";
                foreach (var item in badLines)
                {
                    filenames += item + "、";
                }
                // Drops the separator appended after the last name; this runs only when at least
                // one name was added, so the string is never empty here.
                filenames = filenames.Substring(0, filenames.Length - 1);
                MessageBox.Show("导出PD0文件存在问题！导出失败的有" + "\r\n" + filenames + "\r\n" + "其余文件已导出结束！");
            }
            else
            {
                // Reached only when no line failed, including when the array held no lines at all.
                MessageBox.Show("测线均未存储！");
            }

        }
#if REPEAT_OF_FULLER_COPY // tsmiPD7DataSave_Click: the fuller copy in 045 MainForm.DataOutputAndReport.cs is built
        private void tsmiPD7DataSave_Click(object sender, EventArgs e)
        {
            ResultDataSave resultDataSaveDialog = new ResultDataSave(PD7DataSaveParams.IsSave, PD7DataSaveParams.FileSaveDirectory);
            try
            {
                if (resultDataSaveDialog.ShowDialog() == DialogResult.OK)
                {
                    // The event handler is attached or detached only when the saving state really
                    // changes, so repeated OK clicks never attach adcpDevice_OnPD7Save twice.
                    if (PD7DataSaveParams.IsSave && resultDataSaveDialog.IsSave == false)
                    {//已存储并取消此次操作而取消原存储任务
                        SavePD7Datas -= new SaveiFlowInfoDatas(adcpDevice_OnPD7Save);
                        PD7DataSaveParams.IsSave = false;
                    }
                    else if (PD7DataSaveParams.IsSave == false && resultDataSaveDialog.IsSave)//未存储且进行此次任务
                    {
                        SavePD7Datas += new SaveiFlowInfoDatas(adcpDevice_OnPD7Save);
                        PD7DataSaveParams.IsSave = true;
                    }
                    // The folder is updated even when saving stays off, so the next opening of the
                    // dialog shows it.
                    if (resultDataSaveDialog.PD7SaveDirectory != PD7DataSaveParams.FileSaveDirectory)
                    {
                        PD7DataSaveParams.FileSaveDirectory = resultDataSaveDialog.PD7SaveDirectory;
                    }
                }
            }
            finally
            {
                // The dialog is disposed even when showing it or applying its result throws.
                if (null != resultDataSaveDialog)
                    resultDataSaveDialog.Dispose();
            }
        }
#endif

        private void tsmClbOutput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = null;
            // FirstOrDefault returning null covers an empty line list as well as a first entry
            // that is null.
            if (surveyManager == null || surveyManager.Lines.FirstOrDefault() == null)
            {
                MessageBox.Show("请先创建项目");
                return;
            }
            if (null == folderBrowserDialog)
            {
                folderBrowserDialog = new FolderBrowserDialog();
            }
            folderBrowserDialog.ShowNewFolderButton = true;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                string savePath = folderBrowserDialog.SelectedPath;
                ClbData clbs = new ClbData();//CLB文件导出数据实例
                string filename = "";
                List<string> badLines = new List<string>();
                // The line array is fetched again on every access; the loop relies on it keeping
                // the same order and length throughout.
                for (int i = 0; i < surveyManager.Lines.Length; i++)
                {
                    if (surveyManager.Lines[i].IsSelect == true)
                    {
                        if (surveyManager.Lines[0].FileName != surveyManager.Lines[i].FileName)
                        {
                            if (surveyManager.Lines[i].iFlowRecordList.Count > 0)
                            {
                                // ensIndex counts the records for which Distance returns true; the
                                // count itself is not used afterwards.
                                int ensIndex = 0;
                                foreach (var item in surveyManager.Lines[i].iFlowRecordList)
                                {
                                    if (item.Distance(ensIndex, 0, 0))
                                    {
                                        ensIndex++;
                                    }
                                }
                            }
                            filename = savePath + "\\WinRiverII 5.10" + "\\" + surveyManager.Lines[i].FileName + ".CLB";
                            if (surveyManager.Lines[i].iFlowRecordList.Count > 0)
                            {
                                clbs.WriteClbFile(surveyManager.Lines[i], filename);
                                // As with the PD0 export, only lines other than the first one are
                                // parsed again after their CLB file is written.
                                RecalculateLineForReParsingQ9FilesWithHCollector(surveyManager.Lines[i]);
                            }
                            else
                            {
                                // Failed CLB entries use LineName, while the PD0 list uses
                                // FileName.
                                badLines.Add(surveyManager.Lines[i].LineName + ".CLB");
                            }
                        }
                        else
                        {
                            filename = savePath + "\\WinRiverII 5.10" + "\\" + surveyManager.Lines[i].FileName + ".CLB";
                            if (surveyManager.Lines[i].iFlowRecordList.Count > 0)
                            {
                                clbs.WriteClbFile(surveyManager.Lines[i], filename);
                            }
                            else
                            {
                                badLines.Add(surveyManager.Lines[i].LineName + ".CLB");
                            }
                        }
                    }
                }
                // Like the PD0 export, an empty failure list, or no selected line at all, leads to
                // this message.
                if (badLines.Count <= 0)
                    MessageBox.Show("测线均未存储！");
                else
                {
                    string lineNameString = "";
                    foreach (string line in badLines)
                    {
                        lineNameString += line + "、";
                    }
                    lineNameString = lineNameString.Substring(0, lineNameString.Length - 1);
                    MessageBox.Show("导出CLB文件存在问题！导出失败的有" + "\r\n" + lineNameString + "\r\n" + "其余文件已导出结束！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CLB格式导出出现问题！");
                string nameSpace = this.GetType().Namespace;
                string fullName = this.GetType().FullName;
                string cu = System.Reflection.MethodInfo.GetCurrentMethod().ToString();
                string error = nameSpace + "-" + fullName + "-" + cu;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(error, ex);
            }
        }
        private void tsmBtmSample_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuitem = sender as ToolStripMenuItem;
            // With a nonzero modeFlag a new sampling window is created each time, unless
            // FormtoMenu has already handled this menu item.
            if (modeFlag!=0)
            {      
                if (FormtoMenu(sender))
                {
                    return;
                }
                btmSampling = new BtmDownSamplingForm();
                btmSampling.ChangeMenuView = SetfFormView;
                btmSampling.Show();
                if (menuitem == null)
                    return;
                // The menu item's check state is toggled and the item is mapped to the new window,
                // so later clicks can find it through MenuitemForm.
                menuitem.Checked = !menuitem.Checked;
                MenuitemForm[menuitem] = btmSampling;
                return;
            }
            // When modeFlag is zero the existing btmSampling is shown, first with this form as
            // owner; it must have been created already.
            btmSampling.Show(this);
            btmSampling.Show();

        }
    }
    
}
