/*
 * Keeps a sound velocity, starting at 1480, together with a draft and separate high- and
 * low-frequency sounder errors, and derives the velocity either from water temperature and
 * salinity or by correcting it against a measured depth. ComulateSounderError fills an error from
 * one reference depth, and ComulateVeloctiy reads Draft and HError, so those should be set before
 * it is called.
 */
namespace QUADATIA.TalsaTec.SounderCollection
{
    public class SounderVelocity
    {
        public double Velocity
        {
            get { return this.m_Velocity; }
            set { this.m_Velocity = value; }
        }
        public double Draft;
        public double ComPareDepth;
        public double HError
        {
            get { return this.m_HError; }
            set
            {
                // Values outside -1 to 1 are dropped without any error, so the previous value
                // stays in place.
                if (value >= -1.0 && value <= 1.0)
                {
                    this.m_HError = value;
                }
            }
        }

        public double LError
        {
            get { return this.m_LError; }
            set
            {
                if (value >= -1.0 && value <= 1.0)
                {
                    this.m_LError = value;
                }
            }
        }
        public SounderVelocity()
        {
            this.m_Velocity = 1480.0;
            this.m_HError = 0.0;
            this.m_LError = 0.0;
            this.Draft = 0.0;
            this.ComPareDepth = 0.0;
        }
        /// <summary>
        /// 根据当地的水温和盐度计算声速
        /// </summary>
        /// <param name="Temperature">水温</param>
        /// <param name="Salinity">盐度</param>
        /// <returns>声速</returns>
        public double ComulateSounderV(double Temperature, double Salinity)
        {
            // For example, 20 degrees and salinity 35 give 1450 + 84.12 - 14.64 + 0 = 1519.48.
            return 1450.0 + 4.206 * Temperature - 0.0366 * Temperature * Temperature + 1.137 * (Salinity - 35);
        }
        /// <summary>
        /// 根据实测水深与测深仪水深修正声速
        /// </summary>
        /// <param name="realDepth">实测水深</param>
        /// <param name="ComPareDepth">测深仪水深</param>
        public void ComulateVeloctiy(double realDepth, double ComPareDepth)
        {
            // Scales the current velocity by sounder depth over measured depth, each less the
            // draft and the high-frequency error; the parameter is used, not the ComPareDepth
            // field. For example, 1480 with draft 0.5, error 0, sounder 10.5 and measured 10.0
            // gives 1480 × 10 / 9.5 ≈ 1557.9.
            this.m_Velocity = this.Velocity * (ComPareDepth - this.Draft - this.m_HError) / (realDepth - this.Draft - this.m_HError);
        }
        /// <summary>
        /// 计算测深仪误差
        /// </summary>
        /// <param name="realDepth">实测水深</param>
        /// <param name="ComPareDepth">测深仪水深</param>
        /// <param name="ID">测深仪频率ID</param>
        public void ComulateSounderError(double realDepth, double ComPareDepth, int ID)
        {
            // ID 0 sets the high-frequency error and 1 the low one, while any other ID changes
            // nothing. Both cases write the fields directly, so the ±1 limit in the setters does
            // not apply.
            switch (ID)
            {
                case 0:
                    this.m_HError = ComPareDepth - realDepth - this.Draft;
                    return;
                case 1:
                    this.m_LError = ComPareDepth - realDepth - this.Draft;
                    return;
                default:
                    return;
            }
        }
        #region 变量
        private double m_Velocity;
        private double m_HError;
        private double m_LError;
        #endregion
    }
}
