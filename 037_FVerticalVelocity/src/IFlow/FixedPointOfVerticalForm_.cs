/*
 * Loads the vertical survey-line files on a worker task and rebuilds the current line's discharge
 * results before handing it to the UI thread. The two handlers are attached only while the load
 * runs: one drives the status-strip progress bar and the other lists files that failed to load. A
 * load-version counter and the manager reference are checked after loading and again on the UI
 * thread, so a load overtaken by a project change is dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using GMap.NET;

using FSurveyLib;

using FSurvey;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;

using WeifenLuo.WinFormsUI.Docking;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity;
using FVerticalVelocity.FunctionClass;
using FCollector;

namespace IFlow
{
    /// <summary>
    /// 定点垂线测流
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {
        /// <summary>
        /// 装载测线数据
        /// </summary>
        private async void LoadSurveyData()
        {
            // 测线管理类
            FSurveyLineManager loadingSurveyManager = surveyManager;
            // project版本，用于识别上次打开的工程是否不同
            int loadVersion = Volatile.Read(ref projectLoadVersion);

            // The file load and the flow calculation run off the UI thread, so every control
            // update below goes through BeginInvoke.
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    loadingSurveyManager.OnLoadingFile
                        += new Action<int, int>(SurveyManager_OnLoadingFile);
                    loadingSurveyManager.OnLoadingFileErr
                        += new Action<List<string>>(SurveyManager_OnLoadingFileErrTip);
                    loadingSurveyManager.LoadVerSurveyFiles();
                }
                finally
                {
                    // Removal matches the handlers added above because delegates compare equal by
                    // target and method, even as new instances. The finally block detaches them
                    // even if loading throws.
                    loadingSurveyManager.OnLoadingFile
                        -= new Action<int, int>(SurveyManager_OnLoadingFile);
                    loadingSurveyManager.OnLoadingFileErr
                        -= new Action<List<string>>(SurveyManager_OnLoadingFileErrTip);
                }
                //如果发生工程变更，则取消该次数据装载
                if (loadVersion != Volatile.Read(ref projectLoadVersion))
                {
                    return;
                }
                // A swapped manager object means the form moved on to different data, so this load
                // is also discarded.
                if (loadingSurveyManager != surveyManager)
                {
                    return;
                }
                FSurveyLine currentLine = loadingSurveyManager.CurrentLine;
                FSurveyLine[] lines = loadingSurveyManager.Lines;
                //
                if (lines.Length != 0
                    && IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.ST_FreeStatus)
                {
                    int invalidNum = 0;
                    foreach (var line in lines)
                    {
                        // A line counts as invalid when more than 20% of its raw records are error
                        // pins, e.g. 3 of 10 gives 0.3. With zero records the float division gives
                        // NaN for 0/0, which does not count, or Infinity otherwise, which does.
                        if ((float)line.ErrorPinNum / line.OriFlowRecordList.Count > 0.2)
                        {
                            invalidNum++;
                        }
                    }
                    if (invalidNum > 0)
                    {
                        // The warning is queued to the UI thread and shown only if the project has
                        // not changed by the time it runs.
                        BeginInvoke(new EventHandler((_1, _2) =>
                        {
                            if (loadVersion == Volatile.Read(ref projectLoadVersion))
                            {
                                MessageBox.Show(FVerticalVelocity.Properties.Resources.strDataLostInfo);
                            }
                        }));
                    }
                    if (currentLine != null)
                    {
                        // m_CurIndex continues from the number of records already in the current
                        // line.
                        m_CurIndex = currentLine.iFlowRecordList.Count;
                    }
                }
                // Without a current line, records or verticals there is nothing to compute, so the
                // method ends here.
                if (currentLine == null
                    || currentLine.iFlowRecordList.Count <= 0
                    || currentLine.VerticalDataList.Count <= 0)
                {
                    return;
                }
                // The total result is recomputed over all verticals with the discharge method
                // chosen in IFlowSys.
                currentLine.TotalResultData = VelCaculation.FlowMain(
                    currentLine.VerticalDataList.ToArray(), (FlowMethod)IFlowSys.DischargeMethod);
                // The current flow info is taken from the last vertical, through Clone.
                currentLine.CurIflowInfo = (iFlowInfo)currentLine.VerticalDataList[currentLine.VerticalDataList.Count - 1].info.Clone();
                new VerticalData(true);
                // CurVerNum becomes the count of loaded verticals.
                currentLine.CurVerNum = currentLine.VerticalDataList.Count;
                //
                BeginInvoke(new EventHandler((_1, _2) =>
                {
                    // The version and manager are checked again because the project may change
                    // between the end of the worker task and this callback.
                    if (loadVersion != Volatile.Read(ref projectLoadVersion))
                    {
                        return;
                    }
                    if (loadingSurveyManager != surveyManager)
                    {
                        return;
                    }
                    surveyLine = currentLine;
                    this.surveyLine.RefreshVeltical();
                    // Once the loaded line is shown, the survey status becomes ST_SurveyStopping.
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.ST_SurveyStopping;
                }));
            });
        }

        /// <summary>
        /// 装载测线文件时，设置进度条
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void SurveyManager_OnLoadingFile(int loaded, int total)
        {
            // A ToolStripProgressBar is not a Control, so the thread check and marshalling use its
            // parent ToolStrip.
            if (tspbFileLoadingbar.GetCurrentParent().InvokeRequired)
            {
                tspbFileLoadingbar.GetCurrentParent().BeginInvoke(new EventHandler((a, b) =>
                {
                    tspbFileLoadingbar.Visible = true;
                    // Maximum is set before Value because a Value above the old Maximum would
                    // throw.
                    tspbFileLoadingbar.Maximum = total;
                    tspbFileLoadingbar.Value = loaded;
                    // The bar hides when loading completes, e.g. loaded 5 of total 5.
                    if (tspbFileLoadingbar.Value == tspbFileLoadingbar.Maximum)
                    {
                        tspbFileLoadingbar.Visible = false;
                    }
                }));
                return;
            }

            tspbFileLoadingbar.Maximum = total;
            tspbFileLoadingbar.Value = loaded;
            if (tspbFileLoadingbar.Value == tspbFileLoadingbar.Maximum)
            {
                tspbFileLoadingbar.Visible = false;
            }
        }
        /// <summary>
        /// 装载不正确文件时，发出提示
        /// </summary>
        /// <param name="ErrorLineList"></param>
        private void SurveyManager_OnLoadingFileErrTip(List<string> ErrorLineList)
        {
            if (tspbFileLoadingbar.GetCurrentParent().InvokeRequired)
            {
                tspbFileLoadingbar.GetCurrentParent().BeginInvoke(new EventHandler((a, b) =>
                {
                    // Only a non-empty error list fills and hides the bar and shows the message.
                    if (ErrorLineList.Count > 0)
                    {
                        tspbFileLoadingbar.Maximum = 1;
                        tspbFileLoadingbar.Value = 1;
                        tspbFileLoadingbar.Visible = false;
                        //
                        string strBuilder = FVerticalVelocity.Properties.Resources.strLineFileListHeader;
                        // Each failed file name is appended followed by CRLF, between the header
                        // and ender resource strings.
                        foreach (string strLine in ErrorLineList)
                        {
                            strBuilder += strLine + "\r\n";
                        }
                        int index = strBuilder.Length - 1;
                        strBuilder = strBuilder.Substring(0, index);
                        strBuilder = strBuilder + "";
                        strBuilder = strBuilder + FVerticalVelocity.Properties.Resources.strLineFileListEnder;
                        MessageBox.Show(strBuilder);
                    }
                }));
                return;
            }
            // This is the same path as above, for calls already on the UI thread.
            if (ErrorLineList.Count > 0)
            {
                tspbFileLoadingbar.Maximum = 1;
                tspbFileLoadingbar.Value = 1;
                tspbFileLoadingbar.Visible = false;
                //
                string strBuilder = FVerticalVelocity.Properties.Resources.strLineFileListHeader;
                foreach (string strLine in ErrorLineList)
                {
                    strBuilder += strLine + "\r\n";
                }
                int index = strBuilder.Length - 1;
                strBuilder = strBuilder.Substring(0, index);
                strBuilder = strBuilder + "";
                strBuilder = strBuilder + FVerticalVelocity.Properties.Resources.strLineFileListEnder;
                MessageBox.Show(strBuilder);
            }
        }
    }
}
