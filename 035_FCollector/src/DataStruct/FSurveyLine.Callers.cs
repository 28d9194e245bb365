namespace FCollector.DataStruct
{
    public partial class FSurveyLine
    {
        /// <summary>
        /// A line holding the records start up to, not including, end of this line (group number
        /// index of an averaging split), with this line's name, file and settings. The records are
        /// shared, not copied.
        /// </summary>
        public FSurveyLine subList(int start, int end, int index)
        {
            FSurveyLine line = new FSurveyLine
            {
                lineId = index,
                FileName = this.FileName,
                FilePath = this.FilePath,
                LineName = this.LineName,
                AverNum = this.AverNum,
                CurParaSet = this.CurParaSet,
                BackPara = this.BackPara,
                CurGPSOffset = this.CurGPSOffset,
                BackGPSOffset = this.BackGPSOffset,
                CurOffsetZ = this.CurOffsetZ,
                BackOffsetZ = this.BackOffsetZ,
                CurEA = this.CurEA,
                BackEA = this.BackEA
            };
            line.iFlowRecordList.AddRange(this.iFlowRecordList.GetRange(start, end - start));
            return line;
        }
    }
}
