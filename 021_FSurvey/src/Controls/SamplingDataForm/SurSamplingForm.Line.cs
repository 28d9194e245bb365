using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class SurSamplingForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SurSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
