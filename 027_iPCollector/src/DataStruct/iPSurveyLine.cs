/*
 * Holds one survey line file's metadata and turns its raw binary contents into a list of parsed
 * ensembles, each framed by two 0x7F bytes followed by a 16-bit length. Three parsers fill
 * ResultDatas. DataAnalysis scans a whole byte array at once, while DataAnalyisNew and
 * AnalysisSurveyData take chunks and keep unconsumed bytes in the private BufferData between
 * calls, so a frame split across chunks can be completed by a later chunk. ReadSurveyLine streams
 * a file through DataAnalyisNew. CalculateFlowResult then converts ResultDatas into oriData
 * records through iFlowInfo and GetOriData, and PropertiesTable summarizes the line for display.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using iPCollector.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace iPCollector.DataStruct
{
    /// <summary>
    /// iPC所使用的数据
    /// </summary>
    public class iPSurveyLine
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;
        /// <summary>
        /// 测线名字
        /// </summary>
        public string LineName;
        /// <summary>
        /// 测线类型
        /// </summary>
        public DataType LineType;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsSelect;
        /// <summary>
        /// 解析后的ADP数据
        /// </summary>
        public List<ADPInfo> ResultDatas;
        /// <summary>
        /// 文件中包含的数据
        /// </summary>
        public List<ORIDATA> oriData;  
        /// <summary>
        /// 数据缓存
        /// </summary>
        private List<byte> BufferData;
        /// <summary>
        ///遍历原始ADP二进制数据
        /// </summary>
        /// <param name="OriginalData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataAnalysis(byte[] OriginalData)
        {

            // index is the scan position, and len holds a frame's full size, which is the length
            // field value plus 2.
            int index = 0, len = 0;
            ADPInfo AdpData;
            byte[] buf;
            // Results are rebuilt from scratch on every call, unlike the chunk parsers, which
            // append.
            ResultDatas.Clear();
            while (index < OriginalData.Length)
            {

                // A frame candidate needs 0x7F at index and at index+1; any other byte just
                // advances the scan by one.
                if (OriginalData[index] == 0x7F)
                {

                    // A lone 0x7F as the final byte ends parsing, since no second marker byte can
                    // follow it.
                    if ((index + 1) >= OriginalData.Length)
                        return;
                    if (OriginalData[(index + 1)] == 0x7F)
                    {
                        // start remembers where this attempt began, so the catch can tell whether
                        // index has already moved.
                        int start = index;
                        try
                        {
                            // The two bytes after the markers are read as a signed 16-bit length;
                            // values above 32767 come out negative and are treated as a false
                            // marker, skipping one byte.
                            short val = BitConverter.ToInt16(OriginalData, index + 2);
                            if (val < 0)
                            {
                                index++;
                                continue;
                            }
                            // When the two bytes ending the span of val bytes from the marker
                            // equal 0xF7 then 0xE7, the whole scan stops and no later frames are
                            // parsed.
                            if (OriginalData[index + val - 2] == 0xF7 && OriginalData[index + val - 1] == 0xE7)
                                return;
                            // The copied frame is val+2 bytes; for example, index 10 with val 500
                            // copies bytes 10 to 511, and the scan resumes at 512.
                            len = val + 2;
                            buf = FMath.SplitByteArray(OriginalData, index, len);
                            index += len;
                            AdpData = new ADPInfo();
                            AdpData.Analysis(buf);
                            // Only frames whose analysis produced OriData are kept.
                            if (AdpData.OriData != null)
                            {
                                ResultDatas.Add(AdpData);
                            }
                        }

                        catch (Exception ex)
                        {
                            string s = ex.Message;
                            // If the exception came before index advanced, for example a length
                            // reaching past the array end, stepping one byte keeps the loop
                            // moving; if it came from Analysis after index advanced, the scan
                            // simply continues after that frame.
                            if (index == start)
                                index++;
                        }

                        continue;

                    }
                    else
                    {
                        index++;
                        continue;
                    }
                }
                index++;

            }

        }

        /// <summary>
        /// 以流的方式读取测线文件 防止内存过大
        /// </summary>
        /// <param name="file"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadSurveyLine(string file)
        {
            // Reads the file in 1 MB blocks, so memory holds one block plus the bytes left over in
            // BufferData; results are appended to ResultDatas, which is not cleared here.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[1024*1024];
                while (fs.Read(bytes, 0, bytes.Length) > 0)
                {
                    DataAnalyisNew(bytes.ToList());
                    bytes = new byte[1024 * 1024];
                }
            }
        }
        /// <summary>
        /// Appends a chunk to BufferData, extracts in order each checksum-valid frame it finds, and
        /// then removes the bytes up to the end of the last accepted frame so the rest waits for
        /// the next chunk; the caller's list is emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataAnalyisNew(List<byte> buf)
        {
            // startIndex is the offset just past the last accepted frame; it stays 0 when no frame
            // was accepted, which leaves the buffer untouched.
            int startIndex = 0;
            BufferData.AddRange(buf.ToArray());
            buf.Clear();
            byte start = 0x7F;

            if (BufferData.Count < 2)
            {
                return;
            }
            for (int i = 0; i < BufferData.Count-1; i++)
            {
                if (BufferData[i] == start && BufferData[i+1] == start) 
                {
                    //The next two bytes contain the number of bytes in the ensemble (not including the checksum). This count starts at the next byte.  
                    if (BufferData.Count >=i+4) 
                    {
                        // The length counts from the first marker byte up to but not including the
                        // 2-byte checksum, so a full frame is b_num+2 bytes; non-positive values,
                        // including lengths above 32767 that read as negative, are skipped.
                        int b_num = BitConverter.ToInt16(new byte[] { BufferData[i+2], BufferData[i+3] },0);
                        if (b_num > 0)
                        {
                            // When not enough bytes have arrived yet, this frame is left for a
                            // later chunk.
                            if (BufferData.Count >= i + b_num + 2)
                            {
                                byte[] checkbytes = { BufferData[i + b_num], BufferData[i + b_num + 1] };
                                // rdiExamine is computed over the buffer from i to i+b_num and
                                // compared with the two bytes that follow, as BitConverter reads
                                // them; on a mismatch the scan moves on to the next position.
                                var check = FCollector.Functions.FMath.rdiExamine(BufferData.ToArray(), i, i + b_num);
                                UInt16 tmpcheck = BitConverter.ToUInt16(checkbytes, 0);
                                if (check == tmpcheck)
                                {
                                    byte[] tmp = new byte[b_num+2];
                                    // The frame is copied out including its checksum, so Analysis
                                    // receives b_num+2 bytes.
                                    Array.Copy(BufferData.ToArray(), i, tmp, 0, tmp.Length);
                                    var rr = new ADPInfo();
                                    rr.Analysis(tmp);
                                    ResultDatas.Add(rr);
                                    startIndex = i + b_num+2;
                                    // Setting i to one before the frame end lets the loop
                                    // increment land exactly on the byte after the frame; for
                                    // example, a frame at 0 with b_num 40 sets startIndex to 42,
                                    // and the next test is at 42.
                                    i = startIndex - 1;
                                }
                            }
                        }
                    }
                }
            }
            if (startIndex != 0)
            {
                if (BufferData.Count >= startIndex)
                {
                    // Drops the consumed prefix; with 100 buffered bytes and startIndex 42, the 58
                    // bytes after the frame stay for the next call, whether or not they start a
                    // partial frame.
                    BufferData.RemoveRange(0, startIndex);
                    startIndex = 0;
                }
            }
        }
        /// <summary>
        /// A second chunk parser: it records the position of every 0x7F 0x7F pair in BufferData and
        /// then calls the private overload repeatedly, each call working on the front-most recorded
        /// marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnalysisSurveyData(List<byte> buf)
        {
            
            BufferData.AddRange(buf.ToArray());
            buf.Clear();
            byte start = 0x7F;
            List<int> startIndex = new List<int>();
            if (BufferData.Count < 2)
            {
                return;
            }
            // Pairs may overlap, so three consecutive 0x7F bytes give two positions.
            for (int i = 0; i < BufferData.Count - 1; i++)
            {
                if (BufferData[i] == start && BufferData[i + 1] == start)
                    startIndex.Add(i);
            }
            if (startIndex.Count > 0)
            {   
                // At least two markers are required, and at most count-1 calls are made, which
                // leaves the last marker for a later chunk unless an earlier frame's bytes cover
                // it.
                if (startIndex.Count >=2)
                {
                    int len=startIndex.Count-1;
                    for (int k = 0;k < len ; k++)
                    {
                        // A false result means the data ran out or a position became unusable, so
                        // the remaining markers are dropped and found again by the next call's
                        // rescan.
                        if(!AnalysisSurveyData(startIndex))
                        {
                            break;
                        }
                    }
                    startIndex.Clear();
                    return;
                }
                return;
            }

           
        }
        /// <summary>
        /// Tries to parse the frame at the first recorded marker, removes the consumed bytes from
        /// the front of BufferData and shifts every remaining position down by the same count so
        /// they still index the buffer. Returns true when bytes were consumed and false when there
        /// is too little data or no usable position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AnalysisSurveyData(List<int> startIndex)
        {
            if (startIndex == null || startIndex.Count <= 1)
            {
                return false;
            }
            else
            {
                // A position that fell inside bytes already removed has become negative, and that
                // case ends with false.
                if (startIndex[0] >= 0)
                {

                    // The strict comparison needs at least five bytes from the marker before the
                    // length is read.
                    if (BufferData.Count > startIndex[0] + 4)
                    {
                        int b_num = BitConverter.ToInt16(BufferData.ToArray(), startIndex[0] + 2);
                        if (b_num > 0)
                        {
                            if (BufferData.Count >= startIndex[0] + b_num + 2)
                            {

                                var check = FCollector.Functions.FMath.rdiExamine(BufferData.ToArray(), startIndex[0], startIndex[0] + b_num);
                                // The stored checksum sits directly after the b_num counted bytes.
                                UInt16 tmpcheck = BitConverter.ToUInt16(BufferData.ToArray(), startIndex[0] + b_num);
                                if (check == tmpcheck)
                                {
                                    byte[] tmp = new byte[b_num + 2];
                                    BufferData.CopyTo(startIndex[0], tmp, 0, tmp.Length);
                                    var rr = new ADPInfo();
                                    rr.Analysis(tmp);
                                    ResultDatas.Add(rr);

                                    // Everything up to the frame end is removed; for example,
                                    // markers [5, 30] with b_num 20 remove 27 bytes, and the
                                    // second marker becomes 3.
                                    int index = startIndex[0] + b_num + 2;
                                    BufferData.RemoveRange(0, index);
                                    startIndex.RemoveAt(0);
                                    if (startIndex.Count > 0)
                                    {
                                        for (int j = 0; j < startIndex.Count;j++ )
                                        {
                                            startIndex[j] = startIndex[j] - index;
                                        }
                                    }
                                    return true;

                                }

                                else
                                {
                                    // On a checksum mismatch only the bytes through the first
                                    // marker byte are dropped, so the following 0x7F can still
                                    // start a frame.
                                    int index = startIndex[0] + 1;
                                    BufferData.RemoveRange(0, index);
                                    startIndex.RemoveAt(0);
                                    if (startIndex.Count > 0)
                                    {
                                        for (int j = 0; j < startIndex.Count; j++)
                                        {
                                            startIndex[j] = startIndex[j] - index;
                                        }
                                    }
                                    return true;
                                }
                            }
                            else
                            {
                                // The frame is incomplete; nothing is removed, so it can complete
                                // when more bytes arrive.
                                return false;
                            }
                        }
                        else
                        {
                            // A non-positive length is handled like a false marker: the bytes
                            // through the first marker byte are discarded and the positions are
                            // shifted.
                            int index = startIndex[0] + 1;
                            BufferData.RemoveRange(0, index);
                            startIndex.RemoveAt(0);
                            if (startIndex.Count > 0)
                            {
                                for (int j = 0; j < startIndex.Count; j++)
                                {
                                    startIndex[j] = startIndex[j] - index;
                                }
                            }
                            return true;                       
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Rebuilds oriData from ResultDatas: each ensemble is wrapped in an iFlowInfo, and only
        /// those for which GetIFlowData succeeds are marked as recorded and converted by
        /// GetOriData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateFlowResult()
        {
            try
            {
                int OriIndex = 0;
                this.oriData.Clear();
                foreach (ADPInfo data in this.ResultDatas)
                {
                    iFlowInfo info = new iFlowInfo(data);
                    // OriIndex counts only accepted ensembles, so it equals the position the new
                    // record takes in the freshly cleared oriData.
                    if (info.GetIFlowData(OriIndex, 0, 0))
                    {
                        info.IsRecord = true;


                        this.GetOriData(info);

                        OriIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the conversion silently; records added before it remain in
                // oriData.
                string s = ex.Message;
            }
        }

        /// <summary>
        /// 获取原始数据
        /// </summary>
        /// <param name="info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetOriData(iFlowInfo info)
        {
            // Copies one ensemble's leader, bottom-track, flow and position values into a new
            // ORIDATA and appends it to oriData.
            ORIDATA item = new ORIDATA();
            // The default is 1200 zeros, which stays when there is no flow data or no Ecell.
            item.EnuSpeedArray = new float[1200];
            item.WN = info.OriADPData.FixedLeader.WaterLayerCount;
            item.WS = info.OriADPData.FixedLeader.WaterLayerThickness;
            item.DF = info.OriADPData.FixedLeader.FirstLayerDistance;
            // Velocity and depth each hold four values, one per beam.
            item.Vearth = new float[] { info.OriADPData.Bottom.Velocity.Beam1, info.OriADPData.Bottom.Velocity.Beam2, info.OriADPData.Bottom.Velocity.Beam3, info.OriADPData.Bottom.Velocity.Beam4 };
            item.Depth = new float[] { info.OriADPData.Bottom.Depth.Beam1, info.OriADPData.Bottom.Depth.Beam2, info.OriADPData.Bottom.Depth.Beam3, info.OriADPData.Bottom.Depth.Beam4 };

            if (info.CurSingleData != null)
            {
                item.Hmean = info.CurSingleData.Hmean;
                item.Disline = info.CurSingleData.Disline;
                item.ValidCell = info.CurSingleData.ValidCell;
                if (info.CurSingleData.Ecell != null)
                {
                    // Keeps the first (WN + CellCount) * 4 values; for example, WN 30 and
                    // CellCount 10 give 160, or fewer if Ecell is shorter.
                    item.EnuSpeedArray = info.CurSingleData.Ecell.Take((item.WN + info.OriADPData.SurfaceLeader.CellCount) * 4).ToArray();
                }
                if (info.CurSingleData.Mcell != null)
                {
                    item.Mcell = info.CurSingleData.Mcell.Take((item.WN + info.OriADPData.SurfaceLeader.CellCount) * 4).ToArray();
                }
            }

            item.DepthList = info.DepthList;
            item.RTCTime = info.OriADPData.VariableLeader.RTCTime;

            double lat = 0;
            double Long = 0;
            // The last GNSS entry with both latitude and longitude nonzero wins; if there is none,
            // both stay 0.
            foreach (var gnss in info.OriADPData.GNSS)
            {
                if (gnss.Latitude != 0 && gnss.Longitude != 0)
                {
                    lat = gnss.Latitude;
                    Long = gnss.Longitude;
                }
            }
            item.Latitude = lat;
            item.Longitude = Long;

            this.oriData.Add(item);
        }



        /// <summary>
        /// Builds a new two-column Name/Value table on every read, with rows in a fixed order: file
        /// name, file path, number of parsed ensembles, then the start time, frequency and serial
        /// number of the first ensemble, and the line type.
        /// </summary>
        public DataTable PropertiesTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DataTable resultTable = new DataTable("测线属性");
                resultTable.Columns.Add("Name");
                resultTable.Columns.Add("Value");
                resultTable.Rows.Add(new string[2]
                {
                Resources.strFileName,
                FileName
                });
                // The path is shown only when the file exists on disk; otherwise that row has an
                // empty value.
                if (File.Exists(FilePath))
                {
                    resultTable.Rows.Add(new string[2]
                    {
                    Resources.strFilePath,
                    FilePath
                    });
                }
                else
                {
                    resultTable.Rows.Add(new string[2]
                    {
                    Resources.strFilePath,
                    ""
                    });
                }
                string num = "";
                string value3 = "";
                string value = "";
                string value2 = "";
                string value6 = "";
                // With no parsed ensembles every value below stays empty, but all rows are still
                // added.
                if (ResultDatas.Count > 0)
                {
                    int count = ResultDatas.Count;
                    num = count.ToString();
                    DateTime rTCTime = ResultDatas[0].VariableLeader.RTCTime;
                    value3 = rTCTime.ToString();
                    value = Frequency(ResultDatas[0].FixedLeader.SystemMode.WorkFrequency);
                    long serialNumber = ResultDatas[0].FixedLeader.SerialNumber;
                    value2 = serialNumber.ToString();
                    // LineType values outside these four cases leave the row empty.
                    switch (LineType)
                    {
                        case DataType.OriData:
                            value6 = Resources.strOriData;
                            break;
                        case DataType.DepthData:
                            value6 = Resources.strDepthData;
                            break;
                        case DataType.GNSSData:
                            value6 = Resources.strGNSSData;
                            break;
                        case DataType.PointData:
                            value6 = Resources.strPointData;
                            break;
                    }
                }
                resultTable.Rows.Add(new string[2]
                {
                Resources.strPingNum,
                num
                });
                resultTable.Rows.Add(new string[2]
                {
                Resources.strStartTime,
                value3
                });
                resultTable.Rows.Add(new string[2]
                {
                Resources.strModel,
                value
                });
                resultTable.Rows.Add(new string[2]
                {
                Resources.strEquiptNum,
                value2
                });
                resultTable.Rows.Add(new string[2]
                {
                Resources.strLineType,
                value6
                });
                return resultTable;
            }
        }

        /// <summary>
        /// Maps the frequency enum to its display label; values not listed give an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Frequency(FrequencyType type)
        {
            string result = "";
            switch (type)
            {
                case FrequencyType.Type250K:
                    result = "250K";
                    break;
                case FrequencyType.Type500K:
                    result = "500K";
                    break;
                case FrequencyType.Type750K:
                    result = "750K";
                    break;
                case FrequencyType.Type1000K:
                    result = "1000K";
                    break;
                case FrequencyType.Type1500K:
                    result = "1500K";
                    break;
                case FrequencyType.Type2000K:
                    result = "2000K";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 克隆一个测线数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // The new lists hold the same elements as this line's lists rather than newly parsed
            // ones, and BufferData starts empty, so partial chunk data is not carried over.
            iPSurveyLine item = new iPSurveyLine();
            item.FilePath = this.FilePath;
            item.LineName = this.LineName;
            item.LineType = this.LineType;
            item.IsSelect = this.IsSelect;
            item.FileName = this.FileName;
            
            if(this.ResultDatas.Count>0)
            item.ResultDatas.AddRange(this.ResultDatas.ToArray());
           
            if(this.oriData.Count>0  )
            item.oriData.AddRange(this.oriData.ToArray());

            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // FileName and BufferData are left as they are, and LineType returns to OriData.
            this.LineName = "";
            this.FilePath = "";
            this.IsSelect = false;
            this.LineType = DataType.OriData;
            this.oriData.Clear();
            this.ResultDatas.Clear();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public iPSurveyLine()
        {
            
            // All three lists are created here because the parsers and converters use them without
            // null checks; new lines start as selected.
            this.ResultDatas = new List<ADPInfo>();
            this.oriData = new List<ORIDATA>();
            this.BufferData = new List<byte>();
            this.IsSelect = true;

        }
    }
}
