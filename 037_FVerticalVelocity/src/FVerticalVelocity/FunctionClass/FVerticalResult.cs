/*
 * Builds a river discharge result sheet in Excel. The section total is computed from the survey
 * line's verticals, the user picks an output path, and a workbook template stored beside the
 * executable is filled and written there. CalculateResult runs the calculation and then
 * SaveResult. SaveResult keeps the survey line in a field that AssignmentValue reads later, so
 * that field is set before WriteInformation runs. AssignmentValue writes up to 20 vertical rows
 * plus a block of section totals, passing each total through a string helper that applies three
 * significant figures with per-quantity decimal limits and returns an empty string for unparsable
 * values or ones FMath.IsValid rejects.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FVerticalVelocity.FunctionClass
{
    public class FVerticalResult
    {
        //建立一个数据缓存
        private FSurveyLine surveyLine;
        /// <summary>
        /// 计算成果：由测线的垂线按当前流量计算方法算出断面成果，再保存到成果表
        /// </summary>
        /// <param name="fsurveyline"></param>
        public void CalculateResult(FSurveyLine fsurveyline)
        {
            // Fewer than two verticals give no section result (null): the table then holds the verticals only.
            fsurveyline.TotalResultData = VelCaculation.FlowMain(fsurveyline.VerticalDataList.ToArray(), (DataStruct.FlowMethod)IFlowSys.DischargeMethod);
            // Saving follows at once, so the export dialog opens after every calculation, whether
            // or not a section total was produced.
            SaveResult(fsurveyline);
        }
        /// <summary>
        /// 进行保存
        /// </summary>
        /// <param name="fsurveyline"></param>
        public void SaveResult(FSurveyLine fsurveyline)
        {
            // The field is set before the project-path check, so even an early return leaves this
            // line as the one AssignmentValue will read; only this method writes it.
            surveyLine = fsurveyline;
            // Without an open project no dialog appears and nothing is saved.
            if (IFlowSys.CurrentProjectPath == "" || IFlowSys.CurrentProjectPath == null)
            {
                return;
            }
            // The default file name is the name of the project path's parent folder, e.g. a path
            // ending in Site1\proj offers "Site1".
            string projPath = new DirectoryInfo(IFlowSys.CurrentProjectPath + "").Parent.Name;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = Properties.Resources.strSaveFile; ;
            saveFileDialog.Filter = "Excel表格(*.xls)|*.xls";
            saveFileDialog.InitialDirectory = "";
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change how relative paths resolve elsewhere.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = projPath;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The extension test uses a lower-cased copy, so ".XLS" passes too, while the name
                // as typed is used for writing and opening; cancelling or any other extension
                // returns silently.
                string fileName = saveFileDialog.FileName.ToLower();
                if (fileName.EndsWith(".xls") || fileName.EndsWith(".xlsx") || fileName.EndsWith("EXTENSION_PLACEHOLDER"))
                {
                    // False here covers every failure inside WriteInformation, including a missing
                    // template, a missing sheet, an unwritable path or an unreadable measure date.
                    if (WriteInformation(saveFileDialog.FileName))
                    {
                        MessageBox.Show(Properties.Resources.strFileTransferSucceed);
                        // Process.Start opens the written file with whatever program the shell
                        // associates with its extension.
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.strPleaseCheckPath);
                    }
                }
            }
        }

        // 把表格的内容导出到Excel文件中  
        private bool WriteInformation(string path)
        {
            try
            {
                // The template is opened read-only and the filled copy is written to a separate
                // path, so the template file itself is not changed.
                FileStream file = new FileStream(Path.Combine(Application.StartupPath, "Template", "河流流速测验成果表测深仪，旋桨流速仪.xls"), FileMode.Open, FileAccess.Read);

                HSSFWorkbook hssfWorkbook = new HSSFWorkbook(file);
                // GetSheet gives null when no sheet has this name; the exception that then occurs
                // in AssignmentValue is caught below and reported as false.
                ISheet sheet = hssfWorkbook.GetSheet("成果表");
                sheet = AssignmentValue(hssfWorkbook, sheet);
                //保存为Excel文件
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    // FileMode.Create overwrites any existing file at the chosen path; the content
                    // is always HSSF (.xls) format regardless of the extension picked.
                    hssfWorkbook.Write(fs, false);
                }

                return true;
            }
            catch (Exception y)
            {
                // The message goes only to the console, so the user sees just the generic path
                // message from SaveResult.
                Console.WriteLine(y.Message);
                return false;
            }
        }

        /// <summary>
        /// 对表格进行赋值的过程
        /// </summary>
        /// <param name="hssfWorkbook"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private ISheet AssignmentValue(HSSFWorkbook hssfWorkbook, ISheet sheet)
        {
            //第1行数据
            sheet.GetRow(0).GetCell(0).SetCellValue(IFlowSys.IFowTask.measureSiteInfo.SiteName);//测站名称
            // Row and cell indexes are zero-based and must already exist in the template, since
            // NPOI's GetRow and GetCell give null for ones never created. In the year cell written
            // next, an empty MeasureDate leaves it blank, while a date DateTime.Parse cannot read
            // throws and fails the whole export.
            sheet.GetRow(1).GetCell(8).SetCellValue(IFlowSys.IFowTask.measureSiteInfo.SiteNumber);//河流编号
            //第2行数据
            sheet.GetRow(1).GetCell(1).SetCellValue(IFlowSys.IFowTask.measureSiteInfo.MeasureDate != "" ? DateTime.Parse(IFlowSys.IFowTask.measureSiteInfo.MeasureDate).Year + "" : "");//年份
            // Holds the largest valid cell velocity of each written vertical; their maximum is
            // written later at row 26, column 2.
            List<float> listCellVel = new List<float>();
            // Only the first 20 verticals fit: zero-based rows 3 to 22 hold one vertical each in
            // list order, and later verticals get no row.
            int count = surveyLine.VerticalDataList.Count;
            //第四行数据开始
            for (int i = 0; i < Math.Min(count, 20); i++)
            {
                // A null entry leaves its template row untouched instead of shifting later
                // verticals up, so row i+3 stays tied to list index i.
                if (surveyLine.VerticalDataList[i] == null)
                {
                    continue;
                }
                VerticalData item = (VerticalData)surveyLine.VerticalDataList[i].Clone();
                // Columns per vertical: 0 number, 1 IP, 2 Level minus Depth, 3 depth, 4 Hmean, 5
                // width, 6 and 7 area, 8 and 9 velocity, 10 discharge; every value except the
                // number is written as a text string.
                sheet.GetRow(i + 3).GetCell(0).SetCellValue(item.VerticalNum);

                sheet.GetRow(i + 3).GetCell(10).SetCellValue((Math.Round(item.FlowData, 3)).ToString());
                sheet.GetRow(i + 3).GetCell(5).SetCellValue((Math.Round(item.Wide, 3)).ToString());

                // "f2" keeps trailing zeros, so 3.5 is written "3.50", while the three-decimal
                // columns use default formatting and drop them, so 1.250 appears as "1.25".
                sheet.GetRow(i + 3).GetCell(1).SetCellValue((Math.Round(item.IP, 2)).ToString("f2"));
                sheet.GetRow(i + 3).GetCell(3).SetCellValue((Math.Round(item.Depth, 2)).ToString("f2"));

                sheet.GetRow(i + 3).GetCell(6).SetCellValue((Math.Round(item.Area, 3)).ToString());
                sheet.GetRow(i + 3).GetCell(7).SetCellValue((Math.Round(item.Area, 3)).ToString());

                sheet.GetRow(i + 3).GetCell(8).SetCellValue((Math.Round(item.Velocity, 3)).ToString());
                sheet.GetRow(i + 3).GetCell(9).SetCellValue((Math.Round(item.Velocity, 3)).ToString());

                // Without a current single measurement the Hmean cell is set to an empty string.
                if (item.info.CurSingleData != null)
                {
                    sheet.GetRow(i + 3).GetCell(4).SetCellValue((Math.Round(item.info.CurSingleData.Hmean, 2)).ToString("f2"));
                }
                else
                {
                    sheet.GetRow(i + 3).GetCell(4).SetCellValue("");
                }

                // Example: Level 15.5 and Depth 2.25 give 13.25, written "13.25".
                sheet.GetRow(i + 3).GetCell(2).SetCellValue((Math.Round(item.Level - item.Depth, 2)).ToString("f2"));
                if (item.CellVel.Length > 0)
                {
                    float Cellvelocity;
                    // Invalid cell velocities are dropped. If none is valid, nothing is added for
                    // this vertical.
                    List<float> validCellVel = item.CellVel.Where(s => FMath.IsValid(s)).ToList();
                    if (validCellVel.Count > 0)
                    {
                        // Example: cell velocities 0.8, 1.2 and one invalid value give 1.2 for
                        // this vertical.
                        Cellvelocity = validCellVel.Max();
                        listCellVel.Add(Cellvelocity);
                    }
                }
            }
            // The totals block in rows 23 to 26 is filled only when a section result exists;
            // otherwise those template cells keep their contents.
            if (surveyLine.TotalResultData != null)
            {
                // TotalQ and TotalArea both go through DischargeProcess: three significant figures
                // and at most two decimals.
                sheet.GetRow(23).GetCell(2).SetCellValue(DischargeProcess(surveyLine.TotalResultData.TotalQ.ToString()));//总流量
                sheet.GetRow(23).GetCell(5).SetCellValue(WidthProcess(surveyLine.TotalResultData.Wide.ToString()));
                sheet.GetRow(24).GetCell(2).SetCellValue(DischargeProcess(surveyLine.TotalResultData.TotalArea.ToString()));//总面积
                // Mean depth is TotalArea / Wide fixed to two decimals, then passed through
                // DepthProcess; e.g. 84 / 20 gives "4.20", which stays "4.20".
                sheet.GetRow(24).GetCell(5).SetCellValue(DepthProcess((surveyLine.TotalResultData.TotalArea / surveyLine.TotalResultData.Wide).ToString("f2")));//平均深度
                // Mean velocity is TotalQ / TotalArea; if that quotient prints as something that
                // is not a decimal number, FlowSpeedProcess returns an empty string.
                sheet.GetRow(25).GetCell(2).SetCellValue(FlowSpeedProcess((surveyLine.TotalResultData.TotalQ / surveyLine.TotalResultData.TotalArea).ToString()));
                // Null verticals are dropped so the maximum depth and the level cells below use
                // measured verticals only.
                var verticals = surveyLine.VerticalDataList.Where(s => s != null).ToList();
                // The maximum depth is taken over every non-null vertical, including those past
                // the 20 written rows.
                sheet.GetRow(25).GetCell(5).SetCellValue(verticals.Count > 0 ? DepthProcess(verticals.Max(s => s.Depth).ToString("f2")) : "");
                // This cell is left empty when no vertical added a cell velocity.
                sheet.GetRow(26).GetCell(2).SetCellValue(listCellVel.Count > 0 ? FlowSpeedProcess(listCellVel.Max() + "") : "");
                // The first non-null vertical gives the upstream level and the last non-null one
                // gives the downstream level.
                if (verticals.Count > 0)
                {
                    sheet.GetRow(23).GetCell(9).SetCellValue(Math.Round(verticals[0].Level, 2).ToString("f2"));//上游水位
                    sheet.GetRow(24).GetCell(9).SetCellValue(Math.Round(verticals[verticals.Count - 1].Level, 2).ToString("f2"));//下游水位
                    // The mean level is a plain, unweighted average of Level over the non-null
                    // verticals.
                    sheet.GetRow(25).GetCell(9).SetCellValue(Math.Round(verticals.Average(s => s.Level), 2).ToString("f2"));
                }
            }
            return sheet;
        }

        /// <summary>
        /// 流量保留三位有效数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DischargeProcess(string str)
        {
            try
            {
                // Example: 1234.5 becomes 1230 after three significant figures; 0.012345 becomes
                // 0.0123 and then 0.01, because anything past two decimals is cut to two.
                decimal result = Convert.ToDecimal(str);
                double ds = 0;
                if (!FMath.IsValid((float)result))
                {
                    return "";
                }
                ds = SignificantFigure(Convert.ToDouble(result.ToString()), 3);
                result = Convert.ToDecimal(ds.ToString());
                // AfterPoint returns the whole string length when there is no point, so integers
                // of three or more digits also enter here; rounding them to two decimals leaves
                // them unchanged.
                if (AfterPoint(result) > 2)//检测小数点后的位数
                {
                    result = Math.Round(result, 2); //保留两位小数
                }
                return result.ToString();
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// 有效数字处理
        /// </summary>
        /// <param name="d">原始数据</param>
        /// <param name="n">保留的有效数字位数</param>
        /// <returns></returns>
        public double SignificantFigure(double d, int n)
        {
            // Values FMath.IsValid rejects, and zero, both give 0.
            if (FMath.IsValid((float)d))
            {
                if (d == 0)
                {
                    return 0;
                }
                else
                {
                    // The next steps turn n significant figures into a decimal count: for |d| > 1
                    // it is n minus floor(log10|d|) minus 1, so 1234.5 with n = 3 gives -1;
                    // otherwise n plus the truncated log10(1/|d|), so 0.05 gives 3 + 1 = 4.
                    if (d > 1 || d < -1)//如果d的绝对值大于1
                    {
                        n = n - (int)Math.Log10(Math.Abs(d)) - 1;
                    }
                    else
                    {
                        n += (int)Math.Log10(1.0 / Math.Abs(d));
                    }
                    if (n >= 0)
                    {
                        return Math.Round(d, n);//按计算后的小数位数进行取舍
                    }
                    else
                    {
                        // A negative count rounds left of the point: for -1, 1234.5 / 10 = 123.45
                        // rounds to 123 and is multiplied back to 1230.
                        return Math.Round(d / Math.Pow(10, 0 - n), 0) * Math.Pow(10, 0 - n);
                    }
                }
            }
            else
            {
                return 0;
            }
        }

        //转换小数点后保留的位数（*指定）
        public int AfterPoint(decimal input)
        {
            string s = input.ToString();

            // Example: "12.345" has 6 characters with the point at index 2, giving 3; with no
            // point LastIndexOf gives -1 and the result is the full length, e.g. 4 for "1230".
            return s.Length - s.LastIndexOf(".") - 1;
        }
        /// <summary>
        /// 流速浮点数处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string FlowSpeedProcess(string str)
        {
            try
            {
                string s = "";

                decimal result = decimal.Parse(str);
                if (!FMath.IsValid((float)result))
                {
                    return "";
                }
                // Values of 1 or more keep three significant figures and are padded to show three
                // digits; smaller ones, including zero and negatives, keep two significant figures
                // and at most three decimals.
                if (result >= 1)
                {
                    double d = Convert.ToDouble(result.ToString());
                    d = SignificantFigure(d, 3);
                    s = d + "";
                    if (s.Contains("."))
                    {
                        // Example: 1.5 has digits "15", so one zero is added, giving "1.50";
                        // without a point 2 becomes "2.00" and 12 becomes "12.0", and three or
                        // more digits stay as they are.
                        string digits = s.Replace(".", "");
                        if (digits.Length == 2)
                        {
                            s += "0";
                        }
                        else if (digits.Length == 1)
                        {
                            s += "00";
                        }
                    }
                    else if (s.Length == 1)
                    {
                        s += ".00";
                    }
                    else if (s.Length == 2)
                    {
                        s += ".0";
                    }
                }
                else
                {
                    // Example: 0.01234 keeps 2 + 1 = 3 decimals and gives "0.012"; 0.001234 gives
                    // "0.0012", which has four decimals and is rounded again to "0.001".
                    s = SignificantFigure(result, 2) + "";
                    if (AfterPoint(Convert.ToDecimal(s)) > 3)
                    {
                        double gg = Math.Round(Convert.ToDouble(s), 3);
                        s = gg + "";
                    }
                }
                return s;
            }
            catch
            {
                return "";
            }


        }

        /// <summary>
        /// 有效数字处理，返回字符串结果
        /// </summary>
        /// <param name="e">原始数据</param>
        /// <param name="n">保留的有效数字位数</param>
        /// <returns></returns>
        public string SignificantFigure(decimal e, int n)
        {
            double d;
            // Unlike the double overload, a non-negative decimal count rounds the decimal itself,
            // so only the negative-count case goes through double; zero and invalid input give
            // "0".
            d = Convert.ToDouble(e.ToString());
            if (FMath.IsValid((float)d))
            {
                if (d == 0)
                {
                    return "0";
                }
                else
                {
                    if (d > 1 || d < -1)//如果d的绝对值大于1
                    {
                        n = n - (int)Math.Log10(Math.Abs(d)) - 1;
                    }
                    else
                    {
                        n += (int)Math.Log10(1.0 / Math.Abs(d));
                    }
                    if (n >= 0)
                    {
                        return Math.Round(e, n).ToString();//按计算后的小数位数进行取舍
                    }
                    else
                    {
                        d = Math.Round(d / Math.Pow(10, 0 - n), 0) * Math.Pow(10, 0 - n);
                        return d.ToString();
                    }
                }
            }
            else
            {
                return "0";
            }
        }


        /// <summary>
        /// 宽度浮点处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string WidthProcess(string str)
        {
            try
            {
                decimal result = Convert.ToDecimal(str);
                string s;
                if (!FMath.IsValid((float)result))
                {
                    return "";
                }
                // Example: 7.86 keeps three significant figures, then widths of 5 or more are cut
                // to one decimal, giving "7.9"; 3.456 becomes 3.46 and keeps two; 123.4 becomes
                // "123".
                s = SignificantFigure(Convert.ToDouble(result.ToString()), 3) + ""; //先取三位有效数字
                // A double printed in exponent form, as very small results are, does not parse as
                // a decimal here, and the catch returns an empty string.
                result = Convert.ToDecimal(s);
                if (result >= 5)
                {
                    if (AfterPoint(result) > 1)//看需不需要保留一位小数
                    {
                        result = Math.Round(result, 1);//小数点后取1位
                    }
                }
                else
                {
                    if (AfterPoint(result) > 2)//看需不需要保留两位小数
                    {
                        result = Math.Round(result, 2);//小数点后取2位
                    }
                }
                s = result + "";
                return s;
            }
            catch
            {
                return "";
            }


        }
        /// <summary>
        /// 深度浮点处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DepthProcess(string str)
        {
            try
            {
                decimal result = Convert.ToDecimal(str);
                int wholeValue;
                string s;
                if (!FMath.IsValid((float)result))
                {
                    return "";
                }
                // Depths of 100 or more are truncated, not rounded, so 123.9 gives "123"; from 5
                // up to 100 one decimal is kept; other non-zero values, negatives included, keep
                // two; zero gives "0".
                if (result >= 100)
                {
                    wholeValue = (int)result;
                    s = wholeValue + "";
                }
                else if (result >= 5 && result < 100)
                {
                    // Math.Round on a decimal rounds halves to even by default, so 7.46 gives 7.5
                    // but 7.45 gives 7.4.
                    result = Math.Round(result, 1);
                    s = result + "";
                }
                else if (result < 5 && result != 0)
                {
                    result = Math.Round(result, 2);
                    s = result + "";
                }
                else
                {
                    s = "0";
                }
                return s;
            }
            catch
            {
                return "";
            }
        }
    }
}
