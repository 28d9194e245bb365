/*
 * Turns pairs of beam velocities for each depth cell into river-frame components, speed and
 * direction, and then into an averaged velocity adjusted by coefficients. VelocityCalculate runs
 * the path for each cell: BeamSwitch splits the beams into X/Y (only when BeamFlag is 0),
 * EquipToRiverCoor rotates X/Y by the boat heading, and FlowVelocityCalculate converts them to
 * speed and direction. AverageVelCalculate runs that path and then hands the cells to
 * PartialVelocity. When an input fails IsValidValue, each stage writes -32768 to its outputs.
 */
using System;

namespace iHDataProcess
{
    /// <summary>
    /// 自研ADCP流速处理模块
    /// </summary>
    public static partial class HFlowVelocity
    {
        /// <summary>
        /// 余弦定理分速
        /// </summary>
        /// <param name="dataA">速度A</param>
        /// <param name="dataB">速度B</param>
        /// <param name="pitch">纵倾</param>
        /// <param name="roll">横倾</param>
        /// <param name="angle">仰角</param>
        /// <param name="dataX">x轴流速</param>
        /// <param name="dataY">y轴流速</param>
        public static void BeamSwitch(float dataA, float dataB, float pitch, float roll, float angle, ref float dataX, ref float dataY)
        {
            // Both outputs are preset so that the early return on an invalid beam leaves -32768 in
            // each.
            dataX = -32768f;
            dataY = -32768f;
            if (!IsValidValue(dataA) || !IsValidValue(dataB))
            {
                return;
            }
            // The beam difference gives X and the beam sum gives Y. Example: angle 30, roll 0,
            // A=1, B=-1 gives dataX = -2/(2·0.5·1) = -2 and dataY = 0.
            dataX = -1 * (dataA - dataB) / (float)(2 * Math.Sin(FunctionTool.AngleToRadian(angle)) * Math.Cos(FunctionTool.AngleToRadian(roll)));
            dataY = -1 * (dataA + dataB) / (float)(2 * Math.Cos(FunctionTool.AngleToRadian(angle)) * Math.Cos(FunctionTool.AngleToRadian(pitch)));
        }

        #region 影响外部代码方法
        public static float[] FlowVelocityCalculate(float velX, float velY)
        {
            float[] result = new float[2];
            // The magnitude is computed before the check and is overwritten when either component
            // is invalid.
            result[0] = (float)Math.Sqrt(velX * velX + velY * velY);
            if (!IsValidValue(velX) || !IsValidValue(velY))
            {
                result[0] = -32768f;
                result[1] = -32768f;
            }
            else
            {
                // Atan2(x, y) measures the angle from +Y toward +X, and negatives are shifted into
                // [0, 360). Example: x=-1, y=0 gives -90, which becomes 270.
                result[1] = FunctionTool.RadianToAngle((float)Math.Atan2(velX, velY));
                if (result[1] < 0)
                {
                    result[1] += 360;
                }
            }
            return result;
        }

        public static VelocityCellStruct[] VelocityCalculate(float[] velX, float[] velY, VelParam param)
        {
            VelocityCellStruct[] result;
            float tmpX, tmpY;
            float[] tmpResult;
            // The shorter array sets the cell count, so any extra elements of the longer one are
            // ignored.
            int length = velX.Length < velY.Length ? velX.Length : velY.Length;
            tmpX = 0f;
            tmpY = 0f;
            VelocityCellStruct tmp = new VelocityCellStruct(true);
            result = new VelocityCellStruct[length];
            for (int i = 0; i < length; i++)
            {
                // With BeamFlag 0 the inputs are raw beams to decompose. Otherwise they are taken
                // as X/Y already, and the beam fields get -32768.
                if (param.BeamFlag == 0)
                {
                    tmp.BeamA = velX[i];
                    tmp.BeamB = velY[i];
                    BeamSwitch(velX[i], velY[i], param.Pitch, param.Roll, param.Angle, ref tmpX, ref tmpY);
                }
                else
                {
                    tmp.BeamA = -32768f;
                    tmp.BeamB = -32768f;
                    tmpX = velX[i];
                    tmpY = velY[i];
                }
                tmpResult = EquipToRiverCoor(tmpX, tmpY, param.Theta, param.Ibank);
                tmp.VelX = tmpResult[0];
                tmp.VelY = tmpResult[1];
                tmpResult = FlowVelocityCalculate(tmp.VelX, tmp.VelY);
                tmp.Vel = tmpResult[0];
                tmp.VelAngle = tmpResult[1];
                result[i] = (VelocityCellStruct)tmp.Clone();
            }
            return result;
        }

        /// <summary>
        /// Returns [averaged velocity, rated velocity, left[1], left[2]], and also fills allVel
        /// with every cell from VelocityCalculate.
        /// </summary>
        public static float[] AverageVelCalculate(float[] beam1, float[] beam2, VelParam param, int flag, ref VelocityCellStruct[] allVel)
        {
            float[] result = new float[4];
            float[] left;
            allVel = new VelocityCellStruct[0];
            allVel = VelocityCalculate(beam1, beam2, param);
            left = new float[3];
            left = PartialVelocity(param.StartCell, param.EndCell, allVel, param.Theta, param.Ibank);
            result[0] = left[0];
            // flag picks the formula. 0 is linear, 1 quadratic, 2 linear with a slope scaled by
            // WaterLevel. Example: Coeff1=0.1, Coeff2=0.9, v=1 gives 1.0 under flag 0. Any other
            // flag leaves result[1] at 0.
            if (flag == 0)
            {
                result[1] = param.Coeff1 + param.Coeff2 * result[0];
            }
            else if (flag == 1)
            {
                result[1] = param.Coeff1 + param.Coeff2 * result[0] + param.Coeff3 * result[0] * result[0];
            }
            else if (flag == 2)
            {
                result[1] = param.Coeff1 + (param.Coeff2 + param.Coeff3 * param.WaterLevel) * result[0];
            }
            result[2] = left[1];
            result[3] = left[2];
            return result;
        }
        #endregion

        /// <summary>
        /// Rotates by theta degrees. Example: theta 90, (1, 0) gives (0, 1), and ibank 0 negates it
        /// to (0, -1).
        /// </summary>
        public static float[] EquipToRiverCoor(float velx, float vely, float theta, int ibank)
        {
            float[] result;
            result = new float[2];
            if (!IsValidValue(velx) || !IsValidValue(vely))
            {
                result[0] = -32768f;
                result[1] = -32768f;
            }
            else if (ibank == 0)
            {
                result[0] = -1 * (float)(Math.Cos(FunctionTool.AngleToRadian(theta)) * velx - Math.Sin(FunctionTool.AngleToRadian(theta)) * vely);
                result[1] = -1 * (float)(Math.Sin(FunctionTool.AngleToRadian(theta)) * velx + Math.Cos(FunctionTool.AngleToRadian(theta)) * vely);
            }
            else
            {
                result[0] = (float)(Math.Cos(FunctionTool.AngleToRadian(theta)) * velx - Math.Sin(FunctionTool.AngleToRadian(theta)) * vely);
                result[1] = (float)(Math.Sin(FunctionTool.AngleToRadian(theta)) * velx + Math.Cos(FunctionTool.AngleToRadian(theta)) * vely);
            }
            return result;
        }

        /// <summary>
        /// Validity is decided entirely by FunctionTool.IsValid.
        /// </summary>
        internal static bool IsValidValue(float value)
        {
            return FunctionTool.IsValid(value);
        }
    }
}
