using FCollector.DataStruct;

namespace FResult.Controls
{
    /// <summary>
    /// Exports a survey line's results to a file: the area data output on that line.
    /// </summary>
    public class DataOut : AreaDataOutputForm
    {
        public DataOut(FSurveyLine surveyLine) : base(surveyLine)
        {
        }
    }
}
