using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class PDDataForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public PDDataForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
