/*
 * Renders one iFlowInfo measurement as fixed-width text blocks, with every row ended by CRLF.
 * GetPD8FormatData writes header lines, a blank column-title line and one row per depth cell. Each
 * row joins the velocity values in CurResultData[0] with the four per-beam echo values from
 * GetCellInfo. GetPD7FormatData starts from the PD8 text and adds two trailing lines. Most numbers
 * are right-aligned by padding with MulSpace, and a value that FMath.IsValid rejects becomes
 * blank, except echo and intensity values, which print as 0.
 */
using System;
using System.Collections.Generic;
using FCollector.DataStruct;
using System.Data.Common;
namespace FCollector.Functions
{
    public class OutPutDataFormat
    {
        /// <summary>
        /// Returns "" when info is null or when anything throws. On an exception, the PD8 text
        /// already built is discarded too.
        /// </summary>
        public static string GetPD7FormatData(iFlowInfo info)
        {
            string strData = "";
            try
            {
                if (info != null)
                {
                    // A failure inside GetPD8FormatData is caught there and yields "", so the two
                    // extra lines are still appended after an empty PD8 block.
                    strData = GetPD8FormatData(info);

                    var intensity = info.OriADPData.Bottom.Intensity;
                    // Indexing [0] throws when CurResultData is empty, and the catch below then
                    // turns the whole result into "".
                    var curResult = info.CurResultData[0];
                    string str = "";

                    #region 船速与流速
                    strData += "";
                    if (FMath.IsValid(curResult.DirVboat))
                    {
                        str = curResult.DirVboat.ToString("F2");
                    }
                    else
                    {
                        str = "";
                    }
                    // Each value is right-aligned in 9 characters, so "123.45" gets 3 leading
                    // spaces. A longer string gets no padding because MulSpace returns "" for
                    // counts of 0 or less, and the later columns shift.
                    strData += MulSpace(9 - str.Length) + str;//船向
                    if (FMath.IsValid(curResult.Vboat))
                    {
                        str = curResult.Vboat.ToString("F1");
                    }
                    else
                    {
                        str = "";
                    }
                    strData += MulSpace(9 - str.Length) + str;//船速

                    var vearth = curResult.Vearth;
                    // The four earth-velocity columns are written only when at least four values
                    // exist, otherwise they are left out entirely rather than blank-padded.
                    if (vearth != null && vearth.Length >= 4)
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            if (FMath.IsValid(vearth[i]))
                            {
                                str = vearth[i].ToString("F1");
                            }
                            else
                            {
                                str = "";
                            }
                            strData += MulSpace(9 - str.Length) + str;
                        }
                    }

                    if (intensity != null)
                    {
                        float[] beams = new float[] { intensity.Beam1, intensity.Beam2, intensity.Beam3, intensity.Beam4 };
                        foreach (var beam in beams)
                        {
                            // Unlike the velocity columns, an invalid intensity prints as "0" in a
                            // 7-wide field, so the line keeps its width.
                            float val = 0;
                            if (FMath.IsValid(beam))
                            {
                                val = beam;
                            }
                            str = val.ToString("F0");
                            strData += MulSpace(7 - str.Length) + str;
                        }
                    }
                    strData += "\r\n";
                    #endregion

                    #region 底跟踪深度
                    // The 12 leading spaces fill the width of the ship direction and ship speed
                    // columns (9 + 9 = 18 is not matched), so depth columns start 12 characters
                    // in.
                    strData += "" + MulSpace(12);
                    var depth = info.OriADPData.Bottom.Depth;
                    if (depth != null)
                    {
                        float[] depths = new float[] { depth.Beam1, depth.Beam2, depth.Beam3, depth.Beam4 };
                        foreach (var beamDepth in depths)
                        {
                            if (FMath.IsValid(beamDepth))
                            {
                                str = beamDepth.ToString("F2");
                            }
                            else
                            {
                                str = "";
                            }
                            strData += MulSpace(9 - str.Length) + str;
                        }
                    }
                    strData += "\r\n";
                    #endregion
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                strData = "";
            }
            return strData;


        }

