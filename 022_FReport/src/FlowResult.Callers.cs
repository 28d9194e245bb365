using System.Linq;
using FCollector.DataStruct;

namespace FReport
{
    public partial class FlowResult
    {
        /// <summary>
        /// The report of a survey manager's lines (010/045 open it so): the lines, the current one and the
        /// project they belong to.
        /// </summary>
        public FlowResult(FSurveyLib.FSurveyLineManager surveyManager)
            : this()
        {
            lines = surveyManager.Lines.ToList();
            curLine = surveyManager.CurrentLine;
            projectPath = IFlowSys.CurrentProjectPath;
            MeasureInfo();
        }

        // Stand-in for a hidden-string lookup (encoded texts not in the project): returns the id's own
        // digits, which is no decoded text; the template file and sheet names built from it stay unresolved.
        private static string hRuGi4dVdw9URUemTT(int id)
        {
            return id.ToString();
        }
    }
}
