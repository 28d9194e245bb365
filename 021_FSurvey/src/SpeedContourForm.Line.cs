using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SpeedContourForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SpeedContourForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
