/*
 * Holds one survey section's recorded pings, its correction parameters and its summary statistics,
 * and raises events when the shown ping or derived data change. Add appends each ping to both the
 * original and the working list under a lock, moves CurIndex to the newest entry and then assigns
 * CurIflowInfo. That setter may move the cache window (startIndex..endIndex) through
 * UpdateIndexRange before listeners are notified. UpdateSummaryResult rebuilds maxima, means and
 * record times from the recorded pings, using the result entry selected by BackPara.Reference.
 * Clone copies the ping lists and parameter sets, and the Reload methods refill the lists from the
 * file at FilePath.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using FCollector.Functions;
using System.Collections.Generic;
using System.Linq;
using ResourceLibrary.Common;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 断面数据结构
    /// </summary>
    public partial class FSurveyLine
    {
        public int lineId;

        /// <summary>
        /// 最后设置Ping到显示状态
        /// </summary>
        public iFlowInfo LastPingData { get; set; }

        /// <summary>
        /// 起点水平校正法的基准PING数
        /// </summary>
        public int StartEdgeBasePingNum { get; set; }

        /// <summary>
        /// 终点水平校正法的基准PING数
        /// </summary>
        public int EndEdgeBasePingNum { get; set; }

        /// <summary>
        /// 起点误差平均法的基准时间
        /// </summary>
        public DateTime StartEdgePcTime { get; set; }

        /// <summary>
        /// 终点误差平均法的基准时间
        /// </summary>
        public DateTime EndEdgePcTime { get; set; }

        /// <summary>
        /// 断面所有Ping的底纵距
        /// </summary>
        public float[] Z { get; set; }

        /// <summary>
        /// Backing field for CurIflowInfo; Clone writes it directly, so copying never raises the
        /// change events or moves the cache window.
        /// </summary>
        private iFlowInfo m_CurIflowInfo;
        /// <summary>
        /// 当前查看的IFlowInfo
        /// </summary>
        public iFlowInfo CurIflowInfo
        {
            get
            {
                return m_CurIflowInfo;
            }
            // Stores the value first, then recomputes the cache window only when OnCurDataChange
            // has subscribers, caching is on and the task is Recording, Ready or NoProjectSend;
            // OnCurIflowInfoChange fires in every case, even with a null value.
            set
            {
                m_CurIflowInfo = value;

                if (OnCurDataChange != null)
                {
                    //采用Cache机制时更新缓存索引范围
                    if (iFlowWareSetting.UseCache)
                    {
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Recording
                            || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Ready
                            || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.NoProjectSend)
                        {
                            // UpdateIndexRange works from CurIndex, so callers must set CurIndex
                            // before assigning this property, as Add does.
                            UpdateIndexRange();
                        }
                    }

                    OnCurDataChange(this);
                }

                OnCurIflowInfoChange?.Invoke(this, m_CurIflowInfo);
            }
        }

        /// <summary>
        /// OnCurIflowInfoChange passes the sender and the new ping. OnCurDataChange and
        /// OnVerticalDataChange pass only the sender, while OnPDDataChange receives the new PDData
        /// value rather than this object.
        /// </summary>
        public event Action<object, iFlowInfo> OnCurIflowInfoChange;
        public event Action<object> OnCurDataChange;
        public event Action<object> OnVerticalDataChange;
        public event Action<object> OnPDDataChange;
        /// <summary>
        /// 高档校正矩阵
        /// </summary>     
        public float[] MatrixCorrectHigh;

        /// <summary>
        /// 低档校正矩阵
        /// </summary>
        public float[] MatrixCorrectLow;

        /// <summary>
        /// 当前关联上当前段的GPS偏移
        /// </summary>
        public GPSPositionOffset CurGPSOffset;

        /// <summary>
        /// 后处理过程中使用的GPS偏移
        /// </summary>
        public GPSPositionOffset BackGPSOffset;

        /// <summary>
        /// 开启后处理后,运行时使用的高程偏差,默认0
        /// </summary>
        public float CurOffsetZ;

        /// <summary>
        /// 后处理使用的高程偏差,默认0
        /// </summary>
        public float BackOffsetZ;

        /// <summary>
        /// EA偏差
        /// </summary>
        public float CurEA;

        /// <summary>
        /// 后处理EA偏差
        /// </summary>
        public float BackEA;

        /// <summary>
        /// 当前段人工输入参数组
        /// </summary>
        public ParaSet CurParaSet;

        /// <summary>
        /// 回放使用的参数组
        /// </summary>
        public ParaSet BackPara;
        
        /// <summary>
        /// 断面文件路径
        /// </summary>
        public string FilePath;
        
        /// <summary>
        /// 断面文件名称
        /// </summary>
        public string FileName;

        /// <summary>
        /// 断面文件大小
        /// </summary>
        public int FileSize;

        /// <summary>
        /// 断面名称
        /// </summary>
        public string LineName;

        /// <summary>
        /// 是否需要显示
        /// </summary>
        public bool IsShow;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect;

        /// <summary>
        /// 第一组Ping数据的时间包含起止
        /// </summary>
        public DateTime StartRecordTime;

        /// <summary>
        /// 最后一组Ping数据的时间包含起止
        /// </summary>
        public DateTime EndRecordTime;

        /// <summary>
        /// 起点时的水位
        /// </summary>
        public float StartWaterLevel;

        /// <summary>
        /// 终点时的水位
        /// </summary>
        public float EndWaterLevel;

        /// <summary>
        /// 均值化计算的平均个数
        /// </summary>
        public int AverNum;

        /// <summary>
        /// 动态偏差过滤的最小Ping数
        /// </summary>
        public int DS_PingMinNum;

        /// <summary>
        /// 动态偏差过滤的最大Ping数
        /// </summary>
        public int DS_PingMaxNum;

        /// <summary>
        /// 是否分段测验
        /// </summary>
        public bool IsSubsection;

        /// <summary>
        /// 记录下的所有数据
        /// </summary>
        public List<iFlowInfo> iFlowRecordList;

        /// <summary>
        /// 记录下的原始数据
        /// </summary>
        public List<iFlowInfo> OriFlowRecordList;

        /// <summary>
        /// 断面流速垂线剖面数据
        /// </summary>
        public List<VerticalData> VerticalDataList;

        /// <summary>
        /// 断面总体垂线剖面数据
        /// </summary>
        public TotalVerticalData TotalResultData;

        /// <summary>
        /// 断面流速垂线剖面数据，当前显示垂线
        /// </summary>
        public int CurVerNum;

        /// <summary>
        /// 错误Ping数
        /// </summary>
        public int ErrorPinNum;

        /// <summary>
        /// 统计结果数据集
        /// </summary>
        public SummaryResult summaryResult;

        /// <summary>
        /// 测验结果报告
        /// </summary>
        public string ResultReport;

        /// <summary>
        /// 总的数据次数
        /// </summary>
        public int DataCount;

        /// <summary>
        /// 当前处理的ping序号
        /// </summary>
        public int CurIndex;

        /// <summary>
        ///  记录数据开始索引
        /// </summary>
        public int startIndex;

        /// <summary>
        ///  记录数据结束索引
        /// </summary>
        public int endIndex;

        /// <summary>
        /// Creates every list, parameter set and result holder so the other methods can use them
        /// without null checks; the correction matrices, Z, LastPingData and the current ping start
        /// as null.
        /// </summary>
        public FSurveyLine()
        {
            // Default window for dynamic deviation filtering: at least 1 and at most 2 pings.
            DS_PingMinNum = 1;
            DS_PingMaxNum = 2;
            CurParaSet = new ParaSet(true);
            iFlowRecordList = new List<iFlowInfo>();
            BackPara = new ParaSet(true);
            CurGPSOffset = new GPSPositionOffset(true);
            BackGPSOffset = new GPSPositionOffset(true);
            IsSelect = true;
            OriFlowRecordList = new List<iFlowInfo>();
            VerticalDataList = new List<VerticalData>();         
            pdData = new object();
            TotalResultData = new TotalVerticalData(true);
            // Vertical numbering starts at 1, not 0.
            CurVerNum = 1;
            summaryResult = new SummaryResult(true);
            AverNum = 1;
            
        }

        /// <summary>
        /// 克隆当前对象的所有属性
        /// </summary>
        /// <returns>新的断面</returns>
        public FSurveyLine Clone()
        {
            // Only the fields in this initializer and the assignments below are copied; the
            // correction matrices, Z, vertical data, summary result, counters, indices and event
            // subscribers keep the constructor defaults in the copy.
            FSurveyLine newSurveyLine = new FSurveyLine
            {
                FileName = this.FileName,
                IsShow = this.IsShow,
                StartEdgePcTime = this.StartEdgePcTime,
                EndEdgePcTime = this.EndEdgePcTime,
                StartEdgeBasePingNum = this.StartEdgeBasePingNum,
                EndEdgeBasePingNum = this.EndEdgeBasePingNum,
                FilePath = this.FilePath,
                FileSize = this.FileSize,
                LineName = this.LineName,
                StartRecordTime = this.StartRecordTime,
                IsSelect = this.IsSelect,
                StartWaterLevel = this.StartWaterLevel,
                EndWaterLevel = this.EndWaterLevel,
            };
            // The constructor has already created empty lists in the copy, so each cloned ping is
            // added to the copy's own list objects.
            foreach (iFlowInfo record in this.OriFlowRecordList)
            {
                newSurveyLine.OriFlowRecordList.Add(record.Clone() as iFlowInfo);
            }

            foreach (iFlowInfo record in this.iFlowRecordList)
            {
                newSurveyLine.iFlowRecordList.Add(record.Clone() as iFlowInfo);
            }
            // Assigns the backing field to avoid triggering the setter; the null-conditional keeps
            // the copy's current ping null when the source has none.
            newSurveyLine.m_CurIflowInfo = (iFlowInfo)this.m_CurIflowInfo?.Clone();
            // CurParaSet, CurGPSOffset, BackPara and BackGPSOffset are dereferenced without
            // checks, so they must not have been set to null on the source.
            newSurveyLine.CurParaSet = (ParaSet)this.CurParaSet.Clone();
            newSurveyLine.CurGPSOffset = (GPSPositionOffset)this.CurGPSOffset.Clone();
            newSurveyLine.CurOffsetZ = this.CurOffsetZ;
            newSurveyLine.CurEA = this.CurEA;
            newSurveyLine.BackEA = this.BackEA;
            newSurveyLine.BackOffsetZ = this.BackOffsetZ;
            newSurveyLine.BackPara = (ParaSet)this.BackPara.Clone();
            newSurveyLine.BackGPSOffset = (GPSPositionOffset)this.BackGPSOffset.Clone();
            newSurveyLine.EndRecordTime = this.EndRecordTime;
            newSurveyLine.AverNum = this.AverNum;

            return newSurveyLine;
        }

        /// <summary>
        /// 动态数据集初始化
        /// </summary>
        public void RecordListDataClear()
        {
            // Only the two ping lists are emptied; CurIndex, startIndex, endIndex and the summary
            // keep their values.
            iFlowRecordList.Clear();
            OriFlowRecordList.Clear();
        }

        /// <summary>
        /// 动态数据集移除
        /// </summary>
        public void RecordListDataRemove(int pingNum)
        {
            // Drops the oldest pingNum entries from each list; both lists must hold at least
            // pingNum items or RemoveRange throws, and the index fields are not shifted to follow
            // the removal.
            iFlowRecordList.RemoveRange(0, pingNum);
            OriFlowRecordList.RemoveRange(0, pingNum);
        }

        /// <summary>
        /// 更新索引范围以优化列表数据
        /// </summary>
        private void UpdateIndexRange()
        {
            //数据未超过cache最大值时不需要切换
            if (iFlowRecordList.Count <= iFlowWareSetting.CacheMaxPingSum) return;

            // Reached only when the list is longer than CacheMaxPingSum. A window ending past the
            // list, for example after entries were removed, is reset to 0..0 so the checks below
            // recompute it.
            if (endIndex > iFlowRecordList.Count)
            {
                startIndex = 0;
                endIndex = 0;
            }

            //当前索引在cache范围内
            if (CurIndex <= endIndex && CurIndex >= startIndex) return;

            // The survey status decides whether the window follows the newest ping (recording
            // states) or the ping being viewed (playback states).
            SurveyStatusType status = IFlowSys.IFowTask.SurveyStatus;

            // Method 0 uses page-aligned windows of CacheMaxPingSum pings.
            if (iFlowWareSetting.ClearCacheMethd == 0)
            {
                if (status == SurveyStatusType.Recording || status == SurveyStatusType.Ready || status == SurveyStatusType.NoProjectSend)
                {
                    //截取最后段保证最后cache显示和滚动
                    int leftPingNum = iFlowRecordList.Count % iFlowWareSetting.CacheMaxPingSum;
                    // With CacheMaxPingSum 100 and 250 pings, leftPingNum is 50, so the window is
                    // 200..249; with 300 pings leftPingNum is 0 and the window is 200..299.
                    endIndex = iFlowRecordList.Count - 1;
                    startIndex = iFlowRecordList.Count - (leftPingNum == 0 ? iFlowWareSetting.CacheMaxPingSum : leftPingNum);
                    return;
                }

                // Playback pages by CurIndex. With CacheMaxPingSum 100, CurIndex 250 and 260
                // pings: page 2 gives endIndex 299, clamped to 259, and startIndex 200.
                if (status == SurveyStatusType.PlaybackAuto || status == default(SurveyStatusType) || status == SurveyStatusType.Playback)
                {
                    //按cache大小分页
                    int pageIndex = CurIndex / iFlowWareSetting.CacheMaxPingSum;
                    endIndex = (pageIndex + 1) * iFlowWareSetting.CacheMaxPingSum - 1;
                    if (endIndex > iFlowRecordList.Count - 1)
                    {
                        endIndex = iFlowRecordList.Count - 1;
                    }
                    startIndex = pageIndex * iFlowWareSetting.CacheMaxPingSum;
                }
                return;
            }

            // Method 1 keeps a sliding window; any other method value leaves the window unchanged.
            if (iFlowWareSetting.ClearCacheMethd != 1) return;

            if (status == SurveyStatusType.Recording || status == SurveyStatusType.Ready || status == SurveyStatusType.NoProjectSend)
            {
                // While recording, each call pins endIndex to the last ping and advances
                // startIndex by one, so with one new ping per call the window slides forward one
                // ping at a time.
                endIndex = iFlowRecordList.Count - 1;
                startIndex++;
                return;
            }

            // States other than the playback ones and the default value leave the window as it is.
            if (status != SurveyStatusType.PlaybackAuto && status != SurveyStatusType.Playback && status != default(SurveyStatusType)) return;

            // Stepping one past the end shifts the whole window, for example 100..199 with
            // CurIndex 200 becomes 101..200.
            if (CurIndex - endIndex == 1)    //向后移动一个
            {
                startIndex++;
                endIndex++;
                return;
            }

            // Stepping one before the start shifts the window back by one, for example 101..200
            // with CurIndex 100 becomes 100..199.
            if (startIndex - CurIndex == 1)    //向前移动一个
            {
                startIndex--;
                endIndex--;
                return;
            }

            // Jumping to the last ping shows the final CacheMaxPingSum pings; the earlier early
            // return ensures Count exceeds CacheMaxPingSum, so startIndex is at least 1.
            if (CurIndex == iFlowRecordList.Count - 1)  //显示最后几个
            {
                endIndex = CurIndex;
                startIndex = iFlowRecordList.Count - iFlowWareSetting.CacheMaxPingSum;
                return;
            }

            // Jumping to the first ping shows the first page, 0..CacheMaxPingSum-1.
            if (CurIndex == 0)
            {
                startIndex = 0;
                endIndex = iFlowWareSetting.CacheMaxPingSum - 1;
                return;
            }

            // Any other jump falls back to page alignment, computed the same way as in method 0,
            // with endIndex clamped to the last ping.
            int newIndex = CurIndex / iFlowWareSetting.CacheMaxPingSum;
            endIndex = (newIndex + 1) * iFlowWareSetting.CacheMaxPingSum - 1;
            if (endIndex > iFlowRecordList.Count - 1)
            {
                endIndex = iFlowRecordList.Count - 1;
            }
            startIndex = newIndex * iFlowWareSetting.CacheMaxPingSum;
        }

        /// <summary>
        /// 重新读取断面数据
        /// </summary>
        /// <param name="ProjFormat">格式</param>
        public void ReloadRecordListData(string ProjFormat)
        {
            // Parses the file at FilePath again in the given format into a temporary section; a
            // null result leaves the current data untouched.
            FSurveyLine survey = new FSurveyFile().DataAutoReload(FilePath, ProjFormat);//按照原始数据结构读取
            if (survey == null) return;

            // Lists are refilled in place with Clear and AddRange, so anyone holding these list
            // objects sees the reloaded pings.
            if (iFlowRecordList != null)
            {
                iFlowRecordList.Clear();
                iFlowRecordList.AddRange(survey.iFlowRecordList);
            }

            if (OriFlowRecordList != null)
            {
                OriFlowRecordList.Clear();
                OriFlowRecordList.AddRange(survey.OriFlowRecordList);
            }

            // Only CurIndex is taken over. CurIflowInfo, the summary and the cache window are not
            // refreshed, and no events are raised.
            CurIndex = survey.CurIndex;
        }
        /// <summary>
        /// 重新读取断面数据
        /// </summary>
        public void ReloadRecordListData()//从原始文件读取不缓存时使用
        {
            string ProjFormat;

            // The extension is upper-cased before matching. FilePath must be set, because a null
            // path gives a null extension and ToUpper then throws.
            switch (Path.GetExtension(FilePath).ToUpper())
            {
                case string type when type.Equals(iFlowSurveyFile.S_AUTO):

                    ProjFormat = iFlowSurveyFile.S_AUTO;
                    break;
                case string type when type.Equals(iFlowSurveyFile.S_NEW_VESSEL_SAMPLE):
                    ProjFormat = iFlowSurveyFile.S_NEW_VESSEL_SAMPLE;
                    break;
                // Any unrecognised extension is read as S_NEW_VESSEL_SAMPLE.
                default:
                    ProjFormat = iFlowSurveyFile.S_NEW_VESSEL_SAMPLE;
                    break;
            }
            ReloadRecordListData(ProjFormat);

            return;
        }

        /// <summary>
        /// 算断面里面最大流速
        /// </summary>
        /// <param name="infoList">数据集</param>
        /// <returns>最大值(返回0时无数据)</returns>
        private float CaculateMaxVelocity(List<ResultData> infoList)
        {
            // Returns 0 for null or empty input, and also when no layer yields a smoothed value.
            float velocityWaterMax = 0.0F;
            int maxCellNum = 0;

            if (infoList == null || infoList.Count == 0) return velocityWaterMax;

            List<float> allSectionVs = new List<float>();
            List<float> velocityWaterList = new List<float>();

            try
            {
                // Walks cell layers 1..max CellNumH. For layer i it takes Vcell[4*(i-1)] from
                // every result with at least i cells and at least four Vcell entries per cell. For
                // example, CellNumH 3 needs Vcell.Length ≥ 12, and layer 2 reads Vcell[4].
                maxCellNum = infoList.Select(t => t.CellNumH).Max();
                for (int i = 1; i <= maxCellNum; ++i)
                {
                    velocityWaterList = infoList.Where(t =>
                        t.CellNumH >= i && (t.CellNumH * 4) <= t.Vcell.Length).Select(t =>
                            t.Vcell[4 * (i - 1)]).ToList();

                    if (velocityWaterList.Count <= 0) continue;
                    // Each layer's values are smoothed with a 30-point moving average and the
                    // layer is skipped when the smoother returns null; the peak is taken over all
                    // smoothed values, which damps single-ping spikes.
                    if (FMath.GetMovingAverage(velocityWaterList, 30) == null) continue;
                    allSectionVs.AddRange(FMath.GetMovingAverage(velocityWaterList, 30));
                }

                if (allSectionVs.Count <= 0) return 0.0F;

                velocityWaterMax = allSectionVs.Max<float>();
            }
            catch (Exception)
            {
                // Any exception, for example from a null entry in infoList, turns the result into
                // 0.
                velocityWaterMax = 0.0F;
            }

            return velocityWaterMax;
        }

        /// <summary>
        /// 求平均
        /// </summary>
        public float GetAverage(List<float> arr, bool check)
        {
            // An empty list returns 0. A null list throws.
            if (arr.Count > 0)
            {
                float sum = 0.0f;
                int goodsize = 0;
                for (int i = 0; i < arr.Count; ++i)
                {
                    if (check)
                    {
                        // With check set, values that FMath.IsValid rejects are skipped; if every
                        // value is rejected, goodsize stays 0 and the float division returns NaN.
                        if (FMath.IsValid(arr[i]))//true为有效的
                        {
                            sum += arr[i];
                            goodsize++;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        sum += arr[i];
                        goodsize++;
                    }
                }

                return sum / goodsize;
            }
            else
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// 秒转为年月日时分秒
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            // Treats the input as seconds from the Unix epoch. The base DateTime has Unspecified
            // kind, which ToLocalTime treats as UTC before shifting it to local time.
            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return date.AddSeconds(second).ToLocalTime();
        }

        /// <summary>
        /// 添加iflow数据
        /// </summary>
        /// <param name="PingData">flow数据</param>
        public void Add(iFlowInfo PingData)
        {
            try
            {
                if (!IFlowInfoIsValue(PingData)) PingData = new iFlowInfo();       //如果无效IFlowInfo包，自动补全

                // The lock on iFlowRecordList serialises concurrent Add calls so both lists,
                // CurIndex and the matrices are updated together.
                lock (iFlowRecordList)//添加锁，确保线程添加时单线程
                {
                    // The same instance goes into both lists, so until an entry is replaced the
                    // original and working lists share ping objects.
                    OriFlowRecordList.Add(PingData);
                    iFlowRecordList.Add(PingData);
                    // CurIndex must point at the new last ping before CurIflowInfo is assigned,
                    // because the setter's cache-window update and the listeners read it.
                    CurIndex = iFlowRecordList.Count - 1;
                    CurIflowInfo = PingData;//更新索引后设置CurIflowInfo 会将显示到界面以保证正常显示

                    // Only the first ping of each RP9High or RP9Low work mode supplies the matrix,
                    // which is cloned so later changes to the ping's array do not reach it.
                    if (MatrixCorrectHigh == null && PingData.OriADPData.FixedLeader.WorkMode == iFlowWorkMode.RP9High)
                    {
                        MatrixCorrectHigh = (float[])PingData.OriADPData.CorrMatrix.Value.Clone();
                    }

                    if (MatrixCorrectLow == null && PingData.OriADPData.FixedLeader.WorkMode == iFlowWorkMode.RP9Low)
                    {
                        MatrixCorrectLow = (float[])PingData.OriADPData.CorrMatrix.Value.Clone();
                    }

                    // In single-range RP9 mode with WaterMode 3, frequency 0 fills the high matrix
                    // and frequency 1 fills the low one, again only if it is still empty.
                    if (PingData.OriADPData.FixedLeader.WorkMode == iFlowWorkMode.RP9 && PingData.OriADPData.FixedLeader.WaterMode == 3)
                    {
                        //单档模式按频率保存校正矩阵
                        if (PingData.OriADPData.FixedLeader.Frequency == 0 && MatrixCorrectHigh == null)
                        {
                            MatrixCorrectHigh = (float[])PingData.OriADPData.CorrMatrix.Value.Clone();
                        }
                        if (PingData.OriADPData.FixedLeader.Frequency == 1 && MatrixCorrectLow == null)
                        {
                            MatrixCorrectLow = (float[])PingData.OriADPData.CorrMatrix.Value.Clone();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as from a ping without OriADPData, is reported with the
                // method name through SendCurRunnningErrInfo rather than rethrown; without a
                // subscriber it is silently dropped.
                var nameSpace = MethodBase.GetCurrentMethod()?.DeclaringType?.Namespace;
                var className = MethodBase.GetCurrentMethod()?.DeclaringType?.FullName;
                var funcName = MethodBase.GetCurrentMethod()?.Name;
                var fullFuncName = nameSpace + "." + className + "." + funcName;

                //传递到主界面处理
                IFlowSys.SendCurRunnningErrInfo?.Invoke(fullFuncName, ex);
            }
        }

        /// <summary>
        /// 对数据进行处理
        /// </summary>
        /// <param name="pingData">数据</param>
        /// <param name="isUpdateOne">是否单个数据事件立即更新</param>
        public void UpdateSummaryResult(iFlowInfo pingData, bool isUpdateOne = false)
        {
            try
            {
                // BackPara.Reference selects which CurResultData entry is summarised; the
                // statistics are skipped when that entry is missing for the given ping.
                if (pingData != null && pingData.CurResultData[BackPara.Reference] != null)
                {
                    summaryResult.result = (ResultData)pingData.CurResultData[BackPara.Reference].Clone();

                    if (iFlowRecordList.Count > 0)
                    {
                        // DataCount and infoList include only pings flagged IsRecord.
                        DataCount = iFlowRecordList.Where(it => it.IsRecord).Count();

                        List<ResultData> infoList = iFlowRecordList.
                                   Where(item => item.IsRecord).Select(item => item.CurResultData[BackPara.Reference]).ToList();

                        if (FMath.IsValid(pingData.CurResultData[BackPara.Reference].CurVel))
                        {
                            // VelWaterMax1 keeps a running maximum across calls and is never reset
                            // here.
                            if (summaryResult.VelWaterMax1 < pingData.CurResultData[BackPara.Reference].CurVel)
                            {
                                summaryResult.VelWaterMax1 = pingData.CurResultData[BackPara.Reference].CurVel;
                            }
                        }

                        summaryResult.VelWaterMax = CaculateMaxVelocity(infoList);

                        // When depth smoothing is on, a 15-point median filter runs over the mean
                        // depths before the maximum is taken, so an isolated spike cannot set
                        // WaterDepthMax.
                        if (IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth == 1)
                        {
                            List<double> hmeanSmoothedList = DataSmoother.SmoothWithMedianFilter(infoList.Select(o => Convert.ToDouble(o.Hmean)).ToArray<double>(), 15);
                            summaryResult.WaterDepthMax = (float)hmeanSmoothedList.Max();
                        }
                        else
                        {
                            // Max throws on an empty sequence. If no ping is flagged IsRecord, the
                            // exception is swallowed by the outer catch, and the fields below and
                            // the record times keep their old values.
                            summaryResult.WaterDepthMax = infoList.Select(it => it.Hmean).Max();
                        }

                        summaryResult.BoatVelMax = infoList.Select(it => it.Vboat).Max();

                        // The mean depth skips values that FMath.IsValid rejects.
                        summaryResult.WaterDepthMean = GetAverage(infoList.Select(it => it.Hmean).ToList(), true);

                        // Depth is also computed as area over width, for example SArea 120 and
                        // Wide 40 give 3; the result is 0 when there is no single-section data or
                        // the width is not positive.
                        summaryResult.WaterDepthMean1 = pingData.CurSingleData == null ? 0f : (pingData.CurSingleData.Wide > 0f ? pingData.CurSingleData.SArea / pingData.CurSingleData.Wide : 0f);

                        summaryResult.Salinity = pingData.OriADPData.VariableLeader.Salinity;

                        // Arrays are allocated lazily so earlier summary values are overwritten in
                        // place.
                        if (summaryResult.MeanBoatVel == null)
                        {
                            summaryResult.MeanBoatVel = new float[2];
                        }

                        if (summaryResult.GC_BC == null)
                        {
                            summaryResult.GC_BC = new float[2];
                        }

                        // Result entries 0 and 1 fill the two slots of MeanBoatVel and GC_BC.
                        // DirectionBTM comes only from entry 0.
                        if (pingData.CurResultData[0] != null)
                        {
                            summaryResult.MeanBoatVel[0] = pingData.CurResultData[0].VboatMean;
                            summaryResult.DirectionBTM = pingData.CurResultData[0].Drtrack;
                            summaryResult.GC_BC[0] = pingData.CurResultData[0].Disline;
                        }

                        if (pingData.CurResultData[1] != null)
                        {
                            summaryResult.MeanBoatVel[1] = pingData.CurResultData[1].VboatMean;
                            summaryResult.GC_BC[1] = pingData.CurResultData[1].Disline;
                        }

                        if (summaryResult.OrigPingNum == null)
                        {
                            summaryResult.OrigPingNum = new int[2];
                        }

                        // Ping numbers come from the first and last entries of the whole list,
                        // including pings not flagged IsRecord.
                        summaryResult.OrigPingNum[0] = (int)(iFlowRecordList[0].OriADPData.VariableLeader.PingNum);
                        summaryResult.OrigPingNum[1] = (int)(iFlowRecordList[iFlowRecordList.Count - 1].OriADPData.VariableLeader.PingNum);
                    }
                }

                // Runs even when pingData is null: StartRecordTime comes from the first ping's
                // StartTime and EndRecordTime from the last ping's CurTime.
                if (iFlowRecordList.Count > 0)
                {
                    if (iFlowRecordList[0].CurResultData[BackPara.Reference] != null)
                    {
                        StartRecordTime = SecondsToDateTime(iFlowRecordList[0].CurResultData[BackPara.Reference].StartTime);
                    }

                    if (iFlowRecordList[iFlowRecordList.Count - 1].CurResultData[BackPara.Reference] != null)
                    {
                        EndRecordTime = SecondsToDateTime(iFlowRecordList[iFlowRecordList.Count - 1].CurResultData[BackPara.Reference].CurTime);
                    }
                }
            }
            catch (Exception)
            {
                //不处理异常，避免影响主流程
            }

        }

        /// <summary>
        /// 添加多个Flow数据
        /// </summary>
        public void Add(iFlowInfo[] PingDataList)
        {
            // Each ping is cloned before it is added, so the caller's objects are not shared. A
            // null array throws.
            foreach (iFlowInfo pingData in PingDataList)
            {
                // Each inner Add already assigns CurIflowInfo and may fire events for that ping.
                Add((iFlowInfo)pingData.Clone());
            }
            // One more OnCurDataChange fires after the whole batch.
            OnCurDataChange?.Invoke(this);
        }

        private bool IFlowInfoIsValue(iFlowInfo PingData)
        {
            return true;
        }
        /// <summary>
        /// Lets callers raise OnVerticalDataChange after they change the vertical data.
        /// </summary>
        public void RefreshVeltical()
        {
            OnVerticalDataChange?.Invoke(this);
           
        }

        /// <summary>
        /// The setter has no equality check, so assigning the same value fires OnPDDataChange
        /// again.
        /// </summary>
        public object PDData
        {
            get
            {
                return pdData;
            }

            set
            {
                pdData = value;
                OnPDDataChange?.Invoke(pdData);
            }

        }

        /// <summary>
        /// The constructor sets this to a plain object, so the getter returns a non-null value
        /// until a caller assigns null.
        /// </summary>
        private object pdData;
    }
}
