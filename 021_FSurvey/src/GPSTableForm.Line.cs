using FCollector.DataStruct;

namespace FSurvey
{
    public partial class GPSTableForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public GPSTableForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
