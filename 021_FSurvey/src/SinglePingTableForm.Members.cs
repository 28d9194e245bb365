using System;
using FCollector.Controls;
using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// 重新显示当前测线的当前数据
        /// </summary>
        private void RefreshData()
        {
            // Does nothing until a line and its current info both exist; otherwise the grid keeps
            // its old contents.
            if (surveyLine != null && surveyLine.CurIflowInfo != null)
            {
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }

        /// <summary>
        /// 显示的水层数：深度列表的层数，只显示有效层时不超过有效层数
        /// </summary>
        private int GetDisplayLayerCount(ResultData rd)
        {
            // A null depth list counts as zero layers, so the grid then holds only the summary
            // row.
            int count = depthList == null ? 0 : depthList.Count;
            if (tsmiOnlyShowValidCell.Checked && rd != null)
            {
                // For example, 50 depths with ValidCell 30 show 30 layers; the cap applies only
                // while the menu item is checked.
                count = Math.Min(count, rd.ValidCell);
            }
            return count;
        }

        /// <summary>
        /// 按显示水层数重建表格行（第0行为汇总行）
        /// </summary>
        private void ResetGrdDataRow(ResultData rd)
        {
            dataViewer1.Rows.Clear();
            // One row more than the layer count for the summary row; with zero layers exactly one
            // row is added.
            dataViewer1.Rows.Add(GetDisplayLayerCount(rd) + 1);
            dataViewer1.Columns[0].ReadOnly = true;
            dataViewer1.Columns[1].ReadOnly = true;
        }

        private void SinglePingTableForm_DockStateChanged(object sender, EventArgs e)
        {
            // The menu is notified only when the window becomes hidden, not when it is shown
            // again.
            if (IsHidden)
            {
                ChangeMenuView?.Invoke();
            }
        }
    }
}
