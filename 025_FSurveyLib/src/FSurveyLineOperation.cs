/*
 * Groups a survey line's flow records into blocks of AverNum and builds a sub-line per block with
 * subList; the line from the final block is returned.
 */
using FCollector.DataStruct;

namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        public static FSurveyLine getMeasureAverageData(FSurveyLine line)
        {
            FSurveyLine measureAver = new FSurveyLine();
            int flowNumber = line.iFlowRecordList.Count;

            int yushu = 0;
            int shang = 0;
            // AverNum of zero throws DivideByZeroException here. For 7 records and AverNum 3:
            // shang is 2 and yushu is 1, giving blocks [0,3) and [3,6).
            yushu = flowNumber % line.AverNum;
            shang = flowNumber / line.AverNum;

            for (int i = 0; i < shang; i++)
            {
                measureAver = line.subList(line.AverNum * i, line.AverNum * (i + 1), i);
            }

            // The leftover records, [6,7) in that example, form one more block with index shang.
            // An empty list returns the new blank line.
            if (yushu > 0)
            {
                measureAver = line.subList(flowNumber - yushu, flowNumber, shang);
            }
            return measureAver;
        }
    }
}
