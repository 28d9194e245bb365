using HCollector.DataSturct;

namespace SingleSurvey
{
    public partial class SurveyMainForm
    {
        /// <summary>
        /// The state one position epoch hands to the display update (OnPositionUpdated, run on the
        /// form's thread): the form, the fix, its track record, the alarm texts, whether a record of
        /// the epoch was marked and the epoch's last sounding record.
        /// </summary>
        private sealed partial class GpsUpdateContext
        {
            public SurveyMainForm owner;
            public GPSInfo newGpsInfo;
            public TrackRecord trackPos;
            public string[] alarmInfo;
            public bool bMarkEvent;
            public SingleRecord lastRecord;
        }
    }
}
