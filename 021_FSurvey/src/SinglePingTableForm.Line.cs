using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SinglePingTableForm
    {
        public SinglePingTableForm()
        {
            InitializeComponent();
            // the 25 columns SetDisplayData fills, named by the menu items that show or hide them (DataDisplay)
            headerData = new string[] { Properties.Resources.strCell, Properties.Resources.strDepth,
                tsmiBeamVel1.Text, tsmiBeamVel2.Text, tsmiBeamVel3.Text, tsmiBeamVel4.Text,
                tsmiNRelativeVel.Text, tsmiERelativeVel.Text, tsmiVRelativeVel.Text, tsmiErrRelativeVel.Text,
                tsmiNorthVel.Text, tsmiEastVel.Text, tsmiVerticalVel.Text, tsmiErrorVel.Text, tsmiVelocity.Text, tsmiVelocityDir.Text,
                tsmiRelevance1.Text, tsmiRelevance2.Text, tsmiRelevance3.Text, tsmiRelevance4.Text,
                tsmiEchoIntensity1.Text, tsmiEchoIntensity2.Text, tsmiEchoIntensity3.Text, tsmiEchoIntensity4.Text, tsmiActualFlow.Text };
            InitDataGrView();
            dataViewer1.ContextMenuStrip = cmsShowMenu;
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SinglePingTableForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
