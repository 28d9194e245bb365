using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SequentialForm
    {
        public SequentialForm()
        {
            InitializeComponent();
            // the columns in subStr's order, named by the menu items that show or hide them (DataDisplay)
            headerData = new string[] { tsmiPinNum.Text, tsmiTime.Text, tsmiTimeNum.Text, tsmiWaterDepth.Text, tsmiEffectCellNum.Text,
                tsmiCurWVel.Text, tsmiCurWDir.Text, tsmiAverWVel.Text, tsmiAverWDir.Text, tsmiCurBoatVel.Text, tsmiCurBoatDir.Text,
                tsmiAverBoatVel.Text, tsmiAverBoatDir.Text, tsmiTrackLength.Text, tsmiLinearDist.Text, tsmiRiverWidth.Text, tsmiSumArea.Text,
                tsmiStartFlow.Text, tsmiEndFlow.Text, tsmiTopFlow.Text, tsmiActualFlow.Text, tsmiBottomFlow.Text, tsmiQFlow.Text };
            InitTooltipList();
            dataViewer1.MouseDown += DataViewer_MouseDown;
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SequentialForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
