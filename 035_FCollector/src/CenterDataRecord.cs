/*
 * Plain data holders with no logic: Table1Record keeps level and velocity per time span,
 * Table2Record keeps a timestamped row of untyped columns, and MatchedRecord pairs level and
 * velocity with Table2 data.
 */
using System;
using System.Collections.Generic;

public class Table1Record
{
    /// <summary>
    /// Date is an int and the times are strings, and nothing here parses or validates them.
    /// </summary>
    public int Date { get; set; }
    public string StartTime { get; set; }
    public string EndTime { get; set; }
    public double WaterLevel { get; set; }
    public double AvgVelocity { get; set; }
}

public class Table2Record
{
    public DateTime Time { get; set; }  // 完整的date+time
    public List<object> OtherColumns { get; set; }
}

public class MatchedRecord
{
    public DateTime Time { get; set; }   // Summary记录时间
    public double WaterLevel { get; set; }
    public double AvgVelocity { get; set; }
    // 存储Table2表对应的记录
    public List<object> Table2Data { get; set; }
}
