/*
 * Extends PD4_OutData parsing by reading salinity, depth, pitch, roll, heading and two groups of
 * four distance-made-good values from fixed offsets of the inherited Data buffer. Analysis runs
 * the base parse first and adds these fields only if it succeeds, returning false when the buffer
 * is too short to read.
 */
using System;

namespace FCollector.DataStruct
{
    public class PD5_OutData : PD4_OutData
    {
        /// <summary>
        /// Backing fields for the read-only properties below; they are only written inside Analysis
        /// and stay zero until a parse reaches them.
        /// </summary>
        private float salinity;
        private float depth;
        private float pitch;
        private float roll;
        private float heading;
        private float eastDMGBtm;
        private float northDMGBtm;
        private float upDMGBtm;
        private float errorDMGBtm;
        private float eastDMGRef;
        private float northDMGRef;
        private float upDMGRef;
        private float errorDMGRef;

        /// <summary>
        /// 盐度
        /// </summary>
        public float Salinity
        {
            get => salinity;
            private set => salinity = value;
        }
        /// <summary>
        /// 深度
        /// </summary>
        public float Depth
        {
            get => depth;
            private set => depth = value;
        }

        /// <summary>
        /// 纵摇
        /// </summary>
        public float Pitch
        {
            get => pitch;
            private set => pitch = value;
        }

        /// <summary>
        /// 横摇
        /// </summary>
        public float Roll
        {
            get => roll;
            private set => roll = value;
        }

        /// <summary>
        /// 航向
        /// </summary>
        public float Heading
        {
            get => heading;
            private set => heading = value;
        }

        /// <summary>
        /// 底跟导航东向速度
        /// </summary>
        public float EastDMGBtm
        {
            get => eastDMGBtm;
            private set => eastDMGBtm = value;
        }

        /// <summary>
        /// 底跟导航北向速度
        /// </summary>
        public float NorthDMGBtm
        {
            get => northDMGBtm;
            private set => northDMGBtm = value;
        }

        /// <summary>
        /// 底跟导航竖向速度
        /// </summary>
        public float UpDMGBtm
        {
            get => upDMGBtm;
            private set => upDMGBtm = value;
        }

        /// <summary>
        /// 底跟导航误差速度
        /// </summary>
        public float ErrorDMGBtm
        {
            get => errorDMGBtm;
            private set => errorDMGBtm = value;
        }

        /// <summary>
        /// 参考导航东向速度
        /// </summary>
        public float EastDMGRef
        {
            get => eastDMGRef;
            private set => eastDMGRef = value;
        }

        /// <summary>
        /// 参考导航北向速度
        /// </summary>
        public float NorthDMGRef
        {
            get => northDMGRef;
            private set => northDMGRef = value;
        }

        /// <summary>
        /// 参考导航竖向速度
        /// </summary>
        public float UpDMGRef
        {
            get => upDMGRef;
            private set => upDMGRef = value;
        }

        /// <summary>
        /// 参考导航误差速度
        /// </summary>
        public float ErrorDMGRef
        {
            get => errorDMGRef;
            private set => errorDMGRef = value;
        }

        public PD5_OutData()
            : base()
        {
        }

        public PD5_OutData(byte[] data)
            : base(data)
        { 
        }



        public override bool Analysis(byte[] data)
        {
            
            // The base parse must succeed first; if it fails, nothing here is touched and every
            // field keeps its earlier value.
            if (!base.Analysis(data))
            {
                return false;
            }
            // BitConverter throws when an offset plus its width runs past the end of Data. The
            // catch turns that into false, but fields assigned before the throw keep their new
            // values.
            try
            {
                // Salinity is one unsigned byte in hundredths, so it ranges from 0 to 2.55; a byte
                // of 200 gives 2.00.
                Salinity = 1.0f * Data[45] / 100;

                // A signed 16-bit value at bytes 46–47, read in machine byte order, in hundredths.
                // Bytes 0x10 0x27 on a little-endian host give 10000, which becomes 100.00. The
                // range is -327.68 to 327.67.
                Depth = 1.0f * BitConverter.ToInt16(Data, 46) / 100;

                // Pitch, roll and heading use the same signed 16-bit hundredths scaling at offsets
                // 48, 50 and 52.
                Pitch = 1.0f * BitConverter.ToInt16(Data, 48) / 100;
                Roll = 1.0f * BitConverter.ToInt16(Data, 50) / 100;
                Heading = 1.0f * BitConverter.ToInt16(Data, 52) / 100;

                // The bottom-referenced group is four 4-byte floats at offsets 54 to 69, each
                // divided by 10; a stored 12.5 becomes 1.25.
                EastDMGBtm = 1.0f * BitConverter.ToSingle(Data, 54) / 10;
                NorthDMGBtm = 1.0f * BitConverter.ToSingle(Data, 58) / 10;
                UpDMGBtm = 1.0f * BitConverter.ToSingle(Data, 62) / 10;
                ErrorDMGBtm = 1.0f * BitConverter.ToSingle(Data, 66) / 10;

                // The reference group follows at offsets 70 to 85 with the same scaling. Byte 85
                // is the last one read, so Data needs at least 86 bytes.
                EastDMGRef = 1.0f * BitConverter.ToSingle(Data, 70) / 10;
                NorthDMGRef = 1.0f * BitConverter.ToSingle(Data, 74) / 10;
                UpDMGRef = 1.0f * BitConverter.ToSingle(Data, 78) / 10;
                ErrorDMGRef = 1.0f * BitConverter.ToSingle(Data, 82) / 10;

                return true;
            }
            catch
            {
                // Any exception raised during the reads ends here as a false result.
                return false;
            }
        }
    }
}
