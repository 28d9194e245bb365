/*
 * Parses a surface-layer record carrying the cell layout and KP values from the raw Data buffer,
 * after the base class has accepted the bytes. Besides filling its own properties, a matching
 * header also sets IFlowSys.IFowTask.ParaSet.KPFlag, so parsing changes state outside this object.
 * Clone copies the five parsed properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 表层水体数据，包括KP信息
    /// </summary>
    public class ADPDS_SurfaceLeader : ADPBaseStruct
    {
        /// <summary>
        /// 总层数
        /// </summary>
        public int CellCount { get; private set; }

        /// <summary>
        /// 每层厚度(米)
        /// </summary>
        public float CellThickness { get; private set; }

        /// <summary>
        /// 距离船底的距离（米）
        /// </summary>
        public float TopDistance { get; private set; }

        //KP
        /// <summary>
        /// KP类型
        /// </summary>
        public float KPNum { get; private set; }

        /// <summary>
        /// KP值
        /// </summary>
        public float KPBR { get; private set; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADPDS_SurfaceLeader()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADPDS_SurfaceLeader(byte[] data) : base(data)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }
            // This runs only if the base class accepts the new bytes, and it then reads them
            // through the parameterless overload.
            return Analysis();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if (BitConverter.ToInt16(this.Data, 0) == 16)
                {
                    // CellCount comes from a single byte, so it ranges from 0 to 255; any nonzero
                    // count sets KPFlag to 1, and zero sets it to 0.
                    CellCount = Data[2];
                    if (CellCount > 0)
                    {
                        IFlowSys.IFowTask.ParaSet.KPFlag = 1;
                    }
                    else
                    {
                        IFlowSys.IFowTask.ParaSet.KPFlag = 0;
                    }
                }
                else
                {
                    return false;
                }
                // The fields sit at odd offsets 3, 5, 7 and 9, so Data needs at least 11 bytes. A
                // shorter buffer throws after CellCount and KPFlag are already set, and false is
                // returned. A raw 250 here gives 2.50 m.
                CellThickness = BitConverter.ToInt16(this.Data, 3) / 100.0f;
                TopDistance = BitConverter.ToInt16(this.Data, 5) / 100.0f;
                // Unlike its neighbours, KPNum is stored unscaled.
                KPNum = BitConverter.ToInt16(this.Data, 7);
                KPBR = BitConverter.ToInt16(this.Data, 9) / 100.0f;
            }
            catch
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // Data and other base-class state are not carried over to the copy.
            var result = new ADPDS_SurfaceLeader();
            result.CellCount = this.CellCount;
            result.CellThickness = this.CellThickness;
            result.TopDistance = this.TopDistance;
            result.KPNum = this.KPNum;
            result.KPBR = this.KPBR;
            return result;
        }
    }
}
