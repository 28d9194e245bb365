namespace FCollector.DataStruct
{
    public partial class FSurveyLine
    {
        /// <summary>
        /// 测线打开时的显示状态：当前显示的记录。界面重建后用 LoadOpenOptions 恢复。
        /// </summary>
        public iFlowInfo OpenOptions
        {
            get { return CurIflowInfo; }
        }

        /// <summary>
        /// 恢复测线的显示状态：重新显示该记录（各窗口随 OnCurIflowInfoChange 刷新）。
        /// </summary>
        public void LoadOpenOptions(iFlowInfo options)
        {
            CurIflowInfo = options;
        }

        /// <summary>
        /// 预览编辑结果：以该记录重算测线的汇总成果并显示该记录。
        /// </summary>
        public void PreViewEdit(iFlowInfo info, bool isUpdateOne)
        {
            // The summary is redone before the record becomes current, so the windows that refresh
            // on the change already see the new totals.
            UpdateSummaryResult(info, isUpdateOne);
            CurIflowInfo = info;
        }
    }
}
