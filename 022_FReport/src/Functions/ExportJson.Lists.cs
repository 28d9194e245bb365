using System;

namespace FReport.Functions
{
    /// <summary>
    /// One measured run (survey line) of the exported JSON record: its file, order, direction,
    /// bank distances and discharges. Every field is a string, as in Basic.
    /// </summary>
    [Serializable]
    public class Oblist
    {
        public string id { get; set; }
        public string adcpBasicId { get; set; }
        public string filename { get; set; }
        public string measureOrder { get; set; }
        public string measureDirection { get; set; }
        public string ldistance { get; set; }
        public string rdistance { get; set; }
        public string halfMeasureFlow { get; set; }
        public string avgMeasureFlow { get; set; }
        public string notes { get; set; }
    }

    /// <summary>
    /// One result row of the exported JSON record: the test type, its three start and end values
    /// and their average.
    /// </summary>
    [Serializable]
    public class Reslist
    {
        public string id { get; set; }
        public string adcpBasicId { get; set; }
        public string testtype { get; set; }
        public string teststart1 { get; set; }
        public string teststart2 { get; set; }
        public string teststart3 { get; set; }
        public string testend1 { get; set; }
        public string testend2 { get; set; }
        public string testend3 { get; set; }
        public string testavg { get; set; }
    }
}

namespace FReport.Functions
{
    /// <summary>
    /// The file name the ASCII export writes into the folder the user picked (AllASCIISave keeps
    /// only the folder of the chosen path). Nothing in the suite sets it: it holds the name of the
    /// last file chosen for the export once a caller sets it.
    /// </summary>
    public static class RefreshRate
    {
        public static string SelectName = "";
    }
}
