using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class BtmDownSamplingForm
    {
        public BtmDownSamplingForm()
        {
            InitializeComponent();
            dataViewer1.SetHeader(headerData, IFlowSys.CurrentLanguage == 0 ? headerWidth : headerWidthEnglish, tooltipList);
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public BtmDownSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
