/*
 * Decodes a relative-velocity profile record into one DepthCellStruct per water layer.
 * Analysis(byte[]) first runs the base parser and then picks a decoder by versiontype. Each
 * decoder checks the payload in Data, which is a 2-byte 0x0700 marker followed by 8 bytes per
 * layer, then clears velocityList and refills it with four signed 16-bit values per layer scaled
 * to thousandths. The decoders differ only in how those values map to Cell1..Cell4 and which are
 * negated, chosen by curCoord, so versiontype and curCoord must be set before Analysis is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public class ADPDS_Profile_RelativeVelocity_ADD : ADPBaseStruct
    {
        /// <summary>
        /// Holds one entry per water layer of the last successful decode; each decoder clears and
        /// refills it, and Clone gives the copy its own list.
        /// </summary>
        public List<DepthCellStruct> velocityList = new List<DepthCellStruct>();

        public VelocityType VelocityMode { get; private set; }

        public int WaterLayerCount { get; private set; }

        /// <summary>
        /// Builds a new array from velocityList on each read, so code holding the array does not
        /// see later decodes.
        /// </summary>
        public DepthCellStruct[] Velocity
        {
            get
            {
                return velocityList.ToArray();
            }
        }

        public Versiontype versiontype { get; set; }
        /// <summary>
        /// Selects the field order and signs in AnalysisVer4, AnalysisVer5 and AnalysisVerTRDI;
        /// AnalysisVer ignores it.
        /// </summary>
        public CoordinateTrans curCoord;

        /// <summary>
        /// Keeps the stored order: the four 16-bit fields of a layer go to Cell1, Cell2, Cell3 and
        /// Cell4 in turn.
        /// </summary>
        private bool AnalysisVer()
        {
            bool result;
            // The parameterless Analysis must succeed before Data is read; a false result ends
            // decoding before velocityList is touched.
            if (!Analysis())
            {
                return false;
            }
            try
            {
                // After the 2-byte marker the payload must be whole 8-byte layers: a 34-byte Data
                // gives (34 - 2) / 8 = 4 layers, while 33 bytes is rejected. This check also keeps
                // every ToInt16 read below within bounds.
                if ((Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                WaterLayerCount = (Data.Length - 2) / 8;
                // Rejects a Data of exactly 2 bytes (no layers) and any record whose first Int16
                // is not 0x0700; BitConverter reads in the machine's byte order.
                if (WaterLayerCount <= 0 || BitConverter.ToInt16(Data, 0) != 0x0700)
                {
                    return false;
                }
                velocityList.Clear();

                for (int k = 0; k < WaterLayerCount; k++)
                {
                    // Layer k starts after the marker at byte k * 8 + 2, so layer 0 covers bytes
                    // 2..9 and layer 1 covers bytes 10..17.
                    int j = k * 8 + 2;
                    DepthCellStruct depthCell = new DepthCellStruct();
                    // Raw values are thousandths: a stored 1234 becomes 1.234f and -500 becomes
                    // -0.5f.
                    depthCell.Cell1 = BitConverter.ToInt16(Data, j) / 1000.0f;
                    j += 2;
                    depthCell.Cell2 = BitConverter.ToInt16(Data, j) / 1000.0f;
                    j += 2;
                    depthCell.Cell3 = BitConverter.ToInt16(Data, j) / 1000.0f;
                    j += 2;
                    depthCell.Cell4 = BitConverter.ToInt16(Data, j) / 1000.0f;
                    // Cells are appended to the existing list, so velocityList must be non-null
                    // before parsing. The list is emptied before each record is decoded, so it
                    // holds only the cells of the current record.
                    velocityList.Add(depthCell);
                }

                result = true;
            }
            catch
            {
                // Any exception, such as one from a null Data, is reported as a failed decode
                // instead of being thrown.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs the same checks as AnalysisVer, but the field-to-cell mapping depends on curCoord.
        /// </summary>
        private bool AnalysisVer4()
        {
            bool result;
            if (!Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                WaterLayerCount = (Data.Length - 2) / 8;
                if (WaterLayerCount <= 0 || BitConverter.ToInt16(Data, 0) != 0x0700)
                {
                    return false;
                }
                velocityList.Clear();

                for (int j = 0; j < WaterLayerCount; j++)
                {
                    int i = j * 8 + 2;
                    DepthCellStruct depthCell = new DepthCellStruct();
                    // With curCoord at its default value the stored fields go to Cell4, Cell3,
                    // Cell1 and Cell2; stored 100, 200, 300, 400 give Cell1 0.3, Cell2 0.4, Cell3
                    // 0.2 and Cell4 0.1.
                    if (curCoord == default(CoordinateTrans))
                    {
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell3 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell2 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    else if (curCoord == CoordinateTrans.Earth)
                    {
                        depthCell.Cell2 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        // In Earth coordinates the first two fields are swapped into Cell2 and
                        // Cell1 and the third is negated. The minus applies to the int-promoted
                        // value, so a stored -32768 becomes 32.768 without overflow.
                        depthCell.Cell3 = -BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    velocityList.Add(depthCell);
                }

                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The default-coordinate order matches AnalysisVer4. For any other curCoord value the
        /// first two fields are negated and swapped, and the last two keep their order.
        /// </summary>
        private bool AnalysisVer5()
        {
            bool result;
            if (!Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                WaterLayerCount = (Data.Length - 2) / 8;
                if (WaterLayerCount <= 0 || BitConverter.ToInt16(Data, 0) != 0x0700)
                {
                    return false;
                }
                velocityList.Clear();

                for (int j = 0; j < WaterLayerCount; j++)
                {
                    int i = j * 8 + 2;
                    DepthCellStruct depthCell = new DepthCellStruct();
                    if (curCoord == default(CoordinateTrans))
                    {
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell3 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell2 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    else
                    {
                        depthCell.Cell2 = -BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = -BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell3 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    velocityList.Add(depthCell);
                }

                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Decodes like AnalysisVer5, except that the negated, swapped mapping applies only when
        /// curCoord is Earth.
        /// </summary>
        private bool AnalysisVerTRDI()
        {
            bool result;
            if (!Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                {
                    return false;
                }
                WaterLayerCount = (Data.Length - 2) / 8;
                if (WaterLayerCount <= 0 || BitConverter.ToInt16(Data, 0) != 0x0700)
                {
                    return false;
                }
                velocityList.Clear();

                for (int j = 0; j < WaterLayerCount; j++)
                {
                    int i = j * 8 + 2;
                    DepthCellStruct depthCell = new DepthCellStruct();
                    if (curCoord == default(CoordinateTrans))
                    {
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell3 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell2 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    else if (curCoord == CoordinateTrans.Earth)
                    {
                        depthCell.Cell2 = -BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell1 = -BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell3 = BitConverter.ToInt16(Data, i) / 1000.0f;
                        i += 2;
                        depthCell.Cell4 = BitConverter.ToInt16(Data, i) / 1000.0f;
                    }
                    velocityList.Add(depthCell);
                }
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public override bool Analysis(byte[] data)
        {
            // version is read again after base.Analysis returns, so any change to versiontype made
            // during that call decides which decoder runs.
            Versiontype version = versiontype;
            if (base.Analysis(data))
            {
                version = versiontype;
            }
            else
            {
                return false;
            }

            switch (version)
            {
                case Versiontype.Ver:
                    return AnalysisVer();
                case Versiontype.Ver4:
                    return AnalysisVer4();
                case Versiontype.Ver5:
                    return AnalysisVer5();
                case Versiontype.TRDI:
                    return AnalysisVerTRDI();
                // Version values not listed here fall back to the AnalysisVer4 layout.
                default:
                    return AnalysisVer4();
            }
        }

        /// <summary>
        /// Builds a new instance with its own list of the current cells, plus WaterLayerCount,
        /// VelocityMode, Data and curCoord, so the copy can be read without running Analysis again.
        /// </summary>
        public object Clone()
        {
            ADPDS_Profile_RelativeVelocity_ADD vel = new ADPDS_Profile_RelativeVelocity_ADD();
            vel.WaterLayerCount = WaterLayerCount;
            vel.velocityList = new List<DepthCellStruct>();
            // A null or empty source list still leaves the copy with an empty, non-null list,
            // which the decoders need when they clear and append.
            if (velocityList != null && velocityList.Count > 0)
            {
                vel.velocityList.AddRange(Velocity);
            }
            vel.VelocityMode = VelocityMode;
            vel.Data = Data;
            vel.curCoord=curCoord;
            return vel;
        }


    }
}
