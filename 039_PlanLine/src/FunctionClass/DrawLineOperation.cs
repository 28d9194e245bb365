namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 线路布设类型：用户在布设菜单中选择的线型
    /// </summary>
    public enum DrawLineOperation
    {
        /// <summary>
        /// No layout type is chosen.
        /// </summary>
        DoNull,
        DoPlanLine,
        DoChannelLine,
        DoAreaLine,
        DoParallelLine,
        DoVerticlalLine,
        DoSectorLine,
        DoSemiLine
    }
}
