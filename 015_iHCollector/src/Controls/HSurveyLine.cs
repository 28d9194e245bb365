/*
 * Loads raw PD0 pings from a survey file, averages them over a set interval inside a time window,
 * and turns each result into a flow record and a summary report. ReadSurveyFile fills
 * OriHPD0RecordList and sets the file and selection time bounds. GetLineFlowData then runs
 * CalculateLineFlowData on a progress dialog's background worker, which rebuilds HFlowRecordList
 * and flowReportList from BackParam. RefreshInterface moves the displayed page, startIndex to
 * endIndex, before raising OnCurHflowInfoChange. The two Add overloads append to HFlowRecordList
 * under locer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using HCollector.FunctionClass;
using FCollector.Functions;
using FCollector.DataStruct;
using iHDataProcess;
using iHCollector.DataStruct;
using iHCollector.Functions;
using iHCollector.Controls;
using iHCollector.Properties;

namespace iHCollector.Controls
{
    /// <summary>
    /// 测量线类
    /// 按平均间隔统计流速剖面仪的测流数据并计算流量
    /// 流量统计值用于计算和记录该时间间隔内的流量
    /// </summary>
    public class HSurveyLine : FSurveyLine
    {
        /// <summary>
        /// Position in HFlowRecordList of the current record. CalculateLineFlowData leaves it at
        /// the last added index, or -1 when nothing was added.
        /// </summary>
        public int m_CurIndex;
        /// <summary>
        /// Inclusive bounds of the displayed page of HFlowRecordList, kept by UpdateIndexRange.
        /// </summary>
        public int startIndex;
        public int endIndex;

        /// <summary>
        /// Backing field for CurHflowInfo. While HFlowRecordList has entries the getter overwrites
        /// it, so a value set through the setter is returned only while the list is empty.
        /// </summary>
        private HFlowInfo m_HFlowInfo;

        /// <summary>
        /// Lock object taken by both Add overloads.
        /// </summary>
        private object locer;

        private VelParam m_Param;
        private VelParam m_backParam;
        /// <summary>
        /// FileStartTime and FileEndTime come from the first and last ping read. StartTime and
        /// EndTime start with the same values and inclusively bound which pings
        /// CalculateLineFlowData uses.
        /// </summary>
        public DateTime FileStartTime;
        public DateTime FileEndTime;
        public DateTime StartTime;
        public DateTime EndTime;
        /// <summary>
        /// 来自于GPS的原始数据
        /// </summary>
        public String m_NMEAData;
        /// <summary>
        /// 获取文件来源，该属性只读
        /// </summary>
        public String From{get; protected set ;}
        /// <summary>
        /// OnCurHflowInfoChange is raised by RefreshInterface with this line as the argument.
        /// OnCurInfoChange is raised by the NMEAData setter with the new string.
        /// </summary>
        public event Action<Object> OnCurHflowInfoChange;
        public event Action<Object> OnCurInfoChange;
        private string wokerStringLoadCompletPercent;
        private string wokerStringProcessData;
        public List<HFlowInfo> HFlowRecordList; //存放的计算完成的流量数据
        /// <summary>
        /// Raw pings in file order. The time bounds take the first and last entries, so they are
        /// the earliest and latest only when the file is in time order.
        /// </summary>
        public List<HPD0Info> OriHPD0RecordList;
        public HSurveyFile Surveyfile;
        /// <summary>
        /// Filled only by CalculateLineFlowData, with one entry for each flow record it adds, in
        /// the same order. The Add overloads add no report.
        /// </summary>
        public List<FlowReport> flowReportList;
        public AverageFunction averageFunction;
        /// <summary>
        /// 流量计算所用的参数
        /// </summary>
        public VelParam BackParam;

        /// <summary>
        /// 获取当前对象的HFlowInfo信息
        /// </summary>
        public HFlowInfo CurHflowInfo
        {
            get
            {
                if (HFlowRecordList.Count > 0)
                {
                    // Indexes with m_CurIndex, which must lie inside the list here. It returns a
                    // fresh Clone of that record each time.
                    m_HFlowInfo = HFlowRecordList[m_CurIndex].Clone() as HFlowInfo;
                }
                return m_HFlowInfo;
            }
            set
            {
                m_HFlowInfo = value;
            }
        }

        /// <summary>
        /// 获取和设置当前测量的参数VelParam
        /// </summary>
        public VelParam CurParam{
            get
            {
                return m_Param;
            }
            set
            {
                m_Param = value;
            }
    }

            /// <summary>
        /// 测量类的构造函数
        /// </summary>
        public HSurveyLine()
        {
            // From stays unset with this constructor, so the file methods need the path
            // constructor or a subclass that sets From.
            OriHPD0RecordList = new List<HPD0Info>();
            HFlowRecordList = new List<HFlowInfo>();
            flowReportList = new List<FlowReport>();
            locer = new object();
            wokerStringLoadCompletPercent = Resources.strLoadCompletPercent;
            wokerStringProcessData = Resources.strProcessData;
            m_Param = new VelParam(true);
            m_backParam = new VelParam(true);
            m_NMEAData = "";
            averageFunction = new AverageFunction();
        }

        /// <summary>
        /// 测量类构造函数
        /// </summary>
        /// <param name="path">文件路径</param>
        public HSurveyLine(string path)
        {
            OriHPD0RecordList = new List<HPD0Info>();
            HFlowRecordList = new List<HFlowInfo>();
            From = path;
            locer = new object();
            flowReportList = new List<FlowReport>();
            wokerStringLoadCompletPercent = Resources.strLoadCompletPercent;
            wokerStringProcessData = Resources.strProcessData;
            m_Param = new VelParam(true);
            m_backParam = new VelParam(true);
            m_NMEAData = "";
            averageFunction = new AverageFunction();
        }

        /// <summary>
        /// 将一条测流数据添加到流速集合中
        /// </summary>
        /// <param name="iFlowPingData"></param>
        public void Add(HFlowInfo iFlowPingData)
        {
            lock (locer)
            {
                // Stores one clone and gives CurHflowInfo another. m_CurIndex isn't moved, so once
                // the list has entries the getter still returns the record at the existing index,
                // not the one just added.
                HFlowRecordList.Add(iFlowPingData.Clone() as HFlowInfo);
                CurHflowInfo = iFlowPingData.Clone() as HFlowInfo;
            }
        }

        /// <summary>
        /// 将一条HPD0加入面积计算集合
        /// </summary>
        /// <param name="pingData"></param>
        public void Add(HPD0Info pingData)
        {
            HFlowInfo info;
            lock (locer)
            {
                // Wraps the raw ping without calling GetIHFlowData, so no flow is computed and no
                // report is added.
                info = new HFlowInfo(pingData);
                HFlowRecordList.Add(info.Clone() as HFlowInfo);
            }
        }

        /// <summary>
        /// 读取测量文件中的每条数据
        /// </summary>
        /// <returns></returns>
        public bool ReadSurveyFile()
        {
            Surveyfile = new HSurveyFile();
            if (OriHPD0RecordList != null)
            {
                OriHPD0RecordList.Clear();
            }
            // If Open in READ mode fails, the whole file is read through ReadPD0File instead. That
            // path returns true even when it reads no pings, and false only if it throws.
            if (!Surveyfile.Open(From, OpenMode.READ))
            {
                try
                {
                    // The old list is cleared before ReadPD0File's list replaces the reference.
                    OriHPD0RecordList.Clear();
                    OriHPD0RecordList = Surveyfile.ReadPD0File(From).OriHPD0RecordList;
                    Surveyfile.Close();
                    Surveyfile = null;
                    if (OriHPD0RecordList.Count > 0)
                    {
                        FileStartTime = OriHPD0RecordList[0].PD0VariableLeader.RTCTime;
                        FileEndTime = OriHPD0RecordList[OriHPD0RecordList.Count - 1].PD0VariableLeader.RTCTime;
                        StartTime = OriHPD0RecordList[0].PD0VariableLeader.RTCTime;
                        EndTime = OriHPD0RecordList[OriHPD0RecordList.Count - 1].PD0VariableLeader.RTCTime;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            HPD0Info pdpInfo = null;
            // Reads until GetNextHPD0Info returns a negative value. Each ping is cloned before it
            // is stored.
            while (Surveyfile.GetNextHPD0Info(ref pdpInfo) >= 0L)
            {
                if (OriHPD0RecordList != null)
                {
                    OriHPD0RecordList.Add(pdpInfo.Clone() as HPD0Info);
                }
            }
            Surveyfile.Close();
            // The field holds an open file only while reading, so later calls see null.
            Surveyfile = null;

            // Unlike the fallback path, this path reports an empty file as a failure.
            if (OriHPD0RecordList.Count <= 0)
            {
                return false;
            }
            FileStartTime = OriHPD0RecordList[0].PD0VariableLeader.RTCTime;
            FileEndTime = OriHPD0RecordList[OriHPD0RecordList.Count - 1].PD0VariableLeader.RTCTime;
            StartTime = OriHPD0RecordList[0].PD0VariableLeader.RTCTime;
            EndTime = OriHPD0RecordList[OriHPD0RecordList.Count - 1].PD0VariableLeader.RTCTime;
           
            return true;
        }

        /// <summary>
        /// 创建测量数据文件
        /// </summary>
        /// <returns>成功为True</returns>
        public bool CreateSurveyFile()
        {
            if (OriHPD0RecordList != null)
            {
                OriHPD0RecordList.Clear();
            }
            // The file is left open in Surveyfile after a successful CREATE. Only the raw ping
            // list is cleared; the flow records stay.
            Surveyfile = new HSurveyFile();
            if (!Surveyfile.Open(From, OpenMode.CREATE))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算测量数据的流量
        /// </summary>
        public void GetLineFlowData()
        {
            using (MProgressBarForm dialog = new MProgressBarForm())
            {
                dialog.TopMost = true;
                // Cancel is disabled because CalculateLineFlowData never checks
                // CancellationPending.
                dialog.btnCancel.Enabled =false;
                dialog.backgroundWorker1.DoWork+= new DoWorkEventHandler(CalculateLineFlowData);
                dialog.FormBorderStyle = FormBorderStyle.None;
                dialog.StartPosition = FormStartPosition.CenterParent;
                // The worker starts before ShowDialog, which blocks the caller while the form is
                // shown. Each call makes a new dialog, so the handler is attached only once per
                // run.
                dialog.backgroundWorker1.RunWorkerAsync();
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// 按平均间隔计算时间范围内的流量数据
        /// </summary>
        public void CalculateLineFlowData(object sender, DoWorkEventArgs e)
        {
            // Any exception ends the calculation silently, keeping the records and reports added
            // so far.
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker == null)
                {
                    return;
                }
                if (HFlowRecordList != null)
                {
                    HFlowRecordList.Clear();
                }
                if (flowReportList != null)
                {
                    flowReportList.Clear();
                }
                if (OriHPD0RecordList.Count <= 0)
                {
                    return;
                }
                // With 1, each ping in the window is used as is. With 0 or less a batch never
                // reaches its size, so pings are averaged together until the last ping or the
                // window's end.
                int m_inter = BackParam.AverageInterval;
                // Starting at -1 gives the first GetIHFlowData call index 0. After the loop
                // m_CurIndex equals HFlowRecordList.Count - 1.
                m_CurIndex = -1;
                List<HPD0Info> m_SurveyRecordList = new List<HPD0Info>();
                HPD0Info info = null;
                HFlowInfo flow = null;
                // Counts only the pings inside the window. It is a double so that the division
                // below is fractional.
                double m = 0;
                FlowReport flowreport;
                for (int i = 0; i < OriHPD0RecordList.Count; i++)
                {
                    if (OriHPD0RecordList[i].PD0VariableLeader.RTCTime < StartTime || OriHPD0RecordList[i].PD0VariableLeader.RTCTime > EndTime)
                    {
                        continue;
                    }
                    m++;
                    // Divides by the total ping count, not the window count. For example, 50 of
                    // 200 gives 0.25 and so 25. When the window covers only part of the file,
                    // progress stops short of 100.
                    int curI = (int)(Math.Round(m / OriHPD0RecordList.Count, 2) * 100);
                    worker.ReportProgress(curI, new string[] { wokerStringProcessData, string.Format("[{1}%]{0}", wokerStringLoadCompletPercent, curI) });
                    if (m_inter == 1)
                    {
                        info = OriHPD0RecordList[i].Clone() as HPD0Info;
                    }
                    else
                    {
                        // The original ping is batched without cloning; only the averaged result
                        // is a new object.
                        m_SurveyRecordList.Add(OriHPD0RecordList[i]);
                        // An average is emitted when the batch fills, at the file's last ping or
                        // when the next ping lies after EndTime, so a short tail is averaged over
                        // fewer pings.
                        if (m_SurveyRecordList.Count != m_inter && i != OriHPD0RecordList.Count - 1
                            && OriHPD0RecordList[i + 1].PD0VariableLeader.RTCTime <= EndTime)
                        {
                            continue;
                        }
                        info = averageFunction.AverageCalculate(m_SurveyRecordList, m_SurveyRecordList.Count);
                        // Clearing here, before the flow check, means a batch whose flow fails is
                        // dropped and not carried into the next one.
                        m_SurveyRecordList.Clear();
                    }
                    flow = new HFlowInfo(info);
                    // On failure m_CurIndex isn't advanced, so record indices stay contiguous and
                    // match the positions in HFlowRecordList.
                    if (!flow.GetIHFlowData(m_CurIndex + 1, BackParam))
                    {
                        continue;
                    }
                    HFlowRecordList.Add(flow);
                    // Each report copies the start time, level and total flow of the record just
                    // added.
                    flowreport = new FlowReport(true);
                    flowreport.StartTime = flow.CurHResultData.StartTime;
                    flowreport.CurLevel = flow.CurHResultData.CurLevel;
                    flowreport.TotalFlow = flow.CurHResultData.TotalFlow;
                    flowReportList.Add(flowreport);
                    m_CurIndex++;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 只进行界面刷新
        /// </summary>
        public bool RefreshInterface()
        {
            try
            {
                // The page is recomputed only when a handler is attached. An exception from the
                // page update or the handler returns false.
                if (OnCurHflowInfoChange != null)
                {
                    UpdateIndexRange();
                    OnCurHflowInfoChange(this);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The setter raises OnCurInfoChange on every assignment, even with the same value. Writing
        /// m_NMEAData directly raises nothing.
        /// </summary>
        public String NMEAData
        {
            get
            {
                return m_NMEAData;
            }
            set
            {
                 m_NMEAData = value;
                if (OnCurInfoChange != null)
                {
                    OnCurInfoChange(m_NMEAData);
                }
            }
        }

        /// <summary>
        /// 将集合的数据全部清完
        /// </summary>
        public void RecordListDataClear()
        {
            // flowReportList, m_CurIndex and the page bounds are left as they were.
            HFlowRecordList.Clear();
            OriHPD0RecordList.Clear();
        }

        /// <summary>
        /// 更新索引
        /// </summary>
        private void UpdateIndexRange()
        {
            // 数据少于最大列表数可以不用换
            if (HFlowRecordList.Count <= iHFlowWareSetting.CacheMaxPingSum)
            {
                // While the list fits in one page, startIndex and endIndex are left untouched.
                return;
            }

            // 当前索引在列表范围内可以不用换
            if (m_CurIndex <= endIndex && m_CurIndex >= startIndex)
            {
                return;
            }

            //判断刷新模式
            if (iHFlowWareSetting.ClearCacheMethd == 0)
            {
                // Page mode. For example, with Count 250 and a page size of 100, a = 50, so the
                // page is 200..249. With Count 300, a = 0, so the full page 200..299 is used.
                // Statuses other than the two handled here leave the bounds as they are.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.RESTOR)
                {
                    // 显示最后一页
                    int a = HFlowRecordList.Count % iHFlowWareSetting.CacheMaxPingSum;
                    endIndex = HFlowRecordList.Count - 1;
                    startIndex = HFlowRecordList.Count - (a == 0 ? iHFlowWareSetting.CacheMaxPingSum : a);
                }
                else if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.LOADED)
                {
                    // 显示当前索引所在的页
                    int a = m_CurIndex / iHFlowWareSetting.CacheMaxPingSum;
                    endIndex = (a + 1) * iHFlowWareSetting.CacheMaxPingSum - 1;
                    if (endIndex > HFlowRecordList.Count - 1)
                    {
                        endIndex = HFlowRecordList.Count - 1;
                    }
                    startIndex = a * iHFlowWareSetting.CacheMaxPingSum;
                }
            }
            else if (iHFlowWareSetting.ClearCacheMethd == 1)
            {
                // Sliding mode. RESTOR pins the end to the newest record and moves the start by
                // one per call, however many records were appended.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.RESTOR)
                {
                    endIndex = HFlowRecordList.Count - 1;
                    startIndex++;
                }
                else if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.LOADED || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.PROCESSED)
                {
                    // 当前索引紧接在列表最大索引之后
                    if (m_CurIndex - endIndex == 1)
                    {
                        startIndex++;
                        endIndex++;
                    }
                    // 当前索引紧接在列表最小索引之前
                    else if (startIndex - m_CurIndex == 1)
                    {
                        startIndex--;
                        endIndex--;
                    }
                    else if (m_CurIndex == HFlowRecordList.Count - 1)
                    {
                        endIndex = m_CurIndex;
                        startIndex = HFlowRecordList.Count - iHFlowWareSetting.CacheMaxPingSum;
                    }
                    else if (m_CurIndex == 0)
                    {
                        startIndex = 0;
                        endIndex = iHFlowWareSetting.CacheMaxPingSum - 1;
                    }
                    else
                    {
                        // Any other jump falls back to the same page arithmetic as page mode. A
                        // ClearCacheMethd value other than 0 or 1 changes nothing.
                        int a = m_CurIndex / iHFlowWareSetting.CacheMaxPingSum;
                        endIndex = (a + 1) * iHFlowWareSetting.CacheMaxPingSum - 1;
                        if (endIndex > HFlowRecordList.Count - 1)
                        {
                            endIndex = HFlowRecordList.Count - 1;
                        }
                        startIndex = a * iHFlowWareSetting.CacheMaxPingSum;
                    }
                }
            }
        }

        /// <summary>
        /// 报告范围
        /// </summary>
        public struct FlowReport
        {
            public DateTime StartTime;
            public float CurLevel;
            public float TotalFlow;

            /// <summary>
            /// The argument isn't read. All fields get default values, the same as
            /// default(FlowReport).
            /// </summary>
            public FlowReport(bool flag)
            {
                StartTime = new DateTime();
                CurLevel = 0;
                TotalFlow = 0;
            }
        }
    }
}
