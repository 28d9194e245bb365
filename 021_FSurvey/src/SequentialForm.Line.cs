using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SequentialForm
    {
        public SequentialForm()
        {
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SequentialForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
