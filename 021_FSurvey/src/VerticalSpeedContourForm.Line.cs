using FCollector.DataStruct;

namespace FSurvey
{
    public partial class VerticalSpeedContourForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public VerticalSpeedContourForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
