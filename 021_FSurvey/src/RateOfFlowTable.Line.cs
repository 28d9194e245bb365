using FCollector.DataStruct;

namespace FSurvey
{
    public partial class RateOfFlowTable
    {
        /// <summary>A view opened on a survey line: shows that line.</summary>
        public RateOfFlowTable(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
