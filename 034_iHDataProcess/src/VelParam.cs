using System;

namespace iHDataProcess
{
    /// <summary>
    /// 速度处理参数
    /// </summary>
    public struct VelParam : System.ICloneable
    {
        /// <summary>
        /// 纵倾
        /// </summary>
        public float Pitch;

        /// <summary>
        /// 横倾
        /// </summary>
        public float Roll;

        /// <summary>
        /// 仰角
        /// </summary>
        public float Angle;

        /// <summary>
        /// 测船航向
        /// </summary>
        public float Theta;

        /// <summary>
        /// 测船左右岸(0 右岸 1 左岸)
        /// </summary>
        public int Ibank;

        /// <summary>
        /// 起始单元
        /// </summary>
        public int StartCell;

        /// <summary>
        /// 截止单元
        /// </summary>
        public int EndCell;

        /// <summary>
        /// 水深
        /// </summary>
        public float WaterLevel;

        /// <summary>
        /// 系数1
        /// </summary>
        public float Coeff1;

        /// <summary>
        /// 系数2
        /// </summary>
        public float Coeff2;

        /// <summary>
        /// 系数3
        /// </summary>
        public float Coeff3;

        /// <summary>
        /// 数据来源 
        /// </summary>
        public int BeamFlag;

        /// <summary>
        /// 矫正角度
        /// </summary>
        public float CorrAngle;

        /// <summary>
        /// 流速类型 0 表面流速 1 垂线系数流速 2 五点系数流速 3 六点系数流速 4 九点流速 5 少点系数流速
        /// </summary>
        public int VelType;

        public int LevelType;

        /// <summary>
        /// 面积重算参数1
        /// </summary>
        public float AreaCoff1;

        /// <summary>
        /// 面积重算参数2
        /// </summary>
        public float AreaCoff2;

        /// <summary>
        /// 面积重算参数3
        /// </summary>
        public float AreaCoff3;

        /// <summary>
        /// 换能器水深
        /// </summary>
        public float ZADCP;

        /// <summary>
        /// 流速,流量均匀平均计算间隔数量
        /// </summary>
        public int AverageInterval;

        /// <summary>
        /// 两组数据间距时间--组间距 (单位：秒)
        /// </summary>
        public float DataGroupInterval;

        /// <summary>
        /// A struct constructor must assign every field. The defaults select beam conversion
        /// (BeamFlag 0), the non-negated bank branch (Ibank 1) and an identity linear fit (Coeff1
        /// 0, Coeff2 1).
        /// </summary>
        public VelParam(bool flag)
        {
            Pitch = 0f;
            Roll = 0f;
            Angle = 0f;
            Theta = 0f;
            // Any nonzero Ibank takes the non-negated rotation branch in EquipToRiverCoor.
            Ibank = 1;
            StartCell = 0;
            EndCell = 60;
            WaterLevel = 0f;
            Coeff1 = 0f;
            // With Coeff1 0 and Coeff2 1, the flag 0 fit maps a velocity to itself.
            Coeff2 = 1f;
            Coeff3 = 0f;
            BeamFlag = 0;
            CorrAngle = 0f;
            VelType = 0;
            LevelType = 0;
            AreaCoff1 = 1f;
            AreaCoff2 = 1f;
            AreaCoff3 = 1f;
            ZADCP = 0f;
            AverageInterval = 1;
            DataGroupInterval = 1;
        }

        /// <summary>
        /// Copies field by field. A field added to the struct but not listed here takes the
        /// constructor default in the clone.
        /// </summary>
        public object Clone()
        {
            VelParam result = new VelParam(true);
            result.Pitch = Pitch;
            result.Roll = Roll;
            result.Angle = Angle;
            result.Theta = Theta;
            result.Ibank = Ibank;
            result.StartCell = StartCell;
            result.EndCell = EndCell;
            result.WaterLevel = WaterLevel;
            result.Coeff1 = Coeff1;
            result.Coeff2 = Coeff2;
            result.Coeff3 = Coeff3;
            result.BeamFlag = BeamFlag;
            result.CorrAngle = CorrAngle;
            result.VelType = VelType;
            result.LevelType = LevelType;
            result.AreaCoff1 = AreaCoff1;
            result.AreaCoff2 = AreaCoff2;
            result.AreaCoff3 = AreaCoff3;
            result.ZADCP = ZADCP;
            result.AverageInterval = AverageInterval;
            result.DataGroupInterval = DataGroupInterval;
            return result;
        }
    }
}