        #region [PD8格式剖面数据输出]
        /// <summary>
        /// Builds four header lines, then the depth-cell rows. Returns "" for null info or on any
        /// exception, so callers cannot tell a failure from null input.
        /// </summary>
        public static string GetPD8FormatData(iFlowInfo info)
        {
            string strData = "";
            try
            {
                if (info != null)
                {
                    // The first line holds the RTC time, serial number, first layer distance,
                    // layer thickness and CurResultData[0].CellNum, each separated by one space.
                    strData += info.OriADPData.VariableLeader.RTCTime.ToString("yyyy-MM-dd HH:mm:ss");
                    strData += MulSpace(1);
                    strData += info.OriADPData.FixedLeader.SerialNumber;
                    strData += MulSpace(1);
                    strData += info.OriADPData.FixedLeader.FirstLayerDistance.ToString("F2");
                    strData += MulSpace(1);
                    strData += info.OriADPData.FixedLeader.WaterLayerThickness.ToString("F2");
                    strData += MulSpace(1);
                    strData += info.CurResultData[0].CellNum.ToString("F0");
                    strData += "\r\n";

                    strData += "" + MulSpace(1);
                    strData += info.OriADPData.VariableLeader.HeadingInner.ToString("F2");
                    strData += MulSpace(1);
                    strData += "" + MulSpace(1);
                    strData += info.OriADPData.VariableLeader.Pitch.ToString("F2");
                    strData += MulSpace(1);
                    strData += "" + MulSpace(1);
                    strData += info.OriADPData.VariableLeader.Roll.ToString("F2");
                    strData += "\r\n";

                    strData += "" + MulSpace(1);
                    strData += info.OriADPData.VariableLeader.Temperature.ToString("F2");
                    strData += MulSpace(1);
                    strData += "" + MulSpace(1);
                    strData += info.OriADPData.VariableLeader.SoundVelocity.ToString("F0");
                    strData += MulSpace(1);
                    strData += "" + MulSpace(1);
                    strData += "";
                    strData += "\r\n";

                    #region 列标题
                    // This line carries only spaces: 6+6+6+6+5+6+2+2+2+2 = 43 in total.
                    strData += "" + MulSpace(6);
                    strData += "" + MulSpace(6);
                    strData += "" + MulSpace(6);
                    strData += "" + MulSpace(6);
                    strData += "" + MulSpace(5);
                    strData += "" + MulSpace(6);
                    strData += "" + MulSpace(2);
                    strData += "" + MulSpace(2);
                    strData += "" + MulSpace(2);
                    strData += "" + MulSpace(2);
                    strData += "";
                    strData += "\r\n";
                    #endregion

                    #region 原始回波信号
                    // Surface cells go into the list before the regular cells. Row i below
                    // therefore pairs the i-th velocity block with the i-th entry of this combined
                    // list, and row numbering continues across both groups.
                    List<string> strLstCellInfo = new List<string>();
                    DepthCellStruct[] surfaceCells = info.OriADPData.SurfaceEchoIntensity.EchoIntensity;
                    int surfaceLen = surfaceCells.Length;
                    for (int i = 0; i < surfaceLen; ++i)
                    {
                        strLstCellInfo.Add(GetCellInfo(surfaceCells[i]));
                    }

                    DepthCellStruct[] cells = info.OriADPData.EchoIntensity.Intensity;
                    int lstLen = cells.Length;
                    for (int i = 0; i < lstLen; ++i)
                    {
                        strLstCellInfo.Add(GetCellInfo(cells[i]));
                    }
                    #endregion

                    #region 剖面速度
                    if (info.CurResultData.Length > 0 && info.CurResultData[0] != null)
                    {
                        var curResult = info.CurResultData[0];
                        int count = strLstCellInfo.Count;
                        // If Ecell holds fewer than four values per listed cell, or Vcell and
                        // Ecell differ in length, no rows are written at all.
                        if (count > 0 && count * 4 <= curResult.Ecell.Length && curResult.Vcell.Length == curResult.Ecell.Length)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                if (i * 4 + 3 > curResult.Ecell.Length)
                                {
                                    continue;
                                }
                                // Row numbers are 1-based and right-aligned in 3 characters, for
                                // example row 12 becomes " 12".
                                string str = (i + 1).ToString();
                                string strRow = MulSpace(3 - str.Length) + str;

                                // Each cell uses a block of four slots starting at i*4. Slot 1 is
                                // printed first with two decimals, then slot 0 with one decimal.
                                if (FMath.IsValid(curResult.Vcell[i * 4 + 1]))
                                {
                                    str = curResult.Vcell[i * 4 + 1].ToString("F2");
                                }
                                else
                                {
                                    str = "";
                                }
                                strRow += MulSpace(9 - str.Length) + str;

                                if (FMath.IsValid(curResult.Vcell[i * 4]))
                                {
                                    str = curResult.Vcell[i * 4].ToString("F1");
                                }
                                else
                                {
                                    str = "";
                                }
                                strRow += MulSpace(9 - str.Length) + str;

                                // The four Ecell values of the same block follow, each with one
                                // decimal in a 9-wide field.
                                for (int k = 0; k < 4; ++k)
                                {
                                    var val = curResult.Ecell[i * 4 + k];
                                    if (FMath.IsValid(val))
                                    {
                                        str = val.ToString("F1");
                                    }
                                    else
                                    {
                                        str = "";
                                    }
                                    strRow += MulSpace(9 - str.Length) + str;
                                }

                                // The echo string already ends with CRLF, which terminates this
                                // row.
                                strRow += strLstCellInfo[i];
                                strData += strRow;
                            }
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                strData = "";
            }
            return strData;
        }
        
        #endregion
        #region [常用方法]

        /// <summary>
        /// Formats a cell's four values as whole numbers right-aligned in 7 characters, with
        /// invalid values shown as 0. For example, 85.6 becomes five spaces followed by "86". The
        /// result ends with CRLF.
        /// </summary>
        private static string GetCellInfo(DepthCellStruct cell)
        {
            string curStrCellInfo = "";
            float[] values = new float[] { cell.Cell1, cell.Cell2, cell.Cell3, cell.Cell4 };
            foreach (var value in values)
            {
                float val3 = 0;
                if (FMath.IsValid(value))
                {
                    val3 = value;
                }
                var str = val3.ToString("F0");
                curStrCellInfo += MulSpace(7 - str.Length) + str;
            }
            curStrCellInfo += "\r\n";
            return curStrCellInfo;
        }
       
        /// <summary>
        /// Returns a string of `times` spaces. A count of zero or less yields "", which callers
        /// rely on when a value is wider than its column.
        /// </summary>
        private static string MulSpace(int times)
        {
            string result = "";
            for (int i = 0; i < times; i++)
            {
                result += " ";
            }
            return result;
        }
        #endregion
    }
}
