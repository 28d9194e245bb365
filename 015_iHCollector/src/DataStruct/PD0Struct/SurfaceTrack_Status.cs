/*
 * Decodes a surface-track status record of depth, echo amplitude, data quality and pressure-depth
 * statistics. Analysis(byte[]) hands the bytes to the base class and then runs Analysis(), which
 * requires the base check to pass and an ID of 0x4000 at offset 0 before reading fields at fixed
 * offsets through byte 45 with the CommTools helpers GetInt16 and GetInt32RevABCD. Every setter is
 * private, so values change only while parsing and stay 0 until a parse reaches them. Failures
 * return false rather than throwing.
 */
using CommTools;
using FCollector.DataStruct;
using System.Runtime.CompilerServices;

namespace iHCollector.DataStruct.PD0Struct
{
    public class SurfaceTrack_Status:ADPBaseStruct
    {
        /// <summary>
        /// 校正深度
        /// </summary>
        private float aTCorrectedDepthAff = 0;

        /// <summary>
        /// 校正深度
        /// </summary>
        public float CorrectedDepth
        {
            get { return aTCorrectedDepthAff; }
            private set { aTCorrectedDepthAff = value; }
        }

        /// <summary>
        /// 未校正深度
        /// </summary>
        private float aTUnCorrectedDepthAff = 0;

        /// <summary>
        /// 未校正深度
        /// </summary>
        public float UnCorrectedDepth
        {
            // Unlike CorrectedDepth, this holds the raw integer from offset 6 with no scaling.
            get { return aTUnCorrectedDepthAff; }
            private set { aTUnCorrectedDepthAff = value; }
        }

        /// <summary>
        /// Eva幅值
        /// </summary>
        private int zeagvsevsrtSurfEvaAmplitudeAff = 0;

        /// <summary>
        /// Eva幅值
        /// </summary>
        public int EvaAmplitude
        {
            // Filled from the single byte at offset 10, so it ranges from 0 to 255.
            get { return zeagvsevsrtSurfEvaAmplitudeAff; }
            private set { zeagvsevsrtSurfEvaAmplitudeAff = value; }
        }

        /// <summary>
        /// Surface幅值
        /// </summary>
        private int srtAmplitudeAff = 0;

        /// <summary>
        /// Surface幅值
        /// </summary>
        public  int SurfaceAmplitude
        {
            get { return srtAmplitudeAff; }
            private set { srtAmplitudeAff = value; }
        }

        /// <summary>
        /// 优质数据
        /// </summary>
        private int gooodDataAff = 0;

        /// <summary>
        /// 优质数据
        /// </summary>
        public int GoodData
        {
            get { return gooodDataAff; }
            private set { gooodDataAff = value; }
        }

        /// <summary>
        /// 标准差
        /// </summary>
        private int sTDAff = 0;

        /// <summary>
        /// 标准差
        /// </summary>
        public int STD
        {
            // STD, MinData and MaxData come from consecutive 32-bit fields at offsets 13, 17 and
            // 21.
            get { return sTDAff; }
            private set { sTDAff = value; }
        }

        /// <summary>
        /// 最小数据
        /// </summary>
        private int mlnDataAff = 0;

        /// <summary>
        /// 最小数据
        /// </summary>
        public int MinData
        {
            get { return mlnDataAff; }
            private set { mlnDataAff = value; }
        }

        /// <summary>
        /// 最大数据
        /// </summary>
        private int lxDataAff = 0;

        /// <summary>
        /// 最大数据
        /// </summary>
        public int MaxData
        {
            get { return lxDataAff; }
            private set { lxDataAff = value; }
        }

        /// <summary>
        /// 校正压力深度
        /// </summary>
        private float cPrssDptAff = 0;

        /// <summary>
        /// 校正压力深度
        /// </summary>
        public float CorrPressureDepth
        {
            // Both pressure depths are raw integers from offsets 25 and 29, stored as float
            // without scaling.
            get { return cPrssDptAff; }
            private set { cPrssDptAff = value; }
        }

