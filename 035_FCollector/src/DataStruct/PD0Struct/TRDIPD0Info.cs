/*
 * Decodes one PD0 ensemble from raw bytes into a set of section objects and holds the result.
 * Analysis has the header find the section offsets, cuts each section out of the header's buffer,
 * and offers it to the section parsers in a fixed order until one accepts it. GNSS packets are
 * collected into an array, and any packet no parser claims goes to the correlation matrix. The
 * coordinate system and version read from the fixed leader are kept in fields and passed to the
 * parsers that read velocities and the correlation matrix. Clone makes a second holder that shares
 * the current section objects, Reset swaps in empty ones, and GetNewData fires only when a caller
 * invokes OnGetNewData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Control = System.Windows.Forms.Control;
using HCollector;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// TRDI PD0工程格式解析
    /// </summary>
    public class TRDIPD0Info : ICloneable, QUADATIA.CommunicationLibrary.IDataType
    {
        #region 声明定义公开变量
        /// <summary>
        /// 表头信息(6个字节)
        /// </summary>
        private TRDIPD0_Header Header_ = new TRDIPD0_Header();
        /// <summary>
        /// Analysis replaces this with a header built from the incoming bytes; the header supplies
        /// Sections (the start offsets) and Data (the buffer every section is cut from).
        /// </summary>
        public TRDIPD0_Header Header { get => Header_; set => Header_ = value; }
        /// <summary>
        /// 固定参数信息(40.41个字节)读取0x0000
        /// </summary>
        private TRDIPD0_FixLeader FixedLeader_ = new TRDIPD0_FixLeader();
        public TRDIPD0_FixLeader FixedLeader { get => FixedLeader_; set => FixedLeader_ = value; }
        /// <summary>
        /// 可变参数信息(56字节)读取0x0080
        /// </summary>
        private TRDIPD0_VariableLeader VariableLeader_ = new TRDIPD0_VariableLeader();
        public TRDIPD0_VariableLeader VariableLeader { get => VariableLeader_; set => VariableLeader_ = value; }
        /// <summary>
        /// 剖面速度(每层200字节) 0x0100
        /// </summary>
        private TRDIPD0_RelativeVelocity RelativeVelocity_ = new TRDIPD0_RelativeVelocity();
        public TRDIPD0_RelativeVelocity RelativeVelocity { get => RelativeVelocity_; set => RelativeVelocity_ = value; }
        /// <summary>
        /// 相关系数(每层50字节) 0x0200
        /// </summary>
        private TRDIPD0_Relevance Relevance_ = new TRDIPD0_Relevance();
        public TRDIPD0_Relevance Relevance { get => Relevance_; set => Relevance_ = value; }
        /// <summary>
        /// 回波强度(每层50字节)0x0300
        /// </summary>
        private TRDIPD0_EchoIntensity EchoIntensity_ = new TRDIPD0_EchoIntensity();
        public TRDIPD0_EchoIntensity EchoIntensity { get => EchoIntensity_; set => EchoIntensity_ = value; }
        /// <summary>
        /// 相对相关性(每层100字节) 0x0400
        /// </summary>
        private TRDIPD0_Availability Availability_ = new TRDIPD0_Availability();
        public TRDIPD0_Availability Availability { get => Availability_; set => Availability_ = value; }
        /// <summary>
        /// 底跟踪数据(96字节)0x0600
        /// </summary>
        private TRDIPD0_BtmTrack Bottom_ = new TRDIPD0_BtmTrack();
        public TRDIPD0_BtmTrack Bottom { get => Bottom_; set => Bottom_ = value; }

        private TRDIPD0_VerticalBeam VerticalBeam_ = new TRDIPD0_VerticalBeam();
        public TRDIPD0_VerticalBeam VerticalBeam { get => VerticalBeam_; set => VerticalBeam_ = value; }

        private TDRIPD0_VerticalBeam_Leader VerLeader_ = new TDRIPD0_VerticalBeam_Leader();
        public TDRIPD0_VerticalBeam_Leader VerLeader { get => VerLeader_; set => VerLeader_ = value; }
        /// <summary>
        /// GNSS信息段(96字节)0x2000
        /// </summary>
        private ADPDS_GNSS[] GNSS_;
        /// <summary>
        /// Null until Analysis or Reset runs. After a successful Analysis it holds one entry per
        /// accepted GNSS packet, in offset order, and may be empty.
        /// </summary>
        public ADPDS_GNSS[] GNSS { get => GNSS_; set => GNSS_ = value; }

        /// <summary>
        /// 探测深度(壹归解释为水深之),每次索引8字节
        /// </summary>
        private double[] SounderDepth_;
        /// <summary>
        /// Analysis never writes this; it is only passed along by Clone and set to an empty array
        /// by Reset, so its owner must fill it.
        /// </summary>
        public double[] SounderDepth { get => SounderDepth_; set => SounderDepth_ = value; }


        /// <summary>
        /// 浅水廓线
        /// </summary>
        private TRDIPD0_SurfaceLeader SurfaceLeader_ = new TRDIPD0_SurfaceLeader();
        public TRDIPD0_SurfaceLeader SurfaceLeader { get => SurfaceLeader_; set => SurfaceLeader_ = value; }

        /// <summary>
        /// 浅水剖面速度(每层200字节) 0x0100
        /// </summary>
        private TRDIPD0_Surface_Velocity SurfaceVelocity_ = new TRDIPD0_Surface_Velocity();
        public TRDIPD0_Surface_Velocity SurfaceVelocity { get => SurfaceVelocity_; set => SurfaceVelocity_ = value; }

        /// <summary>
        /// 浅水水相关系数(每层50字节) 0x0200
        /// </summary>
        private TRDIPD0_Surface_Relevance SurfaceRelevance_ = new TRDIPD0_Surface_Relevance();
        public TRDIPD0_Surface_Relevance SurfaceRelevance { get => SurfaceRelevance_; set => SurfaceRelevance_ = value; }

        /// <summary>
        /// 浅水回波强度(每层50字节)0x0300
        /// </summary>
        private TRDIPD0_Surface_EchoIntensity SurfaceEchoIntensity_ = new TRDIPD0_Surface_EchoIntensity();
        public TRDIPD0_Surface_EchoIntensity SurfaceEchoIntensity { get => SurfaceEchoIntensity_; set => SurfaceEchoIntensity_ = value; }

        /// <summary>
        /// 浅水相对相关性(每层100字节) 0x0400
        /// </summary>
        private TRDIPD0_Surface_Availability SurfaceAvailability_ = new TRDIPD0_Surface_Availability();
        public TRDIPD0_Surface_Availability SurfaceAvailability { get => SurfaceAvailability_; set => SurfaceAvailability_ = value; }
        /// <summary>
        /// ，可选（根据 DVL 配置决定是否出现）,每个固定 32 字节。
        /// </summary>
        private ADPDS_CorrMatrix CorrMatrix_ = new ADPDS_CorrMatrix();
        public ADPDS_CorrMatrix CorrMatrix { get => CorrMatrix_; set => CorrMatrix_ = value; }

        /// <summary>
        /// 设备版本类型
        /// </summary>
        private Versiontype DSPVersion;
        /// <summary>
        /// 当前坐标系
        /// </summary>
        private CoordinateTrans curCoord;
        #endregion
        #region 公开接口
        /// <summary>
        /// 探针数
        /// </summary>
        private int PinNum_ = 0;
        /// <summary>
        /// Analysis never sets this; Clone carries it over and Reset sets it to zero, so the owner
        /// keeps it up to date.
        /// </summary>
        public int PinNum { get => PinNum_; set => PinNum_ = value; }
        /// <summary>
        /// 原始数据
        /// </summary>
        byte[] OriData_ = null;
        /// <summary>
        /// Holds the very array passed to Analysis, not a copy, so later writes by the caller into
        /// that array show up here.
        /// </summary>
        public byte[] OriData { get => OriData_; set => OriData_ = value; }

        /// <summary>
        /// 新数据提示委托
        /// </summary>
        /// <param name="Info"></param>
        public delegate void GetNewDataHandle(TRDIPD0Info Info);

        /// <summary>
        /// 更新数据后触发的事件
        /// </summary>
        public event GetNewDataHandle GetNewData;
        #endregion
        #region 方法
        /// <summary>
        /// 收到有效数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGetNewData()
        {
            // Analysis never raises this event, so subscribers hear of new data only when the
            // owner calls this after a parse succeeds. Handlers get the live object, whose
            // sections the next Analysis replaces, so a handler that keeps the data should Clone
            // it.
            if (GetNewData != null) GetNewData(this);
        }
        /// <summary>
        /// Returns true only when the header is accepted and every section lies inside the header's
        /// buffer. Any exception from a section parser is caught and reported as false. A negative
        /// section length also ends up as false, because allocating the array throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Analysis(byte[] data)
        {
            bool ret;
            try
            {
                // 解析PD0数据
                Header = new TRDIPD0_Header(data);
                // Header has already been replaced at this point, so a rejected buffer leaves the
                // new header next to the previous ensemble's section objects.
                if (!Header.Analysis())
                {
                    return false;
                }
                // Each ensemble is parsed into new section objects, so an earlier clone keeps its own values.
                FixedLeader = new TRDIPD0_FixLeader();
                VariableLeader = new TRDIPD0_VariableLeader();
                RelativeVelocity = new TRDIPD0_RelativeVelocity();
                Relevance = new TRDIPD0_Relevance();
                EchoIntensity = new TRDIPD0_EchoIntensity();
                Availability = new TRDIPD0_Availability();
                Bottom = new TRDIPD0_BtmTrack();
                VerticalBeam = new TRDIPD0_VerticalBeam();
                VerLeader = new TDRIPD0_VerticalBeam_Leader();
                SurfaceLeader = new TRDIPD0_SurfaceLeader();
                SurfaceVelocity = new TRDIPD0_Surface_Velocity();
                SurfaceRelevance = new TRDIPD0_Surface_Relevance();
                SurfaceEchoIntensity = new TRDIPD0_Surface_EchoIntensity();
                SurfaceAvailability = new TRDIPD0_Surface_Availability();
                CorrMatrix = new ADPDS_CorrMatrix();
                List<ADPDS_GNSS> gnssList = new List<ADPDS_GNSS>();
                // Each section runs from its own offset up to the next offset, so the offsets are
                // expected in ascending order.
                for (int i = 0; i < Header.Sections.Length; i++)
                {
                    byte[] datapack;
                    int len;
                    // The last section ends 4 bytes short of the end of Data. Example: Sections
                    // {6, 60, 120} with a 200-byte Data gives lengths 54, 60 and 200 − 120 − 4 =
                    // 76.
                    len = ((i == Header.Sections.Length - 1) ? (Header.Data.Length - Header.Sections[i] - 4) : (Header.Sections[i + 1] - Header.Sections[i]));
                    // Two equal offsets give an empty section, which is skipped rather than
                    // offered to the parsers.
                    if (len == 0)
                    {
                        continue;
                    }
                    datapack = new byte[len];
                    // A section that reaches past the buffer aborts the whole ensemble. Sections
                    // parsed so far stay in the new objects, and GNSS keeps its previous array.
                    if (Header.Data.Length < Header.Sections[i] + len)
                    {
                        return false;
                    }
                    Array.Copy(Header.Data, Header.Sections[i], datapack, 0, len);

                    // 固定参数
                    if (FixedLeader.Analysis(datapack))
                    {
                        // curCoord is a field that Analysis never clears. If the fixed leader is
                        // missing, or comes later in the offset list than the velocity or
                        // bottom-track packets, those parsers get the value left by an earlier
                        // ensemble.
                        curCoord = FixedLeader.CoorTrans;//获取当前坐标系
                        DSPVersion = Versiontype.TRDI;
                        long SerialNumber = FixedLeader.SerialNumber;
                        // Each ensemble that contains a fixed leader writes its serial number to
                        // the shared IFlowSys.SerialNum, so the latest parsed ensemble wins.
                        IFlowSys.SerialNum = SerialNumber.ToString();
                        continue;
                    }
                    // 可变参数
                    if (VariableLeader.Analysis(datapack)) continue;
                    // 剖面速度
                    RelativeVelocity.curCoord = curCoord;
                    // Each packet is claimed by the first parser whose Analysis returns true and
                    // is offered to no later one, so reordering these tries changes which object
                    // receives a packet.
                    if (RelativeVelocity.Analysis(datapack)) continue;
                    // 相关系数
                    if (Relevance.Analysis(datapack)) continue;
                    // 回波强度
                    if (EchoIntensity.Analysis(datapack)) continue;
                    // 相关性
                    if (Availability.Analysis(datapack)) continue;
                    // 底跟踪数据
                    Bottom.curCoord = curCoord;
                    if (Bottom.Analysis(datapack)) continue;
                    if (VerticalBeam.Analysis(datapack)) continue;
                    if (VerLeader.Analysis(datapack)) continue;
                    // 浅水段头
                    if (SurfaceLeader.Analysis(datapack)) continue;
                    // 浅水速度
                    SurfaceVelocity.curCoord = curCoord;
                    // Surface velocities get the same coordinate system as the main profile, taken
                    // from the fixed leader.
                    if (SurfaceVelocity.Analysis(datapack)) continue;
                    // 浅水相关系数
                    if (SurfaceRelevance.Analysis(datapack)) continue;
                    // 浅水回波强度
                    if (SurfaceEchoIntensity.Analysis(datapack)) continue;
                    // 浅水相关性
                    if (SurfaceAvailability.Analysis(datapack)) continue;
                    // GNSS信息段
                    ADPDS_GNSS gnss = new ADPDS_GNSS(datapack);
                    // A new GNSS object for each packet lets one ensemble carry several GNSS
                    // sections, which are kept in offset order.
                    if (gnss.Analysis())
                    {
                        gnssList.Add(gnss);
                        continue;
                    }
                    // Only packets that no other parser claimed reach this point, and the return
                    // value is ignored. DSPVersion is whatever the last accepted fixed leader set;
                    // if none has been accepted yet, it is the enum's default value.
                    CorrMatrix.versiontype = DSPVersion;
                    CorrMatrix.Analysis(datapack);
                }
                // GNSS is replaced only on a successful pass. It becomes an empty array when the
                // ensemble had no GNSS packet.
                GNSS = (ADPDS_GNSS[])gnssList.ToArray().Clone();
                gnssList.Clear();
                OriData = data;
                // Clearing the section buffers keeps the decoded values in the section objects and
                // leaves OriData as the only raw copy. Code that needs a section's raw bytes after
                // parsing has to cut them from OriData.
                Header.Data = null;
                FixedLeader.Data = null;
                VariableLeader.Data = null;
                RelativeVelocity.Data = null;
                Relevance.Data = null;
                EchoIntensity.Data = null;
                Availability.Data = null;
                Bottom.Data = null;
                VerticalBeam.Data = null;
                VerLeader.Data = null;
                SurfaceLeader.Data = null;
                SurfaceVelocity.Data = null;
                SurfaceRelevance.Data = null;
                SurfaceEchoIntensity.Data = null;
                SurfaceAvailability.Data = null;
                CorrMatrix.Data = null;
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Copies references, not contents: the clone shares the section objects, the GNSS and
        /// SounderDepth arrays and OriData with this instance. curCoord and DSPVersion are not
        /// copied, so an Analysis run on the clone starts with their default values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object Clone()
        {
            TRDIPD0Info info = new TRDIPD0Info();
            info.PinNum = PinNum;
            info.GNSS = GNSS;
            info.Header = Header;
            info.FixedLeader = FixedLeader;
            info.VariableLeader = VariableLeader;
            info.RelativeVelocity = RelativeVelocity;
            info.Relevance = Relevance;
            info.EchoIntensity = EchoIntensity;
            info.Availability = Availability;
            info.Bottom = Bottom; //96 字节
            info.OriData = OriData;
            info.VerLeader = VerLeader;
            info.VerticalBeam = VerticalBeam;
            info.SurfaceLeader = SurfaceLeader;
            info.SurfaceVelocity = SurfaceVelocity;
            info.SurfaceRelevance = SurfaceRelevance;
            info.SurfaceEchoIntensity = SurfaceEchoIntensity;
            info.SurfaceAvailability = SurfaceAvailability;
            info.SounderDepth = SounderDepth;
            info.CorrMatrix = CorrMatrix;
            return info;
        }

        /// <summary>
        /// Puts new, empty section objects in place and sets GNSS and SounderDepth to empty arrays
        /// rather than null, so code that loops over them after Reset sees no entries instead of
        /// failing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
            Header = new TRDIPD0_Header();
            FixedLeader = new TRDIPD0_FixLeader();
            VariableLeader = new TRDIPD0_VariableLeader();
            RelativeVelocity = new TRDIPD0_RelativeVelocity();
            Relevance = new TRDIPD0_Relevance();
            EchoIntensity = new TRDIPD0_EchoIntensity();
            Availability = new TRDIPD0_Availability();
            Bottom = new TRDIPD0_BtmTrack();
            GNSS = new ADPDS_GNSS[0];
            OriData = null;
            VerLeader = new TDRIPD0_VerticalBeam_Leader();
            VerticalBeam = new TRDIPD0_VerticalBeam();
            SurfaceLeader = new TRDIPD0_SurfaceLeader();
            SurfaceVelocity = new TRDIPD0_Surface_Velocity();
            SurfaceRelevance = new TRDIPD0_Surface_Relevance();
            SurfaceEchoIntensity = new TRDIPD0_Surface_EchoIntensity();
            SurfaceAvailability = new TRDIPD0_Surface_Availability();
            SounderDepth = new double[0];
            PinNum = 0;
        }
        #endregion
    }
}
