namespace Survey
{
    /// <summary>
    /// Kind of mark placed on the chart. The order follows the tabs of MarkForm (point, line, area):
    /// MarkForm casts the tab index straight to this type.
    /// </summary>
    public enum MarkType
    {
        Point,
        Line,
        Area
    }

    /// <summary>
    /// What MarkForm asks its owner to do with the marks.
    /// </summary>
    public enum MarkOperation
    {
        Add,
        Edit,
        Delete,
        DeleteAll,
        InputAdd,
        End
    }

    /// <summary>
    /// Drag mode while a circle or rectangle mark is edited: None until a handle is hit.
    /// </summary>
    public enum MarkEditOperation
    {
        None,
        ChangeSize,
        Move
    }
}
