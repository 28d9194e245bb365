using FCollector.DataStruct;

namespace FSurvey
{
    public partial class StratifiedVelocityForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public StratifiedVelocityForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
