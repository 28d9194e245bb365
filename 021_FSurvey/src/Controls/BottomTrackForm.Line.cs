using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class BottomTrackForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public BottomTrackForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
