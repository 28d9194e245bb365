/*
 * Adds a string array field and an AddSurveyLineHandle event to this SurveyLineManager subclass.
 */
using SurveyLib;
using HCollector.DataSturct;
namespace SingleSurveyLib
{
    public partial class SingleSurveyLineManager : SurveyLineManager
    {
        string[] iniFilePath;
        public event AddSurveyLineHandle AfterAddSurveyLine;

    }
}
