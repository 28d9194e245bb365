/*
 * Holds one measurement record: the parsed raw ADCP ensemble, four result slots indexed by
 * reference type, and optional external GNSS, heading and depth readings. Records come from stored
 * bytes, either through Analysis (ensemble, saved results and external data) or AnalysisiFlowData
 * (ensemble and external sensors only). GetIFlowData instead builds parameters through
 * GetIFlowPara and calls the native CalMain in CaculateFlow. GetDataListNeeded then copies the
 * four native output elements into CurResultData. Much of the work reads and writes the static
 * IFlowSys state: task parameters, closed-loop dictionaries and the native output buffers, which
 * must be allocated before a calculation. Getters then pick one result slot by the configured
 * reference or derive a position from the first GGA entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using FCollector.Functions;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;

namespace FCollector.DataStruct
{
    public partial class iFlowInfo : IDataType, ICloneable
    {
        /// <summary>
        /// Parsed raw ensemble that the getters, SetDepthList and the native calculation all read;
        /// Analysis and AnalysisiFlowData replace it only after its checksum and parse succeed.
        /// </summary>
        private ADPInfo m_OriADPData;
        /// <summary>
        /// External NMEA entries built by SetOuterGNSS; when non-empty after parsing, the same
        /// array is also written into the ensemble's GNSS list.
        /// </summary>
        private ADPDS_GNSS[] outerGNSS;
        /// <summary>
        /// External heading records, filled from a record's heading block or by SetOuterHeading;
        /// Reset makes it an empty array.
        /// </summary>
        private HeadingInfo[] outerHeading;
        /// <summary>
        /// External depth readings; in Analysis, records older than version 1.1 put their single
        /// value at index 0 of a 10-element array.
        /// </summary>
        private double[] outerDepth;

        /// <summary>
        /// Raw bytes of the last external GNSS block handed to SetOuterGNSS, kept alongside the
        /// parsed entries.
        /// </summary>
        public byte[] GNSSBuffer;
        /// <summary>
        /// Flag read from each stored record just after the fixed fields (Analysis) or just after
        /// the raw ensemble (AnalysisiFlowData).
        /// </summary>
        public bool IsRecord;

        /// <summary>
        /// Record format version; Analysis reads the legacy single-depth layout when this is below
        /// 1.1 and the counted depth list otherwise.
        /// </summary>
        public float curFileVersionNum = 1f;


        /// <summary>
        /// Four result slots, one per reference type; GetDataListNeeded fills slot i for
        /// (ReferType)i, while Analysis fills only the slot named in the record.
        /// </summary>
        ResultData[] lr = new ResultData[4];
        /// <summary>
        /// 计算结果
        /// </summary>
        public ResultData[] CurResultData
            {
            get
           {
           return lr;
           }
             set
           {
           lr = value;
           }
           }


        /// <summary>
        /// 当前有效的流量数据
        /// </summary>
        public ResultData CurSingleData
        {
            get
            {
                // A slot that was never filled returns null here; only an exception, such as a
                // reference outside 0..3 or an unset global, yields an empty ResultData.
                ResultData result = null;
                try
                {
                    int reference = IFlowSys.IFowTask.ParaSet.Reference;
                    result = CurResultData[reference];
                }
                catch
                {
                    result = new ResultData();
                }
                return result;
            }
        }

        /// <summary>
        /// 原始ADP数据
        /// </summary>
        public ADPInfo OriADPData
        {
            get
            {
                return m_OriADPData;
            }
            set
            {
                m_OriADPData = value;
            }
        }
        public bool UseOuterGNSS;
        public bool UseOuterHeading;
        public bool UseOuterDepth;

        /// <summary>
        /// 获取水深
        /// </summary>
        public List<float> DepthList
        {
            get
            {
                List<float> result = null;
                try
                {
                    // Any exception while computing cell depths, for example with no ensemble
                    // loaded, gives an empty list instead.
                    result = SetDepthList();
                }
                catch
                {
                    result = new List<float>();
                }
                return result;
            }
        }

        /// <summary>
        /// 获取外部GPS数据
        /// </summary>
        public ADPDS_GNSS[] OuterGNSS
        {
            get
            {
                // When no external entries are held, falls back to the ensemble's own GNSS list
                // and caches it in the field for later calls.
                if (outerGNSS.Count() <= 0)
                {
                    outerGNSS = OriADPData.GNSS;
                }
                return outerGNSS;
            }
        }

        /// <summary>
        /// 获取外部真航向数据
        /// </summary>
        public HeadingInfo[] OuterHeading
        {
            get
            {
                return outerHeading;
            }
        }

        /// <summary>
        /// 获取外部测深仪数据
        /// </summary>
        public double[] OuterDepth
        {
            get
            {
                return outerDepth;
            }
        }

        /// <summary>
        /// 获取GPGGA格式的GPS数据
        /// </summary>
        public GPGGA GNSSData
        {
            get
            {
                // Recomputed on each read from the ensemble's GNSS entries; see GetGNSSDataInfo.
                return GetGNSSDataInfo();
            }
        }

        /// <summary>
        /// Appends a text dump of every input going into the native calculation to a file on the
        /// desktop, named by a language key.
        /// </summary>
        private void LogCalMainInput(int index, int headingMode, int estimateValue, int endlineflag, float scalefactor, ParaSet paraSet, SysPara sysPara, OrigPara origPara, OptPara optPara)
        {
            // Only the call for index 0 is logged, so the file grows by one block per first-ping
            // calculation and not once per ping.
            if (index != 0)
                return;
            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Language.DefLanguage.KeyText(17020));
                StringBuilder sb = new StringBuilder();
                sb.AppendLine();
                sb.AppendLine(Language.DefLanguage.KeyText(17076));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17200), DateTime.Now));
                sb.AppendLine(Language.DefLanguage.KeyText(17284) + IFlowSys.CurProjectPath);
                sb.AppendLine(Language.DefLanguage.KeyText(17304) + IFlowSys.CurrentProjectPath);
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17346), index, origPara.EnseNum, headingMode, estimateValue, endlineflag, scalefactor));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17540), IFlowSys.IFowTask.GNSSEnable, IFlowSys.IFowTask.MRUEnable, IFlowSys.IFowTask.CurRefer, IFlowSys.IFowTask.EAAngle));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17674), IFlowSys.IFowTask.Offset.x_offset, IFlowSys.IFowTask.Offset.y_offset, IFlowSys.IFowTask.OffsetZ));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17758), IFlowSys.IFowTask.extra.Process, IFlowSys.IFowTask.Closedloop.percent, IFlowSys.IFowTask.Closedloop.Z.Count));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(17864), paraSet.Reference, paraSet.Leftstart, paraSet.Gpsmethod, paraSet.Dadcp, paraSet.GPSoffset, paraSet.Angle));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18052), paraSet.Topmethod, paraSet.Btmmethod, paraSet.Deltopcell, paraSet.Delbtmcell, paraSet.Badline, paraSet.Sidenum));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18212), paraSet.Sectarea, paraSet.DepthFlag, paraSet.Depthfilter, paraSet.Weighdepth, paraSet.Btmfltrdep));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18386), paraSet.Boatthree, paraSet.Waterthree, paraSet.ExternalFlag, paraSet.KPFlag));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18526), paraSet.Boaterror, paraSet.Watererror, paraSet.Boatup, paraSet.Waterup, paraSet.Fishstr));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18712), paraSet.CoeffTop, paraSet.CoeffBtm, FormatArray(paraSet.Dist, 2), FormatArray(paraSet.Alpha, 2)));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(18840), sysPara.WN, sysPara.WS, sysPara.WF, sysPara.DF, sysPara.WP, sysPara.BP, sysPara.Beamflag));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19000), sysPara.KP, sysPara.WN_kp, sysPara.WS_kp, sysPara.WF_kp, sysPara.DF_kp));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19140), origPara.Heading, origPara.rolling, origPara.pitching, origPara.CurTime, origPara.Frequence));
                sb.AppendLine(Language.DefLanguage.KeyText(19308) + FormatArray(origPara.H, 4));
                sb.AppendLine(Language.DefLanguage.KeyText(19336) + FormatArray(origPara.Vb_earth, 4) + Language.DefLanguage.KeyText(19378) + FormatArray(origPara.VB_beam, 4));
                sb.AppendLine(Language.DefLanguage.KeyText(19402) + FormatArray(origPara.Vgps, 4) + Language.DefLanguage.KeyText(19436) + FormatArray(origPara.Vvtg, 3));
                sb.AppendLine(Language.DefLanguage.KeyText(19454) + FormatArray(origPara.V_flow_earth, 12));
                sb.AppendLine(Language.DefLanguage.KeyText(19518) + FormatArray(origPara.VF_beam, 12));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19572), FormatArray(origPara.DepthH, 10), origPara.VerticalDepthH));
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19662), optPara.Xpgmline, FormatArray(optPara.Qp, 8), FormatArray(optPara.Dp, 8)));
                // Each call appends and never truncates; any I/O or formatting failure is
                // swallowed so logging cannot stop a calculation.
                File.AppendAllText(path, sb.ToString(), Encoding.UTF8);
            }
            catch
            { }
        }

        /// <summary>
        /// Appends the native outputs to the same desktop file, first the configured reference slot
        /// in detail, then a one-line summary per filled slot.
        /// </summary>
        private void LogCalMainResult(int index, ParaSet paraSet, float[] ratioArea, float[] z)
        {
            if (index != 0)
                return;
            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Language.DefLanguage.KeyText(17020));
                StringBuilder sb = new StringBuilder();
                int reference = paraSet.Reference;
                sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19740), DateTime.Now));
                sb.AppendLine(Language.DefLanguage.KeyText(19828) + FormatArray(ratioArea, 4) + Language.DefLanguage.KeyText(19852) + FormatArray(z, 4));
                // Guards against a missing array, a reference past the end, or an unfilled slot
                // before reading the detailed fields.
                if (CurResultData != null && CurResultData.Length > reference && CurResultData[reference] != null)
                {
                    ResultData robjR = CurResultData[reference];
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(19864), reference, robjR.CurVel, robjR.CurDir, robjR.Vboat, robjR.DirVboat, robjR.Drtrack));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20052), reference, robjR.QTotal, robjR.QTop, robjR.QReal, robjR.QBottom, robjR.QStart, robjR.QEnd));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20258), reference, robjR.Hmean, robjR.Wide, robjR.SArea, robjR.ValidPing, robjR.ValidCell));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20434), reference, FormatArray(robjR.Vearth, 4), FormatArray(robjR.Vgps, 4), FormatArray(robjR.Vvtg, 4)));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20532), reference, FormatArray(robjR.Vcell, 12)));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20602), reference, FormatArray(robjR.Ecell, 12)));
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20672), reference, FormatArray(robjR.Mcell, 12)));
                }
                // Slots that are null are skipped, so a run that filled only some references still
                // logs the ones present.
                for (int ref_i = 0; ref_i < 4; ref_i++)
                {
                    if (CurResultData == null || CurResultData.Length <= ref_i || CurResultData[ref_i] == null)
                        continue;
                    ResultData lobjRdebug = CurResultData[ref_i];
                    sb.AppendLine(string.Format(Language.DefLanguage.KeyText(20742), ref_i, lobjRdebug.QTotal, lobjRdebug.CurVel, lobjRdebug.CurDir, lobjRdebug.Vboat, lobjRdebug.DirVboat));
                }
                File.AppendAllText(path, sb.ToString(), Encoding.UTF8);
            }
            catch { }
        }

        /// <summary>
        /// Renders at most count values with two decimals, e.g. {1.234f, 5.6f, 7f} with count 2
        /// gives "[1.23,5.60]"; a null array prints "null".
        /// </summary>
        private string FormatArray(float[] values, int count)
        {
            if (values == null)
                return "null";

            int n = Math.Min(values.Length, count);
            return "[" + string.Join(",", values.Take(n).Select(v => v.ToString("F2"))) + "]";
        }

        /// <summary>
        /// 获取GPGGANE格式的GPS数据
        /// </summary>
        public GPGGANE GNSSDataNE
        {
            get
            {
                // Recomputed on each read; converts the first GGA fix to plane coordinates via
                // GNSSDataInfo.
                return GNSSDataInfo();
            }
        }

        public iFlowInfo()
        {
        }

        /// <summary>
        /// A record over the given raw ensemble.
        /// </summary>
        public iFlowInfo(ADPInfo oriADPData) : this()
        {
            // The ensemble is stored as given; result slots stay empty until a calculation or
            // parse fills them.
            OriADPData = oriADPData;
        }

        #region （对外）计算数据

        /// <summary>
        /// 获得当前时刻计算数据
        /// </summary>
        /// <param name="pingNum">指定计算ping数</param>
        /// <param name="endlineFlag">边界设置:0否；1是</param>
        /// <param name="lineId">线路Id</param>
        public bool GetIFlowData(int pingNum, int endlineFlag = 0, int lineId = 0)
        {
            try
            {
                // Overwritten by GetIFlowPara's out parameter; the initial value is never used by
                // the calculation.
                ParaSet paraSet = new ParaSet(true);

                SysPara sysPara;
                OrigPara origPara;
                OptPara optPara;

                // GetIFlowPara assembles all four native inputs from the ping count, the ensemble
                // and the line settings; a false result skips the calculation entirely.
                if (!GetIFlowPara(pingNum, OriADPData, out sysPara, out paraSet, out origPara, out optPara, endlineFlag, lineId))
                    return false;

                // Heading mode comes from the ensemble's variable leader; estimate value and the
                // closed-loop percentage come from the global task settings.
                int headingMode = (int)OriADPData.VariableLeader.HeadingMode;
                // pingNum is passed as the native index, so the logging helpers would only write
                // for index 0; replace is always false from here.
                CaculateFlow(pingNum, headingMode, IFlowSys.IFowTask.EstimateValue, endlineFlag, IFlowSys.IFowTask.Closedloop.percent, false, paraSet, sysPara, origPara, optPara, lineId);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is printed to the console and reported as false; result slots may
                // already have been partly replaced by then.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取ADCP原始数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Analysis(byte[] data)
        {
            try
            {
                // Record layout: int32 raw ensemble length, the raw ensemble, a fixed run of
                // result fields, then optional GNSS, area and depth blocks; every value is in
                // BitConverter's native byte order.
                int index = 0;
                ResultData lobjR = new ResultData();
                ADPInfo ensemble = new ADPInfo();

                //解析 原始ADCP
                int oriLength = BitConverter.ToInt32(data, index);
                index += 4;
                // Throws if the declared length runs past the record; the catch turns that into
                // false.
                byte[] oridata = new byte[oriLength];
                Array.Copy(data, index, oridata, 0, oridata.Length);
                index += oridata.Length;
                // The int16 at offset 2 of the raw ensemble is the offset of its two-byte
                // checksum, which must lie wholly inside the ensemble, e.g. endIndex 500 needs at
                // least 502 bytes.
                int endIndex = BitConverter.ToInt16(oridata, 2);
                if (endIndex <= 0 || endIndex + 1 >= oridata.Length)
                    return false;
                // The checksum over bytes 0..endIndex must equal the stored value exactly;
                // AnalysisiFlowData also accepts a value one higher.
                if (FMath.rdiExamine(oridata, 0, endIndex) != BitConverter.ToUInt16(oridata, endIndex))
                    return false;
                // The ensemble is assigned only after it parses, so a failed record leaves the
                // previous ensemble in place.
                if (!ensemble.Analysis(oridata))
                    return false;
                OriADPData = ensemble;

                // Fixed result fields follow in this exact order; each read advances index by the
                // value's width, so fields cannot be reordered without breaking stored files.
                lobjR.Angle = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.CellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.CellNumH = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.CurTime = BitConverter.ToDouble(data, index);
                index += 8;
                lobjR.Dbottom = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Dtop = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Hmean = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.StartCell = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.StartTime = BitConverter.ToDouble(data, index);
                index += 8;
                lobjR.Time = BitConverter.ToDouble(data, index);
                index += 8;
                lobjR.Vearth[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vearth[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vearth[2] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vearth[3] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vgps[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vgps[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vgps[2] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vgps[3] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vvtg[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vvtg[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vvtg[2] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vvtg[3] = BitConverter.ToSingle(data, index);
                index += 4;
                // Arrays are stored as an int32 count followed by count floats; index advances by
                // 4 * count even when GetArrayFromBytes returns null for a count of zero or less.
                int vflowNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Vflow = GetArrayFromBytes(data, index, vflowNum);
                index += 4 * vflowNum;
                lobjR.BottomPosTrack[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.BottomPosTrack[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Direction[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Direction[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Direction[2] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.DirVboat = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Disline = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Distrack = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Drtrack = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.GGAPosTrack[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.GGAPosTrack[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.NonePosTrack[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.NonePosTrack[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.Vboat = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.VboatMean = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.VTGPosTrack[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.VTGPosTrack[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.BadPing = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.DiffTime = BitConverter.ToDouble(data, index);
                index += 8;
                lobjR.PingNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.QTop = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QReal = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QBottom = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QStart = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QEnd = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QCenter = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.QTotal = BitConverter.ToSingle(data, index);
                index += 4;
                int qcellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.QCell = GetArrayFromBytes(data, index, qcellNum);
                index += 4 * qcellNum;
                lobjR.QPerS = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SArea = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideSpeed[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideSpeed[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideDepth[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideDepth[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideArea[0] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.SideArea[1] = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.ValidCell = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.ValidPing = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Wide = BitConverter.ToSingle(data, index);
                index += 4;
                int acellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Acell = GetArrayFromBytes(data, index, acellNum);
                index += 4 * acellNum;
                lobjR.CurDir = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.DirMean = BitConverter.ToSingle(data, index);
                index += 4;
                int ecellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Ecell = GetArrayFromBytes(data, index, ecellNum);
                index += 4 * ecellNum;
                int mcellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Mcell = GetArrayFromBytes(data, index, mcellNum);
                index += 4 * mcellNum;
                lobjR.CurVel = BitConverter.ToSingle(data, index);
                index += 4;
                int vcellNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.Vcell = GetArrayFromBytes(data, index, vcellNum);
                index += 4 * vcellNum;
                lobjR.VelMean = BitConverter.ToSingle(data, index);
                index += 4;
                int revflowNum = BitConverter.ToInt32(data, index);
                index += 4;
                lobjR.ReVflow = GetArrayFromBytes(data, index, revflowNum);
                index += 4 * revflowNum;
                lobjR.BeamFlag = BitConverter.ToDouble(data, index);
                index += 8;
                lobjR.Reference = (ReferType)BitConverter.ToInt32(data, index);
                index += 4;
                // IsRecord is one byte; reading it moves past the last field that every record
                // carries.
                IsRecord = BitConverter.ToBoolean(data, index);
                index++;

                // Older records end after IsRecord. Stopping here returns success with the
                // ensemble, IsRecord and the parsed result slot set.
                if (data.Length <= index + 1)
                {
                    // The slot written is the one named by the stored Reference value, so a value
                    // outside 0..3 throws and the record is reported as failed.
                    CurResultData[(int)lobjR.Reference] = lobjR;
                    return true;
                }

                //解析是否使用外部GPS
                UseOuterGNSS = BitConverter.ToBoolean(data, index);
                // One flag byte; when set, an int32 length and that many bytes of NMEA text
                // follow.
                index++;
                if (UseOuterGNSS)
                {
                    // Truncated or inconsistent GNSS blocks end parsing with success, keeping what
                    // was read so far but leaving the parsed result unstored.
                    if (data.Length < index + 4)
                        return true;
                    int length = BitConverter.ToInt32(data, index);
                    index += 4;
                    // A negative length or one running past the record is treated as the end of
                    // the data, not as an error.
                    if (length + index > data.Length || length < 0)
                        return true;
                    byte[] buffer = new byte[length];
                    Array.Copy(data, index, buffer, 0, buffer.Length);
                    index += buffer.Length;
                    SetOuterGNSS(buffer.ToArray());
                    // External entries replace the ensemble's own GNSS list only when at least one
                    // sentence parsed, so an empty block keeps the instrument's fixes.
                    if (outerGNSS != null && outerGNSS.Length != 0)
                    {
                        OriADPData.GNSS = outerGNSS;
                    }
                }
                // Area ratio and MRU heading follow the GNSS block; a record that stops here
                // throws and returns false before the slot is stored.
                lobjR.RatioArea = BitConverter.ToSingle(data, index);
                index += 4;
                lobjR.MRUHeading = BitConverter.ToSingle(data, index);
                index += 4;
                // Stored here rather than at the end so the later depth section cannot lose the
                // parsed result.
                CurResultData[(int)lobjR.Reference] = lobjR;

                // Records older than version 1.1 carry one double for depth and nothing after it.
                if (curFileVersionNum < 1.1f)
                {
                    if (data.Length <= index + 8 - 1)
                        return true;
                    // The legacy depth is placed at index 0 of a 10-element array and the other
                    // nine are zero.
                    outerDepth = new double[10];
                    double depth = BitConverter.ToDouble(data, index);
                    index += 8;
                    for (int j = 0; j < outerDepth.Length; j++)
                    {
                        outerDepth[j] = j == 0 ? depth : 0d;
                    }
                    return true;
                }

                //解析是否使用外部测深仪
                if (data.Length > index + 1)
                {
                    // The flag is read only when at least two bytes remain; otherwise
                    // UseOuterDepth keeps its prior value.
                    UseOuterDepth = BitConverter.ToBoolean(data, index);
                    index++;
                }
                // With too few bytes left for a count, depthCount stays 0 and the next check
                // creates an empty depth array.
                int depthCount = 0;
                if (data.Length > index + 4)
                {
                    depthCount = BitConverter.ToInt32(data, index);
                    index += 4;
                }
                // Depths are read only when all count doubles fit, e.g. count 3 needs 24 bytes
                // after the count; otherwise outerDepth is left unchanged.
                if (data.Length > index + 8 * depthCount - 1)
                {
                    outerDepth = new double[depthCount];
                    for (int j = 0; j < outerDepth.Length; j++)
                    {
                        outerDepth[j] = BitConverter.ToDouble(data, index);
                        index += 8;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解析ADCP数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AnalysisiFlowData(byte[] data)
        {
            try
            {
                // Layout: int32 raw ensemble length, raw ensemble, IsRecord byte, then optional
                // GNSS, heading and depth blocks, each preceded by a flag byte.
                int index = 0;
                ADPInfo ADPInfoDataReceive = new ADPInfo();

                //解析 原始ADCP
                byte[] oridata = new byte[BitConverter.ToInt32(data, index)];
                // The array was sized from the length prefix before advancing; a length past the
                // record throws and returns false.
                index += 4;
                Array.Copy(data, index, oridata, 0, oridata.Length);
                index += oridata.Length;
                // Same checksum location rule as in Analysis: the int16 at offset 2 gives the
                // offset of a two-byte checksum that must fit in the ensemble.
                int endIndex = BitConverter.ToInt16(oridata, 2);
                if (endIndex <= 0 || endIndex + 1 >= oridata.Length)
                    return false;
                ushort checkSum = FMath.rdiExamine(oridata, 0, endIndex);
                // Accepts the stored checksum or a value exactly one below it, e.g. a computed
                // 0x1234 matches a stored 0x1234 or 0x1235.
                if (checkSum != BitConverter.ToUInt16(oridata, endIndex) && checkSum + 1 != BitConverter.ToUInt16(oridata, endIndex))
                    return false;
                if (!ADPInfoDataReceive.Analysis(oridata))
                    return false;
                OriADPData = ADPInfoDataReceive;

                // No computed results are stored in this layout, so CurResultData is left as it
                // was.
                IsRecord = BitConverter.ToBoolean(data, index);
                index++;

                //解析是否使用外部GPS
                if (data.Length <= index + 1)
                    return true;
                // Each optional block ends parsing with success when fewer than two bytes remain,
                // so shorter records from earlier writers still load.
                UseOuterGNSS = BitConverter.ToBoolean(data, index);
                index++;
                if (UseOuterGNSS)
                {
                    // Same length checks as in Analysis: a short or inconsistent GNSS block ends
                    // parsing with success.
                    if (data.Length < index + 4)
                        return true;
                    int length = BitConverter.ToInt32(data, index);
                    index += 4;
                    if (length + index > data.Length || length < 0)
                        return true;
                    byte[] buffer = new byte[length];
                    Array.Copy(data, index, buffer, 0, buffer.Length);
                    index += buffer.Length;
                    SetOuterGNSS(buffer.ToArray());
                    if (outerGNSS != null && outerGNSS.Length != 0)
                    {
                        OriADPData.GNSS = outerGNSS;
                    }
                }

                //解析是否使用外部真航向
                if (data.Length <= index + 1)
                    return true;
                UseOuterHeading = BitConverter.ToBoolean(data, index);
                index++;
                if (UseOuterHeading)
                {
                    // Heading block: int32 byte length, then fixed 48-byte records decoded by
                    // GetHeadingInfos.
                    List<HeadingInfo> headList = new List<HeadingInfo>();
                    // 读取长度 + 数据
                    int len = BitConverter.ToInt32(data, index);
                    // Unlike the GNSS block, the length is read without first checking that four
                    // bytes remain; a short record throws and returns false.
                    index += 4;
                    // A negative or overlong length ends parsing with success and leaves the
                    // external heading unchanged.
                    if (len + index > data.Length || len < 0)
                        return true;
                    byte[] buf = new byte[len];
                    Array.Copy(data, index, buf, 0, buf.Length);
                    index += buf.Length;
                    // GetHeadingInfos returns null for a trailing partial record, in which case
                    // the previous external heading is kept.
                    HeadingInfo[] headingInfos = GetHeadingInfos(buf);
                    if (headingInfos != null && headingInfos.Length != 0)
                    {
                        headList.AddRange(headingInfos);
                    }
                    if (headList != null && headList.Count > 0)
                    {
                        outerHeading = headList.ToArray();
                    }
                }

                //解析是否使用外部测深仪
                if (data.Length <= index + 1)
                    return true;
                // When the flag is clear, no depth count or values follow and parsing ends.
                UseOuterDepth = BitConverter.ToBoolean(data, index);
                index++;
                if (!UseOuterDepth)
                    return true;
                // A missing count leaves depthCount at 0, which still replaces the depth array
                // with an empty one.
                int depthCount = 0;
                if (data.Length > index + 4)
                {
                    depthCount = BitConverter.ToInt32(data, index);
                    index += 4;
                }
                // Depths are read only when every value fits; otherwise the external depth array
                // keeps its previous contents.
                if (data.Length <= index + 8 * depthCount - 1)
                    return true;
                // Values are overwritten in full, so readings from an earlier record do not
                // survive a successful parse.
                outerDepth = new double[depthCount];
                // 解析数据
                for (int i = 0; i < outerDepth.Length; i++)
                {
                    outerDepth[i] = BitConverter.ToDouble(data, index);
                    index += 8;
                }
                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取原始数据段中指针起始位置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int GetOriAdpinfoStartIdx(byte[] data)
        {
            int idx = 0;
            int startIdx = -1;
            try
            {
                // Buffers under six bytes cannot hold the two marker bytes, the length field and a
                // checksum.
                if (data.Length < 0x6)
                    return startIdx;

                int i = 0;
                // Scans every offset in turn, so a marker pair whose checksum fails is skipped and
                // the search goes on one byte later.
                while (i < data.Length - 2)
                {
                    if (data[i] == 0x7F && data[i + 1] == 0x7F)
                    {
                        int elementNum = BitConverter.ToInt16(data, i + 2);
                        // The checksum at i + elementNum must lie inside the buffer, e.g. a marker
                        // at 10 with length 200 needs at least 213 bytes, and must match the sum
                        // over i..i+elementNum.
                        if (i + elementNum + 2 < data.Length &&
                            elementNum > 0 &&
                            FMath.rdiExamine(data, i, i + elementNum) == BitConverter.ToUInt16(data, i + elementNum))
                        {
                            startIdx = i;
                            break;
                        }
                    }
                    i++;
                }
                idx = startIdx;
            }
            catch
            {
                idx = startIdx;
            }
            return idx;
        }

        /// <summary>
        /// 获取真航向信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private HeadingInfo[] GetHeadingInfos(byte[] data)
        {
            // Each heading record takes 48 bytes: a double heading, an int32 quality, an int32
            // flag and 32 ASCII bytes of time.
            List<HeadingInfo> headingList = new List<HeadingInfo>();
            if (data.Length == 0)
                return headingList.ToArray();
            int index = 0;
            // Loops while bytes remain; a record cut off before its quality field makes the whole
            // call return null.
            while (index <= data.Length - 1)
            {
                HeadingInfo headerInfo = new HeadingInfo();
                headerInfo.Heading = BitConverter.ToDouble(data, index);
                index += 8;

                // The check covers only the quality field; a record cut off later throws from
                // Array.Copy and the exception reaches the caller's catch.
                if (index + 4 > data.Length)
                    return null;

                headerInfo.Quality = (HeadingInfo.HeadingQuality)BitConverter.ToInt32(data, index);
                index += 4;

                headerInfo.Flag = BitConverter.ToInt32(data, index);
                index += 4;

                byte[] buffer = new byte[32];
                Array.Copy(data, index, buffer, 0, buffer.Length);
                index += buffer.Length;
                DateTimeFormatInfo dtFormat = new DateTimeFormatInfo();
                dtFormat.ShortDatePattern = "YYYY-MM-DD-HH:mm:SS";
                // The time text is parsed with a custom format object; text that cannot be parsed
                // throws, which the caller reports as a failed record.
                headerInfo.Time = Convert.ToDateTime(Encoding.ASCII.GetString(buffer), dtFormat);

                headingList.Add(headerInfo);
            }
            return headingList.ToArray();
        }

        /// <summary>
        /// 将外部GPS数据转化为ADCP可解析的
        /// </summary>
        /// <param name="info"></param>
        public void SetOuterGNSS(byte[] info)
        {
            // Rebuilds the external GNSS list from scratch; earlier entries are discarded even
            // when no line parses.
            List<ADPDS_GNSS> list = new List<ADPDS_GNSS>();
            GNSSBuffer = info;
            // The buffer is read as ASCII text and split on CR and LF, so CRLF, LF-only and blank
            // lines all yield one entry per sentence.
            string[] strArray = Encoding.ASCII.GetString(info).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArray.Length; i++)
            {
                string item = strArray[i];
                // A line is kept only if it starts with one language-key text and contains
                // another, and GetGNSS accepts it.
                if (item.StartsWith(Language.DefLanguage.KeyText(20926)) && item.Contains(Language.DefLanguage.KeyText(16892)))
                {
                    ADPDS_GNSS itemn = new ADPDS_GNSS();
                    if (itemn.GetGNSS(item))
                    {
                        itemn.Data = Encoding.Default.GetBytes(item);
                        itemn.Message = item;
                        itemn.Type = JudgeNMEAType(item);
                        // Each entry gets its raw bytes, text and a type from JudgeNMEAType, and a
                        // clone of it is what gets stored.
                        list.Add((ADPDS_GNSS)itemn.Clone());
                    }
                }
            }
            // May be an empty array, which callers check before replacing the ensemble's GNSS
            // list.
            outerGNSS = list.ToArray();
        }

        /// <summary>
        /// 设置外部真航向数据
        /// </summary>
        /// <param name="info"></param>
        public void SetOuterHeading(HeadingInfo[] info)
        {
            // Stores the caller's array as given; later changes to it show through OuterHeading.
            outerHeading = info;
        }

        /// <summary>
        /// 设置外部测深仪数据
        /// </summary>
        /// <param name="depths"></param>
        public void SetOuterDepth(double[] depths)
        {
            // Stores the caller's array as given; a null here replaces any parsed depths.
            outerDepth = depths;
        }

        /// <summary>
        /// 计算各层水深
        /// </summary>
        /// <returns></returns>
        public List<float> SetDepthList()
        {
            List<float> depthList = new List<float>();
            // Cell geometry comes from the ensemble's fixed and surface leaders; the coefficients
            // are copied from the global task parameters.
            SysPara sysPara = new SysPara(true);
            sysPara.WF = OriADPData.FixedLeader.BlindRange;
            sysPara.WN = OriADPData.FixedLeader.WaterLayerCount;
            sysPara.WS = OriADPData.FixedLeader.WaterLayerThickness;
            sysPara.DF = OriADPData.FixedLeader.FirstLayerDistance;
            sysPara.Beamflag = (int)OriADPData.FixedLeader.CoorTrans;
            sysPara.bottomcoeff = IFlowSys.IFowTask.SysPara.bottomcoeff;
            sysPara.watercoeff = IFlowSys.IFowTask.SysPara.watercoeff;
            sysPara.WF_kp = OriADPData.SurfaceLeader.KPBR;
            sysPara.WN_kp = OriADPData.SurfaceLeader.CellCount;
            sysPara.WS_kp = OriADPData.SurfaceLeader.CellThickness;
            sysPara.DF_kp = OriADPData.SurfaceLeader.TopDistance;
            // Cloning keeps this calculation from touching the shared global ParaSet.
            ParaSet paraSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            // Runs over WN_kp surface cells followed by WN regular cells, so the list order
            // matches the cell order of the calculation outputs.
            for (int i = 0; i < sysPara.WN + sysPara.WN_kp; i++)
            {
                if (i < sysPara.WN_kp)
                {
                    // Surface cell depth is Dadcp + DF_kp + i * WS_kp, e.g. Dadcp 0.5, DF_kp 0.2
                    // and WS_kp 0.1 give 0.7 for cell 0 and 0.9 for cell 2.
                    depthList.Add(paraSet.Dadcp + sysPara.DF_kp + i * sysPara.WS_kp);
                }
                else if (!IFlowSys.SendCMD.CustomCMD.Contains(Language.DefLanguage.KeyText(20932)))
                {
                    // Regular cells restart their count after the surface cells, e.g. Dadcp 0.5,
                    // DF 1.0, WS 0.25 and WN_kp 2 give 1.5 at i = 2 and 2.0 at i = 4; they are
                    // left out when the custom command contains a language-key text.
                    depthList.Add(paraSet.Dadcp + sysPara.DF + (i - sysPara.WN_kp) * sysPara.WS);
                }
            }
            return depthList;
        }
        #endregion
        #region （对外）重置
        /// <summary>
        /// 重置(清空上一次数据)
        /// </summary>
        public virtual void Reset()
        {
            // Clears results and external data to empty arrays and a new empty ensemble, so
            // getters such as OuterGNSS find arrays rather than null after a reset.
            lr = new ResultData[4];
            outerGNSS = new ADPDS_GNSS[0];
            outerHeading = new HeadingInfo[0];
            outerDepth = new double[0];
            OriADPData = new ADPInfo();
            IsRecord = false;
        }
        #endregion

        #region （对外）克隆方法
        /// <summary>
        /// 克隆方法
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Copies the ensemble through its own Clone and copies the external arrays, the GNSS
            // buffer, the flags and the version.
            iFlowInfo copy = new iFlowInfo();
            if (m_OriADPData != null)
                copy.m_OriADPData = (ADPInfo)m_OriADPData.Clone();
            if (outerGNSS != null)
                copy.outerGNSS = (ADPDS_GNSS[])outerGNSS.Clone();
            if (outerHeading != null)
                copy.outerHeading = (HeadingInfo[])outerHeading.Clone();
            if (outerDepth != null)
                copy.outerDepth = (double[])outerDepth.Clone();
            if (GNSSBuffer != null)
                copy.GNSSBuffer = (byte[])GNSSBuffer.Clone();
            copy.UseOuterGNSS = UseOuterGNSS;
            copy.UseOuterHeading = UseOuterHeading;
            copy.UseOuterDepth = UseOuterDepth;
            copy.IsRecord = IsRecord;
            // Array.Clone is shallow, so the copy's slots point at the same ResultData objects as
            // this instance.
            copy.CurResultData = (ResultData[])CurResultData.Clone();
            copy.curFileVersionNum = curFileVersionNum;
            return copy;
        }
        #endregion

        #region 私有计算方法
        /// <summary>
        /// Marshals the four input structures to unmanaged memory, runs the native CalMain, and
        /// reads four elements from each global output buffer. It then records closed-loop state
        /// and hands the outputs to GetDataListNeeded.
        /// </summary>
        private void CaculateFlow(int index, int headingMode, int estimateValue, int endlineflag, float scalefactor, bool replace, ParaSet paraSet, SysPara sysPara, OrigPara origPara, OptPara optPara, int lineId = 0)
        {
            // Per-reference outputs written by the native call: an area ratio and a z value for
            // each of the four references.
            float[] ratioArea = new float[4], z = new float[4];

            // Each input gets its own unmanaged block sized to its marshalled layout; all four are
            // freed only after the outputs have been read back.
            IntPtr structPtr_ParaSet = Marshal.AllocHGlobal(Marshal.SizeOf(paraSet));
            IntPtr structPtr_SysPara = Marshal.AllocHGlobal(Marshal.SizeOf(sysPara));
            IntPtr structPtr_OrigPara = Marshal.AllocHGlobal(Marshal.SizeOf(origPara));
            IntPtr structPtr_OptPara = Marshal.AllocHGlobal(Marshal.SizeOf(optPara));

            // 将ParaSet结构体实例转换为IntPtr类型的指针  
            Marshal.StructureToPtr(paraSet, structPtr_ParaSet, false);
            // fDeleteOld is false because each block is freshly allocated and holds no earlier
            // structure.
            Marshal.StructureToPtr(sysPara, structPtr_SysPara, false);
            Marshal.StructureToPtr(origPara, structPtr_OrigPara, false);
            Marshal.StructureToPtr(optPara, structPtr_OptPara, false);

            // Output buffers are the global base, water, boat and flow pointers; each must already
            // hold four consecutive structures.
            iFlowDll.CalMain(index, headingMode, estimateValue, endlineflag, scalefactor, structPtr_ParaSet, structPtr_SysPara, structPtr_OrigPara, IFlowSys.baseParaptr, IFlowSys.waterParaptr, IFlowSys.boatParaptr, IFlowSys.flowParaptr, ratioArea, z, structPtr_OptPara);
            // Closed-loop bookkeeping runs only for the end of a line when the task's extra
            // process mode is 1.
            if (IFlowSys.IFowTask.extra.Process == 1 && endlineflag == 1)
            {
                float[] lastZ;
                // Keeps the latest z array per line id, replacing a stored entry only when its
                // values differ.
                if (IFlowSys.IFowTask.Closedloop.Z.TryGetValue(lineId, out lastZ))
                {
                    if (!lastZ.SequenceEqual(z))
                    {
                        IFlowSys.IFowTask.Closedloop.Z.Remove(lineId);
                        IFlowSys.IFowTask.Closedloop.Z.Add(lineId, z);
                    }
                }
                else
                {
                    IFlowSys.IFowTask.Closedloop.Z.Add(lineId, z);
                }
                // Clears the global end-of-line flag so the next calculation is not treated as a
                // line end.
                IFlowSys.IFowTask.Closedloop.endlineflag = 0;
            }

            FlowPara[] flowPara = new FlowPara[4];

            BoatPara[] boatPara = new BoatPara[4];
            BasePara[] basePara = new BasePara[4];
            WaterPara[] waterPara = new WaterPara[4];
            // Element i sits at base + i * size in each buffer, e.g. with a 256-byte flow
            // structure, reference 2 is read from flowParaptr + 512.
            for (int i = 0; i < 4; i++)
            {
                IntPtr baseParaptr = new IntPtr(IFlowSys.baseParaptr.ToInt64() + i * IFlowSys.baseParaSize);
                basePara[i] = (BasePara)Marshal.PtrToStructure(baseParaptr, typeof(BasePara));

                IntPtr waterParaptr = new IntPtr(IFlowSys.waterParaptr.ToInt64() + i * IFlowSys.waterParaSize);
                waterPara[i] = (WaterPara)Marshal.PtrToStructure(waterParaptr, typeof(WaterPara));

                IntPtr boatParaptr = new IntPtr(IFlowSys.boatParaptr.ToInt64() + i * IFlowSys.boatParaSize);
                boatPara[i] = (BoatPara)Marshal.PtrToStructure(boatParaptr, typeof(BoatPara));

                IntPtr flowParaptr = new IntPtr(IFlowSys.flowParaptr.ToInt64() + i * IFlowSys.flowParaSize);
                flowPara[i] = (FlowPara)Marshal.PtrToStructure(flowParaptr, typeof(FlowPara));
            }

            // Inputs are released here, after the native call has returned and its outputs are
            // copied into managed arrays.
            Marshal.FreeHGlobal(structPtr_ParaSet);
            Marshal.FreeHGlobal(structPtr_SysPara);
            Marshal.FreeHGlobal(structPtr_OrigPara);
            Marshal.FreeHGlobal(structPtr_OptPara);

            // The managed copies go to GetDataListNeeded, which replaces all four result slots.
            GetDataListNeeded(paraSet, sysPara, ratioArea, flowPara, boatPara, basePara, waterPara, estimateValue, endlineflag, lineId);
        }

        /// <summary>
        /// 根据陀螺计算磁航向
        /// </summary>
        /// <param name="compass"></param>
        /// <param name="correctData"></param>
        /// <returns></returns>
        private float CompassCalibration(float compass, float correctData)
        {
            float result;

            result = compass + correctData;

            // One wrap in each direction is enough only when the sum stays within one turn of the
            // range.
            if (result >= 360)
            {
                result -= 360;
            }
            if (result < 0)
            {
                result += 360;
            }

            return result;
        }

        /// <summary>
        /// Reads size consecutive floats starting at startIndex.
        /// </summary>
        private float[] GetArrayFromBytes(byte[] data, int startIndex, int size)
        {
            float[] values = null;

            // A count of zero or less yields null, not an empty array.
            if (size > 0)
            {
                values = new float[size];
            }
            else
            {
                return null;
            }
            // If the buffer is too short, an array of size zeros is returned unfilled, e.g. size 3
            // with 8 bytes left gives three zeros.
            if (data.Length < startIndex + size * 4)
                return values;
            int index = startIndex;
            for (int i = 0; i < size; i++)
            {
                values[i] = BitConverter.ToSingle(data, index);
                index += 4;
            }
            return values;
        }

        /// <summary>
        /// Builds a GGA-style fix from the first GGA entry in the ensemble's GNSS list that gives a
        /// nonzero time.
        /// </summary>
        private GPGGA GetGNSSDataInfo()
        {
            GPGGA gga = new GPGGA();
            ADPDS_GNSS[] gnssArray = m_OriADPData.GNSS;
            // Both the instrument's own GGA and external GGA entries count; VTG and HDT entries
            // are passed over.
            for (int i = 0; i < gnssArray.Length; i++)
            {
                var item = gnssArray[i];
                if (item.Type == NMEAType.InnerGGA || item.Type == NMEAType.OuterGGA)
                {
                    // Later entries are ignored once a time is set; a fix at exactly midnight
                    // gives time 0 and lets the next entry overwrite it.
                    if (gga.UTCTime == 0)
                    {
                        // Packs the time as hhmmss.sss, e.g. 12:34:56.789 becomes 123456.789.
                        gga.UTCTime = item.Time.Hour * 10000 + item.Time.Minute * 100 + item.Time.Second + item.Time.Millisecond / 1000.0;
                        // Turns decimal degrees into degrees and minutes packed as dddmm.mmm, e.g.
                        // 30.5 becomes 3030 and 114.25 becomes 11415.
                        gga.Latitude = Math.Floor(item.Latitude) * 100 + (item.Latitude - Math.Floor(item.Latitude)) * 60;
                        gga.Longitude = Math.Floor(item.Longitude) * 100 + (item.Longitude - Math.Floor(item.Longitude)) * 60;
                        gga.LonDir = item.LonDir;
                        gga.LatDir = item.LatDir;
                    }
                }
            }
            return gga;
        }

        /// <summary>
        /// Like GetGNSSDataInfo, but projects the first GGA fix to north/east through the current
        /// coordinate system and adds altitude and water level.
        /// </summary>
        private GPGGANE GNSSDataInfo()
        {
            GPGGANE gga = new GPGGANE();
            ADPDS_GNSS[] gnssArray = m_OriADPData.GNSS;
            for (int i = 0; i < gnssArray.Length; i++)
            {
                var item = gnssArray[i];
                if (item.Type == NMEAType.InnerGGA || item.Type == NMEAType.OuterGGA)
                {
                    if (gga.UTCTime == 0)
                    {
                        gga.UTCTime = item.Time.Hour * 10000 + item.Time.Minute * 100 + item.Time.Second + item.Time.Millisecond / 1000.0;
                        // BLtoxy writes the projected north and east straight into the result
                        // through ref parameters.
                        IFlowSys.CurrentCoord.BLtoxy(item.Latitude, item.Longitude, ref gga.North, ref gga.East);
                        gga.Altitude = item.Altitude;
                        // Water level is the antenna altitude less the global vertical offset,
                        // e.g. altitude 25.3 and OffsetZ 2.1 give 23.2.
                        gga.Waterlevel = item.Altitude - IFlowSys.IFowTask.OffsetZ;
                    }
                }
            }
            return gga;
        }

        /// <summary>
        /// 根据PINGNUM匹配截面数据
        /// </summary>
        /// <param name="paraSet"></param>
        /// <param name="sysPara"></param>
        /// <param name="ratioArea"></param>
        /// <param name="flowPara"></param>
        /// <param name="boatPara"></param>
        /// <param name="basePara"></param>
        /// <param name="waterPara"></param>
        /// <returns></returns>
        private void GetDataListNeeded(ParaSet paraSet, SysPara sysPara, float[] ratioArea, FlowPara[] flowPara, BoatPara[] boatPara, BasePara[] basePara, WaterPara[] waterPara, int estimateValue, int endlineflag, int lineId)
        {
            try
            {
                // One working object is filled per reference, cloned into its slot, then cleared
                // for the next reference.
                ResultData lobjR = new ResultData();
                // Replaces all slots before filling; if anything throws later, the exception is
                // swallowed and the rest of the slots stay null.
                CurResultData = new ResultData[4];
                float[] qTotal = new float[4];
                float[] disline = new float[4];

                #region  存入不同Ref的相关结果
                // Index i doubles as the reference type, so slot 0 holds (ReferType)0 and so on
                // through 3.
                for (int i = 0; i < 4; i++)
                {
                    lobjR.Reference = (ReferType)i;
                    lobjR.PingNum = flowPara[i].PINGNum;
                    lobjR.Hmean = basePara[i].Hmean;
                    lobjR.Dtop = basePara[i].Dtop;
                    lobjR.Dbottom = basePara[i].Dbottom;
                    lobjR.Angle = basePara[i].Angle;
                    lobjR.StartCell = basePara[i].StartCell;
                    lobjR.CellNum = basePara[i].CellNum;
                    lobjR.CellNumH = basePara[i].CellNumH;
                    lobjR.CurTime = basePara[i].CurTime;
                    lobjR.StartTime = basePara[i].StartTime;
                    lobjR.Time = basePara[i].Time;
                    lobjR.Vearth = basePara[i].Vb_earth;
                    lobjR.Vgps = basePara[i].Vgps;
                    lobjR.Vvtg = basePara[i].Vvtg;
                    // Per-cell arrays are cut to the cells in use; velocity arrays carry four
                    // values per cell, e.g. WN 30 and WN_kp 2 keep the first 128 values.
                    lobjR.Vflow = basePara[i].V_flow_earth.Take((sysPara.WN + sysPara.WN_kp) * 4).ToArray();
                    lobjR.ReVflow = basePara[i].ReV_flow_earth.Take((sysPara.WN + sysPara.WN_kp) * 4).ToArray();
                    lobjR.Vboat = boatPara[i].Vboat;
                    lobjR.DirVboat = boatPara[i].DirVboat;
                    lobjR.Distrack = boatPara[i].Distrack;
                    lobjR.BottomPosTrack = boatPara[i].BottomPosTrack;
                    lobjR.GGAPosTrack = boatPara[i].GGAPosTrack;
                    lobjR.VTGPosTrack = boatPara[i].VTGPosTrack;
                    lobjR.NonePosTrack = boatPara[i].NonePosTrack;
                    lobjR.Disline = boatPara[i].Disline;
                    lobjR.VboatMean = boatPara[i].VboatMean;
                    lobjR.Drtrack = boatPara[i].Drtrack;
                    lobjR.Direction = boatPara[i].Direction;
                    lobjR.Vcell = waterPara[i].Vcell.Take((sysPara.WN + sysPara.WN_kp) * 4).ToArray();
                    // Acell and QCell hold one value per cell, so they keep only WN + WN_kp
                    // values.
                    lobjR.Acell = waterPara[i].Acell.Take(sysPara.WN + sysPara.WN_kp).ToArray();
                    lobjR.Ecell = waterPara[i].Ecell.Take((sysPara.WN + sysPara.WN_kp) * 4).ToArray();
                    lobjR.Mcell = waterPara[i].Mcell.Take((sysPara.WN + sysPara.WN_kp) * 4).ToArray();
                    lobjR.CurVel = waterPara[i].V;
                    lobjR.CurDir = waterPara[i].DirV;
                    lobjR.VelMean = waterPara[i].VMean;
                    lobjR.DirMean = waterPara[i].DrtVmean;
                    lobjR.VXMean = waterPara[i].VXMean;
                    lobjR.VYMean = waterPara[i].VYMean;
                    lobjR.ValidCell = flowPara[i].ValidCell;
                    lobjR.ValidPing = flowPara[i].ValidPING;
                    lobjR.BadPing = flowPara[i].BadPING;
                    // The seven flow values are ordered top, measured, bottom, start, end, centre
                    // and total.
                    lobjR.QTop = flowPara[i].Q[0];
                    lobjR.QReal = flowPara[i].Q[1];
                    lobjR.QBottom = flowPara[i].Q[2];
                    lobjR.QStart = flowPara[i].Q[3];
                    lobjR.QEnd = flowPara[i].Q[4];
                    lobjR.QCenter = flowPara[i].Q[5];
                    lobjR.QTotal = flowPara[i].Q[6];
                    lobjR.QCell = flowPara[i].Qcell.Take(sysPara.WN + sysPara.WN_kp).ToArray();
                    // Side holds six values in pairs: speeds at 0-1, depths at 2-3 and areas at
                    // 4-5.
                    lobjR.SideSpeed = flowPara[i].Side.Take(2).ToArray();
                    lobjR.SideDepth = flowPara[i].Side.Skip(2).Take(2).ToArray();
                    lobjR.SideArea = flowPara[i].Side.Skip(4).Take(2).ToArray();
                    lobjR.Wide = flowPara[i].Wide;
                    lobjR.SArea = flowPara[i].SArea;
                    lobjR.QPerS = flowPara[i].QPerS;
                    lobjR.DiffTime = flowPara[i].DiffTime;
                    lobjR.BeamFlag = sysPara.Beamflag;
                    lobjR.RatioArea = ratioArea[i];
                    lobjR.MRUHeading = m_OriADPData.VariableLeader.HeadingOuter;
                    lobjR.Hbeam = basePara[i].Hbeam;
                    lobjR.HVert = basePara[i].HVert;
                    lobjR.HDepth = basePara[i].Hdepth;
                    // Storing a clone and then clearing the working object keeps the next
                    // reference from overwriting this slot's scalar fields.
                    CurResultData[i] = (ResultData)lobjR.Clone();
                    lobjR.Clear();
                    // Only at a line end in closed-loop mode are the totals written into the
                    // shared optimisation parameters.
                    if (IFlowSys.IFowTask.extra.Process == 1 && endlineflag == 1)
                    {
                        //计算修正的百分比
                        qTotal[i] = flowPara[i].Q[6];
                        disline[i] = boatPara[i].Disline;
                        int key = i * 100 + (lineId - 1);
                        IFlowSys.IFowTask.Closedloop.OptPara.Qp[key] = qTotal[i];
                        IFlowSys.IFowTask.Closedloop.OptPara.Dp[key] = disline[i];
                        IFlowSys.IFowTask.Closedloop.OptPara.Xpgmline = lineId;
                    }
                }
                #endregion
                // The managed copies are cleared once their contents are in the result slots.
                Array.Clear(flowPara, 0, flowPara.Length);
                Array.Clear(basePara, 0, basePara.Length);
                Array.Clear(boatPara, 0, boatPara.Length);
                Array.Clear(waterPara, 0, waterPara.Length);
            }
            catch (Exception)
            {
            }
        }

        #region 辅助方法

        /// <summary>
        /// Classifies an NMEA sentence by substring; checks run in order, so a later match
        /// overrides an earlier one.
        /// </summary>
        private NMEAType JudgeNMEAType(string message)
        {
            // Anything that matches no pattern is classed as external GGA.
            NMEAType result = NMEAType.OuterGGA;
            if (message.Contains("$GPGGA") || message.Contains("$GNGGA") || message.Contains("$PTNL,GGA"))
            {
                result = NMEAType.OuterGGA;
            }
            // A message containing both a GGA and a VTG pattern ends up as VTG because this test
            // runs later.
            if (message.Contains("$GPVTG") || message.Contains("$PTNL,VTG") || message.Contains("$PTNLU,VTG"))
            {
                result = NMEAType.OuterVTG;
            }
            // The bare "PHD" substring matches anywhere in the message, not only at the start of a
            // talker field.
            if (message.Contains("$GPHDT") || message.Contains("$PTNLU,HDT") || message.Contains("PHD") || message.Contains("$HEHDT"))
            {
                result = NMEAType.OuterHDT;
            }

            return result;
        }

        /// <summary>
        /// 计算三次项计算
        /// </summary>
        /// <param name="depthList"></param>
        /// <param name="rangeList"></param>
        /// <param name="depth"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        private double ThreeExtensionFunc(ref List<float> depthList, ref List<float> rangeList, double depth, float range)
        {
            // While fewer than three samples are held, every value is accepted and stored, so the
            // first three readings pass unchecked.
            double rxfdepth = 0;
            float avgDepth = 0;
            float avgRange = 0;
            float sumR2 = 0;
            float sumDR = 0;
            float k = 0;
            float b = 0;
            float y = 0;
            // The window grows only to three; after that each accepted sample removes the oldest,
            // so the count stays at three.
            if (depthList.Count < 3)
            {
                depthList.Add((float)depth);
                rangeList.Add(range);
                rxfdepth = depth;
            }
            else
            {
                // Averages over exactly three samples, which matches the factor 3 in the
                // least-squares slope below.
                avgDepth = depthList.Average();
                avgRange = rangeList.Average();
                for (int i = 0; i < depthList.Count; i++)
                {
                    sumR2 += rangeList[i] * rangeList[i];
                    sumDR += depthList[i] * rangeList[i];
                }
                // Slope is (ΣDR - 3·D̄·R̄) / (ΣR² - 3·R̄²), e.g. depths 10,10,10 at ranges 1,2,3
                // give avgD 10, avgR 2, sumR2 14, sumDR 60, so k 0, b 10, y 10.
                k = (sumDR - 3f * avgDepth * avgRange) / (sumR2 - 3f * avgRange * avgRange);
                b = avgDepth - k * avgRange;
                y = k * range + b;

                // With y 10, a reading of 1.5 gives (10 - 1.5) / 10 = 0.85 and is replaced by 10;
                // a reading of 5 gives 0.5 and is accepted.
                if ((y - depth) / y > 0.8)
                {
                    rxfdepth = y;
                }
                else
                {
                    // An accepted reading slides the window: the oldest range and depth drop out
                    // and the new pair is appended in step.
                    rangeList.RemoveAt(0);
                    rangeList.Add(range);
                    depthList.RemoveAt(0);
                    depthList.Add((float)depth);
                    rxfdepth = depth;
                }
            }
            return rxfdepth;
        }

        #endregion
        #endregion
    }



}
