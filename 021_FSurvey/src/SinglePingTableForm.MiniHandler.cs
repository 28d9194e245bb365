/*
 * Replays the survey line's current flow info through its change handler whenever this event
 * fires, so the form refreshes without a real change.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using ResourceLibrary;
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    /// <summary>
    /// 显示实时ens数据详细信息（表格方式显示）
    /// </summary>
    public partial class SinglePingTableForm : FCollector.Controls.BaseGridViewer
    {
        #region 24.12.04 增加对管理类的通知处理，以便实现短消息窗口重定位
        /// <summary>
        /// Ignores sender and e.
        /// </summary>
        private void Manager_MiniHandler(object sender, System.EventArgs e)
        {
            // Does nothing until a survey line is attached, so early events are dropped.
            if (surveyLine != null)
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        #endregion
    }
}
