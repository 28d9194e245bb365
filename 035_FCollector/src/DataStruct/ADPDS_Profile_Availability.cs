/*
 * Parses a depth-cell availability record. After the base parsing succeeds, Data must start with a
 * two-byte header equal to 0x400, followed by four bytes per water layer, and each group of four
 * becomes one DepthCellStruct. Analysis(byte[]) runs the base step on the raw bytes and then the
 * parameterless Analysis, and Clone copies the parsed cells and layer count into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public class ADPDS_Profile_Availability : ADPBaseStruct
    {

        /// <summary>
        /// 水层数
        /// </summary>
        private int _waterLayerCount = 0;
        public int WaterLayerCount
        {
            get { return _waterLayerCount; }
            private set { _waterLayerCount = value; }
        }
        /// <summary>
        /// Holds one entry per water layer in payload order; Analysis appends to it, and
        /// Availability builds a new array from it on each read.
        /// </summary>
        private List<DepthCellStruct> availabilityList = new List<DepthCellStruct>();
        public DepthCellStruct[] Availability
        {
            get
            {
                return availabilityList.ToArray();
            }
        }

        /// <summary>
        /// Returns true only when the header matches, the bytes after it form a whole number of
        /// four-byte cells, and at least one cell exists; any exception, such as Data holding fewer
        /// than two bytes, is caught and gives false.
        /// </summary>
        public override bool Analysis()
        {
            bool bRet = false;
            int index;
            DepthCellStruct cellData;
            if (!base.Analysis())
            {
                return bRet;
            }
            try
            {
                if (BitConverter.ToInt16(Data, 0) == 0x400)
                {
                    if ((Data.Length - 2) % 4 == 0)
                    {
                        // Example: a 10-byte payload gives (10 - 2) / 4 = 2 layers, read from
                        // bytes 2–5 and 6–9; a 2-byte payload gives 0 layers and the method
                        // returns false.
                        WaterLayerCount = (Data.Length - 2) / 4;
                        if (WaterLayerCount > 0)
                        {
                            index = 0;
                            while (index < WaterLayerCount)
                            {
                                int setp = (index) * 4 + 2;
                                cellData = new DepthCellStruct();
                                cellData.Cell1 = Data[setp];
                                cellData.Cell2 = Data[setp + 1];
                                cellData.Cell3 = Data[setp + 2];
                                cellData.Cell4 = Data[setp + 3];
                                availabilityList.Add(cellData);
                                index++;
                            }
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }
                    }
                    else
                    {
                        bRet = false;
                    }

                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }
        public override bool Analysis(byte[] data)
        {
            // The parameterless Analysis runs only after the base step has accepted the raw bytes.
            if (!base.Analysis(data))
            {
                return false;
            }

            return this.Analysis();
        }
        /// <summary>
        /// 实现克隆方法
        /// </summary>
        /// <returns>克隆后的对象</returns>
        public object Clone()
        {
            ADPDS_Profile_Availability o = new ADPDS_Profile_Availability();

            // An empty source list leaves the copy with a fresh empty list; only the cells and the
            // layer count are copied here.
            if (availabilityList != null && availabilityList.Count > 0)
            {
                o.availabilityList.AddRange(this.availabilityList.ToArray());
            }
            else
            {
                o.availabilityList = new List<DepthCellStruct>();
            }

            o.WaterLayerCount = this.WaterLayerCount;

            return o;
        }
    }
}
