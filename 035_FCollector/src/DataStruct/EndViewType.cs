namespace FCollector.DataStruct
{
    /// <summary>
    /// How the value column of an InfoViewer entry is shown.
    /// </summary>
    public enum EndViewType
    {
        /// <summary>As plain text.</summary>
        Text = 0
    }
}
