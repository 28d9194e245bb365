/*
 * Loads the survey's data files and restores the current line's totals, then handles form events
 * that refresh the status strip and tool buttons. LoadResultData listens to the survey manager's
 * loading events only while the files load. For a survey still marked 未采集, it warns once if any
 * line has too many error pins. It then rebuilds the line's totals from its last vertical and
 * marks the survey 采集中.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATIACommLib;

namespace IFlow
{
    /// <summary>
    /// 测验-断面采集
    /// 定点法的垂线流速
    /// </summary>
    public partial class FixedPointOfVerticalForm : System.Windows.Forms.Form
    {
        #region 方法
        /// <summary>
        /// 载入统计数据（当前测线，并检测文件列表，加载数据）
        /// </summary>
        void LoadResultData()
        {
            // The handlers are attached only around LoadAllDataFile and removed right after, so
            // calling this method again does not stack duplicate subscriptions.
            surveyManager.OnLoadingFile += SurveyManager_OnLoadingFile;
            surveyManager.OnLoadingFileErr += SurveyManager_OnLoadingFileErrTip;
            surveyManager.LoadAllDataFile();
            surveyManager.OnLoadingFile -= SurveyManager_OnLoadingFile;
            surveyManager.OnLoadingFileErr -= SurveyManager_OnLoadingFileErrTip;

            // The error-ratio check runs only when lines exist and the task status is still 未采集.
            if (surveyManager.GetSurveyLines().Length > 0 &&
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.未采集)
            {
                int errLineCount = 0;
                FCollector.DataStruct.FSurveyLine[] surveyLines = surveyManager.GetSurveyLines();
                for (int i = 0; i < surveyLines.Length; i++)
                {
                    FCollector.DataStruct.FSurveyLine line = surveyLines[i];
                    // A line counts as failing when error pins exceed 20% of its original records;
                    // for example, 3 error pins in 10 records gives 0.3, which counts.
                    if ((float)line.ErrorPinNum / (float)line.OriFlowRecordList.Count() > 0.2)
                    {
                        errLineCount++;
                    }
                }
                // Only one message is shown, however many lines exceed the limit.
                if (errLineCount > 0)
                {
                    MessageBox.Show("测线数据误差比例超限");
                }
                // The current index starts after the records already loaded for surveyLine.
                m_CurIndex = surveyLine.iFlowRecordList.Count();
            }

            // Nothing is merged unless a current line exists with records and at least one
            // vertical.
            if (surveyManager.GetCurrentSurveyLine() == null) return;
            if (surveyManager.GetCurrentSurveyLine().iFlowRecordList.Count() <= 0) return;
            if (surveyLine.VerticalDataList.Count <= 0) return;

            // Totals come from the last vertical, merged with the system discharge method cast to
            // the FlowMethod enum.
            surveyLine.TotalResultData = surveyLine.VerticalDataList.Last().MergeResult(
                (FVerticalVelocity.DataStruct.FlowMethod)FCollector.DataStruct.IFlowSys.DischargeMethod);
            surveyLine.info = (FCollector.DataStruct.iFlowInfo)surveyLine.VerticalDataList[surveyLine.VerticalDataList.Count - 1].info.Clone();
            new FCollector.DataStruct.VerticalData(true);
            surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
            surveyLine.MergeProcessData();
            // After this step the status is no longer 未采集, so a later call skips the error-ratio
            // check.
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.采集中;
        }

        #region 事件
        /// <summary>
        /// 测线改变
        /// </summary>
        private void CurrentLineChanged(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                tssCurrentLine.Text = "";
            }
            else
            {
                tssCurrentLine.Text = surveyLine.FileName;
            }
        }

        /// <summary>
        /// 设备状态改变
        /// </summary>
        private void EquipmentStateChanged()
        {
            // These handlers update the equipment text, then enable one pair of menu item and
            // toolbar button.
            QUADATIALib_ToolStripEx.SetText(tssEquipmentState, GetEquipmentState());
            QUADATIALib_ToolStripEx.SetEnabled(tsbDeviceConnect, true);
            QUADATIALib_ToolStripEx.SetEnabled(tsmiConnect, true);
        }

        /// <summary>
        /// 允许记录
        /// </summary>
        private void DataRecord()
        {
            QUADATIALib_ToolStripEx.SetText(tssEquipmentState, GetEquipmentState());
            QUADATIALib_ToolStripEx.SetEnabled(tsmiRecord, true);
            QUADATIALib_ToolStripEx.SetEnabled(tsbRecord, true);
        }

        /// <summary>
        /// 允许停止发送
        /// </summary>
        private void AllowSend()
        {
            QUADATIALib_ToolStripEx.SetText(tssEquipmentState, GetEquipmentState());
            QUADATIALib_ToolStripEx.SetEnabled(tsmiStopSend, true);
            QUADATIALib_ToolStripEx.SetEnabled(tsbStopSend, true);
        }

        /// <summary>
        /// 垂线布设菜单点击
        /// </summary>
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            // The menu item triggers the toolbar button's Click, so both run the same handler.
            tsbVertical.PerformClick();
        }
        #endregion
        #endregion
    }
}
