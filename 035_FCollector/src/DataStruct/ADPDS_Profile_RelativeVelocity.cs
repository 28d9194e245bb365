/*
 * Decodes a binary record of per-layer relative velocities into a list of four-component cells.
 * Analysis(byte[]) hands the bytes to the base class, then picks one of four private parsers by
 * versiontype, using the Ver4 layout for unlisted values. Each parser requires a 2-byte header
 * that reads as 256 followed by whole 8-byte layers. It sets WaterLayerCount, clears velocityList
 * and adds one cell per layer, scaling each signed 16-bit word by 1/1000. The parsers differ only
 * in which word goes to which cell and which words get their sign flipped, chosen by curCoord.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 多层相对速度廓线数据
    /// </summary>
    public class ADPDS_Profile_RelativeVelocity : ADPBaseStruct
    {
        /// <summary>
        /// 速度体元列表
        /// </summary>
        public List<DepthCellStruct> velocityList = new List<DepthCellStruct>();
        /// <summary>
        /// 速度数取模式
        /// </summary>
        public VelocityType VelocityMode { get; private set; }
        /// <summary>
        /// 水层数
        /// </summary>
        public int WaterLayerCount { get; private set; }

        /// <summary>
        /// 体元速度数据
        /// </summary>
        public DepthCellStruct[] Velocity => velocityList.ToArray();

        /// <summary>
        /// 坐标系
        /// </summary>
        public CoordinateTrans curCoord;
        /// <summary>
        /// 设备Ver协议类型
        /// </summary>
        public Versiontype versiontype { get; set; }


        /// <summary>
        /// 分析设备Ver协议数据
        /// </summary>
        /// <returns></returns>
        private bool AnalysisVer()
        {
            // Ver layout: each 8-byte layer holds four signed 16-bit words stored in cell order,
            // so word k goes to Cell k, and curCoord is not consulted.
            bool result = false;
            bool isSucceed;
            // The parameterless base step runs before Data is read; if it reports failure, the
            // list and layer count from the previous record are left as they were.
            isSucceed = base.Analysis();
            if (!isSucceed)
            {
                return false;
            }
            try
            {
                //更新水层数
                if ((this.Data.Length - 2) % 8 != 0)
                {
                    // A length that is not 2 header bytes plus whole 8-byte layers is rejected,
                    // e.g. 36 bytes leaves 34 % 8 = 2; lengths 0 and 1 give a negative remainder
                    // in C# and are rejected too, while length 2 passes and is caught by the layer
                    // check below.
                    return false;
                }
                else
                {
                    // Example: 34 bytes give (34 - 2) / 8 = 4 layers. The count is stored before
                    // the header check, so a later rejection still leaves this new count next to
                    // the old cells.
                    this.WaterLayerCount = (this.Data.Length - 2) / 8;
                }

                //判断水层数是否存在
                if (this.WaterLayerCount <= 0)
                {
                    // Reached only with exactly 2 bytes; result is still false and the previous
                    // cells remain.
                    return result;
                }
                else
                {
                    int index = 0, bag2 = 0;

                    // The first two bytes must decode as 256 through BitConverter, which reads
                    // them in the machine's byte order.
                    if (BitConverter.ToInt16(Data, 0) != 256)
                    {
                        return false;
                    }
                    // Clearing happens only after every check has passed, so a rejected record
                    // never empties the list.
                    velocityList?.Clear();

                    // The do-while can run its body once unconditionally because WaterLayerCount
                    // is already known to be at least 1 here.
                    do
                    {
                        // Layers start right after the header: layer 0 at byte 2, layer 3 at byte
                        // 26; with 34 bytes the last word sits at bytes 32-33 and ends exactly at
                        // Data.Length.
                        index = bag2 * 8 + 2;
                        DepthCellStruct item = default(DepthCellStruct);
                        // Raw words become floats scaled by 1/1000, e.g. 1500 becomes 1.5 and -250
                        // becomes -0.25.
                        item.Cell1 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        item.Cell2 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        item.Cell3 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        item.Cell4 = BitConverter.ToInt16(Data, index) / 1000f;
                        // The list is created on first use; Analysis clears it before each new
                        // record, so cells from an earlier record are not kept.
                        if (velocityList == null)
                        {
                            velocityList = new List<DepthCellStruct>();
                        }
                        velocityList.Add(item);
                    }
                    while (++bag2 < WaterLayerCount);

                    result = true;

                }

            }
            catch
            {
                // Any exception while reading Data, such as a null array, is turned into false;
                // cells added before the throw stay in the list.
                result = false;
            }

            return result;
        }
        /// <summary>
        /// 分析设备Ver4协议数据
        /// </summary>
        /// <returns></returns>
        private bool AnalysisVer4()
        {
            // Ver4 layout, also used for versions not listed in the dispatch: the word-to-cell
            // order is chosen per layer from curCoord.
            bool result = false;
            bool isSucceed;
            isSucceed = base.Analysis();
            if (!isSucceed)
            {
                return false;
            }
            try
            {
                //更新水层数
                if ((this.Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                else
                {
                    // Same length rule and layer count as AnalysisVer, e.g. 18 bytes give 2
                    // layers.
                    this.WaterLayerCount = (this.Data.Length - 2) / 8;
                }

                //判断水层数是否存在
                if (this.WaterLayerCount <= 0)
                {
                    return result;
                }
                else
                {
                    int index = 0;
                    int bag = 0;

                    byte[] bytereSult = this.Data;
                    if (BitConverter.ToInt16(bytereSult, 0) != 256)
                    {
                        return false;
                    }
                    velocityList?.Clear();

                    do
                    {
                        index = bag * 8 + 2;
                        {
                            DepthCellStruct results = new DepthCellStruct();

                            // With curCoord at the enum's zero value, the four words fill Cell4,
                            // Cell3, Cell1, Cell2 in that order, none negated.
                            if (this.curCoord == 0)
                            {
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell3 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell2 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }
                            else if (this.curCoord == CoordinateTrans.Earth)
                            {
                                // Earth order: words go to Cell2, Cell1, Cell3, Cell4, and only
                                // the third word is negated, e.g. raw 300 stores -0.3 in Cell3.
                                results.Cell2 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                // The short is widened to int before negation, so raw -32768
                                // becomes 32.768 rather than wrapping.
                                results.Cell3 = -BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }

                            if (this.velocityList == null)
                            {
                                this.velocityList = new List<DepthCellStruct>();
                            }

                            velocityList.Add(results);
                        }
                        bag++;
                    }
                    while (bag < this.WaterLayerCount);

                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// 分析设备Ver5协议数据
        /// </summary>
        /// <returns></returns>
        private bool AnalysisVer5()
        {
            // Same checks and zero-coordinate order as AnalysisVer4; it differs in the branch
            // taken for every non-zero curCoord.
            bool result = false;
            bool isSucceed;
            isSucceed = base.Analysis();
            if (!isSucceed)
            {
                return false;
            }
            try
            {
                //更新水层数
                if ((this.Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                else
                {
                    this.WaterLayerCount = (this.Data.Length - 2) / 8;
                }

                //判断水层数是否存在
                if (this.WaterLayerCount <= 0)
                {
                    return result;
                }
                else
                {
                    int index = 0;
                    int bag = 0;

                    byte[] bytereSult = this.Data;
                    if (BitConverter.ToInt16(bytereSult, 0) != 256)
                    {
                        return false;
                    }
                    velocityList?.Clear();

                    do
                    {
                        index = bag * 8 + 2;
                        {
                            DepthCellStruct results = new DepthCellStruct();
                            if (this.curCoord == 0)
                            {
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell3 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell2 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }
                            else
                            {
                                // Any non-zero curCoord lands here: words go to Cell2, Cell1,
                                // Cell3, Cell4 with the first two negated and the third kept, e.g.
                                // raw 500 and -200 give Cell2 = -0.5 and Cell1 = 0.2.
                                results.Cell2 = -BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = -BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell3 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }

                            if (this.velocityList == null)
                            {
                                this.velocityList = new List<DepthCellStruct>();
                            }

                            velocityList.Add(results);
                        }
                        bag++;
                    }
                    while (bag < this.WaterLayerCount);

                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// 分析设备TRDI协议数据
        /// </summary>
        /// <returns></returns>
        private bool AnalysisVerTRDI()
        {
            // Decodes exactly as AnalysisVer5, including the zero-coordinate order and the negated
            // first two words for other coordinates.
            bool result = false;
            bool isSucceed;
            isSucceed = base.Analysis();
            if (!isSucceed)
            {
                return false;
            }
            try
            {
                //更新水层数
                if ((this.Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                else
                {
                    this.WaterLayerCount = (this.Data.Length - 2) / 8;
                }

                //判断水层数是否存在
                if (this.WaterLayerCount <= 0)
                {
                    return result;
                }
                else
                {
                    int index = 0;
                    int bag = 0;

                    byte[] bytereSult = this.Data;
                    if (BitConverter.ToInt16(bytereSult, 0) != 256)
                    {
                        return false;
                    }
                    velocityList?.Clear();

                    do
                    {
                        index = bag * 8 + 2;
                        {
                            DepthCellStruct results = new DepthCellStruct();
                            if (this.curCoord == 0)
                            {
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell3 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell2 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }
                            else
                            {
                                results.Cell2 = -BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell1 = -BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell3 = BitConverter.ToInt16(this.Data, index) / 1000.0f;

                                index = index + 2;
                                results.Cell4 = BitConverter.ToInt16(this.Data, index) / 1000.0f;
                            }

                            if (this.velocityList == null)
                            {
                                this.velocityList = new List<DepthCellStruct>();
                            }

                            velocityList.Add(results);
                        }
                        bag++;
                    }
                    while (bag < this.WaterLayerCount);

                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;

        }

        /// <summary>
        /// 分析设备数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public override bool Analysis(Byte[] data)
        {
            // base.Analysis(data) must succeed before dispatch; each private parser then runs its
            // own parameterless base step plus the length, layer and header checks.
            if (!base.Analysis(data))
            {
                return false;
            }
            // versiontype is read once per call, and curCoord is read inside the parsers, so both
            // must be set before Analysis is called for the intended decoding.
            Versiontype versiontype = this.versiontype;
            switch (versiontype)
            {
                case Versiontype.Ver: return AnalysisVer();
                case Versiontype.Ver4: return AnalysisVer4();
                case Versiontype.Ver5: return AnalysisVer5();
                case Versiontype.TRDI: return AnalysisVerTRDI();
                // Values outside the four listed cases are decoded with the Ver4 layout.
                default: return AnalysisVer4();
            }
        }


        #region IClone接口实现
        /// <summary>
        /// 克隆方法
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Only curCoord, Data, the cell list and WaterLayerCount are copied; versiontype and
            // VelocityMode keep whatever the new instance starts with.
            ADPDS_Profile_RelativeVelocity result = new ADPDS_Profile_RelativeVelocity();

            result.curCoord = this.curCoord;
            if (this.Data != null)
            {
                // Cloning the byte array gives the copy its own buffer, so later changes to one
                // instance's Data bytes do not show in the other.
                result.Data = (Byte[])this.Data.Clone();
            }

            // The copy always gets its own list, empty when the source list is null or empty, so
            // adding to or clearing one instance's list leaves the other's unchanged.
            result.velocityList = new List<DepthCellStruct>();
            if (this.velocityList != null)
            {
                if (this.velocityList.Count > 0)
                {
                    result.velocityList.AddRange(this.velocityList.ToArray());
                }
            }

            // Taken from the field rather than recomputed from Data, so the copy reports the same
            // count even when the last parse was rejected after the count had been set.
            result.WaterLayerCount = this.WaterLayerCount;

            return result;
        }
        #endregion
    }
}
