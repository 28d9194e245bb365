/*
 * Keeps the survey lines of the current project, adds lines by creating, opening or bulk-loading
 * their files, and tracks which line is current. Each adding path builds an HSurveyLine, creates
 * or reads its survey file, appends it to m_Lines and then assigns CurrentLine. That setter raises
 * OnCurLineChange and clears the record data of other named lines. surveyDataLock guards the list
 * in LoadSurveyFiles and Lines, while the other methods use m_Lines without taking it.
 * GetSurveyFilesTime separately scans PD0 files to widen startTime and endTime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using iHCollector.DataStruct;
using FCollector.DataStruct;
using iHCollector.Properties;
using iHDataProcess;

namespace iHCollector.Controls
{
    /// <summary>
    /// 所有数据测线管理器
    /// </summary>
    public class HSurveyLineManager
    {
        #region 成员
        private HSurveyLine m_CurrentLine;               //当前操作的文件
        private List<HSurveyLine> m_Lines;               //所有文件
        /// <summary>
        /// Holds the most recent snapshot returned by Lines.
        /// </summary>
        private HSurveyLine[] lines;
        private Object surveyDataLock;
        /// <summary>
        /// One dictionary per scanned file, rebuilt on each GetSurveyFilesTime call.
        /// </summary>
        private List<Dictionary<int, DateTime>> timeValues;
        /// <summary>
        /// Stays null when the constructor finds no project path.
        /// </summary>
        public string fileDirectory;                    //流量文件路径
        #endregion

        #region 事件
        //测线的属性发生变化
        public event Action<HSurveyLine> OnCurLineChange;
        //加载文件
        public event Action<int, int> OnLoadingFile;
        //当前流量文件属性变化
        public event Action<Object> OnCurHflowInfoChange;
        #endregion

        #region 公开属性
        /// <summary>
        /// 当前操作的测线
        /// </summary>
        public HSurveyLine CurrentLine
        {
            get { return m_CurrentLine; }
            set
            {
                m_CurrentLine = value;
                // Other lines are cleared only when a handler is subscribed, so with no
                // subscribers, switching lines leaves their record data in place.
                if (OnCurLineChange != null)
                {
                    OnCurLineChange(m_CurrentLine);
                    if (m_CurrentLine != null)    //清理其他测线的数据
                    {
                        // Lines are matched by LineName, not by reference.
                        OtherLineDataClear(m_CurrentLine.LineName);
                    }
                }
            }
        }
        /// <summary>
        /// 最新的测线信息
        /// </summary>
        public HSurveyLine[] Lines
        {
            get
            {
                bool iLocked = false;
                try
                {
                    // The ref flag lets the finally block release the lock only if it was actually
                    // taken.
                    Monitor.Enter(surveyDataLock, ref iLocked);
                    // The returned array is a new copy of the list, so later Add or Clear calls do
                    // not change it, but the HSurveyLine objects in it are shared.
                    lines = m_Lines.ToArray();
                }
                finally
                {
                    if (iLocked)
                    {
                        Monitor.Exit(surveyDataLock);
                    }
                }
                return lines;
            }
        }
        /// <summary>
        /// DateTime.MinValue marks an unset bound. GetSurveyFilesTime only widens these bounds and
        /// never resets them, so repeated scans accumulate.
        /// </summary>
        public DateTime startTime;
        public DateTime endTime;

        #endregion

        #region 方法
        /// <summary>
        ///构造函数
        /// </summary>
        public HSurveyLineManager()
        {
            m_Lines = new List<HSurveyLine>();
            surveyDataLock = new Object();
            // With an empty project path the constructor returns early and creates no directory.
            if (IFlowSys.CurrentProjectPath != string.Empty)
            {
                fileDirectory = IFlowSys.CurrentProjectPath;
            }
            else
            {
                return;
            }
            if (Directory.Exists(fileDirectory)) return;
            Directory.CreateDirectory(fileDirectory);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            //存储文件管理器
            if (CurrentLine != null)
            {
                CurrentLine = null;
            }
        }
        /// <summary>
        ///创建一个样式文件 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public bool CreateFile(string name, int dataType)
        {
            //创建文件
            string filePath = fileDirectory + Resources.strFlowLog + Path.GetFileNameWithoutExtension(fileDirectory) + "\\" + name;
            // Codes 19 and 23 pick their own extensions, while 0 and every other code use the
            // stflow extension. The path is fileDirectory, the flow-log folder, the directory's
            // own name, a backslash, then name plus this extension.
            switch (dataType)
            {
                case 0:filePath += Resources.strExtStFlow;break;
                case 19:filePath += Resources.strExtSeach;break;
                case 23:filePath += Resources.strExtGPS;break;
                default:filePath += Resources.strExtStFlow;break;
            }
            // When CreateLineInfo returns false, the method still returns true without adding a
            // line or changing CurrentLine.
            if (iHFlowSys.ProjectConfig.CreateLineInfo(filePath) == false)
            {
                return true;
            }
            HSurveyLine lineInfo = new HSurveyLine(filePath);
            //创建.SURVEY文件
            lineInfo.CreateSurveyFile();
            lineInfo.FileName = Path.GetFileNameWithoutExtension(filePath);
            lineInfo.LineName = Path.GetFileNameWithoutExtension(filePath);
            lineInfo.FilePath = filePath;
            lineInfo.IsSelect = true;
            m_Lines.Add(lineInfo);
            // This raises OnCurLineChange and clears the other lines' records.
            CurrentLine = lineInfo;

            return true;
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        public bool OpenFile(string name)
        {
            string filePath = null;
            HSurveyLine lineInfo;
            // OpenFile always uses the stflow extension and, unlike CreateFile, does not set
            // LineName or IsSelect.
            filePath = fileDirectory + Resources.strFlowLog + Path.GetFileNameWithoutExtension(fileDirectory) + "\\" + name + Resources.strExtStFlow;
            lineInfo = new HSurveyLine(filePath);
            lineInfo.ReadSurveyFile();
            lineInfo.FileName = Path.GetFileNameWithoutExtension(filePath);
            lineInfo.FilePath = filePath;
            m_Lines.Add(lineInfo);
            // The count is at least one after the Add, so the opened line always becomes current.
            if (m_Lines.Count > 0)
            {
                CurrentLine = m_Lines[m_Lines.Count - 1];
            }
            return true;
        }

        /// <summary>
        /// 加载测线文件
        /// </summary>
        public void LoadSurveyFiles(Dictionary<string, VelParam> lines = null)
        {
            // A null or empty dictionary leaves the list untouched; only the existing current line
            // is refreshed.
            if (lines != null && lines.Count != 0)
            {
                HSurveyLine lineInfo;
                // The lock is taken separately for the Clear and for each Add, so a Lines call
                // during loading can return a partial list.
                lock (surveyDataLock)
                    m_Lines.Clear();               
                //新建一个HSurveyLine类 赋值属性
                foreach (var item in lines)
                {
                    lineInfo = new HSurveyLine(item.Key)
                    {
                        CurParam = item.Value,
                        BackParam = item.Value
                    };

                    // A file that fails to read is reported in a message box and skipped, so it is
                    // not added to the list.
                    if (!lineInfo.ReadSurveyFile())
                    {
                        MessageBox.Show(Path.GetFileNameWithoutExtension(item.Key) + Resources.strEmptyFile);
                        continue;
                    }
                    //记录文件路径
                    lineInfo.FilePath = item.Key;
                    lineInfo.FileName = Path.GetFileNameWithoutExtension(item.Key);
                    lineInfo.LineName = Path.GetFileNameWithoutExtension(item.Key);
                    lineInfo.IsSelect = true;
                    lineInfo.GetLineFlowData();

                    // EndCell is taken from the PD0 fixed leader's water layer count only when
                    // every link in that chain is present.
                    if (lineInfo.CurHflowInfo != null && lineInfo.CurHflowInfo.OriPD0Data != null &&
                        lineInfo.CurHflowInfo.OriPD0Data.FixedLeader != null)
                    {
                        lineInfo.BackParam.EndCell = lineInfo.CurHflowInfo.OriPD0Data.FixedLeader.WaterLayerCount;
                    }

                    lock (surveyDataLock)
                    {
                        m_Lines.Add(lineInfo);
                    }
                }

                // The last successfully loaded line becomes current. If every file failed,
                // CurrentLine keeps its earlier value even though the list was cleared.
                if (m_Lines.Count > 0) 
                {
                    CurrentLine = m_Lines[m_Lines.Count - 1];
                }
            }

            if (CurrentLine != null)
            {
                CurrentLine.RefreshInterface();
            }
        }
        /// <summary>
        /// 读取流量计算数据
        /// </summary>
        public bool GetFlowCaculate()
        {
            try
            {
                // The first exception stops the loop and yields false; lines already processed
                // keep their recomputed data.
                foreach (var s in m_Lines)
                {
                    s.GetLineFlowData();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ADCP 数据解析完毕后开始刷新测线管理器相应界面
        /// </summary>
        public bool RefreshInterface()
        {
            try
            {
                // Does no work and always returns true.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  文件夹中所有测线文件开始时间和结束时间的计算
        /// </summary>
        public void GetSurveyFilesTime()
        {
            FileInfo[] files = null;
            timeValues = new List<Dictionary<int, DateTime>>();                         //多次读取文件中数据的开始和结束时间
            // In stflow mode only the single file at CurProjectPath is scanned; otherwise every
            // file in fileDirectory matching the ADCP pattern is scanned.
            bool isLoadedFromFile = IFlowSys.CurrentData == Resources.strExtStFlow ? true : false;
            if (isLoadedFromFile)
            {
                //单文件读取
                files = new FileInfo[1];
                files[0] = new FileInfo(IFlowSys.CurProjectPath);
            }
            else
            {
                DirectoryInfo dInfo = new DirectoryInfo(fileDirectory);
                files = dInfo.GetFiles(Resources.strExtADCP);
            }
            // With no files, a message is shown and startTime and endTime stay unchanged.
            if (files.Length == 0)
            {
                MessageBox.Show(Resources.strNoFile);
                return;
            }
            foreach (FileInfo fInifo in files)
            {
                Dictionary<int, DateTime> dicTime = new Dictionary<int, DateTime>();    //一次文件读取操作的开始和结束时间
                HSurveyFile reader = new HSurveyFile();
                // The reader fills dicTime through the ref parameter.
                reader.ReadPD0FileTime(fInifo.FullName, ref dicTime);
                timeValues.Add(dicTime);
                // Files that yield no times are still added to timeValues but do not affect the
                // bounds.
                if (dicTime.Count > 0)
                {
                    DateTime fileStart = dicTime.Min(s => s.Value);
                    DateTime fileEnd = dicTime.Max(s => s.Value);
                    // Example: starting from unset bounds, file A spanning 10:00–10:30 and file B
                    // spanning 09:50–10:20 give a start of 09:50 and an end of 10:30.
                    if (startTime == DateTime.MinValue || startTime > fileStart)
                    {
                        startTime = fileStart;
                    }
                    if (endTime == DateTime.MinValue || endTime < fileEnd)
                    {
                        endTime = fileEnd;
                    }
                }
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 其他线路的数据清空
        /// </summary>
        private void OtherLineDataClear(string curLineName)
        {
            if (curLineName == null)
            {
                return;
            }
            if (m_Lines.Count <= 0)
            {
                return;
            }
            // Equals is an ordinal, case-sensitive comparison, so names differing only in case
            // count as other lines and are cleared.
            for (var i = 0; i < m_Lines.Count; i++)
            {
                // Lines without a name are never cleared.
                if (m_Lines[i].LineName == null)
                {
                    continue;
                }
                if (m_Lines[i].LineName.Equals(curLineName))
                {
                    continue;
                }
                m_Lines[i].RecordListDataClear();
            }
        }
        #endregion
    }
}
