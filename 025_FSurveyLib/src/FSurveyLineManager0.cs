/*
 * Keeps the in-memory list of survey lines and tracks which line, survey file and GNSS file are
 * current, raising an event each time one of these is set. Lines enter the list in three ways:
 * CreateFile makes a new .adp file, OpenFile or OpenFile1 reads a single file, and bulk loads read
 * the .ADP, .MEA or .PD0 files of the project folders. Every bulk load except the pattern overload
 * replaces the whole list, selects the last line and copies its BackPara into the shared IFlowSys
 * task parameters. Load failures go out through OnLoadingFile, OnLoadingFileErr and
 * IFlowSys.SendCurRunnningErrInfo instead of being thrown. Recorded ensemble bytes can be appended
 * to a file as they are, or rewritten field by field and re-checksummed by SaveBytePD0File before
 * being appended.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib.Properties;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FSurveyLib
{
    public class FSurveyLineManager0
    {

#pragma warning disable //声明变量
        /// <summary>
        /// The line most operations act on. It is assigned only through the CurrentLine setter, so
        /// every change raises OnCurLineChange.
        /// </summary>
        private FSurveyLine m_CurrentLine;

        /// <summary>
        /// Every created or loaded line, in load order. The bulk loads pick the last element as
        /// current, so this order decides the selection. The reference is readonly: the list is
        /// cleared and refilled but never replaced.
        /// </summary>
        private readonly List<FSurveyLine> m_Lines;

        /// <summary>
        /// The survey file held open for writing after CreateFile or SaveCreateFile, which Dispose
        /// closes. Reading methods use their own local FSurveyFile objects and close them straight
        /// away.
        /// </summary>
        private FSurveyFile m_CurSurveyFile = null;

        /// <summary>
        /// The navigation file opened by CreateFile when GNSS is enabled. Dispose does not close
        /// it.
        /// </summary>
        private FGNSSFile m_CurGNSSFile = null;

        /// <summary>
        /// Taken around the list clears and adds in the load methods and around the copy made by
        /// the Lines getter.
        /// </summary>
        private readonly object surveyDataLock;

        /// <summary>
        /// The project folder under which CreateFile and GetLine(name) build
        /// "/ADP/&lt;name&gt;.adp" paths, and which the bulk loads scan. It stays null when the
        /// constructor sees an empty project path, until OpenFile or GetLine fill it from
        /// IFlowSys.CurrentProjectPath.
        /// </summary>
        public string fileDirectory;
#pragma warning restore

        /// <summary>
        /// Raised with the new value on every CurrentLine assignment, including null or the line
        /// that is already current.
        /// </summary>
        public event Action<FSurveyLine> OnCurLineChange;

        /// <summary>
        /// 当前测线文件引用
        /// </summary>
        public event Action<FSurveyFile> OnCurSurveyFileChange;

        /// <summary>
        /// 当前GNSS文件引用
        /// </summary>
        public event Action<FGNSSFile> OnCurGNSSFileChange;

        /// <summary>
        /// Progress during bulk loads. The first argument is the list count after a file was
        /// handled; the second is the number of files found. Example: in LoadSurveyFiles, three
        /// files where the second fails to open give (1,3), (1,3), (2,3).
        /// </summary>
        public event Action<int, int> OnLoadingFile;

        /// <summary>
        /// Raised at most once per bulk load. It carries the file names, extension included, that
        /// matched no loaded line's LineName plus ".adp".
        /// </summary>
        public event Action<List<string>> OnLoadingFileErr;

        public FSurveyLine CurrentLine
        {
            get
            {
                return m_CurrentLine;
            }

            set
            {
                m_CurrentLine = value;
                OnCurLineChange?.Invoke(m_CurrentLine);
            }
        }

        /// <summary>
        /// 测线数组，如果没有读取数据，没有找到测线，则会返回空数组
        /// </summary>
        public FSurveyLine[] Lines
        {
            // Returns a new array copied under the lock. Later adds or clears to the list do not
            // change an array already handed out, but the FSurveyLine objects inside it are the
            // same instances. An empty list gives an empty array, not null.
            get
            {
                lock (surveyDataLock)
                {
                    return m_Lines.ToArray();
                }
            }
        }

        /// <summary>
        /// Setting raises OnCurSurveyFileChange. Dispose sets this to null, so listeners also see
        /// null when a file is closed.
        /// </summary>
        public FSurveyFile CurSurveyFile
        {
            get
            {
                return m_CurSurveyFile;
            }

            set
            {
                m_CurSurveyFile = value;
                OnCurSurveyFileChange?.Invoke(m_CurSurveyFile);
            }
        }

        /// <summary>
        /// Setting raises OnCurGNSSFileChange. CreateFile sets it before it switches the survey
        /// file, so this event fires first.
        /// </summary>
        public FGNSSFile CurGNSSFile
        {
            get
            {
                return m_CurGNSSFile;
            }

            set
            {
                m_CurGNSSFile = value;
                OnCurGNSSFileChange?.Invoke(m_CurGNSSFile);
            }
        }

        /// <summary>
        /// Builds the empty list and the lock, then takes the project path from IFlowSys and
        /// creates that folder if it is missing. With an empty project path no folder is made and
        /// fileDirectory stays null.
        /// </summary>
        public FSurveyLineManager0()
        {
            m_Lines = new List<FSurveyLine>();
            surveyDataLock = new object();
            if (IFlowSys.CurrentProjectPath != String.Empty)
            {
                fileDirectory = IFlowSys.CurrentProjectPath;
                if (Directory.Exists(fileDirectory) == false)
                {
                    Directory.CreateDirectory(fileDirectory);
                }
            }
        }

        /// <summary>
        /// Closes and clears only the current survey file; clearing it raises OnCurSurveyFileChange
        /// with null. The GNSS file, the line list and CurrentLine are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (CurSurveyFile != null)
            {
                CurSurveyFile.Close();
                CurSurveyFile = null;
            }
        }

        /// <summary>
        /// 创建文件，并创建文件，打开文件句柄
        /// </summary>
        /// <returns>
        /// 返回 true代表创建成功，返回false代表创建失败
        /// </returns>
        public bool CreateFile(string name)
        {
            // Opens "<fileDirectory>/ADP/<name>.adp" for writing and, with GNSS enabled,
            // "<fileDirectory>/Fnav/<name>.nav". A false result means one of these opens failed.
            string path;
            FSurveyFile surveyFile;
            FSurveyLine line;
            path = fileDirectory + "/ADP/" + name + ".adp";
            surveyFile = new FSurveyFile();
            // The previous survey file is still open and current at this point, so returning here
            // leaves the current file and line unchanged.
            if (surveyFile.Open(path, OpenMode.MOD_WRITE) == false)
            {
                return false;
            }

            if (IFlowSys.IFowTask.GNSSEnable)
            {
                FGNSSFile gnssFile;
                // The navigation file uses the same base name as the survey file, in the Fnav
                // folder beside ADP.
                string gnssPath = fileDirectory + "/Fnav/" + name + ".nav";

                gnssFile = new FGNSSFile();
                if (gnssFile.Open(gnssPath, OpenMode.MOD_WRITE) == false)
                {
                    return false;
                }
                else
                {
                    CurGNSSFile = gnssFile;
                }
            }

            // Dispose runs only after the new files have opened. It closes the old survey file
            // just before the new one takes its place, so a failed open never leaves the manager
            // without a current file.
            Dispose();

            ///创建测线
            line = new FSurveyLine();
            line.FileName = Path.GetFileNameWithoutExtension(path);
            line.FilePath = path;
            // The new line is appended even when a line with the same name is already listed.
            m_Lines.Add(line);

            // The survey file is set before the line, so OnCurSurveyFileChange fires before
            // OnCurLineChange.
            CurSurveyFile = surveyFile;
            CurrentLine = line;

            return true;
        }


        /// <summary>
        /// 删除当前目录下的测线
        /// </summary>
        /// <param name="name">测线文件名称</param>
        /// <returns>返回 true代表删除成功，返回false代表删除失败</returns>
        public bool DeleteLine1(string name)
        {
            // Removes each line whose FileName plus ".adp" equals the trimmed argument. For
            // example, " L1.adp " matches the line whose FileName is L1.
            FSurveyLine line;
            int i;
            line = null;
            i = 0;
            while (i < m_Lines.Count)
            {
                if (m_Lines[i].FileName + ".adp" == name.Trim())
                {
                    line = m_Lines[i];
                    m_Lines.RemoveAt(i);
                    // After a removal, the last remaining line becomes current and its BackPara is
                    // copied into the global task parameters. When the list becomes empty,
                    // CurrentLine keeps pointing at the removed line.
                    if (m_Lines.Count > 0)
                    {
                        CurrentLine = m_Lines[m_Lines.Count - 1];
                        IFlowSys.IFowTask.ParaSet = (ParaSet)CurrentLine.BackPara.Clone();
                        // CurrentLine is that same last element here, so its CurIflowInfo is
                        // replaced by a clone of itself.
                        CurrentLine.CurIflowInfo = (iFlowInfo)m_Lines[m_Lines.Count - 1].CurIflowInfo.Clone();
                    }
                }
                i += 1;
            }

            // Returns true once the matched line is out of the list. With no match, line stays
            // null and Contains(null) is false, so the result is true as well.
            if (m_Lines.Contains(line) == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除当前目录下的测线
        /// </summary>
        /// <param name="name">测线名称（不带后缀名）</param>
        /// <returns>返回 true代表删除成功，返回false代表删除失败</returns>
        public bool DeleteLine(string name)
        {
            // Compares the trimmed argument with FileName directly, with no extension added.
            // CurrentLine and the global parameters stay unchanged even when the current line is
            // removed. The return rule is the same as DeleteLine1, so it is also true when nothing
            // matched.
            FSurveyLine line;
            int i;
            i = 0;
            line = null;
            while (i < m_Lines.Count)
            {
                if (m_Lines[i].FileName == name.Trim())
                {
                    line = m_Lines[i];
                    m_Lines.RemoveAt(i);
                }
                i += 1;
            }

            if (m_Lines.Contains(line) == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SaveCreateFile(string path)
        {
            // Opens path for writing and makes it the current survey file, closing the old one
            // only after this open succeeds. Unlike CreateFile, it adds no line and opens no GNSS
            // file.
            FSurveyFile surveyFile = new FSurveyFile();

            if (surveyFile.Open(path, OpenMode.MOD_WRITE) == false)
            {
                return false;
            }
            Dispose();
            CurSurveyFile = surveyFile;
            return true;
        }

        /// <summary>
        /// 单个文件打开
        /// </summary>
        /// <param name="filePath">文件路径&名称</param>
        public bool OpenFile(string filePath)
        {
            // Reads one .adp or .mea file into a new line, appends it and makes it current. The
            // extension is upper-cased first, so "L1.adp" and "L1.ADP" take the same branch. Any
            // other extension returns false with nothing added.
            FSurveyFile surveyFile;
            FSurveyLine newline;
            string ext;
            // An unset folder is filled from the project path here, although the reads below use
            // only filePath.
            if (fileDirectory == null)
            {
                fileDirectory = IFlowSys.CurrentProjectPath;
            }
            else if (fileDirectory == string.Empty)
            {
                fileDirectory = IFlowSys.CurrentProjectPath;
            }
            surveyFile = new FSurveyFile();
            newline = new FSurveyLine();
            ext = Path.GetExtension(filePath).ToUpperInvariant();
            if (ext == ".ADP")
            {
                if (surveyFile.Open(filePath, OpenMode.MOD_READ) == false)
                {
                    return false;
                }
                else
                {
                    newline = surveyFile.ReadSurveyFile();
                }
            }
            else if (ext == ".MEA")
            {
                // The .MEA branch only checks that the file exists. ReadADPFile then reads it by
                // path with both extra arguments 0; the FSurveyFile itself is never opened in this
                // branch.
                if (File.Exists(filePath) == false)
                {
                    return false;
                }
                newline = surveyFile.ReadADPFile(filePath, 0, 0);
            }
            else
            {
                return false;
            }

            // The reader is closed before the names are set. FileName is the file name without its
            // extension, so "L1.adp" gives "L1".
            surveyFile.Close();
            newline.FileName = Path.GetFileNameWithoutExtension(filePath);
            newline.FilePath = filePath;

            ///创建测线
            m_Lines.Add(newline);
            // Opening the same path twice adds a second copy. Both branches select the newly added
            // last line, so all they need is a nonzero count.
            if (m_Lines.Count == 1)
            {
                CurrentLine = m_Lines[m_Lines.Count - 1];
            }
            else if (m_Lines.Count > 1)
            {
                CurrentLine = m_Lines[m_Lines.Count - 1];
            }
            return true;
        }

        /// <summary>
        /// 单个文件打开
        /// </summary>
        /// <param name="filePath">文件路径&名称</param>
        public bool OpenFile1(string filePath)
        {
            // Reads files the same way as OpenFile, but does not touch fileDirectory. If a line
            // with the same FileName and FilePath is already listed, that line is selected instead
            // of adding the new copy.
            FSurveyFile surveyFile = new FSurveyFile();
            FSurveyLine newline = new FSurveyLine();
            int index;

            string ext;
            ext = Path.GetExtension(filePath).ToUpperInvariant();

            if (ext == ".ADP")
            {
                if (surveyFile.Open(filePath, OpenMode.MOD_READ) == false)
                {
                    return false;
                }
                else
                {
                    newline = surveyFile.ReadSurveyFile();
                }
            }
            else if (ext == ".MEA")
            {
                if (File.Exists(filePath) == false)
                {
                    return false;
                }
                newline = surveyFile.ReadADPFile(filePath, 0, 0);
            }
            else
            {
                return false;
            }

            surveyFile.Close();
            newline.FileName = Path.GetFileNameWithoutExtension(filePath);
            newline.FilePath = filePath;

            // A match is found only when both strings are equal. Reopening an identical path
            // returns here with the first instance current, and the data just read is dropped. The
            // same file reached through a differently written path string is added as a new line.
            index = GetIndexByLine(newline);
            if (index != -1)
            {
                CurrentLine = m_Lines[index];
                return true;
            }

            ///创建测线
            m_Lines.Add(newline);
            if (m_Lines.Count > 0)
            {
                CurrentLine = m_Lines[m_Lines.Count - 1];
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 给定一个测线引用，获取该测线的索引（在当前打开的测线数组中的顺序）
        /// </summary>
        private int GetIndexByLine(FSurveyLine line)
        {
            // Scans the list linearly with ordinal, case-sensitive comparison. It returns the
            // first index where both FileName and FilePath equal those of the given line, or -1
            // when none does.
            int index, index2;
            index = -1;
            for (index2 = 0; index2 < m_Lines.Count; index2 += 1)
            {
                if (m_Lines[index2].FileName.Equals(line.FileName) && m_Lines[index2].FilePath.Equals(line.FilePath))
                {
                    index = index2;
                    break;
                }
            }

            return index;
        }

        public FSurveyLine GetLine(string name)
        {
            // Reads "<fileDirectory>/ADP/<name>.adp" into a fresh line without adding it to the
            // list or changing the current line. Returns null when the file cannot be opened. An
            // empty or null folder falls back to the project path first.
            string filePath;
            FSurveyFile surveyFile;
            FSurveyLine newline;
            if (fileDirectory == string.Empty || fileDirectory == null)
            {
                fileDirectory = IFlowSys.CurrentProjectPath;
            }
            filePath = fileDirectory + "/ADP/" + name + ".adp";
            surveyFile = new FSurveyFile();
            newline = new FSurveyLine();
            if (surveyFile.Open(filePath, OpenMode.MOD_READ))
            {
                newline = surveyFile.ReadSurveyFile();
                surveyFile.Close();
                newline.FileName = Path.GetFileNameWithoutExtension(filePath);
                newline.FilePath = filePath;
            }
            else
            {
                newline = null;
            }

            return newline;
        }

        public FSurveyLine GetLine(string name, string filePath)
        {
            // Parses the transects from IFlowSys.CurProjectPath on every call and looks up the one
            // whose FileName equals name. It then reads filePath as PD0 data with that transect's
            // settings. Returns null when no transect matches or the file is missing. The result
            // is not added to the list, and this method does not set its FilePath.
            int index;
            MMTStruct mmtStruct;
            FSurveyFile surveyFile;

            mmtStruct = new MMTDataParse().GetMeaParse(IFlowSys.CurProjectPath);
            surveyFile = new FSurveyFile();
            index = mmtStruct.transect.FindIndex(x => x.FileName == name);
            if (index == -1)
            {
                return null;
            }
            else
            {
                if (File.Exists(filePath))
                {
                    FSurveyLine t = surveyFile.ReadPD0File(filePath, mmtStruct.transect[index]);
                    t.FileName = name;
                    // RunlineName is read before Close, while the reader still holds the values
                    // from the read.
                    t.LineName = surveyFile.RunlineName;
                    surveyFile.Close();
                    return t;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 调用此成员函数从设定的路径读取测波数据文件,该数据文件后缀为*.adp
        /// </summary>
        public void LoadSurveyFiles()
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(this.fileDirectory);
                // Only the top level of fileDirectory is searched.
                FileInfo[] files = directoryInfo.GetFiles("*.ADP");
                ParaSet tempSet = default(ParaSet);
                GPSPositionOffset tempOffset = default(GPSPositionOffset);
                float tempBackEA = 0;
                // With no files, a message box is shown and the method returns before the clear,
                // so the earlier lines and the current line stay as they were.
                if (files.Length == 0)
                {
                    MessageBox.Show(Resources.strNoDataTip);
                    return;
                }
                lock (surveyDataLock)
                {
                    // The list is emptied before reading, so a load replaces everything;
                    // CurrentLine only changes at the end.
                    m_Lines.Clear();
                }
                foreach (FileInfo f in files)
                {
                    FSurveyFile surveyFile = new FSurveyFile();
                    // The temporaries are reset for each file, so values from one line's parameter
                    // read never carry over to a line whose read fails.
                    tempSet = default(ParaSet);
                    tempOffset = default(GPSPositionOffset);
                    tempBackEA = 0.0f;
                    // A file that cannot be opened is skipped, but it is still counted in the
                    // progress event below.
                    if (surveyFile.Open(f.FullName, OpenMode.MOD_READ))
                    {
                        FSurveyLine line = surveyFile.ReadSurveyFile();
                        line.FilePath = f.FullName;
                        line.FileName = Path.GetFileNameWithoutExtension(f.FullName);
                        // The size is in whole megabytes, truncated: a 4,000,000-byte file gives
                        // 4000000 / 1048576 = 3.
                        line.FileSize = (int)(f.Length / (1024 * 1024));
                        line.LineName = surveyFile.RunlineName;
                        line.IsShow = false;
                        // Each line starts with clones of the global GPS offset and EA angle as
                        // both its current and back values. For PgmVersion values other than the
                        // three below, these copies remain and BackPara is whatever ReadSurveyFile
                        // produced.
                        line.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        line.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        line.CurEA = IFlowSys.IFowTask.EAAngle;
                        line.BackEA = IFlowSys.IFowTask.EAAngle;

                        // FS0B reads with ReadLineParaSet and FS0C with ReadLineParaSet1; both
                        // fill only the back values. FS0D also uses ReadLineParaSet1 but writes
                        // the stored values into the current ones too. A false return from a read
                        // leaves the line as it was set above.
                        if (IFlowSys.IFowTask.PgmVersion == "FS0B")
                        {
                            if (IFlowSys.IFowTask.ReadLineParaSet(line.FileName, IFlowSys.CurProjectPath, out tempSet, out tempOffset, out tempBackEA))//读取测线的参数
                            {
                                line.BackPara = (ParaSet)tempSet.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)tempOffset.Clone();
                                line.BackEA = tempBackEA;
                            }
                        }
                        else if (IFlowSys.IFowTask.PgmVersion == "FS0C")
                        {
                            if (IFlowSys.IFowTask.ReadLineParaSet1(line.FileName, IFlowSys.CurProjectPath, out tempSet, out tempOffset, out tempBackEA))//读取测线的参数
                            {
                                line.BackPara = (ParaSet)tempSet.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)tempOffset.Clone();
                                line.BackEA = tempBackEA;
                            }
                        }
                        else if (IFlowSys.IFowTask.PgmVersion == "FS0D")
                        {
                            if (IFlowSys.IFowTask.ReadLineParaSet1(line.FileName, IFlowSys.CurProjectPath, out tempSet, out tempOffset, out tempBackEA))//读取测线的参数
                            {
                                line.CurParaSet = (ParaSet)tempSet.Clone();
                                line.BackPara = (ParaSet)tempSet.Clone();
                                line.BackGPSOffset = (GPSPositionOffset)tempOffset.Clone();
                                line.CurGPSOffset = (GPSPositionOffset)tempOffset.Clone();
                                line.BackEA = tempBackEA;
                                line.CurEA = tempBackEA;
                            }
                        }
                        lock (surveyDataLock)
                        {
                            m_Lines.Add(line);
                        }
                    }
                    // Raised for every file, whether it opened or not, with the list count so far.
                    this.OnLoadingFile?.Invoke(m_Lines.Count, files.Length);

                    surveyFile.Close();
                }
                // The failed-name list is built only when some file produced no line. A file
                // counts as loaded when its name, extension included and compared
                // case-sensitively, equals a line's LineName plus ".adp". The match is therefore
                // on RunlineName, not on FileName.
                if (Lines.Length < files.Length)
                {
                    var loadingErrList = new List<string>();
                    foreach (var fileItem in files)
                    {
                        bool oneisok = false;
                        string s1 = Path.GetFileName(fileItem.FullName);
                        foreach (var lineItem in Lines)
                        {
                            if (s1.Equals(lineItem.LineName + ".adp"))
                            {
                                oneisok = true;
                                break;
                            }
                        }
                        if (!oneisok)
                        {
                            loadingErrList.Add(s1);
                        }
                    }
                    if (loadingErrList.Count > 0)
                    {
                        this.OnLoadingFileErr?.Invoke(loadingErrList);
                    }
                }
                if (Lines.Length != 0)
                {
                    foreach (var lineItem in Lines)
                    {
                        // Each line's BackPara and its Reference become the global settings before
                        // its records are processed. After the loop, the global set belongs to the
                        // last line.
                        IFlowSys.IFowTask.ParaSet = (ParaSet)lineItem.BackPara.Clone();
                        IFlowSys.IFowTask.CurRefer = (ReferType)IFlowSys.IFowTask.ParaSet.Reference;
                        lineItem.IsShow = true;
                        if (lineItem.iFlowRecordList.Count > 0)
                        {
                            // dataIndex advances only when GetIFlowData returns true, so a failed
                            // record does not use up an index. Results true, false, true pass the
                            // indices 0, 1, 1.
                            int dataIndex = 0;
                            foreach (iFlowInfo info in lineItem.iFlowRecordList)
                            {
                                if (info.GetIFlowData(dataIndex, 0, 0))
                                {
                                    dataIndex++;
                                }
                            }
                        }
                    }
                    //选择最后一条测线
                    CurrentLine = Lines[Lines.Length - 1];
                    // CurPing is taken from the CurIflowInfo read from the file, before the next
                    // statement replaces it. A PingNum of 1 gives ping index 0.
                    IFlowSys.CurPing = CurrentLine.CurIflowInfo.CurSingleData.PingNum - 1; //数据序号从0开始
                    // The record at DataCount - 1 is cloned, so later changes to the current info
                    // do not reach the stored record.
                    CurrentLine.CurIflowInfo = (iFlowInfo)CurrentLine.iFlowRecordList[CurrentLine.DataCount - 1].Clone();
                    CurrentLine.UpdateSummaryResult(CurrentLine.CurIflowInfo, false);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the load and is passed on with a "namespace/full type
                // name/method name" tag, here
                // "FSurveyLib/FSurveyLib.FSurveyLineManager0/LoadSurveyFiles". Lines added before
                // the failure stay in the list.
                string logContent = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "/" + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(logContent, e);
            }
        }
        public void LoadSurveyFiles(String filename)
        {
            try
            {
                // Uses filename as a search pattern in fileDirectory and appends the matches
                // without clearing, so calling it twice with the same name lists the file twice.
                // It raises no progress or error events and changes no global parameters.
                DirectoryInfo directoryInfo = new DirectoryInfo(this.fileDirectory);
                FileInfo[] files = directoryInfo.GetFiles(filename);
                foreach (FileInfo f in files)
                {
                    FSurveyFile surveyFile = new FSurveyFile();

                    // Files that fail to open are skipped without any report.
                    if (surveyFile.Open(f.FullName, OpenMode.MOD_READ))
                    {
                        FSurveyLine line = surveyFile.ReadSurveyFile();
                        line.FilePath = f.FullName;
                        line.FileName = Path.GetFileNameWithoutExtension(f.FullName);
                        line.FileSize = (int)(f.Length / (1024 * 1024));
                        line.LineName = surveyFile.RunlineName;
                        line.IsShow = true;
                        if (line.iFlowRecordList.Count != 0)
                        {
                            // Each loaded line is first pointed at its last record.
                            line.CurIflowInfo = line.iFlowRecordList[line.iFlowRecordList.Count - 1];
                        }
                        lock (surveyDataLock)
                        {
                            m_Lines.Add(line);
                        }
                    }
                    surveyFile.Close();
                }
                // With no matches but earlier lines in the list, the last of those is still
                // re-selected and moved to its first record.
                if (Lines.Length != 0)
                {
                    //选择最后一条测线
                    CurrentLine = Lines[Lines.Length - 1];
                    if (CurrentLine.iFlowRecordList.Count > 0)
                    {
                        // The current line is moved to its first record, not the last one set
                        // above. The record object is shared, not cloned.
                        CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[0];
                    }
                }
            }

            catch (Exception e)
            {
                string logContent = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "/" + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(logContent, e);
            }
        }

        public void LoadMeaFiles()
        {
            try
            {
                // The search folder is fileDirectory minus its last five characters, so a
                // 20-character folder keeps its first 15. A null folder or one shorter than five
                // characters throws, and the catch logs it.
                DirectoryInfo directoryInfo = new DirectoryInfo((this.fileDirectory).Substring(0, this.fileDirectory.Length - 5));
                FileInfo[] files = directoryInfo.GetFiles("*.MEA");
                // Transects are parsed once from CurProjectPath. A .MEA file is loaded only when a
                // transect has the same FileName as the file's base name; other files are skipped
                // with no progress event.
                MeaStruct meaStruct = new MeaParse().GetMeaParse(IFlowSys.CurProjectPath);
                string s1 = "";
                string fPath = "";
                lock (surveyDataLock)
                {
                    m_Lines.Clear();
                }
                foreach (FileInfo f in files)
                {
                    FSurveyFile surveyFile = new FSurveyFile();
                    s1 = Path.GetFileNameWithoutExtension(f.FullName);
                    // For each matched file, an .adp with the same base name under the project's
                    // ADP folder is opened for writing.
                    fPath = IFlowSys.CurrentProjectPath + "/ADP/" + s1 + ".adp";
                    int index = meaStruct.transect.FindIndex(x => x.FileName == s1);
                    if (index != -1)
                    {
                        if (File.Exists(f.FullName))
                        {
                            // When that open fails, the user chooses. Yes deletes the existing
                            // .adp. No keeps it and counts n = 1, 2, ... to build new paths until
                            // one names no existing file. The chosen path is then opened again.
                            if (surveyFile.Open(fPath, OpenMode.MOD_WRITE) == false)
                            {
                                DialogResult result = MessageBox.Show(Resources.strSameFileNameTip, Resources.strTips, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                                if (result == DialogResult.Yes)
                                {
                                    File.Delete(fPath);
                                }
                                if (result == DialogResult.No)
                                {
                                    int n = 0;
                                    while (File.Exists(fPath))
                                    {
                                        n++;
                                        fPath = IFlowSys.CurrentProjectPath + "/ADP/" + s1 + "(" + n.ToString() + ".adp";
                                    }
                                }
                                surveyFile.Open(fPath, OpenMode.MOD_WRITE);
                            }
                            // Records come from the .MEA file read with the matched transect's
                            // settings. FilePath is the .MEA path, not the .adp that was just
                            // opened.
                            FSurveyLine line = surveyFile.ReadADPFile(f.FullName, meaStruct.transect[index]);
                            line.FilePath = f.FullName;
                            line.FileName = s1;
                            line.FileSize = (int)(f.Length / (1024 * 1024));
                            line.LineName = surveyFile.RunlineName;
                            line.IsShow = true;
                            if (line.iFlowRecordList.Count != 0)
                            {
                                line.CurIflowInfo = line.iFlowRecordList[line.iFlowRecordList.Count - 1];
                            }
                            lock (surveyDataLock)
                            {
                                m_Lines.Add(line);
                            }
                        }
                        // Only matched files raise progress, so the final count can stay below the
                        // total.
                        this.OnLoadingFile?.Invoke(m_Lines.Count, files.Length);
                        surveyFile.Close();
                    }

                }
                // Same failed-name check as in LoadSurveyFiles, applied to the .MEA file names.
                if (Lines.Length < files.Length)
                {
                    var loadingErrList = new List<string>();
                    foreach (var fileItem in files)
                    {
                        bool oneisok = false;
                        string s2 = Path.GetFileName(fileItem.FullName);
                        foreach (var lineItem in Lines)
                        {
                            if (s2.Equals(lineItem.LineName + ".adp"))
                            {
                                oneisok = true;
                                break;
                            }
                        }
                        if (!oneisok)
                        {
                            loadingErrList.Add(s2);
                        }
                    }
                    if (loadingErrList.Count > 0)
                    {
                        this.OnLoadingFileErr?.Invoke(loadingErrList);
                    }
                }
                if (Lines.Length != 0)
                {
                    // The last line becomes current and its BackPara becomes the global parameter
                    // set. Its current info is the record at DataCount - 1, shared with the list
                    // rather than cloned as in LoadSurveyFiles.
                    CurrentLine = Lines[Lines.Length - 1];
                    //读取的测线集合中最后一条测线对应的参数设为当前参数
                    IFlowSys.IFowTask.ParaSet = (ParaSet)CurrentLine.BackPara.Clone();
                    if (CurrentLine.iFlowRecordList.Count > 0)
                    {
                        CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[CurrentLine.DataCount - 1];
                    }
                }
            }
            catch (Exception e)
            {
                string logContent = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "/" + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(logContent, e);
            }
        }

        public void LoadMMTFiles()
        {
            try
            {
                // Follows the same flow as LoadMeaFiles for .PD0 files in the same parent folder.
                // Transects come from MMTDataParse and records are read by ReadPD0File. No .adp
                // file is opened for writing and the user is never asked anything.
                DirectoryInfo directoryInfo = new DirectoryInfo((this.fileDirectory).Substring(0, this.fileDirectory.Length - 5));
                FileInfo[] files = directoryInfo.GetFiles("*.PD0");

                MMTStruct mmtStruct = new MMTDataParse().GetMeaParse(IFlowSys.CurProjectPath);
                string s1 = "";
                lock (surveyDataLock)
                {
                    m_Lines.Clear();
                }
                foreach (FileInfo f in files)
                {
                    FSurveyFile surveyFile = new FSurveyFile();
                    s1 = Path.GetFileNameWithoutExtension(f.FullName);
                    // A .PD0 file with no transect of the same base name is skipped without a
                    // progress event.
                    int index = mmtStruct.transect.FindIndex(x => x.FileName == s1);
                    if (index != -1)
                    {
                        if (File.Exists(f.FullName))
                        {
                            FSurveyLine line = surveyFile.ReadPD0File(f.FullName, mmtStruct.transect[index]);
                            line.FilePath = f.FullName;
                            line.FileName = s1;
                            line.FileSize = (int)(f.Length / (1024 * 1024));
                            line.LineName = surveyFile.RunlineName;
                            line.IsShow = true;
                            if (line.iFlowRecordList.Count != 0)
                            {
                                line.CurIflowInfo = line.iFlowRecordList[line.iFlowRecordList.Count - 1];
                            }
                            lock (surveyDataLock)
                            {
                                m_Lines.Add(line);
                            }
                        }
                        this.OnLoadingFile?.Invoke(m_Lines.Count, files.Length);

                        surveyFile.Close();
                    }
                }
                if (Lines.Length < files.Length)
                {
                    var loadingErrList = new List<string>();
                    foreach (var fileItem in files)
                    {
                        bool oneisok = false;
                        string s2 = Path.GetFileName(fileItem.FullName);
                        foreach (var lineItem in Lines)
                        {
                            if (s2.Equals(lineItem.LineName + ".adp"))
                            {
                                oneisok = true;
                                break;
                            }
                        }
                        if (!oneisok)
                        {
                            loadingErrList.Add(s2);
                        }
                    }
                    if (loadingErrList.Count > 0)
                    {
                        this.OnLoadingFileErr?.Invoke(loadingErrList);
                    }
                }
                if (Lines.Length != 0)
                {
                    // As in LoadMeaFiles, the last line's BackPara becomes the global set and its
                    // last record is shared as the current info.
                    CurrentLine = Lines[Lines.Length - 1];
                    //读取的测线集合中最后一条测线对应的参数设为当前参数
                    IFlowSys.IFowTask.ParaSet = (ParaSet)CurrentLine.BackPara.Clone();
                    if (CurrentLine.iFlowRecordList.Count > 0)
                    {
                        CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[CurrentLine.DataCount - 1];
                    }
                }
            }
            catch (Exception e)
            {
                string logContent = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "/" + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(logContent, e);
            }
        }
        /// <summary>
        /// 将byte[]列表保存到指定的文件中
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="filepath"></param>
        public void SaveByteFile(List<byte[]> arr, string filepath)
        {
            // Paths of four characters or fewer are ignored. The folder is the part before the
            // last "/" and is created if missing. The arrays are appended in list order, back to
            // back with no length prefix or separator, so two calls on one path add both sets.
            if (filepath.Length > 4)
            {
                var aa = filepath.Substring(0, filepath.LastIndexOf("/"));
                if (!Directory.Exists(aa))
                {
                    Directory.CreateDirectory(aa);
                }
                FileStream fs = new FileStream(filepath, FileMode.Append);
                fs.Position = fs.Length;
                BinaryWriter bw = new BinaryWriter(fs);
                for (int i = 0; i < arr.Count; i++)
                {

                    bw.Write(arr[i]);
                }
                bw.Flush();
                bw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// 將byte陣列列表保存到指定的檔案中
        /// </summary>
        /// <param name="iFlowList"></param>
        /// <param name="filepath"></param>
        public void SaveBytePD0File(List<iFlowInfo> iFlowList, string filepath)
        {
            // An empty list returns before any folder or file is created.
            if (iFlowList.Count == 0)
            {
                return;
            }
            //将原数据转换成byte数组列表
            List<byte[]> arr = iFlowList.Select(t => (byte[])t.OriADPData.OriData?.Clone()).ToList();
            //解析成ADP结构体
            ADPInfo adp = new ADPInfo();
            //定义指针，根据原文件在生成PD0文件的时候替换数据
            int ptr1 = 0, ptr2 = 0, ptr3 = 0;
            // Same path rule and append mode as SaveByteFile.
            if (filepath.Length > 4)
            {
                var aa = filepath.Substring(0, filepath.LastIndexOf("/"));
                if (!Directory.Exists(aa))
                {
                    Directory.CreateDirectory(aa);
                }
                FileStream fs = new FileStream(filepath, FileMode.Append);
                fs.Position = fs.Length;
                BinaryWriter bw = new BinaryWriter(fs);
                for (int i = 0; i < arr.Count; i++)
                {
                    // A fresh parser and zeroed pointers for each record mean a section found in
                    // one record never steers the edits to the next.
                    adp = new ADPInfo();
                    ptr1 = 0;
                    ptr2 = 0;
                    ptr3 = 0;
                    #region derive the byte array
                    // The bytes are changed on a copy of each iFlowInfo's OriADPData.OriData, so
                    // the loaded data stays as it is and a second save writes the same bytes.
                    if (adp.Analysis(arr[i]))
                    {
                        //遍历查找对应的指针
                        for (int j = 0; j < adp.Header.Sections.Length; j++)
                        {
                            // Each section offset from the parsed header is read as a
                            // little-endian Int16 tag. The tags 0, 256, 1536 and 8226 choose which
                            // pointer is set or which bytes are rewritten. If a tag is not found,
                            // its pointer stays 0.
                            if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j]) == 0)
                            {
                                // When several sections carry the same tag, the last one found
                                // sets the pointer.
                                ptr1 = adp.Header.Sections[j] + 25;
                            }

                            if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j]) == 256)
                            {
                                ptr2 = adp.Header.Sections[j];
                            }
                            if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j]) == 1536)
                            {
                                // ptr3 stays 0 for a record without a section tagged 1536, and
                                // its speed bytes are then left as they are.
                                ptr3 = adp.Header.Sections[j];
                            }
                            if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j]) == 8226)
                            {
                                // The three checks run one after another on the same two bytes. A
                                // rewritten value (207, 204 or 205) matches none of the later
                                // tests, so at most one rewrite happens per section. Each rewrite
                                // stores the low two bytes of the int, little-endian.
                                if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j] + 2) == 107)
                                {
                                    byte[] byt = BitConverter.GetBytes(207);//替换为0xCF
                                    arr[i][adp.Header.Sections[j] + 2] = byt[0];
                                    arr[i][adp.Header.Sections[j] + 3] = byt[1];
                                }

                                if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j] + 2) == 104)
                                {
                                    byte[] byt = BitConverter.GetBytes(204);//替换为0xCC
                                    arr[i][adp.Header.Sections[j] + 2] = byt[0];
                                    arr[i][adp.Header.Sections[j] + 3] = byt[1];
                                }
                                if (BitConverter.ToInt16(arr[i], adp.Header.Sections[j] + 2) == 105)
                                {
                                    byte[] byt = BitConverter.GetBytes(205);//替换为0xCD
                                    arr[i][adp.Header.Sections[j] + 2] = byt[0];
                                    arr[i][adp.Header.Sections[j] + 3] = byt[1];
                                }
                            }

                        }

                        // In earth coordinates, the velocity fields are rebuilt from the processed
                        // values on iFlowList instead of kept from the raw bytes.
                        if (adp.FixedLeader.CoorTrans == CoordinateTrans.CT_Earth)
                        {
                            // The byte 25 past the section tagged 0 is set to 31.
                            arr[i][ptr1] = 31;

                            // Each layer's 8-byte slot starts at ptr2+2 and receives two 2-byte
                            // values: ReVflow[4*ii+1] first, then ReVflow[4*ii]. Each is negated
                            // and scaled by 1000; invalid values are written as -32768. The last
                            // four bytes of the slot are kept. Only the low two bytes of the int
                            // are stored, so 0.25 gives -250, written as 0x06, 0xFF.
                            for (int ii = 0; ii < adp.FixedLeader.WaterLayerCount; ii++)
                            {
                                byte[] byt = new byte[2];
                                byt = BitConverter.GetBytes((int)(FMath.IsValid(iFlowList[i].CurSingleData.ReVflow[4 * ii]) ? (-iFlowList[i].CurSingleData.ReVflow[4 * ii]) * 1000 : -32768));
                                byte[] byt1 = new byte[2];
                                byt1 = BitConverter.GetBytes((int)(FMath.IsValid(iFlowList[i].CurSingleData.ReVflow[4 * ii + 1]) ? (-iFlowList[i].CurSingleData.ReVflow[4 * ii + 1]) * 1000 : -32768));
                                arr[i][ptr2 + 2 + ii * 8] = byt1[0];
                                arr[i][ptr2 + 3 + ii * 8] = byt1[1];
                                arr[i][ptr2 + 4 + ii * 8] = byt[0];
                                arr[i][ptr2 + 5 + ii * 8] = byt[1];
                            }
                            byte[] byt2 = new byte[2];
                            // Vearth[1] and Vearth[0] are scaled by 1000, truncated toward zero by
                            // the int cast and negated. For example, 1.2345 gives (int)1234.5 =
                            // 1234, stored as -1234. They go to ptr3+24 and ptr3+26 in that order,
                            // and only when a section tagged 1536 was found.
                            byte[] byt3 = BitConverter.GetBytes(0 - (int)(iFlowList[i].CurSingleData.Vearth[1] * 1000));//船速
                            byte[] byt4 = BitConverter.GetBytes(0 - (int)(iFlowList[i].CurSingleData.Vearth[0] * 1000));//船艏速度
                            byt2 = new byte[]{ byt4[0],
                                               byt4[1]};
                            if (ptr3 > 0)
                            {
                                arr[i][ptr3 + 24] = byt3[0];
                                arr[i][ptr3 + 25] = byt3[1];
                                arr[i][ptr3 + 26] = byt2[0];
                                arr[i][ptr3 + 27] = byt2[1];
                            }
                        }
                        // In beam coordinates nothing is recalculated. Each layer's four 2-byte
                        // values are reordered from (a,b,c,d) to (d,c,a,b). The four values at
                        // ptr3+24..31, when that section was found, are reordered the same way.
                        if (adp.FixedLeader.CoorTrans == CoordinateTrans.CT_Beam)
                        {
                            for (int t = 0; t < adp.FixedLeader.WaterLayerCount; t++)
                            {
                                //2  3  4  5  6  7  8  9
                                //0  1  2  3  4  5  6  7
                                byte[] temp = new byte[2] { arr[i][ptr2 + 2 + t * 8], arr[i][ptr2 + 3 + t * 8] };
                                byte[] temp1 = new byte[2] { arr[i][ptr2 + 4 + t * 8], arr[i][ptr2 + 5 + t * 8] };
                                byte[] temp2 = new byte[2] { arr[i][ptr2 + 6 + t * 8], arr[i][ptr2 + 7 + t * 8] };
                                byte[] temp3 = new byte[2] { arr[i][ptr2 + 8 + t * 8], arr[i][ptr2 + 9 + t * 8] };
                                arr[i][ptr2 + 2 + t * 8] = temp3[0];
                                arr[i][ptr2 + 3 + t * 8] = temp3[1];
                                arr[i][ptr2 + 4 + t * 8] = temp2[0];
                                arr[i][ptr2 + 5 + t * 8] = temp2[1];
                                arr[i][ptr2 + 6 + t * 8] = temp[0];
                                arr[i][ptr2 + 7 + t * 8] = temp[1];
                                arr[i][ptr2 + 8 + t * 8] = temp1[0];
                                arr[i][ptr2 + 9 + t * 8] = temp1[1];
                            }
                            if (ptr3 > 0)
                            {
                                byte[] speed0 = new byte[2] { arr[i][ptr3 + 24], arr[i][ptr3 + 25] };
                                byte[] speed1 = new byte[2] { arr[i][ptr3 + 26], arr[i][ptr3 + 27] };
                                byte[] speed2 = new byte[2] { arr[i][ptr3 + 28], arr[i][ptr3 + 29] };
                                byte[] speed3 = new byte[2] { arr[i][ptr3 + 30], arr[i][ptr3 + 31] };
                                arr[i][ptr3 + 24] = speed3[0];
                                arr[i][ptr3 + 25] = speed3[1];
                                arr[i][ptr3 + 26] = speed2[0];
                                arr[i][ptr3 + 27] = speed2[1];
                                arr[i][ptr3 + 28] = speed0[0];
                                arr[i][ptr3 + 29] = speed0[1];
                                arr[i][ptr3 + 30] = speed1[0];
                                arr[i][ptr3 + 31] = speed1[1];
                            }
                        }
                        // The checksum is recomputed after all edits so that it covers the
                        // rewritten bytes. Every byte except the last two is summed as unsigned,
                        // and the low 16 bits of the sum are stored little-endian in those last
                        // two. Example: a sum of 70000 (0x11170) stores 0x70 then 0x11.
                        byte[] data = new byte[arr[i].Length - 2];
                        int sum = 0;
                        Array.Copy(arr[i], 0, data, 0, arr[i].Length - 2);
                        for (int tt = 0; tt < data.Length; tt++)
                        {
                            sum = sum + data[tt];
                        }
                        byte[] totalnum = BitConverter.GetBytes(sum);
                        arr[i][arr[i].Length - 2] = totalnum[0];
                        arr[i][arr[i].Length - 1] = totalnum[1];
                        // Only records that parsed are written. A record rejected by Analysis is
                        // dropped, so the file can receive fewer records than iFlowList holds.
                        bw.Write(arr[i]);
                        #endregion
                    }
                }
                bw.Flush();
                bw.Close();
                fs.Close();
            }
        }
    }
}
