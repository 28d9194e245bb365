using FCollector.DataStruct;

namespace FSurvey
{
    public partial class StickShipForm
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public StickShipForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
