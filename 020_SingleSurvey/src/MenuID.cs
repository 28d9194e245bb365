namespace SingleSurvey
{
    /// <summary>
    /// 右键菜单项编号: 布局文件记录的窗口由此找回打开它的菜单项 (LayoutPersistor.PerformClickPersist 的键)
    /// </summary>
    public enum MenuID
    {
        toolStripMenuItemAlarm,
        toolStripMenuItemCamera,
    }
}
