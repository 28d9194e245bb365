using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SpeedProfileForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SpeedProfileForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
