/*
 * Loads survey-line data files into the manager's shared line list and picks the current line.
 * OpenFile and OpenFile1 choose a reader by file extension: the PD0 or survey reader for .ttt, and
 * the ADP reader for .pt3. Both then append the line, and OpenFile1 first reuses an entry with the
 * same name and path. The two GetLine overloads read a single line without storing it.
 * LoadVerSurveyFiles rebuilds the whole list from the vertical files in fileDirectory. It attaches
 * saved parameters according to the task's PgmVersion and recomputes each line's records under
 * those parameters. At the end it makes the last loaded line current.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FSurveyLib
{
    /// <summary>
    /// 调查线管理对象
    /// </summary>
    public partial class FSurveyLineManager
    {
        /// <summary>
        /// 打开数据文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OpenFile(string filePath, bool ismmt)
        {
            // When fileDirectory is still empty, this points it at the temp directory so that
            // later calls such as GetLine and LoadVerSurveyFiles have a folder to use. The file
            // opened here is read from filePath itself.
            if (string.IsNullOrEmpty(fileDirectory))
            {
                fileDirectory = Functions.FPubVariables.GetTempDirectory();
            }
            FSurveyFile sf = new FSurveyFile();
            FSurveyLine lne = new FSurveyLine();

            // The extension is lower-cased, so ".TTT" and ".ttt" both take the same branch.
            string ext = Path.GetExtension(filePath).ToLower();

            if (ext == ".ttt")
            {
                if (ismmt)
                {
                    MMTTransect transect = new MMTTransect();
                    // With no current line, the transect gets a default ParaSet(true). Otherwise
                    // it reuses the current line's BackPara, so the new file is parsed with the
                    // same configuration as the line already in use.
                    if (m_CurrentLine == null)
                    {
                        transect.MMTConfigPara = new ParaSet(true);
                    }
                    else
                    {
                        transect.MMTConfigPara = m_CurrentLine.BackPara;
                    }
                    lne = sf.ReadPD0File(filePath, transect);
                }
                else
                {
                    // If the file cannot be opened, the method returns false and nothing is added
                    // to m_Lines.
                    if (sf.Open(filePath, OpenMode.Read) == false)
                    {
                        return false;
                    }
                    lne = sf.ReadSurveyFile();
                }
            }
            else
            {
                if (ext == ".pt3")
                {
                    // A .pt3 file must pass supportedFileTypes before the ADP reader is called.
                    if (!HCollector.FunctionClass.Functions.supportedFileTypes(filePath))
                    {
                        return false;
                    }
                    lne = sf.ReadADPFile(filePath, 0, 0);
                }
                else
                {
                    // Any extension other than .ttt or .pt3 is rejected.
                    return false;
                }
            }
            sf.Close();
            lne.FileName = Path.GetFileNameWithoutExtension(filePath);
            lne.FilePath = filePath;

            // No duplicate check is made here, so opening the same path twice adds two entries.
            m_Lines.Add(lne);
            // Count is at least 1 after the Add, so in every case the newly added line becomes
            // CurrentLine.
            if (m_Lines.Count == 1)
            {
                CurrentLine = m_Lines[0];
            }
            if (m_Lines.Count > 1)
            {
                CurrentLine = m_Lines[m_Lines.Count - 1];
            }
            return true;
        }
        /// <summary>
        /// 打开数据文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OpenFile1(string filePath, bool ismmt)
        {
            // Unlike OpenFile, this always reads MMT data with a default ParaSet(true). It also
            // rejects lines without flow records and reuses an existing entry for the same file.
            FSurveyFile sf = new FSurveyFile();
            FSurveyLine lne = new FSurveyLine();
            int index = -1;
            string ext = Path.GetExtension(filePath).ToLower();

            if (ext == ".ttt")
            {
                if (ismmt)
                {
                    MMTTransect transect = new MMTTransect();
                    transect.MMTConfigPara = new ParaSet(true);

                    lne = sf.ReadPD0File(filePath, transect);
                }
                else
                {
                    if (sf.Open(filePath, OpenMode.Read) == false)
                    {
                        return false;
                    }
                    lne = sf.ReadSurveyFile();
                }
            }
            else
            {
                if (ext == ".pt3")
                {
                    if (!HCollector.FunctionClass.Functions.supportedFileTypes(filePath))
                    {
                        return false;
                    }
                    lne = sf.ReadADPFile(filePath, 0, 0);
                }
                else
                {
                    return false;
                }
            }
            sf.Close();

            // A file that yields no flow records returns false and leaves m_Lines unchanged.
            if (lne.iFlowRecordList.Count() <= 0)
            {
                return false;
            }

            lne.FileName = Path.GetFileNameWithoutExtension(filePath);
            lne.FilePath = filePath;

            // The lookup compares FileName and FilePath, so both must be assigned, as they are
            // just above, before calling it.
            index = GetIndexByLine(lne);
            if (index == -1)
            {
                // A file not seen before is appended and becomes the current line.
                m_Lines.Add(lne);
                if (m_Lines.Count > 0)
                {
                    CurrentLine = m_Lines[m_Lines.Count - 1];
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // For a file already in the list, the earlier entry becomes current and the line
                // just read is dropped. Any state held on the existing entry is kept.
                CurrentLine = m_Lines[index];
            }
            return true;
        }

        /// <summary>
        /// 根据line 获取Index
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetIndexByLine(FSurveyLine line)
        {
            // This is a linear scan that returns the first entry whose FileName and FilePath both
            // match, or -1. For example, with entries [A, B] and a line matching B, the result is
            // 1.
            int index = -1;

            if (m_Lines.Count == 0)
            {
                index = -1;
                return index;
            }
            for (int i = 0; i < m_Lines.Count; i++)
            {
                if (m_Lines[i].FileName == line.FileName && m_Lines[i].FilePath == line.FilePath)
                {
                    index = i;
                    return index;
                }
                index = -1;
            }
            return index;
        }
        /// <summary>
        /// 指定对应name的line
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FSurveyLine GetLine(string name)
        {
            string fileName;

            if (string.IsNullOrEmpty(fileDirectory))
            {
                fileDirectory = Functions.FPubVariables.GetTempDirectory();
            }
            // The path is built as directory\name.ttt; for example, name "L1" becomes
            // "<fileDirectory>\L1.ttt".
            fileName = fileDirectory + "\\" + name + ".ttt";

            FSurveyFile sf = new FSurveyFile();
            FSurveyLine line = new FSurveyLine();

            // If the file cannot be opened, the result is null. The line that is read is never
            // added to m_Lines.
            if (sf.Open(fileName, OpenMode.Read) == false)
            {
                line = null;
                return line;
            }
            line = sf.ReadSurveyFile();
            sf.Close();
            line.FileName = Path.GetFileNameWithoutExtension(fileName);
            line.FilePath = fileName;
            return line;
        }

        /// <summary>
        /// 指定对应name的line
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FSurveyLine GetLine(string name, string filePath)
        {
            int index;
            // The project's measurement data is parsed from the current project path. The transect
            // whose FileName equals name supplies the configuration used to read the PD0 data at
            // filePath.
            MMTStruct mmt = new MMTDataParse().GetMeaParse(IFlowSys.CurProjectPath);
            FSurveyFile sf = new FSurveyFile();
            FSurveyLine curline = new FSurveyLine();

            // If no transect matches the name, the result is null before the file is checked or
            // read.
            index = mmt.transect.FindIndex(xx => xx.FileName == name);
            if (index == -1)
            {
                return null;
            }

            if (!HCollector.FunctionClass.Functions.supportedFileTypes(filePath))
            {
                return null;
            }

            curline = sf.ReadPD0File(filePath, mmt.transect[index]);
            curline.FileName = name;
            // LineName is taken from the reader after the read, while FileName is set to the name
            // that was looked up.
            curline.LineName = sf.RunlineName;
            sf.Close();

            return curline;

        }
        /// <summary>
        /// 读取已染色的垂线数据文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadVerSurveyFiles()
        {
            try
            {
                // The search uses fileDirectory as it stands and is not defaulted to the temp
                // directory here. If the directory is unset or missing, the call throws and
                // control goes to the catch block below.
                FileInfo[] verFiles = new DirectoryInfo(fileDirectory).GetFiles("*" + FileLIstCover.VerFile);

                ParaSet pubPara;
                pubPara = new ParaSet();

                GPSPositionOffset gPSPositionOffset;
                gPSPositionOffset = new GPSPositionOffset();

                float fprog = 0;
                // With no vertical files, the call logs and returns before clearing, so lines that
                // were already loaded are kept.
                if (verFiles.Length == 0)
                {
                    FShare.FLog(PublicStrings.nodata);
                    return;
                }
                lock (surveyDataLock)
                {
                    // The list is cleared under surveyDataLock because the same lock guards every
                    // later Add in this method.
                    m_Lines.Clear();
                }

                foreach (var verFile in verFiles)
                {
                    FSurveyFile sf = new FSurveyFile();
                    // The out targets are reset for each file, so values from the previous file do
                    // not carry over when a parameter read fails.
                    pubPara = new ParaSet();
                    gPSPositionOffset = new GPSPositionOffset();
                    fprog = 0;

                    if (sf.Open(verFile.FullName, OpenMode.Read) == true)
                    {
                        FSurveyLine line = sf.ReadSurveyFile();
                        line.FilePath = verFile.FullName;
                        line.FileName = Path.GetFileNameWithoutExtension(verFile.Name);
                        // The size is stored in whole MiB and truncated; for example, 3,000,000
                        // bytes gives 2.
                        line.FileSize = (int)(verFile.Length / 1048576);

                        line.LineName = sf.RunlineName;

                        line.IsShow = false;

                        // Cur and Back offsets, Z offset and EA all start from the task's current
                        // values. The offsets are cloned so each line owns its own copy.
                        line.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        line.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        line.CurOffsetZ = IFlowSys.IFowTask.OffsetZ;
                        line.BackOffsetZ = IFlowSys.IFowTask.OffsetZ;
                        line.CurEA = IFlowSys.IFowTask.EAAngle;
                        line.BackEA = IFlowSys.IFowTask.EAAngle;
                        // A file whose record list exists but is empty is skipped without a
                        // progress event. A null list is not skipped.
                        if (line.OriFlowRecordList != null && line.OriFlowRecordList.Count <= 0)
                        {
                            sf.Close();
                            continue;
                        }

                        // PgmVersion selects which reader supplies the line's saved parameters.
                        // VER2 and VER21 overwrite only the Back values, and only when the read
                        // succeeds.
                        if (IFlowSys.IFowTask.PgmVersion == "VER2")
                        {
                            if (IFlowSys.IFowTask.ReadLineParaSet(line.FileName, FCollector.DataStruct.IFlowSys.CurProjectPath, out pubPara, out gPSPositionOffset, out fprog) == true)
                            {
                                line.BackPara = (ParaSet)pubPara.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)gPSPositionOffset.Clone();
                                line.BackEA = fprog;
                            }
                        }
                        else if (IFlowSys.IFowTask.PgmVersion == "VER21")
                        {
                            if (IFlowSys.IFowTask.ReadLineParaSet1(line.FileName, FCollector.DataStruct.IFlowSys.CurProjectPath, out pubPara,
                                out gPSPositionOffset, out fprog) == true)
                            {
                                line.BackPara = (ParaSet)pubPara.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)gPSPositionOffset.Clone();
                                line.BackEA = fprog;
                            }
                        }
                        else if (IFlowSys.IFowTask.PgmVersion == "VER22")
                        {
                            // VER22 also reads per-vertical parameters and sets both the Cur and
                            // Back values. A successful read with zero verticals is logged and the
                            // file is skipped.
                            List<VerParam> VerParams = new List<VerParam>();
                            if (IFlowSys.IFowTask.ReadVerLineParaSet(line.FileName, FCollector.DataStruct.IFlowSys.CurProjectPath, out pubPara, out gPSPositionOffset, out fprog, out VerParams) == true)
                            {
                                if (VerParams.Count <= 0)
                                {
                                    FShare.FLog(PublicStrings.verdata_num_0);
                                    sf.Close();
                                    continue;
                                }

                                line.CurParaSet = (ParaSet)pubPara.Clone();
                                line.BackPara = (ParaSet)pubPara.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)gPSPositionOffset.Clone();
                                line.CurGPSOffset = (GPSPositionOffset)gPSPositionOffset.Clone();
                                line.BackEA = fprog;
                                line.CurEA = fprog;
                                line.VerticalDataList.Clear();
                                VerticalData temp = new VerticalData(true);
                                // Each VerParam becomes one VerticalData entry, which replaces the
                                // verticals that came from the file.
                                foreach (var item in VerParams)
                                {
                                    temp = new VerticalData(true);
                                    temp.IP = item.IP;
                                    temp.VerticalNum = item.index;
                                    temp.PingNum = item.pingnum;
                                    temp.Coff = item.coff;
                                    temp.Dadcp = item.Dadcp;
                                    temp.Level = item.level;
                                    temp.EdgeDepth = item.EdgeDepth;
                                    line.VerticalDataList.Add(temp);
                                }
                            }
                            else
                            {
                                // When the VER22 read fails, the user is asked whether to
                                // continue. Yes resets the Back parameters to defaults. No keeps
                                // the BackPara from the survey file.
                                if (MessageBox.Show(
                                     PublicStrings.verdata_file + line.FileName + ".ttt" + PublicStrings.verdata_maybe_broken,
                                     GClass.hint, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                                {
                                    line.BackPara = new ParaSet(true);
                                    line.BackGPSOffset = new GPSPositionOffset();
                                    line.BackEA = fprog;
                                }
                            }
                        }

                        // The task's ParaSet and reference are replaced with this line's Back
                        // parameters before the records are recomputed. After the loop, the task
                        // therefore holds the parameters of the last file loaded.
                        IFlowSys.IFowTask.ParaSet = (ParaSet)line.BackPara.Clone();
                        IFlowSys.IFowTask.CurRefer = (ReferType)IFlowSys.IFowTask.ParaSet.Reference;

                        line.IsShow = true;
                        SurveyFileReferType(line);

                        lock (surveyDataLock)
                        {
                            // Adding happens under the lock. From the second line onward,
                            // OtherLineDataClear is called with the newest line's LineName.
                            m_Lines.Add(line);
                            if (m_Lines.Count >= 2)
                            {
                                OtherLineDataClear(m_Lines[m_Lines.Count - 1].LineName);
                            }
                        }
                    }
                    // Progress reports the lines loaded so far against the number of files found.
                    // It also fires for files that failed to open, but not for files skipped with
                    // continue.
                    OnLoadingFile?.Invoke(m_Lines.Count, verFiles.Length);
                    sf.Close();
                }

                // 返回文件名
                if (Lines.Length < verFiles.Length)
                {
                    // When fewer lines were loaded than files found, this collects every file
                    // whose name differs from each loaded line's LineName + ".ttt" and reports the
                    // list through OnLoadingFileErr.
                    var temp = new List<string>();

                    foreach (var verFile in verFiles)
                    {
                        bool isExsisted = false;
                        var fileName = Path.GetFileName(verFile.FullName);
                        foreach (var line in Lines)
                        {
                            if (fileName == line.LineName + ".ttt")
                            {
                                isExsisted = true;
                                break;
                            }
                        }
                        if (!isExsisted)
                        {
                            temp.Add(fileName);
                        }
                    }
                    if (temp.Count > 0)
                    {
                        OnLoadingFileErr?.Invoke(temp);
                    }
                }
                // 读取最后一条数据
                if (Lines.Length != 0)
                {
                    // The last loaded line becomes current, and its vertical count becomes both
                    // CurVerNum and the global CurPing. For example, a line with 5 verticals sets
                    // both to 5.
                    CurrentLine = Lines[Lines.Length - 1];
                    CurrentLine.CurVerNum = CurrentLine.VerticalDataList.Count;
                    FCollector.DataStruct.IFlowSys.CurPing = CurrentLine.CurVerNum;
                }
            }
            catch (Exception ex)
            {
                // The log name is built as namespace-fullClassName-methodName. The exception is
                // passed to the running-error callback and also written to the log, and it is not
                // rethrown.
                string namespaceofthis = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string classname = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string logName = $"{namespaceofthis}-{classname}-{methodName}";
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(logName, ex);
                FShare.FLog(ex.ToString());
            }
        }

        /// <summary>
        /// 按当前参考系重新计算测线各测点成果
        /// </summary>
        /// <param name="line">测线</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyFileReferType(FSurveyLine line)
        {
            // The task's ParaSet and reference are set by the caller; each record is computed
            // again under them. The index advances only for records that compute.
            int dataIndex = 0;
            foreach (iFlowInfo info in line.iFlowRecordList)
            {
                // For example, if the second of three records fails to compute, the third record
                // is computed with index 1, not 2.
                if (info.GetIFlowData(dataIndex, 0, 0))
                {
                    dataIndex++;
                }
            }
        }
    }
}
