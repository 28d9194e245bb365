using FCollector.DataStruct;

namespace FSurvey
{
    public partial class ParameterForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public ParameterForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
