/*
 * Writes survey results to UTF-8 comma-separated files and then opens each written file through
 * the operating system shell. DataOutPut and DataAverageOutPut both start with the same
 * configuration block built from manager.CurParaSet: reference velocity source, heading source,
 * draught and declination. They then write rows from the manager's result data. DepthOutPut writes
 * a consecutively numbered distance and depth table from survey lines. The methods share no state,
 * so each call builds, writes and opens its own file independently.
 */
using FCollector.Functions;
using iPCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace iPCollector.Functions
{
    /// <summary>
    /// Holds only static export helpers; callers supply all data through parameters.
    /// </summary>
    public class DataFunction
    {
        /// <summary>
        /// HeadText maps a column index to its header title, and its keys choose which slots of the
        /// 39-entry per-row array reach the file, in ascending key order; any key outside 0..38
        /// makes the row loop throw IndexOutOfRangeException.
        /// </summary>
        public static void DataOutPut(Dictionary<int, string> HeadText, string OutPutPath, brateZaManager manager)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Properties.Resources.strConfigParam + "\r\n");
            string ReferTemp = "", ReferHeadTemp = "";
            // Reference values 0 to 3 each pick a label, and any other value leaves the label as
            // the empty string, so the line still appears with an empty second cell.
            if (manager.CurParaSet.Reference == 0)
                ReferTemp = Properties.Resources.strBtm;
            else if (manager.CurParaSet.Reference == 1)
                ReferTemp = Properties.Resources.strCalNavVship;
            else if (manager.CurParaSet.Reference == 2)
                ReferTemp = Properties.Resources.strGNSSVship; 
            else if(manager.CurParaSet.Reference == 3)
                ReferTemp = Properties.Resources.strNone;

            // Only ReferHeading 0 selects the inner compass label; every other value gives the
            // outer compass label.
            ReferHeadTemp = manager.CurParaSet.ReferHeading == 0 ? Properties.Resources.strInnerCompass : Properties.Resources.strOuterCompass;
            sb.Append(Properties.Resources.strReferVship + "," + ReferTemp + "\r\n");
            sb.Append(Properties.Resources.strReferHeading + "," + ReferHeadTemp + "\r\n");
            sb.Append(Properties.Resources.strDraught + "," + manager.CurParaSet.Draught.ToString() + "\r\n");
            sb.Append(Properties.Resources.strHeadingAngle + "," + manager.CurParaSet.Declination.ToString() + "\r\n");
            // A blank line separates the configuration block from the data table header.
            sb.Append("\r\n");

            //按提取列表生成选中数据
            HeadText = HeadText.OrderBy(o => o.Key).ToDictionary(p => p.Key, p => p.Value);
            // Titles are joined in the same key order that the row loop later walks over
            // HeadText.Keys, which keeps each header above its matching cell.
            sb.Append(string.Join(",", HeadText.Values) + "\r\n");

            // CacuType decides which depth-layer fields fill the array; unfilled slots get empty
            // strings so that every layout keeps the same 39 indices (0 id, 1 time, 2-5 first
            // layer, 26-29 overall, 30-33 ping average, 34-38 depth, position and ship motion).
            int tp = manager.extractSet.CacuType;
            // The array is rebuilt for each result, and only CacuType 0, 1 and 2 assign it.
            string[] sarry = null;
            for (int i = 0; i < manager.DataOutPut.resultData.Count; i++)
            {
                if(tp == 0)
                {
                    // Layout 0 puts the 0_5 fields in slots 14-17 and leaves slots 6-13 and 18-25
                    // empty.
                    sarry = new string[] {
                        manager.DataOutPut.resultData[i].DataGroupId.ToString(),
                        Properties.Resources.strCaluateTime + manager.DataOutPut.resultData[i].ObserveTime.ToString(),
                        manager.DataOutPut.resultData[i].VelY0.ToString(),manager.DataOutPut.resultData[i].VelX0.ToString(),
                        manager.DataOutPut.resultData[i].Vel0.ToString(),manager.DataOutPut.resultData[i].Dir0.ToString(),
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        manager.DataOutPut.resultData[i].VelY0_5.ToString(),manager.DataOutPut.resultData[i].VelX0_5.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_5.ToString(),manager.DataOutPut.resultData[i].Dir0_5.ToString(),
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",

                        manager.DataOutPut.resultData[i].VelY.ToString(),manager.DataOutPut.resultData[i].VelX.ToString(),
                        manager.DataOutPut.resultData[i].Vel.ToString(),manager.DataOutPut.resultData[i].Dir.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVelY.ToString(),manager.DataOutPut.resultData[i].PingAvgVelX.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVel.ToString(),manager.DataOutPut.resultData[i].PingAvgDir.ToString(),

                        manager.DataOutPut.resultData[i].WaterDepth.ToString(),manager.DataOutPut.resultData[i].Latitude.ToString(),manager.DataOutPut.resultData[i].Longitude.ToString(),
                        manager.DataOutPut.resultData[i].ShipVel.ToString(),manager.DataOutPut.resultData[i].ShipDir.ToString()
                    }; 
                }
                else if(tp == 1)
                {
                    // Layout 1 puts 0_2 in slots 6-9, 0_6 in 18-21 and 0_8 in 22-25, and leaves
                    // 10-17 empty.
                    sarry = new string[] {
                        manager.DataOutPut.resultData[i].DataGroupId.ToString(),
                        Properties.Resources.strCaluateTime + manager.DataOutPut.resultData[i].ObserveTime.ToString(),
                        manager.DataOutPut.resultData[i].VelY0.ToString(),manager.DataOutPut.resultData[i].VelX0.ToString(),
                        manager.DataOutPut.resultData[i].Vel0.ToString(),manager.DataOutPut.resultData[i].Dir0.ToString(),

                        manager.DataOutPut.resultData[i].VelY0_2.ToString(),manager.DataOutPut.resultData[i].VelX0_2.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_2.ToString(),manager.DataOutPut.resultData[i].Dir0_2.ToString(),

                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        manager.DataOutPut.resultData[i].VelY0_6.ToString(),manager.DataOutPut.resultData[i].VelX0_6.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_6.ToString(),manager.DataOutPut.resultData[i].Dir0_6.ToString(),

                        manager.DataOutPut.resultData[i].VelY0_8.ToString(),manager.DataOutPut.resultData[i].VelX0_8.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_8.ToString(),manager.DataOutPut.resultData[i].Dir0_8.ToString(),

                        manager.DataOutPut.resultData[i].VelY.ToString(),manager.DataOutPut.resultData[i].VelX.ToString(),
                        manager.DataOutPut.resultData[i].Vel.ToString(),manager.DataOutPut.resultData[i].Dir.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVelY.ToString(),manager.DataOutPut.resultData[i].PingAvgVelX.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVel.ToString(),manager.DataOutPut.resultData[i].PingAvgDir.ToString(),

                        manager.DataOutPut.resultData[i].WaterDepth.ToString(),manager.DataOutPut.resultData[i].Latitude.ToString(),manager.DataOutPut.resultData[i].Longitude.ToString(),
                        manager.DataOutPut.resultData[i].ShipVel.ToString(),manager.DataOutPut.resultData[i].ShipDir.ToString()
                    };
                }
                else if(tp == 2)
                {
                    // Layout 2 adds 0_4 in slots 10-13 and leaves only 14-17 empty, so the key-14
                    // column holds data only under layout 0.
                    sarry = new string[] {
                        manager.DataOutPut.resultData[i].DataGroupId.ToString(),
                        Properties.Resources.strCaluateTime + manager.DataOutPut.resultData[i].ObserveTime.ToString(),
                        manager.DataOutPut.resultData[i].VelY0.ToString(),manager.DataOutPut.resultData[i].VelX0.ToString(),
                        manager.DataOutPut.resultData[i].Vel0.ToString(),manager.DataOutPut.resultData[i].Dir0.ToString(),

                        manager.DataOutPut.resultData[i].VelY0_2.ToString(),manager.DataOutPut.resultData[i].VelX0_2.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_2.ToString(),manager.DataOutPut.resultData[i].Dir0_2.ToString(),

                        manager.DataOutPut.resultData[i].VelY0_4.ToString(),manager.DataOutPut.resultData[i].VelX0_4.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_4.ToString(),manager.DataOutPut.resultData[i].Dir0_4.ToString(),

                        "",
                        "",
                        "",
                        "",
                        manager.DataOutPut.resultData[i].VelY0_6.ToString(),manager.DataOutPut.resultData[i].VelX0_6.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_6.ToString(),manager.DataOutPut.resultData[i].Dir0_6.ToString(),

                        manager.DataOutPut.resultData[i].VelY0_8.ToString(),manager.DataOutPut.resultData[i].VelX0_8.ToString(),
                        manager.DataOutPut.resultData[i].Vel0_8.ToString(),manager.DataOutPut.resultData[i].Dir0_8.ToString(),

                        manager.DataOutPut.resultData[i].VelY.ToString(),manager.DataOutPut.resultData[i].VelX.ToString(),
                        manager.DataOutPut.resultData[i].Vel.ToString(),manager.DataOutPut.resultData[i].Dir.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVelY.ToString(),manager.DataOutPut.resultData[i].PingAvgVelX.ToString(),
                        manager.DataOutPut.resultData[i].PingAvgVel.ToString(),manager.DataOutPut.resultData[i].PingAvgDir.ToString(),

                        manager.DataOutPut.resultData[i].WaterDepth.ToString(),manager.DataOutPut.resultData[i].Latitude.ToString(),manager.DataOutPut.resultData[i].Longitude.ToString(),
                        manager.DataOutPut.resultData[i].ShipVel.ToString(),manager.DataOutPut.resultData[i].ShipDir.ToString()
                    };
                }

                // Each row is built by indexing the array with every selected key, so selecting
                // keys 0, 2 and 34 gives id, first-layer VelY and WaterDepth.
                string stemp = "";
                foreach (int n in HeadText.Keys)
                {
                    stemp += sarry[n] + ",";
                }
                // TrimEnd removes every trailing comma, not just the last separator, so selected
                // cells "5", "" and "" become "5,,," and then just "5".
                sb.Append(stemp.TrimEnd(',') + "\r\n");
            }

            // WriteAllText replaces any existing file at the path, and Encoding.UTF8 makes it
            // write a byte-order mark before the text.
            File.WriteAllText(OutPutPath,
                sb.ToString(),
                Encoding.UTF8);

            // Runs only after the write has finished, so the file exists when Process.Start hands
            // the path to the shell to open with its associated program.
            System.Diagnostics.Process.Start(OutPutPath);
        }

        /// <summary>
        /// Writes one row for every oriData entry of every line, with distance and mean depth
        /// rounded to two decimals.
        /// </summary>
        public static void DepthOutPut(iPSurveyLine[] lines, string OutPutPath)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Properties.Resources.strDataGroupId + "," +
                Properties.Resources.strStartDis + "," +
                Properties.Resources.strWaterDepth + "\r\n");

            // The counter is not reset between lines, so two lines with 3 and 2 entries give row
            // ids 1 to 5.
            int ret = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                for (int j = 0; j < lines[i].oriData.Count; j++)
                {
                    ret++;
                    // Math.Round without a mode uses round-half-to-even for exact midpoints.
                    sb.Append(ret + "," + Math.Round(lines[i].oriData[j].Disline, 2) + "," + Math.Round(lines[i].oriData[j].Hmean, 2) + "\r\n");
                }
            }

            File.WriteAllText(OutPutPath,
                sb.ToString(),
                Encoding.UTF8);

            System.Diagnostics.Process.Start(OutPutPath);
        }

        /// <summary>
        /// Here HeadText is a preformatted header string written as it stands, not a column
        /// selection.
        /// </summary>
        public static void DataAverageOutPut(string HeadText, brateZaManager manager, string OutPutPath)
        {
            StringBuilder StrPitchAndRoll = new StringBuilder();

            string ReferTemp = "";
            // This maps Reference to the same labels as DataOutPut, including the empty label for
            // unknown values.
            if (manager.CurParaSet.Reference == 0)
                ReferTemp = Properties.Resources.strBtm;
            else if (manager.CurParaSet.Reference == 1)
                ReferTemp = Properties.Resources.strCalNavVship;
            else if (manager.CurParaSet.Reference == 2)
                ReferTemp = Properties.Resources.strGNSSVship;
            else if(manager.CurParaSet.Reference == 3)
                ReferTemp = Properties.Resources.strNone;

            string ReferHeadTemp;
            ReferHeadTemp = manager.CurParaSet.ReferHeading == 0 ? Properties.Resources.strInnerCompass : Properties.Resources.strOuterCompass;

            StrPitchAndRoll.Append(Properties.Resources.strConfigParam + "\r\n");
            StrPitchAndRoll.Append(Properties.Resources.strReferVship + "," +
                ReferTemp + "\r\n");
            StrPitchAndRoll.Append(Properties.Resources.strReferHeading + "," +
                ReferHeadTemp + "\r\n");

            StrPitchAndRoll.Append(Properties.Resources.strDraught + "," +
                manager.CurParaSet.Draught.ToString() + "\r\n");

            StrPitchAndRoll.Append(Properties.Resources.strHeadingAngle + "," +
                manager.CurParaSet.Declination.ToString() + "\r\n");

            // HeadText follows the declination line directly, with no blank line, and needs its
            // own trailing line break or the first data row joins the header line.
            StrPitchAndRoll.Append(HeadText);
            for (int i = 0; i < manager.ExtractAVGDataList.Length; i++)
            {
                // Rows are numbered from 1, RTCTime and position use their default ToString, and
                // depth and the two AvgBoat entries use two decimals, so AvgBoat needs at least
                // two elements.
                StrPitchAndRoll.Append(i + 1 + "," + Properties.Resources.strTime + "," +
                    manager.ExtractAVGDataList[i].RTCTime.ToString() + "," +
                    manager.ExtractAVGDataList[i].MeanDepth.ToString("f2") + ","+
                    manager.ExtractAVGDataList[i].Latitude + ","+
                    manager.ExtractAVGDataList[i].Longitude +","+
                    manager.ExtractAVGDataList[i].AvgBoat[0].ToString("f2") + "," +
                    manager.ExtractAVGDataList[i].AvgBoat[1].ToString("f2"));

                // Each AvgVcell entry adds two columns from item[0] and item[1], so the row width
                // grows with the cell count; a value that FMath.IsValid rejects is written as "-".
                foreach (var item in manager.ExtractAVGDataList[i].AvgVcell)
                {
                    StrPitchAndRoll.Append("," + (FMath.IsValid(item[0]) ? item[0].ToString("f2") : "-") +
                        "," + (FMath.IsValid(item[1]) ? item[1].ToString("f2") : "-"));
                }

                // The line break is added only after all cell columns, which keeps one averaged
                // record per line.
                StrPitchAndRoll.Append("\r\n");
            }

            File.WriteAllText(OutPutPath,
                StrPitchAndRoll.ToString(),
                Encoding.UTF8);
            // The file is opened through the shell once it has been fully written, as in the other
            // two exports.
            System.Diagnostics.Process.Start(OutPutPath);
        }
    }
}
