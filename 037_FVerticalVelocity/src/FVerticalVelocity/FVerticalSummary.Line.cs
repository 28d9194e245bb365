using FCollector.DataStruct;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary
    {
        /// <summary>
        /// The summary of one line's verticals: the table is filled from the line before the
        /// window shows.
        /// </summary>
        public FVerticalSummary(FSurveyLine line) : this()
        {
            surveyLine = line;
            Display();
        }
    }
}
