using System.Collections.Generic;
using System.IO;
using System.Linq;
using FCollector.DataStruct;

namespace FSurveyLib
{
    public partial class FSurveyLineManager
    {
        /// <summary>
        /// 显示中的测线（IsShow）。
        /// </summary>
        public List<FSurveyLine> FilterFSurvey
        {
            // A new list is built on each read, so adding to or removing from it leaves Lines
            // unchanged.
            get { return Lines.Where(line => line.IsShow).ToList(); }
        }

        /// <summary>
        /// 重新读取项目目录下的测线数据；keepLines 为 false 时先清除已打开的测线。
        /// </summary>
        public void LoadSurveyLineData(bool keepLines)
        {
            if (!keepLines)
            {
                // Clearing comes first so the reload does not add to the lines already open.
                LinesClear();
            }
            LoadSurveyFiles("*.ADP");
        }

        /// <summary>
        /// 以该记录刷新当前测线：重算汇总成果并显示该记录。
        /// </summary>
        public void UpdateRecord(iFlowInfo info)
        {
            // With no current line the record is dropped.
            if (CurrentLine == null)
                return;
            CurrentLine.UpdateSummaryResult(info, true);
            CurrentLine.CurIflowInfo = info;
        }

        /// <summary>
        /// 停止记录：关闭正在写的测线文件和 GNSS 文件。
        /// </summary>
        public void Stop()
        {
            if (m_CurSurveyFile != null)
            {
                // Each file is nulled after closing, so a second Stop does nothing.
                m_CurSurveyFile.Close();
                m_CurSurveyFile = null;
            }
            if (m_CurGNSSFile != null)
            {
                m_CurGNSSFile.Close();
                m_CurGNSSFile = null;
            }
        }

        /// <summary>
        /// 保存测线的原始数据（PD0）到测线文件旁，文件名取 fileName；append 为 false 时覆盖旧文件。
        /// </summary>
        public static void SaveOriData(FSurveyLine line, string fileName, bool append)
        {
            // With no records nothing is written, and an old file is not deleted either.
            if (line == null || line.iFlowRecordList == null || line.iFlowRecordList.Count == 0)
                return;
            string dir = string.IsNullOrEmpty(line.FilePath) ? IFlowSys.CurProjectPath : Path.GetDirectoryName(line.FilePath);
            // For example, a fileName of "L01.ADP" gives "L01.PD0" in the line's folder, or in the
            // project folder when the line has no file.
            string path = Path.Combine(dir ?? string.Empty, Path.GetFileNameWithoutExtension(fileName) + ".PD0");
            // With append false an existing file is removed, so it holds only this line's records.
            if (!append && File.Exists(path))
                File.Delete(path);
            new FSurveyLineManager().SaveBytePD0File(line.iFlowRecordList, path);
        }
    }
}
