/*
 * Exports survey lines from the current project into a Points folder: a KMZ track per line, built
 * from each record's first GNSS fix, and an Excel ledger per line listing each record's label,
 * cumulative distance and mean height. Both survey-line methods read the same per-record pair
 * (OriADPData and CurSingleData). Both stop with false at the first record missing either part,
 * and files already written for earlier lines stay in place. The point-list overload writes a KML
 * file to a path the caller gives and zips it beside that file. Distance supplies the
 * straight-line legs that the ledger adds up.
 */
using FCollector.DataStruct;
using FSurveyLib.Properties;
using GMap.NET;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FSurveyLib.DataProcess
{
    /// <summary>
    /// 创建KMZ
    /// </summary>
    public class CreateKMZ
    {
        /// <summary>
        /// 生成KMZ调查记录基资料
        /// </summary>
        /// <param name="fSurveyLines"></param>
        /// <returns></returns>
        public static bool CreateKMZByAuto(FSurveyLine[] fSurveyLines)
        {
            // The output folder is "Points" inside the parent of CurProjectPath; both survey-line
            // methods write there, so the KMZ and xlsx outputs sit together.
            string path = Directory.GetParent(FCollector.DataStruct.IFlowSys.CurProjectPath).FullName + @"\Points";
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            foreach (var t in fSurveyLines)
            {
                // Every line reuses the same temporary doc.kml, which is overwritten (append
                // false), zipped and deleted before the next line starts.
                string filePath = path + @"\doc.kml";
                string strHead =
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\n" +
                    "<Document>\n" +
                    "    <Placemark>\n" +
                    "       <name>" + t.FileName + "</name>\n" +
                    "       <LineString>\n" +
                    "            <tessellate>1</tessellate>\n" +
                    "            <coordinates>\n";
                string strTail =
                   "            </coordinates>\n" +
                   "        </LineString>\n" +
                   "    </Placemark>\n" +
                   "</Document>\n" +
                   "</kml>";
                string strCoods = "";
                iFlowInfo[] iFlowInfos = t.iFlowRecordList.ToArray();
                for (int i = 0; i < iFlowInfos.Length; i++)
                {
                    ADPInfo t1 = iFlowInfos[i].OriADPData;
                    ResultData t2 = iFlowInfos[i].CurSingleData;
                    // A record missing either part ends the whole export with false; earlier lines
                    // already have their KMZ, and this line's doc.kml has not been written yet.
                    if (t1 == null || t2 == null)
                        return false;
                    // Records without a GNSS fix add no coordinate, so the track runs straight
                    // between the neighbouring located records.
                    if (t1.GNSS.Length == 0)
                        continue;
                    string lg84 = "";
                    // A height beyond ±32765 leaves the altitude blank, giving a tuple like
                    // "lon,lat, " instead of "lon,lat,12.34 ".
                    if (t2.Hmean > 32765 || t2.Hmean < -32765)
                        lg84 = "";
                    else
                        lg84 = t2.Hmean.ToString("F2");
                    // With the trailing space each entry already carries, tuples end up two spaces
                    // apart; KML coordinate lists accept any whitespace between tuples.
                    if (strCoods != "")
                    {
                        strCoods += " ";
                    }
                    // Each entry is "lon,lat,height " and entries are separated by whitespace.
                    // Only the first GNSS fix of a record is used.
                    strCoods += t1.GNSS[0].Longitude + "," + t1.GNSS[0].Latitude + "," + lg84 + " ";
                }
                string strAll = strHead + strCoods + strTail;
                using (StreamWriter sw = new StreamWriter(filePath, false))
                {
                    sw.WriteLine(strAll);
                }
                // The archive takes the line's FileName plus the StrKmz resource as its name in
                // the Points folder, and the temporary KML is removed only after zipping.
                ZipHelper.AddFileToZip(path + @"\" + t.FileName + FSurveyLib.Properties.Resources.StrKmz, filePath);
                File.Delete(filePath);
            }
            return true;

        }
        /// <summary>
        /// 创建kmz轨迹台站格式
        /// </summary>
        /// <param name="path">保存位置</param> 
        /// <param name="points">坐标</param>
        /// <returns></returns>
        public static bool CreateKMZByAuto(string path, List<PointLatLng> points)
        {
            // Here path names the KML file itself, which is written and kept; the KMZ name is
            // derived from it below.
            string filePath = path;
            string strHead = FSurveyLib.Properties.Resources.KmlLinestringHeader;
            string strTail = FSurveyLib.Properties.Resources.KmlLinestringTailer;
            string strCoods = "";
            foreach (var p in points)
            {
                // Points flagged IsEmpty are skipped, so they leave no tuple in the line.
                if (!p.IsEmpty)
                {
                    // The altitude slot is always blank, so each tuple reads "lng,lat, ".
                    var str = "";
                    if (strCoods != "")
                    {
                        strCoods += " ";
                    }
                    strCoods += p.Lng + "," + p.Lat + "," + str + " ";
                }
            }
            string strAll = strHead + strCoods + strTail;

            using (StreamWriter sw = new StreamWriter(filePath, false))
            {
                sw.WriteLine(strAll);
            }

            // The KMZ name comes from the file name of path, placed in the same directory. The
            // written KML file is kept.
            ZipHelper.AddFileToZip(Path.Combine(Path.GetDirectoryName(path) ?? "", Path.GetFileNameWithoutExtension(path) + FSurveyLib.Properties.Resources.StrKmz), filePath);

            // This overload has no false path and reports true once the write and zip calls
            // return.
            return true;
        }
        /// <summary>
        ///台账
        /// </summary>
        /// <param name="fSurveyLines"></param>
        /// <returns></returns>
        public static bool CreateDMByAuto(FSurveyLine[] fSurveyLines)
        {
            string path = Directory.GetParent(FCollector.DataStruct.IFlowSys.CurProjectPath).FullName + @"\Points";
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            foreach (var t in fSurveyLines)
            {
                // Each line gets its own workbook, which the using block disposes after SaveAs.
                using (var excelPackage = new ExcelPackage())
                {
                    // Rows 1–4 form a fixed header: the title across A1:O1, label cells in row 2,
                    // group captions in row 3, and in row 4 the StrNum/StrDict/StrHeight triple
                    // repeated for the five column groups A–C through M–O.
                    var wbWorksheet = excelPackage.Workbook.Worksheets.Add("台账");
                    wbWorksheet.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    wbWorksheet.Cells[1, 1].Value = Resources.StrTitle;
                    wbWorksheet.Cells[1, 1].Style.Font.Size = 20;
                    wbWorksheet.Cells["A1:O1"].Merge = true;

                    wbWorksheet.Cells["A2"].Value = Resources.StrYear;
                    wbWorksheet.Cells["B2"].Value = Resources.StrStationCode;
                    wbWorksheet.Cells["B2:E2"].Merge = true;
                    wbWorksheet.Cells["F2"].Value = Resources.StrLevel;
                    wbWorksheet.Cells["F2:J2"].Merge = true;
                    wbWorksheet.Cells["K2"].Value = Resources.StrPage;
                    wbWorksheet.Cells["K2:O2"].Merge = true;

                    //表头
                    wbWorksheet.Cells["A4"].Value = Resources.StrNum;
                    wbWorksheet.Cells["A4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["B4"].Value = Resources.StrDict;
                    wbWorksheet.Cells["B4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["C4"].Value = Resources.StrHeight;
                    wbWorksheet.Cells["C4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["D4"].Value = Resources.StrNum;
                    wbWorksheet.Cells["D4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["E4"].Value = Resources.StrDict;
                    wbWorksheet.Cells["E4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["F4"].Value = Resources.StrHeight;
                    wbWorksheet.Cells["F4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["G4"].Value = Resources.StrNum;
                    wbWorksheet.Cells["G4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["H4"].Value = Resources.StrDict;
                    wbWorksheet.Cells["H4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["I4"].Value = Resources.StrHeight;
                    wbWorksheet.Cells["I4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["J4"].Value = Resources.StrNum;
                    wbWorksheet.Cells["J4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["K4"].Value = Resources.StrDict;
                    wbWorksheet.Cells["K4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["L4"].Value = Resources.StrHeight;
                    wbWorksheet.Cells["L4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["M4"].Value = Resources.StrNum;
                    wbWorksheet.Cells["M4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["N4"].Value = Resources.StrDict;
                    wbWorksheet.Cells["N4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    wbWorksheet.Cells["O4"].Value = Resources.StrHeight;
                    wbWorksheet.Cells["O4"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    wbWorksheet.Cells["A3"].Value = Resources.StrDate;
                    wbWorksheet.Cells["A3:C3"].Merge = true;
                    wbWorksheet.Cells["D3"].Value = Resources.StrName;
                    wbWorksheet.Cells["D3:H3"].Merge = true;
                    wbWorksheet.Cells["I3"].Value = Resources.StrBasicSection;
                    wbWorksheet.Cells["I3:L3"].Merge = true;
                    wbWorksheet.Cells["M3"].Value = Resources.StrWaterLevel;
                    wbWorksheet.Cells["M3:O3"].Merge = true;

                    wbWorksheet.Row(1).Height = 25;
                    wbWorksheet.Row(3).Height = 25;
                    // Columns 1–15 cover A–O. Every third column (C, F, I, L, O) receives heights
                    // and is 14 wide; the rest are 10.
                    for (int col = 1; col < 16; col++)
                    {
                        if (col % 3 == 0)
                            wbWorksheet.Column(col).Width = 14;
                        else
                            wbWorksheet.Column(col).Width = 10;
                    }

                    iFlowInfo[] iFlowInfos = t.iFlowRecordList.ToArray();
                    // PointNum is the worksheet row being filled and starts at 5, just below the
                    // header; Cols counts the records handled so far.
                    int PointNum = 5;
                    int Cols = 0;
                    double LastX = 0;
                    double LastY = 0;
                    double TotalV = 0;
                    // Interval is how many records fill one three-column group before moving to
                    // the next. For example, 10 records give ceil(12/5)=3: records 0–2 fill A–C
                    // rows 5–7, records 3–5 fill D–F, records 6–8 fill G–I, and record 9 goes in
                    // J–L.
                    int Interval = (int)Math.Ceiling((iFlowInfos.Length + 2) / 5d);
                    // Tab maps a group index 0–4 to its column letters in the order label,
                    // cumulative distance, height.
                    string[][] Tab =
                    {
                        new[] { "A", "B", "C" },
                        new[] { "D", "E", "F" },
                        new[] { "G", "H", "I" },
                        new[] { "J", "K", "L" },
                        new[] { "M", "N", "O" },
                    };
                    string[] strTitle = Tab[0];
                    foreach (var info in iFlowInfos)
                    {
                        ADPInfo t3 = info.OriADPData;
                        ResultData t2 = info.CurSingleData;
                        // The return sits inside the using block, so this line's workbook is never
                        // saved.
                        if (t3 == null || t2 == null)
                            return false;
                        double x = 0;
                        double y = 0;
                        // BLtoxy fills x and y from the first fix's latitude and longitude;
                        // without a fix both stay 0.
                        if (t3.GNSS.Length != 0)
                            FCollector.DataStruct.IFlowSys.CurrentCoord.BLtoxy(t3.GNSS[0].Latitude, t3.GNSS[0].Longitude, ref x, ref y);
                        // At each wrap point (Cols a multiple of Interval), the group comes from
                        // (Cols+1)/Interval and the row resets to 5. For example, with Interval 3,
                        // Cols 6 gives 7/3=2, so columns G–I.
                        int group = (Cols + 1) / Interval;
                        if (Cols % Interval == 0)
                        {
                            strTitle = Tab[group];
                            PointNum = 5;
                        }
                        // A zero coordinate counts as "no previous point", so the first point gets
                        // distance 0. A record without GNSS adds no leg and leaves x and y at 0,
                        // and since LastX/LastY then become 0, the next located point restarts
                        // without adding a leg.
                        if (LastX == 0 || LastY == 0 || t3.GNSS.Length == 0)
                        {
                            LastX = x;
                            LastY = y;
                        }
                        else
                        {
                            // TotalV adds the straight-line plane distance between consecutive
                            // located records, so it holds the distance from the first point. For
                            // example, (100,200) followed by (103,204) adds a leg of 5.
                            TotalV += Distance(y, x, LastY, LastX);
                        }

                        // The first record gets StrLeft or StrRight, depending on whether
                        // BackPara.Leftstart is 1, and the last record gets the other one. A
                        // single record gets only the first label, and the records in between show
                        // their index.
                        if (Cols == 0)
                            wbWorksheet.Cells[strTitle[0] + PointNum].Value = t.BackPara.Leftstart == 1 ? Resources.StrLeft : Resources.StrRight;
                        else if (Cols == iFlowInfos.Length - 1)
                            wbWorksheet.Cells[strTitle[0] + PointNum].Value = t.BackPara.Leftstart == 1 ? Resources.StrRight : Resources.StrLeft;
                        else
                            wbWorksheet.Cells[strTitle[0] + PointNum].Value = Cols;
                        wbWorksheet.Cells[strTitle[1] + PointNum].Value = TotalV.ToString("F2");
                        // Unlike the KMZ export, Hmean is written here without the ±32765 check.
                        wbWorksheet.Cells[strTitle[2] + PointNum].Value = t2.Hmean.ToString("F2");
                        Cols++;
                        PointNum++;
                        LastX = x;
                        LastY = y;
                    }

                    // The workbook is saved in the Points folder as FileName + StrExcel + ".xlsx".
                    string newname = path + @"\" + t.FileName + Resources.StrExcel + ".xlsx";
                    FileInfo excelFile = new FileInfo(newname);
                    excelPackage.SaveAs(excelFile);
                }

            }
            return true;
        }
        /// <summary>
        /// Returns the Euclidean distance between (x1,y1) and (x2,y2). Swapping x and y in both
        /// pairs gives the same result, so the caller's (y, x) argument order does not change the
        /// leg length.
        /// </summary>
        private static double Distance(double x1, double y1, double x2, double y2)
        {
            var deltaX = x1 - x2;
            var deltaY = y1 - y2;
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }
    }
}
