namespace PlanLine
{
    /// <summary>
    /// 框选模式：框选线段，或框选整条线路（删除）
    /// </summary>
    public enum AreaSelectedMode
    {
        /// <summary>
        /// SelecteMode picks line segments; RectMode picks whole lines for deletion.
        /// </summary>
        SelecteMode,
        RectMode
    }
}
