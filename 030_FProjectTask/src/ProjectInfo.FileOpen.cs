/*
 * Opens a survey-line file or a project file into the shared `IFlowSys` task state, and highlights
 * one station node in the project tree. `OpenLinesFile` keeps a working copy of the line file in
 * the project folder and opens it through `surveyLineManager`. `EnsureLineResultData` then
 * restores the line's parameters and fills missing per-record results. It also picks the last
 * current record from the line's data count and refreshes the play form. `FileOpen` loads flow
 * parameters by extension, sets the project and coordinate paths, then resets the tree, the survey
 * status and both transform matrices.
 */
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using FSurveyLib;
using System.Reflection;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;
using FProjectTask;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        #region C#_4.9

        /// <summary>
        /// 打开测线文件
        /// </summary>
        /// <param name="filePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenLinesFile(string filePath, int selectedIndex)
        {
            // Any exception in the steps below shows the generic open-failure text instead of
            // propagating to the caller.
            try
            {
                string filename = Path.GetFileNameWithoutExtension(filePath);

                // With no project path set, a folder under the startup path becomes the project
                // folder, and every file in it is deleted first.
                if ((string)GetCurrentProjectPath() == "" || GetCurrentProjectPath() == null)
                {
                    SetCurrentProjectPath(Application.StartupPath + GetLocalizedText(5290));

                    string[] files = Directory.GetFiles((string)GetCurrentProjectPath());

                    for (int i = 0; i < files.Length; i++)
                    {
                        // Attributes are reset first because `File.Delete` throws on a read-only
                        // file.
                        File.SetAttributes(files[i], FileAttributes.Normal);
                        File.Delete(files[i]);
                    }
                }

                // The target path is the project path, a separator text and the source name
                // without its extension.
                string CurPath = (string)GetCurrentProjectPath() + GetLocalizedText(3738) + filename;

                string type = Path.GetExtension(filePath).ToUpperInvariant();

                // Only three extensions are accepted, and all are stored under the one extension
                // from text 4892. Any other extension returns with no message.
                if (type == (string)GetLocalizedText(368) || type == (string)GetLocalizedText(234) || type == (string)GetLocalizedText(4892))
                {
                    CurPath = CurPath + GetLocalizedText(4892);
                }
                else
                {
                    return;
                }

                FileInfo fileInfo = new FileInfo(filePath);
                File.SetAttributes(filePath, FileAttributes.Normal);

                // An existing copy is kept, so reopening a file of the same name opens the earlier
                // copy, not the new source.
                if (!File.Exists(CurPath))
                {
                    fileInfo.CopyTo(CurPath, true);
                }

                IFlowSys.OpenSurveyFileInitPath = filePath;

                bool isMmt = false;
                // Only index 2 passes true as the flag to the open call; every other index passes
                // false.
                if (selectedIndex == 2)
                {
                    isMmt = true;
                }

                if (!OpenLineManagerFileWithFlag(surveyLineManager, CurPath, isMmt))
                {
                    ShowMessage(GetOpenDataFailureTipText());
                    return;
                }

                var line = (FSurveyLine)GetCurrentLine(surveyLineManager);
                var info = line.iFlowRecordList;

                // Results are filled before the emptiness check, so an opened line gets its
                // parameters restored even if no current record is then chosen.
                EnsureLineResultData(line);

                if (info.Count <= 0 || line.DataCount <= 0)
                {
                    return;
                }

                // The record at `DataCount - 1` becomes current; with `DataCount` 5 that is
                // `info[4]`.
                SetCurrentFlowInfo(line, info[line.DataCount - 1]);

                // In the `TiminCorrect` status, the play form is closed before it is reopened with
                // the line.
                if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.TiminCorrect)
                {
                    ShowOrClosePlayForm?.Invoke(null, false);
                }

                ShowOrClosePlayForm?.Invoke(line, true);
            }
            catch (Exception)
            {
                ShowMessage(GetOpenDataFailText());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureLineResultData(FSurveyLine line)
        {
            // For a null line, or a null or empty record list, nothing changes, not even the task
            // parameters.
            if (line == null || line.iFlowRecordList == null || line.iFlowRecordList.Count <= 0)
            {
                return;
            }

            // A clone of the line's `BackPara` becomes the task's `ParaSet`. Its `Reference` sets
            // the current reference before any result is computed.
            IFlowSys.IFowTask.ParaSet = (ParaSet)line.BackPara.Clone();
            SetCurrentRefer(IFlowSys.IFowTask, (ReferType)IFlowSys.IFowTask.ParaSet.Reference);

            // `CorrectIndex` counts the records holding results so far. Example: A already has
            // data and is counted at 0. B is computed with index 1. If C's attempt fails, C is not
            // counted.
            int CorrectIndex = 0;
            iFlowInfo selectedIncoherentTAvgRecord = null;

            foreach (var info in line.iFlowRecordList)
            {
                if (info == null)
                {
                    continue;
                }

                if (!HasCurrentResultData(info))
                {
                    TryGetFlowData(info, CorrectIndex, 0, 0);
                }

                // This is rechecked because `TryGetFlowData` may leave the record without data.
                // The last record holding data feeds the line summary.
                if (HasCurrentResultData(info))
                {
                    selectedIncoherentTAvgRecord = info;
                    CorrectIndex++;
                }
            }

            if (selectedIncoherentTAvgRecord != null)
            {
                UpdateLineSummaryResult(line, selectedIncoherentTAvgRecord, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasCurrentResultData(iFlowInfo info)
        {
            // A record counts as having results only when its `CurSingleData` is set.
            return info != null && info.CurSingleData != null;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filePath">文件名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FileOpen(string filePath)
        {
            string curpath = "";
            string proname = "";

            try
            {
                // A failure in this block is reported with the namespace, type and method name, is
                // shown, and ends the open. `IFlowSys` paths set before the failure stay set.
                InitializeFlowTaskState();

                curpath = Path.GetDirectoryName(filePath);

                proname = Path.GetFileNameWithoutExtension(filePath);

                recentFile = new RecentFile(historyFilePath, 5);

                WriteRecentFileEntry(recentFile, filePath);

                IFlowSys.OpenFileInitPath = filePath;

                IFlowSys.CurProjectPath = filePath;

                IFlowSys.CurrentData = (string)GetFileSuffix(filePath);
            }
            catch (Exception ex)
            {
                var proNameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var proBase = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var proType = MethodBase.GetCurrentMethod().Name;
                var nameSpaceMsg = string.Concat(new string[] { proNameSpace, (string)GetLocalizedText(3936), proBase, (string)GetLocalizedText(3936), proType });
                IFlowSys.SendCurRunnningErrInfo?.Invoke(nameSpaceMsg, ex);
                ShowMessage(ex.ToString());
                return;
            }

            char[] invalidChars = Path.GetInvalidFileNameChars();

            // An empty name, or one with characters invalid in a file name, stops before any
            // parameters are loaded.
            if (proname == "" || proname.IndexOfAny(invalidChars) >= 0)
            {
                ShowMessage(GetInvalidSymbolText());
                return;
            }

            // The lowercase extension chooses one of two parameter loaders. Any other extension
            // loads none, but the project setup below still runs.
            string type = Path.GetExtension(filePath).ToLower();

            if (type == (string)GetLocalizedText(3922))
            {
                LoadFlowParamOne(IFlowSys.IFowTask, filePath);
            }
            else if (type == (string)GetLocalizedText(5310))
            {
                LoadFlowParam(IFlowSys.IFowTask, filePath);
            }

            // Both project paths get the same suffix appended to the file's directory.
            SetCurrentProjectPath(curpath + GetLocalizedText(3744));
            SetHiMaxCurrentProjectPath(curpath + GetLocalizedText(3744));

            // Coordinate parameters are loaded only when a dam path resolves from the directory
            // and the project's `DamName`.
            string damPath = (string)ResolveDamPath(curpath, IFlowSys.IFowTask.ProjectCoord.DamName);

            if (!string.IsNullOrEmpty(damPath))
            {
                LoadCoordParam(HiMaxSys.CurrentCoord, damPath);
            }

            OnProjectChange?.Invoke();

            recentFile = new RecentFile(historyFilePath, 5);

            WriteRecentFileEntry(recentFile, filePath);

            IFlowSys.OpenFileInitPath = filePath;

            // The root node shows the project name, and the children of the root's second child
            // are cleared.
            projectTreeView.Nodes[0].Text = proname;

            projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();

            // The task returns to `Stop`, with the edge flag at 0 and custom matrices off.
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Stop);

            IFlowSys.SetEdgeFlag = 0;
            IFlowSys.IFowTask.CustMtx = false;

            // `ToArray` gives each field its own array of the `BEAMCORREACT` values.
            IFlowSys.IFowTask.SysPara.Trans_Matrix = ConstPara.BEAMCORREACT.ToArray();
            IFlowSys.IFowTask.Trans_Matrix_Low = ConstPara.BEAMCORREACT.ToArray();

            ShowOrClosePlayForm?.Invoke(null, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitIFlowTask()
        {
            // Fresh environment, extra and closed-loop objects replace the task's current ones.
            IFlowSys.IFowTask.measureEnvironment = new MeasureEnvironment();
            IFlowSys.IFowTask.extra = new Extra();
            IFlowSys.IFowTask.Closedloop = new Closedloop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NodeChangeColor(string nodename)
        {
            TreeNode EquipmentNode = null;

            List<TreeNode> list = new List<TreeNode>();

            // Each pass overwrites `EquipmentNode`, so the search result under the last root node
            // is the one used.
            foreach (var item in projectTreeView.Nodes)
            {
                TreeNode Node = item as TreeNode;

                EquipmentNode = FindNode(Node, (string)GetStationFlowText());
            }

            foreach (var EquipmentItem in EquipmentNode.Nodes)
            {
                TreeNode Node = EquipmentItem as TreeNode;

                // Only the first child of each equipment node is compared with `nodename`.
                list.Add(Node.Nodes[0]);
            }

            foreach (var item in list)
            {
                TreeNode Node = item;

                // The matching node turns blue, bold, at size 10, after its siblings are reset to
                // black. Every other collected node turns gray, regular, at size 9.
                if (Node.Text == nodename)
                {
                    foreach (var NodeItem in Node.Parent.Nodes)
                    {
                        (NodeItem as TreeNode).ForeColor = Color.Black;
                    }
                    Node.ForeColor = Color.Blue;
                    FontFamily fontFamily = new FontFamily((string)GetMicrosoftYaHeiFontName());
                    Node.NodeFont = new Font(fontFamily, 10, FontStyle.Bold);
                }
                else
                {
                    Node.ForeColor = Color.Gray;
                    Node.NodeFont = new Font((string)GetMicrosoftYaHeiFontName(), 9, FontStyle.Regular);
                }
            }
        }
        #endregion
    }
}
