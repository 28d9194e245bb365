/*
 * Builds one tab-separated text record from a survey line's measurements and can write a given
 * string to disk. ClassicDataOutput first adds a header taken from the line's current fixed
 * leader. It then walks each record, skipping records with no horizontal cells, and appends time,
 * attitude, velocities, depths, track, position, discharge and per-cell values to a single list,
 * which is joined with tabs. Private helpers turn seconds into local time, degree-and-minute
 * coordinates into decimal degrees, and the reference type into "True" or "False". AllASCIISave
 * writes a string to a file named by RefreshRate.SelectName in the folder of the given path.
 */
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using ResourceLibrary.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FReport.Functions
{
    public class ASCIIClassicData
    {
        /// <summary>
        /// Set on each ClassicDataOutput call; the header reads the parameter, while the record
        /// loop reads this field, and both refer to the same line.
        /// </summary>
        FSurveyLine surveyline;

        public string ClassicDataOutput(FSurveyLine line)
        {
            // A null line yields an empty string, not an empty header.
            if (line == null) return "";

            surveyline = line;

            StringBuilder stringBuilder = new StringBuilder(1000);

            // Every value becomes one item, and empty strings act as group separators, so the
            // final join puts two adjacent tabs between groups. The header holds two empty items,
            // then layer thickness, blind range and Dadcp each scaled by 100, layer count, ping
            // count and two constant ones.
            List<string> stringlist = new List<string>();
            stringlist.Add("");
            stringlist.Add("");
            stringlist.Add(line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerThickness * 100 + "");
            stringlist.Add(line.CurIflowInfo.OriADPData.FixedLeader.BlindRange * 100 + "");
            stringlist.Add(Convert.ToSingle(line.BackPara.Dadcp) * 100 + "");
            stringlist.Add(line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerCount + "");
            stringlist.Add(line.CurIflowInfo.OriADPData.FixedLeader.PingCount + "");
            stringlist.Add("1");
            stringlist.Add("1");
            stringlist.Add("");

            try
            {
                for (int i = 0; i < surveyline.DataCount; i++)
                {
                    ResultData iflowdata = (ResultData)surveyline.iFlowRecordList[i].CurSingleData.Clone();
                    ADPInfo info = (ADPInfo)surveyline.iFlowRecordList[i].OriADPData.Clone();
                    // Skipped records add nothing, but the ensemble number written below still
                    // uses i + 1, so the numbering can have gaps.
                    if (iflowdata.CellNumH == 0)
                    {
                        continue;
                    }

                    DateTime dateTime = SecondsToDateTime(iflowdata.CurTime);
                    // Keeps the last two digits of a four-digit year.
                    stringlist.Add(dateTime.Year.ToString().Substring(2, 2) + "");
                    stringlist.Add(dateTime.Month + "");
                    stringlist.Add(dateTime.Day + "");
                    stringlist.Add(dateTime.Hour + "");
                    stringlist.Add(dateTime.Minute + "");
                    stringlist.Add(dateTime.Second + "");
                    stringlist.Add("0");
                    stringlist.Add(iflowdata.PingNum + "");
                    stringlist.Add((i + 1) + "");
                    stringlist.Add(info.VariableLeader.Pitch + "");
                    stringlist.Add(info.VariableLeader.Roll + "");
                    // An ExternalFlag of 1 selects the outer heading; any other value selects the
                    // inner one.
                    if (IFlowSys.IFowTask.ParaSet.ExternalFlag != 1)
                    {
                        stringlist.Add(info.VariableLeader.HeadingInner + "");
                    }
                    else
                    {
                        stringlist.Add(info.VariableLeader.HeadingOuter + "");
                    }
                    stringlist.Add(info.VariableLeader.Temperature + "");
                    stringlist.Add("");

                    // Earth velocities are written in index order 1, 0, 2, 3.
                    stringlist.Add(iflowdata.Vearth[1] + "");
                    stringlist.Add(iflowdata.Vearth[0] + "");
                    stringlist.Add(iflowdata.Vearth[2] + "");
                    stringlist.Add(iflowdata.Vearth[3] + "");

                    stringlist.Add("");
                    stringlist.Add("");
                    stringlist.Add("");
                    stringlist.Add("");

                    stringlist.Add(info.Bottom.Depth.Beam1 + line.BackPara.Dadcp + "");
                    stringlist.Add(info.Bottom.Depth.Beam2 + line.BackPara.Dadcp + "");
                    stringlist.Add(info.Bottom.Depth.Beam3 + line.BackPara.Dadcp + "");
                    stringlist.Add(info.Bottom.Depth.Beam4 + line.BackPara.Dadcp + "");
                    stringlist.Add("");

                    stringlist.Add(iflowdata.Distrack + "");
                    stringlist.Add(iflowdata.Time + "");
                    stringlist.Add(iflowdata.BottomPosTrack[0] + "");
                    stringlist.Add(iflowdata.BottomPosTrack[1] + "");
                    stringlist.Add(iflowdata.Disline + "");
                    stringlist.Add("");

                    // When a coordinate is invalid or cannot be converted, the record index is
                    // written in its place.
                    stringlist.Add(IsExceptionGGA(surveyline.iFlowRecordList[i].GNSSData.Latitude, i.ToString()));
                    stringlist.Add(IsExceptionGGA(surveyline.iFlowRecordList[i].GNSSData.Longitude, i.ToString()));
                    // The GPS velocity and distance come from the second element of CurResultData,
                    // not from iflowdata, unless that element is empty, as in a record read back
                    // from its file under another reference.
                    stringlist.Add(((ResultData)((object[])surveyline.iFlowRecordList[i].CurResultData)[1] ?? iflowdata).Vgps[1] + "");
                    stringlist.Add(((ResultData)((object[])surveyline.iFlowRecordList[i].CurResultData)[1] ?? iflowdata).Vgps[0] + "");
                    stringlist.Add(((ResultData)((object[])surveyline.iFlowRecordList[i].CurResultData)[1] ?? iflowdata).Disline + "");
                    stringlist.Add("");

                    stringlist.Add(iflowdata.QReal + "");
                    stringlist.Add(iflowdata.QTop + "");
                    stringlist.Add(iflowdata.QBottom + "");
                    stringlist.Add(iflowdata.QStart + "");
                    // Start and end distances from BackPara.Dist are placed right after QStart and
                    // QEnd respectively.
                    stringlist.Add(surveyline.BackPara.Dist[0] + "");
                    stringlist.Add(iflowdata.QEnd + "");
                    stringlist.Add(surveyline.BackPara.Dist[1] + "");
                    stringlist.Add(iflowdata.Dtop + "");
                    stringlist.Add(iflowdata.Dbottom + "");
                    stringlist.Add("");

                    stringlist.Add(iflowdata.CellNumH + "");
                    stringlist.Add("");
                    stringlist.Add(ReferenceJudge(iflowdata.Reference));
                    stringlist.Add("");
                    stringlist.Add("");
                    stringlist.Add("");
                    stringlist.Add("");

                    // Each cell adds 14 items: centre depth, six velocity or error values, four
                    // echo intensities, one relevance flag, discharge and a separator.
                    for (int j = 0; j < iflowdata.CellNumH; j++)
                    {
                        // Centre depth of cell j, using this record's own fixed leader: with Dtop
                        // 0.8 and thickness 0.25, cell 0 gives 0.925 and cell 2 gives 1.425.
                        stringlist.Add((iflowdata.Dtop + (j + 0.5) * info.FixedLeader.WaterLayerThickness) + "");

                        // Invalid values are written as int.MinValue. Vcell[4j] and the Ecell
                        // values are scaled by 100, but Vcell[4j+1] is not, and the Ecell order is
                        // 1, 0, 2, 3.
                        stringlist.Add(FMath.IsValid(iflowdata.Vcell[4 * j]) ? (iflowdata.Vcell[4 * j] * 100) + "" : int.MinValue + "");
                        stringlist.Add(FMath.IsValid(iflowdata.Vcell[4 * j + 1]) ? iflowdata.Vcell[4 * j + 1] + "" : int.MinValue + "");
                        stringlist.Add(FMath.IsValid(iflowdata.Ecell[4 * j + 1]) ? (iflowdata.Ecell[4 * j + 1] * 100) + "" : int.MinValue + "");
                        stringlist.Add(FMath.IsValid(iflowdata.Ecell[4 * j]) ? (iflowdata.Ecell[4 * j] * 100) + "" : int.MinValue + "");
                        stringlist.Add(FMath.IsValid(iflowdata.Ecell[4 * j + 2]) ? (iflowdata.Ecell[4 * j + 2] * 100) + "" : int.MinValue + "");
                        stringlist.Add(FMath.IsValid(iflowdata.Ecell[4 * j + 3]) ? (iflowdata.Ecell[4 * j + 3] * 100) + "" : int.MinValue + "");

                        // The first SurfaceLeader.CellCount cells read the surface lists; later
                        // cells read the main arrays shifted by that count, so with two surface
                        // cells, j = 5 reads index 3. Relevance is written as 100 when Cell4 is
                        // valid, otherwise 0.
                        if (info.SurfaceLeader.CellCount > 0 && j < info.SurfaceLeader.CellCount)
                        {
                            stringlist.Add(info.SurfaceEchoIntensity.echoList[j].Cell1 + "");
                            stringlist.Add(info.SurfaceEchoIntensity.echoList[j].Cell2 + "");
                            stringlist.Add(info.SurfaceEchoIntensity.echoList[j].Cell3 + "");
                            stringlist.Add(info.SurfaceEchoIntensity.echoList[j].Cell4 + "");
                            stringlist.Add((FMath.IsValid(info.SurfaceRelevance.relevanceList[j].Cell4) ? 100 : 0) + "");
                        }
                        else
                        {
                            DepthCellStruct[] intensity = info.EchoIntensity.Intensity;
                            DepthCellStruct[] relevances = info.Relevance.Relevances;
                            stringlist.Add(intensity[j - info.SurfaceLeader.CellCount].Cell1 + "");
                            stringlist.Add(intensity[j - info.SurfaceLeader.CellCount].Cell2 + "");
                            stringlist.Add(intensity[j - info.SurfaceLeader.CellCount].Cell3 + "");
                            stringlist.Add(intensity[j - info.SurfaceLeader.CellCount].Cell4 + "");
                            stringlist.Add((FMath.IsValid(relevances[j - info.SurfaceLeader.CellCount].Cell4) ? 100 : 0) + "");
                        }

                        // Invalid discharge is written as int.MaxValue, unlike the int.MinValue
                        // used for the other cell values.
                        stringlist.Add(FMath.IsValid(iflowdata.QCell[j]) ? iflowdata.QCell[j] + "" : int.MaxValue + "");
                        stringlist.Add("");
                    }
                }
            }
            catch (Exception) { throw; }

            // The join adds no line breaks, so the whole output is one tab-separated line.
            stringBuilder.Append(string.Join("\t", stringlist));

            return stringBuilder.ToString();
        }

        public void AllASCIISave(string data, string path)
        {
            // The original file name is discarded and replaced by RefreshRate.SelectName in the
            // same folder; a path with no backslash makes Substring throw.
            path = path.Substring(0, path.LastIndexOf(@"\")) + "\\" + RefreshRate.SelectName;

            // A locked file shows a message and returns without writing.
            if (FileOperateHelper.IsFileLocked(path))
            {
                MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, FReport.Properties.Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FileMode.Create truncates an existing file, so Length is zero and the data replaces
            // any old content.
            FileStream fileStream = new FileStream(path, FileMode.Create);
            fileStream.Position = fileStream.Length;
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.Write(data);
            streamWriter.Flush();
            streamWriter.Close();
            fileStream.Close();
        }

        private DateTime SecondsToDateTime(double second)
        {
            // Treats the value as seconds since the Unix epoch in UTC; ToLocalTime converts the
            // unspecified-kind result to local time, so 3600 becomes 01:00 UTC shown in the local
            // zone.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dt.AddSeconds(second).ToLocalTime();
        }

        private string IsExceptionGGA(double f, String exceptionExpress)
        {
            String latLon = "";
            // Validity is tested on the value cast to float.
            if (FMath.IsValid((float)f))
            {
                try
                {
                    // latOrLon inserts a degree sign before the two minute digits, so 3015.5
                    // becomes "30°15.5", which is converted to 30 + 15.5 / 60 and written as
                    // "30.25833333".
                    string[] numString = latOrLon(f).Split('°');

                    // Without a degree sign the value could not be split, so the caller gets the
                    // fallback text.
                    if (numString.Length > 1)
                    {
                        double value = Convert.ToDouble(numString[0]) + (Convert.ToDouble(numString[1]) / 60.0);
                        latLon = value.ToString("F8");
                    }
                    else
                    {
                        return exceptionExpress;
                    }
                }
                catch
                {
                    return exceptionExpress;
                }
                return latLon;
            }
            else
            {
                return exceptionExpress;
            }
        }

        private String latOrLon(double inputData)
        {
            String res = "";

            res = inputData.ToString();

            if (res == "") return res;

            // Position of the decimal point in the default text form; when there is no point, such
            // as for 3015.0 written as "3015", it is -1 and the text is returned unchanged.
            int cee = res.IndexOf('.');

            // Only a point at index 3 to 5 is accepted, which leaves one to three degree digits
            // before the two minute digits; for 11330.25 it is 5, giving "113°30.25".
            if (cee < 3) return res;

            if (cee > 5) return res;

            // A point that is the last character is left unchanged.
            if (cee < (res.Length - 1))
            {
                res = res.Substring(0, cee - 2) + "°" + res.Substring(cee - 2);
            }

            return res;
        }

        /// <summary>
        /// None maps to "False", Bottom and GGA map to "True", and any other value keeps the
        /// default "False".
        /// </summary>
        private string ReferenceJudge(ReferType type)
        {
            string reStr = "False";
            switch (type)
            {
                case ReferType.None:
                    reStr = "False";
                    break;
                case ReferType.Bottom:
                    reStr = "True";
                    break;
                case ReferType.GGA:
                    reStr = "True";
                    break;
            }
            return reStr;
        }
    }
}
