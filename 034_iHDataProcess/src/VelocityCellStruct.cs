/*
 * Holds the results for one depth cell: the two beam readings, the river-frame X/Y components, and
 * the speed and direction derived from them. VelocityCalculate fills one instance and stores a
 * copy for each cell.
 */
using System;

namespace iHDataProcess
{
    /// <summary>
    /// 速度单元
    /// </summary>
    public struct VelocityCellStruct : System.ICloneable
    {
        /// <summary>
        /// x轴方向流速
        /// </summary>
        public float VelX;

        /// <summary>
        /// y轴方向流速
        /// </summary>
        public float VelY;

        /// <summary>
        /// 标量流速
        /// </summary>
        public float Vel;

        /// <summary>
        /// 流向
        /// </summary>
        public float VelAngle;

        /// <summary>
        /// 声道1流速
        /// </summary>
        public float BeamA;

        /// <summary>
        /// 声道2流速
        /// </summary>
        public float BeamB;

        /// <summary>
        /// The bool argument is never read, and every field starts at zero.
        /// </summary>
        public VelocityCellStruct(bool flag)
        {
            Vel = 0f;
            VelAngle = 0f;
            VelX = 0f;
            VelY = 0f;
            BeamA = 0f;
            BeamB = 0f;
        }

        /// <summary>
        /// Copies the fields one by one and returns them boxed as object, so callers must cast
        /// back, as VelocityCalculate does.
        /// </summary>
        public object Clone()
        {
            VelocityCellStruct result = new VelocityCellStruct(true);
            result.Vel = Vel;
            result.BeamA = BeamA;
            result.BeamB = BeamB;
            result.VelAngle = VelAngle;
            result.VelX = VelX;
            result.VelY = VelY;
            return result;
        }
    }
}
