/*
 * Declares record attribute kinds and a format that pairs an attribute list with one separator
 * character.
 */
namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        #region 字段
        /// <summary>
        /// Values run 0 to 19 without gaps, and an unset attribute defaults to Other, which is 0.
        /// </summary>
        public enum RecordAttr
        {
            Other = 0, code = 1, North = 2, East = 3, Height = 4, DepthH = 5, DepthL = 6, B = 7, L = 8, H = 9,
            Time = 10, Roll = 11, Pitch = 12, Heave = 13, Heading = 14, Speed = 15, PDOP = 16, GpsNum = 17, GpsStatus = 18,
            DepthD = 19
        }

        #endregion
        private partial struct CustomFormat
        {
            /// <summary>
            /// Null in a default struct until assigned.
            /// </summary>
            public RecordAttr[] data;
            public char Separator;//分隔符
        }
    }
}
