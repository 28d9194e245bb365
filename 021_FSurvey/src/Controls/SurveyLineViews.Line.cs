using FCollector.DataStruct;

namespace FSurvey.Controls
{
    public partial class BeamCorrectMatrix
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public BeamCorrectMatrix(FSurveyLine line) : this()
        {
            SetSurveyLine(line);
        }
    }

    public partial class BottomPositionDepthForm
    {
        /// <summary>The window over a survey line: reads its records.</summary>
        public BottomPositionDepthForm(FSurveyLine line) : this()
        {
            surveyLine = line;
        }
    }
}
