using FCollector.DataStruct;

namespace FSurvey
{
    public partial class BottomForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public BottomForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
