using System.Collections.Generic;
using System.IO;
using FCollector.DataStruct;

namespace IFlow
{
    public partial class MainForm
    {
        /// <summary>
        /// Makes a line ready for the WinRiver II (PD0/CLB) export: a line whose records are not
        /// held in memory is read from its data file.
        /// </summary>
        private void RecalculateLineForWinRiverIIExport(FSurveyLine line)
        {
            if (line.iFlowRecordList == null || line.iFlowRecordList.Count == 0)
                line.ReloadRecordListData();
        }

        /// <summary>
        /// After an export, parses the line again from its data files, so it holds the records as
        /// recorded rather than as the export left them.
        /// </summary>
        private void RecalculateLineForReParsingQ9FilesWithHCollector(FSurveyLine line)
        {
            line.ReloadRecordListData();
        }
    }

    /// <summary>
    /// CLB file of a survey line for the WinRiver II export: the line's records, one after another,
    /// as the bytes they were received in.
    /// </summary>
    public class ClbData
    {
        public void WriteClbFile(FSurveyLine line, string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (var writer = new BinaryWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write)))
            {
                foreach (iFlowInfo record in line.iFlowRecordList)
                    writer.Write(record.LineDataToBytes());
            }
        }

        public void SaveClbDataFile(FSurveyLine line, string filePath)
        {
            WriteClbFile(line, filePath);
        }
    }
}
