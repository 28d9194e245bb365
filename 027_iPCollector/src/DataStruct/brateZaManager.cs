/*
 * Holds the program-wide set of survey lines, extracted velocity and averaged records, output data
 * and settings, and reports changes to subscribers through six events. The static getInstance
 * property hands out one shared instance, created lazily by a nested holder class. Lines enter by
 * file path (AddLine, AddLines), by reading and computing whole data files (ReadAllFile), or as
 * ready objects. None of these three paths raises an event, so callers follow them with
 * RefreshData or RefreshLineAndChartInfo to push the new list to the views. The curLine,
 * DataOutPut and ExtractAVGDataList setters each notify their own event as soon as a value is
 * stored.
 */
using FCollector;
using HCollector;
using iPCollector.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace iPCollector.DataStruct
{
    public class brateZaManager
    {
        /// <summary>
        /// Backing list for Lines and curLine; curLineIndex indexes into it, and every outward view
        /// of it is a ToArray snapshot.
        /// </summary>
        private List<iPSurveyLine> m_Lines;

        private List<ADCPTEMPVEL> m_extractDataList;

        private List<ADCPAVGDATA> m_extractAVGDataList;

        private DataOutPut data;

        /// <summary>
        /// Backing delegate of OnCurLineChange; invoked with a snapshot of m_Lines by
        /// RefreshLineAndChartInfo and RefreshData.
        /// </summary>
        private Action<iPSurveyLine[]> az;

        /// <summary>
        /// Backing delegate of OnPropertiesChange, invoked from the curLine setter.
        /// </summary>
        private Action<iPSurveyLine> ba;

        private Action<DataOutPut> bb;

        /// <summary>
        /// Backing delegate of OnLineParamsChanged; RefreshChartInfo invokes it with the sender and
        /// a resource string.
        /// </summary>
        private Action<object, string> bc;

        private Action<List<ADCPAVGDATA>> bd;

        /// <summary>
        /// Backing delegate of OnLoadingFile, which RefreshLoadingFileBar invokes with a current
        /// count and a total.
        /// </summary>
        private Action<int, int> be;

        /// <summary>
        /// Public and never range-checked here; the curLine getter returns null once it reaches
        /// m_Lines.Count.
        /// </summary>
        public int curLineIndex;

        public ParaSetting CurParaSet;

        /// <summary>
        /// A separate ParaSetting instance from CurParaSet, built the same way in the constructor,
        /// so changing one does not change the other.
        /// </summary>
        public ParaSetting BackPara;

        public ExtractSetting extractSet;

        public AvgSetting avgSet;

        /// <summary>
        /// Never set in this class, so it stays null until outside code assigns it.
        /// </summary>
        public brateZaPoint curPoint;

        public event Action<iPSurveyLine[]> OnCurLineChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // publish it only if the field still holds what was read. If another thread
                // changed the field in between, CompareExchange returns that newer value and the
                // loop retries with it. The other five events repeat this pattern for their own
                // fields.
                Action<iPSurveyLine[]> action = az;
                Action<iPSurveyLine[]> action2;
                do
                {
                    action2 = action;
                    Action<iPSurveyLine[]> value2 = (Action<iPSurveyLine[]>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref az, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<iPSurveyLine[]> action = az;
                Action<iPSurveyLine[]> action2;
                do
                {
                    action2 = action;
                    // Delegate.Remove returns null when the last handler is removed, which is what
                    // the null checks in the raise methods test for.
                    Action<iPSurveyLine[]> value2 = (Action<iPSurveyLine[]>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref az, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public event Action<iPSurveyLine> OnPropertiesChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action<iPSurveyLine> action = ba;
                Action<iPSurveyLine> action2;
                do
                {
                    action2 = action;
                    Action<iPSurveyLine> value2 = (Action<iPSurveyLine>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref ba, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<iPSurveyLine> action = ba;
                Action<iPSurveyLine> action2;
                do
                {
                    action2 = action;
                    Action<iPSurveyLine> value2 = (Action<iPSurveyLine>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref ba, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public event Action<DataOutPut> OnDataOutPutChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action<DataOutPut> action = bb;
                Action<DataOutPut> action2;
                do
                {
                    action2 = action;
                    Action<DataOutPut> value2 = (Action<DataOutPut>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref bb, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<DataOutPut> action = bb;
                Action<DataOutPut> action2;
                do
                {
                    action2 = action;
                    Action<DataOutPut> value2 = (Action<DataOutPut>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref bb, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public event Action<object, string> OnLineParamsChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action<object, string> action = bc;
                Action<object, string> action2;
                do
                {
                    action2 = action;
                    Action<object, string> value2 = (Action<object, string>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref bc, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<object, string> action = bc;
                Action<object, string> action2;
                do
                {
                    action2 = action;
                    Action<object, string> value2 = (Action<object, string>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref bc, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public event Action<List<ADCPAVGDATA>> OnAvgDataOutPutChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action<List<ADCPAVGDATA>> action = bd;
                Action<List<ADCPAVGDATA>> action2;
                do
                {
                    action2 = action;
                    Action<List<ADCPAVGDATA>> value2 = (Action<List<ADCPAVGDATA>>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref bd, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<List<ADCPAVGDATA>> action = bd;
                Action<List<ADCPAVGDATA>> action2;
                do
                {
                    action2 = action;
                    Action<List<ADCPAVGDATA>> value2 = (Action<List<ADCPAVGDATA>>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref bd, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public event Action<int, int> OnLoadingFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action<int, int> action = be;
                Action<int, int> action2;
                do
                {
                    action2 = action;
                    Action<int, int> value2 = (Action<int, int>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange(ref be, value2, action2);
                }
                while ((object)action != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action<int, int> action = be;
                Action<int, int> action2;
                do
                {
                    action2 = action;
                    Action<int, int> value2 = (Action<int, int>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange(ref be, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        public iPSurveyLine[] Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns a copy, so callers can read or change the array without touching the
                // manager's list.
                return m_Lines.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The list is emptied first, so an empty array leaves no lines. No event is
                // raised, and curLineIndex is not reset, so curLine may become null afterwards.
                m_Lines.Clear();
                if (value.Length == 0)
                {
                    return;
                }
                m_Lines.AddRange(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLineAndChartInfo(object sender, EventArgs e)
        {
            // The delegate is copied into a local before it is invoked, so a handler removed on
            // another thread between the check and the call cannot leave a null to invoke.
            if (az != null)
            {
                Action<iPSurveyLine[]> action = az;
                if (action != null)
                {
                    // Handlers get a fresh array, not m_Lines itself.
                    action(m_Lines.ToArray());
                }
            }
            // Runs whether or not anyone listened to OnCurLineChange, so every line refresh also
            // sends the chart notice.
            RefreshChartInfo(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshChartInfo(object sender, EventArgs e)
        {
            if (bc == null)
            {
                return;
            }
            Action<object, string> action = bc;
            if (action != null)
            {
                // Sends the same resource message every time; only the sender varies.
                action(sender, Resources.strDataCalculate);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLoadingFileBar(int curNum, int totalNum)
        {
            if (be == null)
            {
                return;
            }
            Action<int, int> action = be;
            if (action != null)
            {
                action(curNum, totalNum);
            }
        }

        public iPSurveyLine curLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any index at or beyond the count gives null, including the case where the list
                // is empty and the index is 0.
                if (curLineIndex < m_Lines.Count)
                {
                    return m_Lines[curLineIndex];
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // With null, the index is left as it was and subscribers receive a new, empty
                // iPSurveyLine instead of null.
                if (value == null)
                {
                    if (ba != null)
                    {
                        ba(new iPSurveyLine());
                    }
                    return;
                }
                iPSurveyLine iPSurveyLine2 = value;
                bool flag = false;
                // The match is by LineName, and the first equal name wins. For lines named A and
                // B, setting a line named B selects index 1 even when it is a different object,
                // and the stored object (not the value passed in) is reported.
                for (int num = 0; num < m_Lines.Count; num++)
                {
                    if (m_Lines[num].LineName.Equals(iPSurveyLine2.LineName))
                    {
                        curLineIndex = num;
                        flag = true;
                        break;
                    }
                }
                // An unknown name is appended and selected. With A and B present, setting C makes
                // the count 3 and curLineIndex 2.
                if (!flag)
                {
                    m_Lines.Add(iPSurveyLine2);
                    curLineIndex = m_Lines.Count - 1;
                }
                if (ba == null)
                {
                    return;
                }
                ba(m_Lines[curLineIndex]);
            }
        }

        public DataOutPut DataOutPut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stored before notifying, so a handler that reads DataOutPut sees the new value;
                // null is stored and forwarded as is.
                data = value;
                if (bb == null)
                {
                    return;
                }
                bb(data);
            }
        }

        public ADCPTEMPVEL[] ExtractDataList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_extractDataList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null simply empties the list. Unlike the averaged list, this setter raises no
                // event.
                m_extractDataList.Clear();
                if (value == null)
                {
                    return;
                }
                m_extractDataList.AddRange(value);
            }
        }

        public ADCPAVGDATA[] ExtractAVGDataList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_extractAVGDataList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_extractAVGDataList.Clear();
                // Null clears the averaged list and the event still fires, with an empty list.
                if (value != null)
                {
                    m_extractAVGDataList.AddRange(value);
                }
                if (bd == null)
                {
                    return;
                }
                // Handlers receive the manager's own list object rather than a copy, so anything
                // they add or remove changes the stored data.
                bd(m_extractAVGDataList);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateProject()
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OpenProject()
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddLines(string[] filePath)
        {
            try
            {
                // AddLine catches its own exceptions and its result is not checked here, so a path
                // that fails inside AddLine does not stop the loop. A null array throws at
                // filePath.Length and returns false.
                for (int num = 0; num < filePath.Length; num++)
                {
                    AddLine(filePath[num]);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 读取全部文件: reads each data file of a new project into a line (survey files through
        /// PSurveyFile, raw ensemble files .adp/.txt through ReadSurveyLine), computes its per-ping
        /// results and appends it. A survey file that fails to open, or any other extension, is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadAllFile(List<string> files)
        {
            foreach (string file in files)
            {
                // Unlike AddLine, this stores the full path in FilePath, not just the directory.
                iPSurveyLine line = new iPSurveyLine();
                line.FilePath = file;
                line.FileName = Path.GetFileName(file);
                line.LineName = Path.GetFileNameWithoutExtension(file);
                string ext = Path.GetExtension(file);
                // Extensions are compared ignoring case, so upper- and lower-case extensions are
                // treated alike.
                if (string.Equals(ext, brateZaFileSys.DataExt, StringComparison.OrdinalIgnoreCase))
                {
                    PSurveyFile dataFile = new PSurveyFile();
                    if (!dataFile.Open(file, HCollector.FunctionClass.OpenMode.ReadOnly))
                        continue;
                    line.ResultDatas = dataFile.ReadSurveyFile();
                    dataFile.Close();
                }
                else if (string.Equals(ext, brateZaFileSys.ADPExt, StringComparison.OrdinalIgnoreCase) || string.Equals(ext, brateZaFileSys.TextExt, StringComparison.OrdinalIgnoreCase))
                {
                    line.ReadSurveyLine(file);
                }
                else
                {
                    continue;
                }
                // Reached only by lines that were actually read, so every line appended here has
                // its per-ping results computed. No event is raised and no duplicate names are
                // checked.
                line.CalculateFlowResult();
                m_Lines.Add(line);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddLines(iPSurveyLine[] lines)
        {
            try
            {
                // Appends without checking names, so lines can repeat names already in the list. A
                // null array throws and the method returns false.
                m_Lines.AddRange(lines);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteLines(string[] filePath)
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddLine(string filePath)
        {
            try
            {
                // Creates a bare line holding only names and location; no file content is read and
                // no results are computed.
                iPSurveyLine iPSurveyLine2 = new iPSurveyLine();
                iPSurveyLine2.LineName = Path.GetFileNameWithoutExtension(filePath);
                iPSurveyLine2.FileName = Path.GetFileName(filePath);
                // Only the directory part is kept, with the file name held separately in FileName.
                iPSurveyLine2.FilePath = Path.GetDirectoryName(filePath);
                m_Lines.Add(iPSurveyLine2);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RefreshData()
        {
            try
            {
                // Same notification as RefreshLineAndChartInfo, but without the chart message; an
                // exception thrown by a handler is caught and reported as false.
                if (az != null)
                {
                    az(m_Lines.ToArray());
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public brateZaManager()
        {
            // All three lists start empty, and curLineIndex is 0, so curLine returns null until a
            // line is added.
            m_Lines = new List<iPSurveyLine>();
            m_extractDataList = new List<ADCPTEMPVEL>();
            m_extractAVGDataList = new List<ADCPAVGDATA>();
            data = new DataOutPut(true);
            CurParaSet = new ParaSetting(true);
            BackPara = new ParaSetting(true);
            extractSet = new ExtractSetting(true);
            avgSet = new AvgSetting(true);
        }

        public static brateZaManager getInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The holder class's static field is set by its type initializer, which the
                // runtime runs once, no later than the first access here, so every caller shares
                // that one instance. The constructor stays public, so separate instances can still
                // be made directly.
                return brateZaManagerInner.instance;
            }
        }

        /// <summary>
        /// Nested only to hold the shared instance, so it is not created until getInstance is first
        /// read.
        /// </summary>
        private class brateZaManagerInner
        {
            internal static brateZaManager instance = new brateZaManager();
        }
    }
}
