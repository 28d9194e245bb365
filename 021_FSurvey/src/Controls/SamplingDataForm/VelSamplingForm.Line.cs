using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class VelSamplingForm
    {
        public VelSamplingForm()
        {
            InitializeComponent();
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public VelSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
