using FCollector.DataStruct;

namespace FSurvey
{
    public partial class ProfileAverageForm
    {
        public ProfileAverageForm()
        {
            InitializeComponent();
            InitParamsInfo();
            DrowGrid();
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public ProfileAverageForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
