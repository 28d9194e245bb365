using System;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 单个PING在某一参考下的计算结果
    /// </summary>
    public partial class ResultData : ICloneable
    {
        public ReferType Reference;
        public int PingNum;
        public float Hmean;
        public float Dtop;
        public float Dbottom;
        public float Angle;
        public int StartCell;
        public int CellNum;
        public int CellNumH;
        public double CurTime;
        public double StartTime;
        public double Time;
        public float[] Vearth;
        public float[] Vgps;
        public float[] Vvtg;
        public float[] Vflow;
        public float[] ReVflow;
        public float Vboat;
        public float DirVboat;
        public float Distrack;
        public float[] BottomPosTrack;
        public float[] GGAPosTrack;
        public float[] VTGPosTrack;
        public float[] NonePosTrack;
        public float Disline;
        public float VboatMean;
        public float Drtrack;
        public float[] Direction;
        public float[] Vcell;
        public float[] Acell;
        public float[] Ecell;
        public float[] Mcell;
        public float CurVel;
        public float CurDir;
        public float VelMean;
        public float DirMean;
        public float VXMean;
        public float VYMean;
        public int ValidCell;
        public int ValidPing;
        public int BadPing;
        public float QTop;
        public float QReal;
        public float QBottom;
        public float QStart;
        public float QEnd;
        public float QCenter;
        public float QTotal;
        public float[] QCell;
        public float[] SideSpeed;
        public float[] SideDepth;
        public float[] SideArea;
        public float Wide;
        public float SArea;
        public float QPerS;
        public double DiffTime;
        public double BeamFlag;
        public float RatioArea;
        public float MRUHeading;
        public float Hbeam;
        public float HVert;
        public float HDepth;

        public ResultData()
        {
            // Clear runs here so a new instance has no null arrays.
            Clear();
        }

        /// <summary>
        /// 清空数据（定长数组按参考、航迹与岸边的个数重新分配）
        /// </summary>
        public void Clear()
        {
            Reference = ReferType.Bottom;
            PingNum = 0; Hmean = 0; Dtop = 0; Dbottom = 0; Angle = 0;
            StartCell = 0; CellNum = 0; CellNumH = 0;
            CurTime = 0; StartTime = 0; Time = 0;
            // Clear makes new arrays rather than zeroing the old ones, so an array already handed
            // elsewhere keeps its values.
            Vearth = new float[ConstPara.COOR];
            Vgps = new float[ConstPara.COOR];
            Vvtg = new float[ConstPara.COOR];
            // The per-cell and flow arrays start empty; code that fills them must assign arrays of
            // the right length, since indexing an empty one throws.
            Vflow = new float[0];
            ReVflow = new float[0];
            Vboat = 0; DirVboat = 0; Distrack = 0;
            BottomPosTrack = new float[ConstPara.VTGDATA];
            GGAPosTrack = new float[ConstPara.VTGDATA];
            VTGPosTrack = new float[ConstPara.VTGDATA];
            NonePosTrack = new float[ConstPara.VTGDATA];
            Disline = 0; VboatMean = 0; Drtrack = 0;
            Direction = new float[ConstPara.TRACKTYPE];
            Vcell = new float[0];
            Acell = new float[0];
            Ecell = new float[0];
            Mcell = new float[0];
            CurVel = 0; CurDir = 0; VelMean = 0; DirMean = 0; VXMean = 0; VYMean = 0;
            ValidCell = 0; ValidPing = 0; BadPing = 0;
            QTop = 0; QReal = 0; QBottom = 0; QStart = 0; QEnd = 0; QCenter = 0; QTotal = 0;
            QCell = new float[0];
            SideSpeed = new float[ConstPara.SITE];
            SideDepth = new float[ConstPara.SITE];
            SideArea = new float[ConstPara.SITE];
            Wide = 0; SArea = 0; QPerS = 0; DiffTime = 0; BeamFlag = 0;
            RatioArea = 0; MRUHeading = 0; Hbeam = 0; HVert = 0; HDepth = 0;
        }

        /// <summary>
        /// 深拷贝（数组各自复制）
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone alone would leave both objects sharing every array; each array is
            // then replaced by its own copy so edits to one never reach the other.
            ResultData copy = (ResultData)MemberwiseClone();
            copy.Vearth = Copy(Vearth); copy.Vgps = Copy(Vgps); copy.Vvtg = Copy(Vvtg);
            copy.Vflow = Copy(Vflow); copy.ReVflow = Copy(ReVflow);
            copy.BottomPosTrack = Copy(BottomPosTrack); copy.GGAPosTrack = Copy(GGAPosTrack);
            copy.VTGPosTrack = Copy(VTGPosTrack); copy.NonePosTrack = Copy(NonePosTrack);
            copy.Direction = Copy(Direction);
            copy.Vcell = Copy(Vcell); copy.Acell = Copy(Acell); copy.Ecell = Copy(Ecell); copy.Mcell = Copy(Mcell);
            copy.QCell = Copy(QCell);
            copy.SideSpeed = Copy(SideSpeed); copy.SideDepth = Copy(SideDepth); copy.SideArea = Copy(SideArea);
            return copy;
        }

        private static float[] Copy(float[] array)
        {
            // Cloning a float array copies the values themselves, so the copy stands alone; a null
            // array stays null.
            return array == null ? null : (float[])array.Clone();
        }
    }
}
