/*
 * Turns raw surface-layer records held in a byte buffer into typed values: a leader record with
 * cell geometry and KP settings, a per-cell availability table and a per-cell echo intensity
 * table. Each class lets the base class take and check the buffer, then reads Data at fixed
 * offsets after matching a two-byte record ID, read by BitConverter in the machine's byte order.
 * Any exception while reading, such as a buffer that is too short, is caught and reported as
 * false. Parsing the leader also writes a KP flag into shared task settings. Clone copies the
 * parsed values into a new instance built with the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    //表层参数
    public class TRDIPD0_SurfaceLeader : ADPBaseStruct
    {
        /// <summary>
        /// 单元个数
        /// </summary>
        public int CellCount { get; private set; }
        /// <summary>
        /// 深度单元厚度
        /// </summary>
        public float CellThickness { get; private set; }
        /// <summary>
        /// 首单元起始距离
        /// </summary>
        public float TopDistance { get; private set; }
        /// <summary>
        /// KP测试时间
        /// </summary>
        public float KPNum { get; private set; }
        /// <summary>
        /// KP测试时比值
        /// </summary>
        public float KPBR { get; private set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TRDIPD0_SurfaceLeader() : base() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">原始数据</param>
        public TRDIPD0_SurfaceLeader(byte[] data) : base(data) { }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">原始数据</param>
        /// <returns>是否成功</returns>
        public override bool Analysis(byte[] data)
        {
            // The base class stores or checks the buffer first, and parsing runs only if that
            // succeeds, so both Analysis overloads end in the same parameterless parser.
            if (!base.Analysis(data))
            {
                return false;
            }

            return Analysis();
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns>是否成功</returns>
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if (BitConverter.ToInt16(Data, 0) != 0x0010)
                {
                    return false;
                }
                // The cell count is a single byte at offset 2, so it ranges from 0 to 255.
                CellCount = Data[2];                    //单元个数
                // Side effect on shared task settings: KPFlag becomes 1 when the leader reports
                // any cells and 0 otherwise. It is set before the later reads, so a buffer that
                // throws at offset 3 or beyond still changes the flag before the parse returns
                // false.
                if (CellCount > 0)
                {
                    IFlowSys.IFowTask.ParaSet.KPFlag = 1;
                }
                else
                {
                    IFlowSys.IFowTask.ParaSet.KPFlag = 0;
                }
                // Offsets 3, 5 and 9 hold two-byte values in hundredths, so a raw value of 250
                // becomes 2.5. KPNum at offset 7 keeps its raw value. The buffer needs at least 11
                // bytes; a shorter one throws and returns false.
                CellThickness = BitConverter.ToInt16(Data, 3) / 100f;     //深度单元厚度
                TopDistance = BitConverter.ToInt16(Data, 5) / 100f;     //首单元起始距离
                KPNum = BitConverter.ToInt16(Data, 7);                  //KP测试时间
                KPBR = BitConverter.ToInt16(Data, 9) / 100f;            //KP测试比值
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 克隆表层参数
        /// </summary>
        /// <returns>表层参数</returns>
        public object Clone()
        {
            // Only the five parsed values are assigned, and Data is not set on the copy.
            TRDIPD0_SurfaceLeader surface = new TRDIPD0_SurfaceLeader();
            surface.CellCount = CellCount;
            surface.CellThickness = CellThickness;
            surface.TopDistance = TopDistance;
            surface.KPNum = KPNum;
            surface.KPBR = KPBR;
            return surface;

        }


    }

    //单元有效性
    public class TRDIPD0_Surface_Availability : ADPBaseStruct
    {
        /// <summary>
        /// 单元个数
        /// </summary>
        public int CellCount { get; private set; }
        /// <summary>
        /// 单元有效性
        /// </summary>
        public List<DepthCellStruct> availableList = new List<DepthCellStruct>();
        /// <summary>
        /// 单元有效性
        /// </summary>
        public DepthCellStruct[] Availability
        {
            get
            {
                // ToArray builds a new array on each get, so resizing or reordering the returned
                // array leaves the list unchanged.
                return availableList.ToArray();
            }
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">原始数据</param>
        /// <returns>是否成功</returns>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }

            return Analysis();
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns>是否成功</returns>
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                // The layout is a two-byte ID followed by four bytes per cell. A 42-byte buffer
                // gives (42-2)/4 = 10 cells, while 41 bytes are rejected. Buffers of 0 or 1 byte
                // give a negative remainder and are rejected here too.
                if ((Data.Length - 2) % 4 != 0)
                {
                    return false;
                }
                if (BitConverter.ToInt16(Data, 0) != 0x0410)
                {
                    return false;
                }
                CellCount = (Data.Length - 2) / 4;
                // A buffer of exactly 2 bytes passes the length check but yields zero cells and is
                // rejected.
                if (CellCount <= 0)
                {
                    return false;
                }
                DepthCellStruct cell; int index;
                // Every failure return comes before this line, so a rejected buffer leaves the
                // cells from the previous successful parse in place.
                availableList.Clear();

                for (int i = 0; i < CellCount; i++)
                {
                    // Cell i starts at 2 + 4i, so cell 0 uses bytes 2 to 5 and cell 1 uses bytes 6
                    // to 9.
                    index = i * 4 + 2;
                    cell = new DepthCellStruct();
                    cell.Cell1 = Data[index + 0];
                    cell.Cell2 = Data[index + 1];
                    cell.Cell3 = Data[index + 2];
                    cell.Cell4 = Data[index + 3];
                    // Each parsed cell is appended to the list, emptied above for this record.
                    availableList.Add(cell);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 克隆单元有效性
        /// </summary>
        /// <returns>单元有效性</returns>
        public object Clone()
        {
            TRDIPD0_Surface_Availability surface = new TRDIPD0_Surface_Availability();
            // The clone gets its own list, so a later Clear or Add on either object does not
            // change the other's list.
            surface.availableList = new List<DepthCellStruct>();
            if (availableList.Count > 0)
            {
                surface.availableList.AddRange(availableList);
            }
            surface.CellCount = CellCount;
            return surface;

        }


    }

    //回波强度
    public class TRDIPD0_Surface_EchoIntensity : ADPBaseStruct
    {
        /// <summary>
        /// 单元个数
        /// </summary>
        public int CellCount { get; private set; }
        /// <summary>
        /// 回波强度
        /// </summary>
        public List<DepthCellStruct> echoList = new List<DepthCellStruct>();
        /// <summary>
        /// 回波强度
        /// </summary>
        public DepthCellStruct[] EchoIntensity
        {
            get
            {
                return echoList.ToArray();
            }
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">原始数据</param>
        /// <returns>是否成功</returns>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }

            return Analysis();
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns>是否成功</returns>
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    // The checks match the availability parser, but this record's ID is 0x0310.
                    return false;
                }
                if (BitConverter.ToInt16(Data, 0) != 0x0310)
                {
                    return false;
                }
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                {
                    return false;
                }
                DepthCellStruct cell; int index;
                // As with availability, the previous cells are replaced only when the length, ID
                // and cell-count checks all pass.
                echoList.Clear();

                for (int i = 0; i < CellCount; i++)
                {
                    index = i * 4 + 2;
                    cell = new DepthCellStruct();
                    // Unlike availability, the four bytes are not kept in order. If a cell's bytes
                    // are A B C D, then Cell1 = C, Cell2 = D, Cell3 = B and Cell4 = A.
                    cell.Cell1 = Data[index + 2];
                    cell.Cell2 = Data[index + 3];
                    cell.Cell3 = Data[index + 1];
                    cell.Cell4 = Data[index + 0];
                    echoList.Add(cell);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 克隆回波强度
        /// </summary>
        /// <returns>回波强度</returns>
        public object Clone()
        {
            TRDIPD0_Surface_EchoIntensity surface = new TRDIPD0_Surface_EchoIntensity();
            // A separate list again keeps the copy independent of later parses on the source
            // object.
            surface.echoList = new List<DepthCellStruct>();
            if (echoList.Count > 0)
            {
                surface.echoList.AddRange(echoList);
            }
            // The count is copied rather than recomputed, so it stays equal to the number of
            // copied cells.
            surface.CellCount = CellCount;
            return surface;

        }

    }

}
