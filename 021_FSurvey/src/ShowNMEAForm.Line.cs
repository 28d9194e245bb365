using FCollector.DataStruct;

namespace FSurvey
{
    public partial class ShowNMEAForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public ShowNMEAForm(FSurveyLine line) : this()
        {
            SetSurveyLine(line);
        }
    }
}
