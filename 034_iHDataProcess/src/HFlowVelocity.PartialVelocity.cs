namespace iHDataProcess
{
    public static partial class HFlowVelocity
    {
        /// <summary>
        /// 部分单元平均流速：起始单元到截止单元(含)内有效单元的x、y流速平均
        /// </summary>
        /// <param name="startCell">起始单元</param>
        /// <param name="endCell">截止单元</param>
        /// <param name="allVel">各单元流速(已转到河流坐标)</param>
        /// <param name="theta">测船航向</param>
        /// <param name="ibank">测船左右岸</param>
        /// <returns>[0]平均流速 [1]x轴流速 [2]y轴流速</returns>
        public static float[] PartialVelocity(int startCell, int endCell, VelocityCellStruct[] allVel, float theta, int ibank)
        {
            // -32768 in all three slots is returned unchanged when no cell in range has both
            // components valid.
            float[] result = new float[] { -32768f, -32768f, -32768f };
            float sumX = 0f, sumY = 0f;
            int count = 0;
            // A negative startCell is treated as 0, and endCell is inclusive and clipped to the
            // array. An empty or reversed range returns the sentinel.
            for (int i = startCell < 0 ? 0 : startCell; i <= endCell && i < allVel.Length; i++)
            {
                if (IsValidValue(allVel[i].VelX) && IsValidValue(allVel[i].VelY))
                {
                    sumX += allVel[i].VelX;
                    sumY += allVel[i].VelY;
                    count++;
                }
            }
            if (count == 0)
            {
                return result;
            }
            result[1] = sumX / count;
            result[2] = sumY / count;
            // Components are averaged first and [0] is derived from their means, so [1] and [2]
            // must be set before it.
            result[0] = FlowVelocityCalculate(result[1], result[2])[0];
            return result;
        }
    }
}
