/*
 * Exports the soundings of a survey line to an .xls sheet, with each ping's time, track distance,
 * depth and, when GNSS data is present, its position, projected coordinates and riverbed height.
 * The export button turns each record in surveyLine into a BottomPositionDepth row and sorts the
 * rows by time. It can then median-smooth depths and apply the time, depth-range and distance
 * filters, before WriteInformation writes the rows with NPOI. The project's coordinate parameters
 * must be loaded before any latitude/longitude is projected, so EnsureProjectCoordLoaded runs
 * ahead of the record loop. The depth and height formulas share defaultHeight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FSurvey.Properties;
using FCollector.DataStruct;
using System.IO;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ResourceLibrary.Common;

namespace FSurvey.Controls
{
    /// <summary>
    /// 读取实时水深位置
    ///</summary>
    public partial class BottomPositionDepthForm : Form
    {
        //水深位置
        string[] headerDataGNSS;
        /// <summary>
        /// Used when the first exported row has no latitude; holds the same five non-position
        /// columns, in the order WriteInformation writes them.
        /// </summary>
        string[] headerDataNoGNSS;
        //相对固定点深度
        double defaultHeight = 0.2;
        //测线
        FSurveyLine surveyLine;
        // 实体类，用于存储读取的信息
        #region 实体类
        public class BottomPositionDepth
        {
            /// <summary>
            /// One exported row; Depth and BottomHeight hold NaN when there is no valid reading,
            /// and WriteInformation prints strNoDataItem for them.
            /// </summary>
            public int PingNum { get; set; }        // 测次
            public DateTime Time { get; set; }         // 时间
            /// <summary>
            /// Set by FormatDmsCoordinate as degree-minute-second text, and left null for records
            /// without a usable GNSS sentence.
            /// </summary>
            public String Lat { get; set; }          // 纬度
            public String Lng { get; set; }          // 经度
            public double N { get; set; }           // 北向坐标
            public double E { get; set; }           // 坐标
            public double H { get; set; }           // 高程
            public double Depth { get; set; }       // 水深
            public double DisLine { get; set; }     // 航线距离
            public double BottomHeight { get; set; } // 河床高程
        }
        #endregion 实体类
        // 构造函数
        public BottomPositionDepthForm()
        {
            InitializeComponent();
            // Ten headers whose order must match the ten-item cellText array built in
            // WriteInformation for GNSS rows.
            headerDataGNSS = new string[]{Resources.strPingNum1,//序号
                                          Resources.strTime,//时间
                                          Resources.strLongitude1,//经度
                                          Resources.strLatitude1,//纬度
                                          "strNorthX",//北向坐标N
                                          "strEastY",//东向坐标E
                                          "strAltitude1",//高程
                                          Resources.strDisline0,//航线距离
                                          Resources.strWaterDepth1,//水深
                                          Resources.strBottomHeight,//河床高程
                                          };
            headerDataNoGNSS = new string[]{Resources.strPingNum1,//序号
                                            Resources.strTime,//时间
                                            Resources.strDisline0,//航线距离
                                            Resources.strWaterDepth1,//水深
                                            Resources.strBottomHeight,//河床高程
                                           };
        }
        //导出
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resources.strSaveExcel;
                saveFileDialog.Filter = "strExcelfile|*.xls";
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.RestoreDirectory = true;
                if (FCollector.DataStruct.IFlowSys.CurrentProjectPath != null && FCollector.DataStruct.IFlowSys.CurrentProjectPath != "")
                {
                    //系统路径
                    var path = Directory.GetParent(FCollector.DataStruct.IFlowSys.CurrentProjectPath);
                    //文件名
                    var fileName = path.Name;
                    saveFileDialog.FileName = fileName+"_水深定位数据";
                }

                // Rows are built before the save dialog opens, so an empty line only reports an
                // error after the user has picked a file.
                List<BottomPositionDepth> bottomPositionDepths = new List<BottomPositionDepth>();
                if (surveyLine!=null && surveyLine.iFlowRecordList.Count > 0)
                {
                    // Loads the project's coordinate parameters so that the BLHtoxyh calls below
                    // use them.
                    EnsureProjectCoordLoaded();
                    //读取数据
                    foreach (var single in surveyLine.iFlowRecordList)
                    {
                        //测次
                        var item = new BottomPositionDepth();
                        item.PingNum = single.CurSingleData.PingNum;
                        //航迹线数据
                        item.DisLine = Math.Round(single.CurSingleData.Disline, 2);
                        //时间
                        item.Time = TimestampHelper.FromUnixTimeSeconds((long)single.CurSingleData.CurTime).ToLocalTime();
                        //水深
                        var hmean = single.CurSingleData.Hmean;
                        // These four readings are treated as "no depth" and kept as NaN, so they
                        // show as strNoDataItem rather than a number.
                        if (hmean == 32.768 || hmean == -32.768 || hmean == 32767f || hmean == -32768f)
                        {
                            item.Depth = double.NaN;
                        }
                        else
                        {
                            // The mean depth is passed through ChangeLengthUnit with the task's
                            // length unit and rounded to 2 decimals.
                            item.Depth = Math.Round(iFlowUnit.ChangeLengthUnit(hmean, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit), 2);
                        }
                        //空间位置
                        if (single.OriADPData.GNSS != null && single.OriADPData.GNSS.Count() > 0)
                        {
                            // Every GGA or BPG entry is processed in turn and each one overwrites
                            // the same fields, so the last such entry in the array decides the
                            // row's position.
                            var gnsss = single.OriADPData.GNSS;
                            for (int i = 0; i < gnsss.Length; i++)
                            {
                                var temp = gnsss[i];

                                if (temp.Type != FCollector.DataStruct.NMEAType.GGA && temp.Type != FCollector.DataStruct.NMEAType.BPG)
                                    continue;

                                // The return value is ignored: when the message is not a parsable
                                // GPGGA sentence, the out values are the entry's own Latitude and
                                // Longitude.
                                TryGetGgaDecimalDegrees(temp, out var latitude, out var longitude);
                                //读取数据
                                item.Lng = FormatDmsCoordinate(longitude);
                                item.Lat = FormatDmsCoordinate(latitude);

                                double x = 0, y = 0, h = 0;
                                // Projects latitude, longitude and the entry's altitude into x
                                // (north), y (east) and h using the currently loaded coordinate
                                // parameters.
                                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(latitude, longitude, temp.Altitude, ref x, ref y, ref h);
                                item.N = Math.Round(x, 4);
                                item.E = Math.Round(y, 4);
                                //高程 = 投影高程 - 固定高度 - 水深
                                item.H = Math.Round(h - defaultHeight - item.Depth, 2);

                                //河床高程 = 大地高 + 大地水准面差距 - 固定高度 - 水深
                                if (double.IsNaN(item.Depth))
                                {
                                    item.BottomHeight = double.NaN;
                                }
                                else
                                {
                                    // Example: altitude 20.50, geoid separation 3.10, fixed height
                                    // 0.2 and depth 4.00 give 20.50 + 3.10 − 0.2 − 4.00 = 19.40.
                                    item.BottomHeight = Math.Round(temp.Altitude + temp.GeoidSeparation - defaultHeight - item.Depth, 2);
                                }
                            }
                        }
                        //水位 - 水深
                        if (nudWaterLevel.Value > 0)
                        {
                            // A water level above zero overrides any GNSS-based riverbed height
                            // for every row; level 100.00 and depth 3.25 give 96.75. The designer
                            // default is 0, which leaves this off.
                            item.BottomHeight = double.IsNaN(item.Depth) ? double.NaN : Math.Round(Convert.ToDouble(nudWaterLevel.Value) - item.Depth, 2);
                        }
                        bottomPositionDepths.Add(item);
                    }
                    // The smoothing window and the sampling interval work on neighbours in time,
                    // so sorting has to come first.
                    bottomPositionDepths = bottomPositionDepths.OrderBy(o => o.Time).ToList();
                    if (FCollector.DataStruct.IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth == 1)
                    {
                        var TempDepth = bottomPositionDepths.Select(o => (double.IsNaN(o.Depth) ? double.NaN : o.Depth)).ToArray();
                        // Median filter over a 15-sample window; the loop below bounds both lists
                        // in case the result is shorter than the input.
                        List<double> smoothedData = ResourceLibrary.Common.DataSmoother.SmoothWithMedianFilter(TempDepth, 15);
                        for (int i = 0; i < bottomPositionDepths.Count && i < smoothedData.Count; i++)
                        {
                            // Rows whose original depth was NaN keep NaN, and rows whose smoothed
                            // value is NaN keep their raw depth.
                            if (!double.IsNaN(TempDepth[i]) && !double.IsNaN(smoothedData[i]))
                            {
                                double depth = Math.Round(smoothedData[i], 2);
                                if (!double.IsNaN(bottomPositionDepths[i].BottomHeight))
                                {
                                    // The heights move by the amount the depth changed: raw 5.30
                                    // smoothed to 5.10 raises BottomHeight and H by 0.20.
                                    bottomPositionDepths[i].BottomHeight = Math.Round(bottomPositionDepths[i].BottomHeight + (TempDepth[i] - depth), 2);
                                    bottomPositionDepths[i].H = Math.Round(bottomPositionDepths[i].H + (TempDepth[i] - depth), 2);
                                }
                                bottomPositionDepths[i].Depth = depth;
                            }
                        }
                    }

                    // 采样时间间隔
                    if (chbTimeSpan.Checked)
                    {
                        // Keeps every N-th row by position in the time-sorted list; N = 5 keeps
                        // indexes 0, 5, 10. A value of 0 makes the modulo throw, and the outer
                        // catch shows that as a message.
                        bottomPositionDepths = bottomPositionDepths.Where((item, index) => index % Convert.ToInt32(numUDTimeSpan.Value) == 0).ToList();
                    }
                    //高程
                    if (chbHeightDiff.Checked)
                    {
                        // NaN depths fail both comparisons, so rows without a depth are dropped
                        // whenever this range filter is on.
                        bottomPositionDepths = bottomPositionDepths.Where(o => o.Depth >= Convert.ToDouble(numUDBeginHeight.Value) && o.Depth <= Convert.ToDouble(numUDEndHeight.Value)).ToList();
                    }
                    //间距
                    if (chbLineDiff.Checked)
                    {
                        // Runs last, on what the sampling and depth filters left, and re-sorts
                        // those rows by track distance.
                        bottomPositionDepths = FilterByFixedDistanceInterval(bottomPositionDepths, (double)numUDLineBegin.Value);
                    }
                }
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (bottomPositionDepths.Count <= 0)
                    {
                        MessageBox.Show(Resources.strExportError);
                        return;
                    }//存储文件
                    // Checked before writing, so a sheet held open elsewhere gives a message
                    // instead of an exception.
                    if (FileOperateHelper.IsFileLocked(saveFileDialog.FileName))
                    {
                        //文件被占用
                        MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (WriteInformation(bottomPositionDepths, saveFileDialog.FileName))
                    {
                        MessageBox.Show(Resources.strExportSuccess);
                    }
                    else
                    {
                        MessageBox.Show(Resources.strExportError);
                    }
                    // The form closes after both a successful and a failed write. Cancelling the
                    // dialog leaves it open.
                    this.Close();
                }
            }
            catch (Exception err)
            {
                // Also receives exceptions rethrown by WriteInformation.
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Finds the coordinate parameter file for the task's dam name in the project path's parent
        /// folder and loads it into CurrentCoord. If no path, parent or file exists, CurrentCoord
        /// keeps the parameters it already had.
        /// </summary>
        private void EnsureProjectCoordLoaded()
        {
            if (!string.IsNullOrWhiteSpace(FCollector.DataStruct.IFlowSys.CurrentProjectPath))
            {
                var damPath = new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurrentProjectPath);
                if (damPath.Parent != null)
                {
                    var coordPath = FCollector.DataStruct.IFlowSys.GetProjectDamPath(damPath.Parent.FullName, FCollector.DataStruct.IFlowSys.IFowTask.ProjectCoord.DamName);
                    if (!string.IsNullOrWhiteSpace(coordPath) && File.Exists(coordPath))
                    {
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.LoadParam(coordPath);
                    }
                }
            }
        }

        /// <summary>
        /// 过滤数据，使得点位之间距离大于等于规定间距
        /// </summary>
        /// <param name="allPoints"></param>
        /// <param name="distanceInterval"></param>
        /// <returns></returns>
        public List<BottomPositionDepth> FilterByFixedDistanceInterval(List<BottomPositionDepth> allPoints, double distanceInterval)
        {
            // 创建一个新的列表，以存储筛选后的数据
            var filteredPoints = allPoints.OrderBy(o => o.DisLine).ToList(); ;

            // Empty input returns the empty sorted list.
            if (filteredPoints.Count == 0)
            {
                // 如果列表为空，则无需筛选
                return filteredPoints;
            }

            List<BottomPositionDepth> result = new List<BottomPositionDepth>();
            // The reference starts at the first point's distance but that point is not itself
            // added. With DisLine 0, 0.4, 1.0, 1.5, 2.1 and interval 1, only 1.0 and 2.1 are kept;
            // an interval of 0 or less keeps every point.
            double lastTotalDistance = filteredPoints[0].DisLine;

            // Each kept point becomes the new reference, so spacing is measured from the last kept
            // point and not from the previous point.
            foreach (var point in filteredPoints)
            {
                // 检查当前点与上一个长度之差是否大于设定的距离间隔
                if (point.DisLine >= lastTotalDistance + distanceInterval)
                {
                    result.Add(point);
                    lastTotalDistance = point.DisLine;
                }
            }
            return result;
        }
        /// <summary>
        /// 写入信息的函数
        /// </summary>
        /// <returns></returns>
        private bool WriteInformation(List<BottomPositionDepth> bottomPositionDepths, string path)
        {
            string[] headerData = null;
            try
            {
                // Returns false only for an empty list; any other failure is thrown to the caller.
                if (bottomPositionDepths.Count == 0)
                {
                    return false;
                }
                //创建Excel工作簿对象
                var excelBook = new HSSFWorkbook();
                // Header row index; data rows go at i + rowCount + 1, directly below it.
                const int rowCount = 0;
                var sheet = (HSSFSheet)excelBook.CreateSheet(Resources.strFlowSummaryTable);
                var hssfRow = (HSSFRow)sheet.CreateRow(rowCount);
                if (bottomPositionDepths.Count > 0)
                {
                    // The first row decides the layout for the whole sheet: a blank latitude there
                    // selects the five-column layout even if later rows have positions.
                    if (string.IsNullOrWhiteSpace(bottomPositionDepths.First().Lat))
                    {
                        headerData = headerDataNoGNSS;
                    }
                    else
                    {
                        headerData = headerDataGNSS;
                    }
                }
                //列头
                var col = 0;
                for (var j = 0; j < headerData.Length; j++)
                {
                    var cell = (HSSFCell)hssfRow.CreateCell(col, CellType.String);
                    var headerString = headerData[j];
                    cell.SetCellValue(headerString);
                    col++;
                }
                for (var i = 0; i < bottomPositionDepths.Count; i++)
                {
                    //文件数据
                    string[] cellText = null;
                    var item = bottomPositionDepths[i];
                    // Reference comparison against the field, which works because headerData was
                    // assigned from one of the two arrays above.
                    if (headerData == headerDataGNSS)
                    {
                        cellText = new string[] {
                            item.PingNum.ToString(),
                            item.Time.ToLongTimeString(),
                            item.Lng,
                            item.Lat,
                            item.N.ToString(),
                            item.E.ToString(),
                            item.H.ToString(),
                            item.DisLine.ToString(),
                            double.IsNaN(item.Depth)?Resources.strNoDataItem:item.Depth.ToString(),
                            double.IsNaN(item.BottomHeight)?Resources.strNoDataItem:item.BottomHeight.ToString()
                            };
                    }
                    else
                    {
                        cellText = new string[] {
                            item.PingNum.ToString(),
                            item.Time.ToLongTimeString(),
                            item.DisLine.ToString(),
                            double.IsNaN(item.Depth)?Resources.strNoDataItem:item.Depth.ToString(),
                            double.IsNaN(item.BottomHeight)?Resources.strNoDataItem:item.BottomHeight.ToString()
                            };
                    }
                    var row = (HSSFRow)sheet.CreateRow(i + rowCount + 1);
                    col = 0;
                    for (var j = 0; j < cellText.Count(); j++)
                    {
                        var cell = (HSSFCell)row.CreateCell(col);
                        // Every cell, numbers included, is stored as text, so the sheet holds the
                        // rounded strings exactly as formatted here.
                        cell.SetCellType(CellType.String);
                        cell.SetCellValue(cellText[j]);
                        col++;
                    }
                }
                //使其列宽适应内容
                for (var i = 0; i < headerData.Count(); i++)
                {
                    // Sized after all rows are written so that widths account for the data as well
                    // as the headers.
                    sheet.AutoSizeColumn(i);
                }
                // FileMode.Create replaces an existing file of the same name.
                using (var file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    excelBook.Write(file, false);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Rethrown after logging so btnExport_Click's catch shows the message.
                throw ex;
            }
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 解析GGA语句中的经纬度,解析失败时使用原始经纬度
        /// </summary>
        /// <param name="item"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <returns></returns>
        private static bool TryGetGgaDecimalDegrees(ADPDS_GNSS item, out double latitude, out double longitude)
        {
            // Defaults are set first so callers always get usable values, whichever check below
            // returns false.
            latitude = item.Latitude;
            longitude = item.Longitude;
            if (item == null)
                return false;
            if (string.IsNullOrWhiteSpace(item.Message))
                return false;
            var message = item.Message.Trim();
            // Text before a leading '$' is cut away so a prefixed sentence still splits into the
            // usual fields.
            var dollarIndex = message.IndexOf('$');
            if (dollarIndex >= 0)
                message = message.Substring(dollarIndex);
            var parts = message.Split(',');
            if (parts.Length < 6)
                return false;
            // Accepts only talker-and-type "GPGGA"; the Substring above keeps the '$', hence
            // EndsWith rather than an equality test.
            if (!parts[0].EndsWith("GPGGA", StringComparison.OrdinalIgnoreCase))
                return false;
            // Fields 2–5 are latitude, N/S, longitude, E/W; latitude has a 2-digit degree part and
            // longitude a 3-digit one.
            if (TryParseGgaCoordinate(parts[2], parts[3], 2, out latitude) && TryParseGgaCoordinate(parts[4], parts[5], 3, out longitude))
                return true;
            // Restored because a failed longitude parse may already have overwritten latitude.
            latitude = item.Latitude;
            longitude = item.Longitude;
            return false;
        }
        /// <summary>
        /// Splits ddmm.mmmm (or dddmm.mmmm) into degrees and minutes and converts to signed decimal
        /// degrees.
        /// </summary>
        private static bool TryParseGgaCoordinate(string value, string direction, int degreeLength, out double decimalDegrees)
        {
            decimalDegrees = 0;
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // The value needs at least one character after the degree digits to hold minutes.
            if (value.Length <= degreeLength)
                return false;

            if (string.IsNullOrWhiteSpace(direction))
                return false;

            if (!double.TryParse(value.Substring(0, degreeLength), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var degrees))
                return false;
            if (!double.TryParse(value.Substring(degreeLength), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var minutes))
                return false;

            // Example: "3015.1234" with degreeLength 2 gives 30 + 15.1234 / 60 = 30.252057;
            // "12030.5000" with degreeLength 3 gives 120.508333.
            decimalDegrees = degrees + minutes / 60d;
            var normalizedDirection = char.ToUpperInvariant(direction[0]);
            // Only the first letter of the direction is read, case-insensitively; S and W make the
            // value negative.
            if (normalizedDirection == 'S' || normalizedDirection == 'W')
                decimalDegrees = -decimalDegrees;
            return true;
        }

        /// <summary>
        /// Turns decimal degrees into degree, minute and second text, wrapped in literal double
        /// quotes; NaN or infinity gives an empty string.
        /// </summary>
        private static string FormatDmsCoordinate(double decimalDegrees)
        {
            if (double.IsNaN(decimalDegrees) || double.IsInfinity(decimalDegrees))
                return string.Empty;

            var sign = Math.Sign(decimalDegrees);
            var absolute = Math.Abs(decimalDegrees);
            // Rounded to 6 decimals of seconds first, so a value like 59.9999999″ carries into the
            // next minute instead of printing as 60″.
            var totalSeconds = Math.Round(absolute * 3600d, 6, MidpointRounding.AwayFromZero);
            // Example: 30.252056° gives 108907.4016 s, so 30°, a remainder of 907.4016 s, 15′ and
            // 7.4016″.
            var degrees = Math.Floor(totalSeconds / 3600d);
            var remainder = totalSeconds - degrees * 3600d;
            var minutes = Math.Floor(remainder / 60d);
            var seconds = remainder - minutes * 60d;
            // The sign goes on the degree part only; minutes and seconds are computed from the
            // absolute value.
            if (sign < 0)
                degrees = -degrees;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "\"{0}°{1}′{2}\"",degrees, minutes, seconds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

      
        /// <summary>
        /// Sets the filter defaults: sampling every 5 rows (at most 1000), depth range 1.00–2.00,
        /// distance interval 1.00 and water level 0 (at most 100000).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSurvey.Controls.BottomPositionDepthForm));
            this.btnExport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numUDTimeSpan = new System.Windows.Forms.NumericUpDown();
            this.numUDBeginHeight = new System.Windows.Forms.NumericUpDown();
            this.numUDEndHeight = new System.Windows.Forms.NumericUpDown();
            this.chbTimeSpan = new System.Windows.Forms.CheckBox();
            this.chbHeightDiff = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbLineDiff = new System.Windows.Forms.CheckBox();
            this.numUDLineBegin = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbShipType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nudWaterLevel = new System.Windows.Forms.NumericUpDown();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUDTimeSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDBeginHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDEndHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLineBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWaterLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numUDTimeSpan
            // 
            resources.ApplyResources(this.numUDTimeSpan, "numUDTimeSpan");
            this.numUDTimeSpan.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUDTimeSpan.Name = "numUDTimeSpan";
            this.numUDTimeSpan.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numUDBeginHeight
            // 
            resources.ApplyResources(this.numUDBeginHeight, "numUDBeginHeight");
            this.numUDBeginHeight.DecimalPlaces = 2;
            this.numUDBeginHeight.Name = "numUDBeginHeight";
            this.numUDBeginHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numUDEndHeight
            // 
            resources.ApplyResources(this.numUDEndHeight, "numUDEndHeight");
            this.numUDEndHeight.DecimalPlaces = 2;
            this.numUDEndHeight.Name = "numUDEndHeight";
            this.numUDEndHeight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // chbTimeSpan
            // 
            resources.ApplyResources(this.chbTimeSpan, "chbTimeSpan");
            this.chbTimeSpan.Name = "chbTimeSpan";
            this.chbTimeSpan.UseVisualStyleBackColor = true;
            // 
            // chbHeightDiff
            // 
            resources.ApplyResources(this.chbHeightDiff, "chbHeightDiff");
            this.chbHeightDiff.Name = "chbHeightDiff";
            this.chbHeightDiff.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chbLineDiff
            // 
            resources.ApplyResources(this.chbLineDiff, "chbLineDiff");
            this.chbLineDiff.Name = "chbLineDiff";
            this.chbLineDiff.UseVisualStyleBackColor = true;
            // 
            // numUDLineBegin
            // 
            resources.ApplyResources(this.numUDLineBegin, "numUDLineBegin");
            this.numUDLineBegin.DecimalPlaces = 2;
            this.numUDLineBegin.Name = "numUDLineBegin";
            this.numUDLineBegin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbbShipType
            // 
            resources.ApplyResources(this.cbbShipType, "cbbShipType");
            this.cbbShipType.FormattingEnabled = true;
            this.cbbShipType.Items.AddRange(new object[] {
            resources.GetString("cbbShipType.Items"),
            resources.GetString("cbbShipType.Items1"),
            resources.GetString("cbbShipType.Items2")});
            this.cbbShipType.Name = "cbbShipType";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // nudWaterLevel
            // 
            resources.ApplyResources(this.nudWaterLevel, "numUDWaterLevel");
            this.nudWaterLevel.DecimalPlaces = 2;
            this.nudWaterLevel.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudWaterLevel.Name = "numUDWaterLevel";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.Color.Red;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // BottomPositionDepthForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.nudWaterLevel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbbShipType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chbLineDiff);
            this.Controls.Add(this.numUDLineBegin);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chbHeightDiff);
            this.Controls.Add(this.chbTimeSpan);
            this.Controls.Add(this.numUDEndHeight);
            this.Controls.Add(this.numUDBeginHeight);
            this.Controls.Add(this.numUDTimeSpan);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnExport);
            this.Name = "BottomPositionDepthForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.numUDTimeSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDBeginHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDEndHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLineBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWaterLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Sampling step for the index filter in btnExport_Click.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUDTimeSpan;
        private System.Windows.Forms.NumericUpDown numUDBeginHeight;
        private System.Windows.Forms.NumericUpDown numUDEndHeight;
        private System.Windows.Forms.CheckBox chbTimeSpan;
        private System.Windows.Forms.CheckBox chbHeightDiff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbLineDiff;
        private System.Windows.Forms.NumericUpDown numUDLineBegin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbbShipType;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Water level used for riverbed height; only values above zero take effect.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudWaterLevel;
        private System.Windows.Forms.TextBox textBox1;
    }
}
