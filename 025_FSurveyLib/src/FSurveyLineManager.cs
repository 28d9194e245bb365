/*
 * Tracks the survey lines created in this session and the survey file and GNSS file that are open
 * for the current line. CreateFile closes any open files and opens a new .fts file in
 * fileDirectory. When GNSS is enabled for the flow task it also opens a matching .gnss file, then
 * appends a line record and makes it current. Each setter for the current line or files raises its
 * change event with the new value, null included. Lines returns a copy of the list taken under
 * surveyDataLock.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
namespace FSurveyLib
{
    public partial class FSurveyLineManager
    {
        private FSurveyLine m_CurrentLine;
        private List<FSurveyLine> m_Lines;
        private Dictionary<int, float[]> allZ = new Dictionary<int, float[]>();
        private FSurveyFile m_CurSurveyFile;
        private FGNSSFile m_CurGNSSFile;
        /// <summary>
        /// Held by the Lines getter while it copies m_Lines.
        /// </summary>
        private object surveyDataLock = new object();

        public event Action<FSurveyLine> OnCurLineChange;

        public event Action<FSurveyFile> OnCurSurveyFileChange;

        public event Action<FGNSSFile> OnCurGNSSFileChange;

        public event Action<int, int> OnLoadingFile;
        public event Action<List<string>> OnLoadingFileErr;

        public FSurveyLine CurrentLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CurrentLine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Subscribers are notified even when the value is null, but OtherLineDataClear
                // runs only for a non-null line, after the event.
                m_CurrentLine = value;
                OnCurLineChange?.Invoke(m_CurrentLine);
                if (m_CurrentLine != null)
                {
                    OtherLineDataClear(m_CurrentLine.LineName);
                }
            }
        }

        public FSurveyLine[] Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj = default(object);
                bool lockTaken = default(bool);
                try
                {
                    // The lockTaken pattern ensures the finally block releases the monitor only if
                    // it was actually acquired, as a lock statement would.
                    Monitor.Enter(obj = surveyDataLock, ref lockTaken);
                    // The copy lets callers enumerate safely while m_Lines changes, but the
                    // FSurveyLine objects inside it are shared, not copied.
                    return m_Lines.ToArray();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(obj);
                    }
                }
            }
        }

        public string fileDirectory;

        public FSurveyFile CurSurveyFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CurSurveyFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_CurSurveyFile = value;
                OnCurSurveyFileChange?.Invoke(m_CurSurveyFile);
            }
        }

        public FGNSSFile CurGNSSFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CurGNSSFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_CurGNSSFile = value;
                OnCurGNSSFileChange?.Invoke(m_CurGNSSFile);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FSurveyLineManager()
        {
            m_Lines = new List<FSurveyLine>();
            // If the current directory is empty, fileDirectory keeps its default null until a
            // caller sets it.
            if (Environment.CurrentDirectory != string.Empty)
            {
                fileDirectory = Environment.CurrentDirectory;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (CurSurveyFile != null)
            {
                CurSurveyFile.Close();
                CurSurveyFile = null;
            }
            if (CurGNSSFile != null)
            {
                CurGNSSFile.Close();
                CurGNSSFile = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateFile(string name)
        {
            // For example, name "L1" in directory "data" gives "data/L1.fts" and "data/L1.gnss",
            // with the platform's path separator.
            string surveyPath = System.IO.Path.Combine(fileDirectory, name + ".fts");
            string gnssPath = System.IO.Path.Combine(fileDirectory, name + ".gnss");
            // Previous files are closed before the new ones are opened, so if an open fails the
            // manager is left with no current files.
            Dispose();
            FSurveyFile fSurveyFile = new FSurveyFile();
            if (!fSurveyFile.Open(surveyPath, OpenMode.Create))
            {
                return false;
            }

            if (FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable)
            {
                FGNSSFile fGNSSFile = new FGNSSFile();
                if (!fGNSSFile.Open(gnssPath, OpenMode.Create))
                {
                    // Closing the new survey file here means a GNSS failure leaves neither new
                    // file open.
                    fSurveyFile.Close();
                    return false;
                }

                // CurGNSSFile is assigned before CurSurveyFile, so GNSS subscribers are notified
                // first. With GNSS disabled, it stays null after Dispose.
                CurGNSSFile = fGNSSFile;
            }

            FSurveyLine fSurveyLine = new FSurveyLine();
            fSurveyLine.FileName = Path.GetFileNameWithoutExtension(surveyPath);
            fSurveyLine.FilePath = surveyPath;
            // Ids count from one: with three lines already listed, the new line gets 4.
            fSurveyLine.lineId = m_Lines.Count() + 1;
            m_Lines.Add(fSurveyLine);
            CurSurveyFile = fSurveyFile;
            // Assigned last, so OnCurLineChange handlers already find the new file in
            // CurSurveyFile.
            CurrentLine = fSurveyLine;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteLine1(string name)
        {
            FSurveyLine fSurveyLine = null;
            for (int i = 0; i < m_Lines.Count; i++)
            {
                // ".fts" is stripped on both sides, so "L1" and "L1.fts" match each other. Only
                // the first match is removed before the loop stops.
                if (m_Lines[i].FileName.Replace(".fts", string.Empty) == name.Replace(".fts", string.Empty))
                {
                    fSurveyLine = m_Lines[i];
                    m_Lines.RemoveAt(i);
                    break;
                }
            }

            // A name with no match returns true. False is returned only if the removed line is
            // still present in m_Lines.
            if (fSurveyLine != null && m_Lines.Contains(fSurveyLine))
            {
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OtherLineDataClear(string curLineName)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteLine(string name)
        {
            FSurveyLine fSurveyLine = null;
            for (int i = 0; i < m_Lines.Count; i++)
            {
                // ".fts" is stripped only from the argument, so a stored FileName must match
                // exactly.
                if (m_Lines[i].FileName == name.Replace(".fts", string.Empty))
                {
                    fSurveyLine = m_Lines[i];
                    m_Lines.RemoveAt(i);
                }
            }

            if (m_Lines.Contains(fSurveyLine))
            {
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveCreateFile(string path)
        {
            // Any existing file at the path is deleted first, so the Create open starts from an
            // empty file.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            FSurveyFile fSurveyFile = new FSurveyFile();
            if (!fSurveyFile.Open(path, OpenMode.Create))
            {
                return false;
            }

            // Dispose runs only after a successful open. On failure, the old files stay current.
            // Afterwards CurGNSSFile is null, no line record is added and CurrentLine is
            // unchanged.
            Dispose();
            CurSurveyFile = fSurveyFile;
            return true;
        }
    }
}
