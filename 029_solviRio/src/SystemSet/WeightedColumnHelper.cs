namespace solviRio.SystemSet
{
    /// <summary>
    /// Column names of the left (tool record) table of the calibration form; a sheet whose first
    /// row holds the time column name is read as one saved by this form.
    /// </summary>
    internal static class WeightedColumnHelper
    {
        public const string TimeColumnName = "Time";
        public const string SpeedColumnName = "Speed";
        public const string LatColumnName = "Lat";
        public const string ToolDatumDepthColumnName = "ToolDatumDepth";
    }
}
