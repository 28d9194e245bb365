using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class ProfileDownSamplingForm
    {
        public ProfileDownSamplingForm()
        {
            InitializeComponent();
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public ProfileDownSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
