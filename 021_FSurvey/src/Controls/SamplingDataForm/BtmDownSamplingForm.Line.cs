using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class BtmDownSamplingForm
    {
        public BtmDownSamplingForm()
        {
            InitializeComponent();
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public BtmDownSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
