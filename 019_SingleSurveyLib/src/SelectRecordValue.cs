/*
 * Pairs one SingleRecord with a survey line name; both are set by the constructor.
 */
using HCollector.DataSturct;
using Collector;

namespace SingleSurveyLib
{
    public class SelectRecordValue
    {
        public SelectRecordValue(string line , SingleRecord r) {
            Record = r;
            SureyLineName = line;
        }
        public SingleRecord Record;
        public string SureyLineName;
    }
}
