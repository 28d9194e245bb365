using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class CompassCorrect1Form
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public CompassCorrect1Form(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