        /// <summary>
        /// 未校正压力深度
        /// </summary>
        private float ucPrssDptAff = 0;

        /// <summary>
        /// 未校正压力深度
        /// </summary>
        public float UnCorrPressureDepth
        {
            get { return ucPrssDptAff; }
            private set { ucPrssDptAff = value; }
        }

        /// <summary>
        /// 压力优质数据
        /// </summary>
        private int gdofPssAff = 0;

        /// <summary>
        /// 压力优质数据
        /// </summary>
        public int GoodofPressure
        {
            get { return gdofPssAff; }
            private set { gdofPssAff = value; }
        }

        /// <summary>
        /// 校正压力标准差
        /// </summary>
        private int stdOfCPrssAff = 0;

        /// <summary>
        /// 校正压力标准差
        /// </summary>
        public int STDofCorrPressure
        {
            get { return stdOfCPrssAff; }
            private set { stdOfCPrssAff = value; }
        }

        /// <summary>
        /// 校正压力最小
        /// </summary>
        private float mInOfCPrssAff = 0;

        /// <summary>
        /// 校正压力最小
        /// </summary>
        public float MinofCorrPressure
        {
            // Minimum and maximum are float properties, but they hold unscaled 32-bit integers
            // from offsets 38 and 42.
            get { return mInOfCPrssAff; }
            private set { mInOfCPrssAff = value; }
        }

        /// <summary>
        /// 校正压力最大
        /// </summary>
        private float mAxOfCPrssAff = 0;

        /// <summary>
        /// 校正压力最大
        /// </summary>
        public float MaxofCorrPressure
        {
            get { return mAxOfCPrssAff; }
            private set { mAxOfCPrssAff = value; }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceTrack_Status()
            : base()
        {

        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="data">待解析数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceTrack_Status(byte[] data)
            : base()
        {
            // The boolean result is dropped; on failure the properties stay 0, unless an exception
            // stopped parsing midway.
            Analysis(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis(byte[] data)
        {
            // If the base class rejects the bytes, nothing here is decoded.
            if(!base.Analysis(data))
            {
                return false;
            }
            return Analysis();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis()
        {
            // The base check also guards a direct call to Analysis() made without new bytes.
            if(!base.Analysis())
            {
                return false;
            }
            bool parsed;
            try
            {
                // Any other ID leaves every property unchanged.
                if (Data.GetInt16(0) == 0x4000)
                {
                    // Only this field is scaled: the raw value at offset 2 is divided by 10000, so
                    // 123456 becomes 12.3456.
                    CorrectedDepth = Data.GetInt32RevABCD(2) / 10000.0f;
                    UnCorrectedDepth = Data.GetInt32RevABCD(6);
                    // Offsets 10 to 12 are single bytes ranging from 0 to 255, so the next 32-bit
                    // field starts at the odd offset 13.
                    EvaAmplitude = Data[10];
                    SurfaceAmplitude = Data[11];
                    GoodData = Data[12];
                    STD = Data.GetInt32RevABCD(13);
                    MinData = Data.GetInt32RevABCD(17);
                    MaxData = Data.GetInt32RevABCD(21);
                    CorrPressureDepth = Data.GetInt32RevABCD(25);
                    UnCorrPressureDepth = Data.GetInt32RevABCD(29);
                    GoodofPressure = Data[33];
                    STDofCorrPressure = Data.GetInt32RevABCD(34);
                    MinofCorrPressure = Data.GetInt32RevABCD(38);
                    MaxofCorrPressure = Data.GetInt32RevABCD(42);
                    parsed = true;
                }
                else
                {
                    parsed = false;
                }
            }
            catch
            {
                // Properties assigned before the exception keep their new values.
                parsed = false;
            }
            return parsed;
        }
    }
}
