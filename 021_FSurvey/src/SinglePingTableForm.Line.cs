using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SinglePingTableForm
    {
        public SinglePingTableForm()
        {
        }

        /// <summary>A view opened on a survey line: shows that line.</summary>
        public SinglePingTableForm(FSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
    }
}
