/*
 * Builds the profile down-sampling view: the default constructor sets up the grid header, and the
 * survey-line constructor runs it first, then loads that line.
 */
using FCollector.DataStruct;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class ProfileDownSamplingForm
    {
        public ProfileDownSamplingForm()
        {
            InitializeComponent();
            // CurrentLanguage 0 takes headerWidth; any other value takes headerWidthEnglish.
            dataViewer1.SetHeader(headerData, IFlowSys.CurrentLanguage == 0 ? headerWidth : headerWidthEnglish, tooltipList);
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public ProfileDownSamplingForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
