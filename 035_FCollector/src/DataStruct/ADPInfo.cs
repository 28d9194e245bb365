/*
 * Holds one decoded ADCP ensemble or output record, together with the routines that fill it.
 * Analysis takes a binary ensemble and lets the header split it into sections by offset. Each
 * section is offered to a fixed chain of section parsers until one accepts it. A fixed leader
 * found along the way sets the DSP version and coordinate transform that later parsers read, and
 * it also pushes the serial number and a matrix flag into IFlowSys. AnalysisPD and AnalysisPDStr
 * instead fill a PD output object or a text field from a message of a known type number. Every
 * successful parse keeps the input bytes in OriData; Clone and ClonePD make copies that share the
 * parsed objects, Reset swaps in empty ones, and OnGetNewData hands the instance to GetNewData
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FCollector.DataStruct
{
    /// <summary>
    /// ADCP原始数据生成的数据结构
    /// </summary>
    public partial class ADPInfo : ICloneable, QUADATIA.CommunicationLibrary.IDataType
    {
        #region 属性和方法
        /// <summary>
        /// 数据签名和套数
        /// </summary>
        private ADPDS_Fix_Header header;
        /// <summary>
        /// Replaced by a new object built from the input on each Analysis call. Its section offsets
        /// drive the splitting loop, and its Data is set to null once parsing ends.
        /// </summary>
        public ADPDS_Fix_Header Header { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => header; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => header = value; 
        }
        /// <summary>
        /// ADCP仪器状态参数
        /// </summary>
        private ADPDS_Fix_FixLeader fixedLeader;
        /// <summary>
        /// The parsed fixed leader supplies DSPVersion, curCoord and the serial number during
        /// Analysis. The object is reused across calls rather than recreated.
        /// </summary>
        public ADPDS_Fix_FixLeader FixedLeader { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => fixedLeader; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => fixedLeader = value; 
        }
        /// <summary>
        /// ADCP实时状态
        /// </summary>
        private ADPDS_Fix_VariableLeader variableLeader;
        public ADPDS_Fix_VariableLeader VariableLeader { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => variableLeader; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => variableLeader = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，相对速度剖面(DSP版本4及以下数据)
        /// </summary>
        private ADPDS_Profile_RelativeVelocity relativeVelocity;
        /// <summary>
        /// Both relative velocity parsers are offered each section that no earlier parser accepted,
        /// this one first. Each receives the current DSP version and coordinate transform just
        /// before its attempt.
        /// </summary>
        public ADPDS_Profile_RelativeVelocity RelativeVelocity { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => relativeVelocity; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => relativeVelocity = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，相对速度剖面(DSP版本5数据)
        /// </summary>
        private ADPDS_Profile_RelativeVelocity_ADD relativeVelocityADD;
        public ADPDS_Profile_RelativeVelocity_ADD RelativeVelocityADD { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => relativeVelocityADD; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => relativeVelocityADD = value; 
        }
        /// <summary>
        /// ADCP实际采样数据,相关剖面
        /// </summary>
        private ADPDS_Profile_Relevance relevance;
        public ADPDS_Profile_Relevance Relevance { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => relevance; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => relevance = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，回波强度剖面
        /// </summary>
        private ADPDS_Profile_EchoIntensity echoIntensity;
        public ADPDS_Profile_EchoIntensity EchoIntensity { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => echoIntensity; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => echoIntensity = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，百分比好剖面
        /// </summary>
        private ADPDS_Profile_Availability availability;
        public ADPDS_Profile_Availability Availability { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => availability; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => availability = value; 
        }
        /// <summary>
        /// ADCP取样数据
        /// </summary>
        private ADPDS_Profile_Downsampling downSampling;
        /// <summary>
        /// Tried after Availability and before the bottom track parsers. It receives no version or
        /// coordinate values from Analysis.
        /// </summary>
        public ADPDS_Profile_Downsampling DownSampling { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => downSampling; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => downSampling = value; 
        }
        /// <summary>
        /// ADCP实际采样数据底跟踪
        /// </summary>
        private ADPDS_Bottom_Track bottom;
        /// <summary>
        /// Receives DSPVersion and curCoord before each parse attempt in Analysis.
        /// </summary>
        public ADPDS_Bottom_Track Bottom { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => bottom; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => bottom = value; 
        }
        /// <summary>
        /// ADCP底跟踪取样数据
        /// </summary>
        private ADPDS_BottomTrackSampling bottomSampling;
        public ADPDS_BottomTrackSampling BottomSampling { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => bottomSampling; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => bottomSampling = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，底跟踪回波强度
        /// </summary>
        private ADPDS_Bottom_EchoIntensity bottomEchoIntensity;
        /// <summary>
        /// Receives DSPVersion only, not the coordinate transform, before its attempt in Analysis.
        /// </summary>
        public ADPDS_Bottom_EchoIntensity BottomEchoIntensity { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => bottomEchoIntensity; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => bottomEchoIntensity = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，DVL
        /// </summary>
        private ADPDS_VerticalBeam verticalBeam;
        public ADPDS_VerticalBeam VerticalBeam { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => verticalBeam; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => verticalBeam = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，Vertical Beam Data Leader结构
        /// </summary>
        private ADPDS_VerticalBeam_Leader verLeader;
        public ADPDS_VerticalBeam_Leader VerLeader { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => verLeader; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => verLeader = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，Vertical Beam Data Sampling
        /// </summary>
        private ADPDS_VerticalBeam_Sampling verSampling;
        public ADPDS_VerticalBeam_Sampling VerSampling { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => verSampling; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => verSampling = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，GPRMC语句
        /// </summary>
        private ADPDS_GNSS[] gnss;
        /// <summary>
        /// Built by Analysis from every section that an ADPDS_GNSS accepts, in section order, so
        /// one ensemble can carry several entries. Reset sets it to an empty array; before Analysis
        /// or Reset it is null.
        /// </summary>
        public ADPDS_GNSS[] GNSS { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => gnss; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => gnss = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，电子测深仪深度
        /// </summary>
        private double[] sounderDepth;
        /// <summary>
        /// Not assigned by any parse method here. Reset sets it to an empty array, and Clone passes
        /// the same array reference on.
        /// </summary>
        public double[] SounderDepth { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => sounderDepth; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => sounderDepth = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，SurfaceLeader
        /// </summary>
        private ADPDS_SurfaceLeader surfaceLeader;
        public ADPDS_SurfaceLeader SurfaceLeader { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceLeader; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceLeader = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，表层流速剖面
        /// </summary>
        private ADPS_Surface_Velocity surfaceVelocity;
        /// <summary>
        /// Like the profile velocity parsers, it is given DSPVersion and curCoord right before its
        /// attempt in Analysis.
        /// </summary>
        public ADPS_Surface_Velocity SurfaceVelocity { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceVelocity; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceVelocity = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，表层剖面相关
        /// </summary>
        private ADPS_Surface_Relevance surfaceRelevance;
        public ADPS_Surface_Relevance SurfaceRelevance { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceRelevance; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceRelevance = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，表层回波强度剖面
        /// </summary>
        private ADPS_Surface_EchoIntensity surfaceEchoIntensity;
        public ADPS_Surface_EchoIntensity SurfaceEchoIntensity { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceEchoIntensity; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceEchoIntensity = value; 
        }
        /// <summary>
        /// ADCP实际采样数据，表层百分比好剖面
        /// </summary>
        private ADPS_Surface_Availability surfaceAvailability;
        public ADPS_Surface_Availability SurfaceAvailability { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceAvailability; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceAvailability = value; 
        }
        /// <summary>
        /// ADCP取样数据，表层取样数据
        /// </summary>
        private ADPS_Surface_Sampling surfaceSampling;
        public ADPS_Surface_Sampling SurfaceSampling { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => surfaceSampling; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => surfaceSampling = value; 
        }
        /// <summary>
        /// 相关矩阵
        /// </summary>
        private ADPDS_CorrMatrix corrMatrix;
        /// <summary>
        /// Tried after the GNSS check, with DSPVersion set. It is the last parser whose result
        /// decides anything in Analysis.
        /// </summary>
        public ADPDS_CorrMatrix CorrMatrix { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => corrMatrix; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => corrMatrix = value; 
        }
        /// <summary>
        /// 浮标水文流量
        /// </summary>
        private ADPDS_RateOfFlow rateOfFlow;
        /// <summary>
        /// Last fallback in Analysis. It sees every section that no earlier parser accepted, and
        /// its result is not checked.
        /// </summary>
        public ADPDS_RateOfFlow RateOfFlow { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => rateOfFlow; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => rateOfFlow = value; 
        }
        /// <summary>
        /// ADCP传递参数数据
        /// </summary>
        private PD3_OutData pd3Data;
        /// <summary>
        /// The PD fields below are replaced with new objects by AnalysisPD, one per type number.
        /// They are copied by ClonePD, not by Clone.
        /// </summary>
        public PD3_OutData PD3Data { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pd3Data; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pd3Data = value; 
        }
        /// <summary>
        /// ADCP数据参数数据
        /// </summary>
        private PD4_OutData pd4Data;
        public PD4_OutData PD4Data { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pd4Data; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pd4Data = value; 
        }
        /// <summary>
        /// ADCP流向流量数据
        /// </summary>
        private PD5_OutData pd5Data;
        public PD5_OutData PD5Data { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pd5Data; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pd5Data = value; 
        }
        /// <summary>
        /// ADCP心跳数据
        /// </summary>
        private PD10_OutData pd10Data;
        public PD10_OutData PD10Data { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pd10Data; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pd10Data = value; 
        }
        /// <summary>
        /// ADCP表层数据
        /// </summary>
        private PD22_OutData pd22Data;
        public PD22_OutData PD22Data { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pd22Data; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pd22Data = value; 
        }
        /// <summary>
        /// ADCP扩展文本数据数据
        /// </summary>
        private string pdStrData;
        /// <summary>
        /// Set by AnalysisPDStr for text types 6, 8, 9, 21 and 23. For type 6 the text starts at
        /// the $PDRDI marker.
        /// </summary>
        public string PDStrData { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pdStrData; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pdStrData = value; 
        }
        /// <summary>
        /// 测线点计数 
        /// </summary>
        private int pinNum;
        /// <summary>
        /// Not set by any parse method here. Clone copies it and Reset sets it to 0.
        /// </summary>
        public int PinNum { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pinNum; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pinNum = value; 
        }
        /// <summary>
        /// 该条原始数据
        /// </summary>
        private byte[] oriData;
        /// <summary>
        /// Holds the very array passed to the last successful parse, not a copy. Changing that
        /// array afterwards changes what OriData shows.
        /// </summary>
        public byte[] OriData { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => oriData; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => oriData = value; 
        }

        /// <summary>
        /// Starts as Ver4 in the constructor and is overwritten whenever a fixed leader section
        /// parses. Reset does not assign it, so when an ensemble has no fixed leader, the version
        /// seen by the profile parsers is the one left from an earlier call.
        /// </summary>
        private Versiontype DSPVersion;
        /// <summary>
        /// Coordinate transform copied from the fixed leader and handed to the velocity, bottom
        /// track and surface velocity parsers. Like DSPVersion, it persists between calls.
        /// </summary>
        private CoordinateTrans curCoord;

        #region GetNewData
        /// <summary>
        /// Handlers receive the instance that raised the event.
        /// </summary>
        public delegate void GetNewDataHandle(ADPInfo Info);
        private GetNewDataHandle getNewData;
        public event GetNewDataHandle GetNewData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Subscribes without a lock. The handler is combined against a snapshot, which is
                // published only if the field still holds that snapshot. If another thread changed
                // the field in between, CompareExchange returns the newer value and the loop
                // retries with it, so no concurrent subscription is lost.
                GetNewDataHandle current = getNewData;
                GetNewDataHandle original;
                do
                {
                    original = current;
                    GetNewDataHandle combined = (GetNewDataHandle)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref getNewData, combined, original);
                }
                while (current != original);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry pattern as add, using Delegate.Remove. Removing a handler that was
                // never added leaves the invocation list unchanged.
                GetNewDataHandle current = getNewData;
                GetNewDataHandle original;
                do
                {
                    original = current;
                    GetNewDataHandle removed = (GetNewDataHandle)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref getNewData, removed, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// 产生新数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnGetNewData()
        {
            // With no subscribers nothing happens. Handlers run synchronously on the calling
            // thread, and an exception from one propagates to the caller and skips the handlers
            // after it.
            if (getNewData != null)
            {
                getNewData(this);
            }
        }
        #endregion 
        #endregion

        #region 事件和方法

        /// <summary>
        /// 根据10数据类报文的签名解析该次观测的采样数据
        /// </summary>
        /// <param name="data">解签名后对应的数据，而不是10数据结构的全部数据</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Analysis(byte[] data)
        {
            // Locals are declared up front with default values; each is assigned before it is read
            // in the loop.
            List<ADPDS_GNSS> tmpGNSS = default;
            bool parsed = default;
            int i = default;
            int tmpLength = default;
            byte[] curdata = default;
            ADPDS_GNSS tmpgnss = default;
            long tmpLong = default;

            try
            {
                
                // A new header is built from the whole input. If it rejects the data, the method
                // returns false with Header already replaced and every other field unchanged.
                Header = new ADPDS_Fix_Header(data);
                if (!Header.Analysis())
                {
                    return false;
                }

                // Collects GNSS sections for this call only; the list becomes the GNSS array after
                // the loop. Other section objects are reused rather than recreated, so this method
                // never clears a section type that is missing from the current ensemble.
                tmpGNSS = new List<ADPDS_GNSS>();
                for (i = 0; i < Header.Sections.Length; i++)
                {
                    // A section's length is the gap to the next offset, and the last section runs
                    // to the end of Header.Data minus the final 4 bytes. Example: Data length 100
                    // with offsets 6, 30 and 60 gives lengths 24, 30 and 36, the last covering
                    // bytes 60 to 95.
                    tmpLength = 0;
                    if (i != Header.Sections.Length - 1)
                    {
                        tmpLength = Header.Sections[i + 1] - Header.Sections[i];
                    }
                    else
                    {
                        tmpLength = Header.Data.Length - Header.Sections[i] - 4;
                    }
                    // Equal neighbouring offsets give a zero length, and that section is skipped.
                    // A negative length makes the array allocation below throw, and the catch
                    // turns that into a false result.
                    if (tmpLength == 0)
                    {
                        continue;
                    }

                    curdata = new byte[tmpLength];
                    // A section reaching past the end of the data ends the parse with false before
                    // any copy, leaving GNSS and OriData as they were.
                    if (Header.Data.Length < Header.Sections[i] + tmpLength)
                    {
                        return false;
                    }
                    Array.Copy(Header.Data, Header.Sections[i], curdata, 0, tmpLength);

                    // From here each section goes to the first parser whose Analysis accepts it,
                    // and continue moves on to the next section. The order of these checks
                    // therefore decides which parser wins if more than one could accept the same
                    // bytes.
                    if (FixedLeader.Analysis(curdata))
                    {
                        // The version and coordinate transform set here apply to the sections that
                        // follow in this loop. Sections placed before the fixed leader see the
                        // values left by the constructor or a previous call.
                        curCoord = FixedLeader.CoorTrans;
                        DSPVersion = FixedLeader.VersionType;
                        tmpLong = FixedLeader.SerialNumber;
                        // The serial number is published as a decimal string; for example, 12345
                        // becomes "12345".
                        IFlowSys.SerialNum = tmpLong.ToString();
                        // MtxChange is false for Ver5 and for the enum's zero value, and true for
                        // any other version.
                        if (DSPVersion == default(Versiontype) || DSPVersion == Versiontype.Ver5)
                        {
                            IFlowSys.IFowTask.MtxChange = false;
                        }
                        else
                        {
                            IFlowSys.IFowTask.MtxChange = true;
                        }
                        continue;
                    }
                    if (VariableLeader.Analysis(curdata))
                    {
                        continue;
                    }

                    // Version-dependent parsers get DSPVersion, and curCoord where they take it,
                    // immediately before their attempt, so a fixed leader parsed earlier in this
                    // loop is already reflected.
                    RelativeVelocity.versiontype = DSPVersion;
                    RelativeVelocity.curCoord = curCoord;
                    if (RelativeVelocity.Analysis(curdata))
                    {
                        continue;
                    }

                    RelativeVelocityADD.versiontype = DSPVersion;
                    RelativeVelocityADD.curCoord = curCoord;
                    if (RelativeVelocityADD.Analysis(curdata))
                    {
                        continue;
                    }

                    Relevance.versiontype = DSPVersion;
                    if (Relevance.Analysis(curdata))
                    {
                        continue;
                    }

                    EchoIntensity.versiontype = DSPVersion;
                    if (EchoIntensity.Analysis(curdata))
                    {
                        continue;
                    }
                    if (Availability.Analysis(curdata))
                    {
                        continue;
                    }
                    if (DownSampling.Analysis(curdata))
                    {
                        continue;
                    }

                    Bottom.versiontype = DSPVersion;
                    Bottom.curCoord = curCoord;
                    if (Bottom.Analysis(curdata))
                    {
                        continue;
                    }
                    if (BottomSampling.Analysis(curdata))
                    {
                        continue;
                    }

                    BottomEchoIntensity.versiontype = DSPVersion;
                    if (BottomEchoIntensity.Analysis(curdata))
                    {
                        continue;
                    }
                    if (VerticalBeam.Analysis(curdata))
                    {
                        continue;
                    }
                    if (VerLeader.Analysis(curdata))
                    {
                        continue;
                    }
                    if (VerSampling.Analysis(curdata))
                    {
                        continue;
                    }
                    if (SurfaceLeader.Analysis(curdata))
                    {
                        continue;
                    }

                    SurfaceVelocity.versiontype = DSPVersion;
                    SurfaceVelocity.curCoord = curCoord;
                    if (SurfaceVelocity.Analysis(curdata))
                    {
                        continue;
                    }

                    SurfaceRelevance.versiontype = DSPVersion;
                    if (SurfaceRelevance.Analysis(curdata))
                    {
                        continue;
                    }

                    SurfaceEchoIntensity.versiontype = DSPVersion;
                    if (SurfaceEchoIntensity.Analysis(curdata))
                    {
                        continue;
                    }
                    if (SurfaceAvailability.Analysis(curdata))
                    {
                        continue;
                    }
                    if (SurfaceSampling.Analysis(curdata))
                    {
                        continue;
                    }

                    // A new GNSS object is made for each candidate section so that several GNSS
                    // sections can be kept; objects that reject the section are discarded.
                    tmpgnss = new ADPDS_GNSS(curdata);
                    if (tmpgnss.Analysis())
                    {
                        tmpGNSS.Add(tmpgnss);
                        continue;
                    }

                    CorrMatrix.versiontype = DSPVersion;
                    if (CorrMatrix.Analysis(curdata))
                    {
                        continue;
                    }
                    // A section that none of the parsers accepts is dropped without error.
                    RateOfFlow.Analysis(curdata);
                }

                // The array is independent of the list, so clearing the list afterwards does not
                // empty GNSS.
                GNSS = (ADPDS_GNSS[])tmpGNSS.ToArray().Clone();
                tmpGNSS.Clear();
                // The caller's array is stored by reference as the raw record of this ensemble.
                OriData = data;

                // The Data buffers of the section objects listed here are set to null after
                // parsing, so their Data no longer refers to the bytes they were parsed from.
                Header.Data = null;
                FixedLeader.Data = null;
                VariableLeader.Data = null;
                RelativeVelocity.Data = null;
                RelativeVelocityADD.Data = null;
                Relevance.Data = null;
                EchoIntensity.Data = null;
                Availability.Data = null;
                DownSampling.Data = null;
                Bottom.Data = null;
                BottomSampling.Data = null;
                VerticalBeam.Data = null;
                VerLeader.Data = null;
                VerSampling.Data = null;
                SurfaceLeader.Data = null;
                SurfaceVelocity.Data = null;
                SurfaceRelevance.Data = null;
                SurfaceEchoIntensity.Data = null;
                SurfaceAvailability.Data = null;
                SurfaceSampling.Data = null;
                CorrMatrix.Data = null;
                RateOfFlow.Data = null;

                // Reached only when every section was handled without an exception and no bounds
                // check failed.
                parsed = true;
            }
            catch
            {
                // Any exception yields false. Objects already replaced or filled during this call,
                // such as Header and any parsed sections, keep what they received, while GNSS and
                // OriData stay as before.
                parsed = false;
            }

            return parsed;
        }



        /// <summary>
        /// 根据传递类报文的签名解析该次观测的采样数据
        /// </summary>
        /// <param name="data">解签名后对应的数据，而不是传递类结构的全部数据</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool AnalysisPD(byte[] data, int PDType)
        {
            try
            {
                // The type number picks one PD object to rebuild: it is constructed with the bytes
                // and then given them again in Analysis. Only an exception from construction or
                // Analysis makes this method return false.
                switch (PDType)
                {
                    case 3:
                        PD3Data = new PD3_OutData(data);
                        PD3Data.Analysis(data);
                        break;
                    case 4:
                        PD4Data = new PD4_OutData(data);
                        // DataStructure is set before Analysis so the parse sees it; PD4 uses 0
                        // and PD5 uses 1.
                        PD4Data.DataStructure = 0;
                        PD4Data.Analysis(data);
                        break;
                    case 5:
                        PD5Data = new PD5_OutData(data);
                        PD5Data.DataStructure = 1;
                        PD5Data.Analysis(data);
                        break;
                    case 10:
                        PD10Data = new PD10_OutData(data);
                        PD10Data.Analysis(data);
                        break;
                    case 22:
                        PD22Data = new PD22_OutData(data);
                        PD22Data.Analysis(data);
                        break;
                }
                // Any other type number rebuilds no PD object but still stores the data and
                // returns true.
                OriData = data;
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 根据传递类报文的签名解析该次观测的采样数据
        /// </summary>
        /// <param name="data">解签名后对应的数据，而不是传递类结构的全部数据</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AnalysisPDStr(byte[] data, int PDType)
        {
            bool parsed = default;
            try
            {

                // ASCII decoding turns each byte above 127 into '?', so only the ASCII content
                // survives intact.
                string tmpPDStrData = Encoding.ASCII.GetString(data);
                // Only types 6, 8, 9, 21 and 23 set PDStrData. Any other type number leaves it
                // unchanged, yet still stores the data and returns true.
                if (PDType <= 9)
                {
                    if (PDType == 6)
                    {
                        // A type 6 record without the $PDRDI marker is rejected before OriData is
                        // touched. Otherwise everything before the first marker is cut off; for
                        // example, "ab$PDRDI,1" becomes "$PDRDI,1".
                        if (!tmpPDStrData.Contains("$PDRDI"))
                        {
                            return false;
                        }
                        PDStrData = tmpPDStrData.Substring(tmpPDStrData.IndexOf("$PDRDI"));
                    }
                    else if (PDType == 8 || PDType == 9)
                    {
                        PDStrData = tmpPDStrData;
                    }
                }
                else if (PDType == 21 || PDType == 23)
                {
                    PDStrData = tmpPDStrData;
                }

                OriData = data;
                parsed = true;
            }
            catch
            {
                parsed = false;
            }
            return parsed;
        }
        #endregion

        #region 成员
        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object Clone()
        {
            // The copy shares every reference assigned below with this instance, including the
            // section objects, the GNSS and SounderDepth arrays, and OriData, so a change made
            // through either one shows in the other. Fields not assigned here, such as the PD
            // objects, RelativeVelocityADD and DSPVersion, keep the fresh values from the
            // constructor.
            ADPInfo tmp = new ADPInfo();

            tmp.PinNum = PinNum;
            tmp.GNSS = GNSS;
            tmp.Header = Header;
            tmp.FixedLeader = FixedLeader;
            tmp.VariableLeader = VariableLeader;
            tmp.RelativeVelocity = RelativeVelocity;
            tmp.RelativeVelocityADD = RelativeVelocityADD;
            tmp.Relevance = Relevance;
            tmp.EchoIntensity = EchoIntensity;
            tmp.Availability = Availability;
            tmp.DownSampling = DownSampling;
            tmp.Bottom = Bottom;
            tmp.BottomSampling = BottomSampling;
            tmp.BottomEchoIntensity = BottomEchoIntensity;
            tmp.OriData = OriData;
            tmp.VerLeader = VerLeader;
            tmp.VerticalBeam = VerticalBeam;
            tmp.VerSampling = VerSampling;
            tmp.SurfaceLeader = SurfaceLeader;
            tmp.SurfaceVelocity = SurfaceVelocity;
            tmp.SurfaceRelevance = SurfaceRelevance;
            tmp.SurfaceEchoIntensity = SurfaceEchoIntensity;
            tmp.SurfaceAvailability = SurfaceAvailability;
            tmp.SurfaceSampling = SurfaceSampling;
            tmp.SounderDepth = SounderDepth;
            tmp.CorrMatrix = CorrMatrix;
            tmp.RateOfFlow = RateOfFlow;

            return tmp;
        }
        /// <summary>
        /// 克隆传递结构体自身
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object ClonePD()
        {
            // Only the PD objects and the text are shared with the copy. Its ensemble sections,
            // OriData and PinNum keep the fresh values from the constructor.
            ADPInfo tmp = new ADPInfo();

            tmp.PD3Data = PD3Data;
            tmp.PD4Data = PD4Data;
            tmp.PD5Data = PD5Data;
            tmp.PD10Data = PD10Data;
            tmp.PD22Data = PD22Data;
            tmp.PDStrData = PDStrData;

            return tmp;
        }

        /// <summary>
        /// 复位数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
            // Each field assigned here gets a new empty object, an empty array or an empty string,
            // and OriData becomes null. RelativeVelocityADD, CorrMatrix, DSPVersion and curCoord
            // are not assigned and keep their current values.
            PinNum = 0;
            GNSS = new ADPDS_GNSS[0];
            Header = new ADPDS_Fix_Header();
            FixedLeader = new ADPDS_Fix_FixLeader();
            VariableLeader = new ADPDS_Fix_VariableLeader();
            RelativeVelocity = new ADPDS_Profile_RelativeVelocity();
            Relevance = new ADPDS_Profile_Relevance();
            EchoIntensity = new ADPDS_Profile_EchoIntensity();
            Availability = new ADPDS_Profile_Availability();
            DownSampling = new ADPDS_Profile_Downsampling();
            Bottom = new ADPDS_Bottom_Track();
            BottomSampling = new ADPDS_BottomTrackSampling();
            BottomEchoIntensity = new ADPDS_Bottom_EchoIntensity();
            VerLeader = new ADPDS_VerticalBeam_Leader();
            VerticalBeam = new ADPDS_VerticalBeam();
            VerSampling = new ADPDS_VerticalBeam_Sampling();
            SurfaceLeader = new ADPDS_SurfaceLeader();
            SurfaceVelocity = new ADPS_Surface_Velocity();
            SurfaceRelevance = new ADPS_Surface_Relevance();
            SurfaceEchoIntensity = new ADPS_Surface_EchoIntensity();
            SurfaceAvailability = new ADPS_Surface_Availability();
            SurfaceSampling = new ADPS_Surface_Sampling();
            RateOfFlow = new ADPDS_RateOfFlow();
            SounderDepth = new double[0];
            PD3Data = new PD3_OutData();
            PD4Data = new PD4_OutData();
            PD5Data = new PD5_OutData();
            PD10Data = new PD10_OutData();
            PD22Data = new PD22_OutData();
            PDStrData = "";
            OriData = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADPInfo()
        {
            // Every section and PD object is created here so the parse, clone and reset methods
            // can call into them without null checks. GNSS, SounderDepth and OriData stay null
            // until Analysis or Reset assigns them.
            header = new ADPDS_Fix_Header();
            fixedLeader = new ADPDS_Fix_FixLeader();
            variableLeader = new ADPDS_Fix_VariableLeader();
            relativeVelocity = new ADPDS_Profile_RelativeVelocity();
            relativeVelocityADD = new ADPDS_Profile_RelativeVelocity_ADD();
            relevance = new ADPDS_Profile_Relevance();
            echoIntensity = new ADPDS_Profile_EchoIntensity();
            availability = new ADPDS_Profile_Availability();
            downSampling = new ADPDS_Profile_Downsampling();
            bottom = new ADPDS_Bottom_Track();
            bottomSampling = new ADPDS_BottomTrackSampling();
            bottomEchoIntensity = new ADPDS_Bottom_EchoIntensity();
            verticalBeam = new ADPDS_VerticalBeam();
            verLeader = new ADPDS_VerticalBeam_Leader();
            verSampling = new ADPDS_VerticalBeam_Sampling();
            surfaceLeader = new ADPDS_SurfaceLeader();
            surfaceVelocity = new ADPS_Surface_Velocity();
            surfaceRelevance = new ADPS_Surface_Relevance();
            surfaceEchoIntensity = new ADPS_Surface_EchoIntensity();
            surfaceAvailability = new ADPS_Surface_Availability();
            surfaceSampling = new ADPS_Surface_Sampling();
            corrMatrix = new ADPDS_CorrMatrix();
            rateOfFlow = new ADPDS_RateOfFlow();
            pd3Data = new PD3_OutData();
            pd4Data = new PD4_OutData();
            pd5Data = new PD5_OutData();
            pd10Data = new PD10_OutData();
            pd22Data = new PD22_OutData();
            pdStrData = "";
            // Profile parsers that run before any fixed leader section has been parsed see Ver4.
            DSPVersion = Versiontype.Ver4;
            i6kt4MY67MQuYeaKWr8(this);
        }
        #endregion
    }
}
