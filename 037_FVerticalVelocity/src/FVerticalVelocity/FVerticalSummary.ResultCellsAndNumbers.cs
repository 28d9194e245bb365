/*
 * Turns survey settings and raw numbers into text for a spreadsheet. Frequency maps a method type,
 * water mode and point density to a label, and two helpers merge and style NPOI cells.
 * DepthProcess and FlowSpeedProcess parse a number string and choose its precision from its size.
 * FlowSpeedProcess relies on SignificantFigure to round to a count of significant digits and on
 * AfterPoint to count the resulting decimals, which decides how many zeros it pads. Both
 * formatters return an empty string for zero or for text that fails to parse.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using SurveyLib;
using System.Net.NetworkInformation;
using GMap.NET;
using System.Security.Cryptography;
using FSurvey;
using FCollector.DataStruct;
using System.Data.SqlTypes;
using System.Reflection.Emit;
using Collector;
using FVerticalVelocity;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Builds the method label from the method type, water mode and point density. On FourAxis
        /// systems every label starts with a fixed prefix and the method returns early, so Sys10M
        /// is only ever matched on other systems.
        /// </summary>
        string Frequency(FrequencyType type, int watermode, int fre)
        {
            // This is the result whenever no branch below matches, for example Sys3000k with a
            // water mode and density pair not listed.
            string frequencyType = "未知频";

            #region
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.FourAxis)
            {
                frequencyType = "央自动";

                if (type == FrequencyType.Sys75k)
                {
                    frequencyType += "常规流速仪";
                }
                if (type == FrequencyType.Sys150k)
                {
                    frequencyType += "多线法";
                }
                if (type == FrequencyType.Sys300k)
                {
                    frequencyType += "单线法";
                }
                if (type == FrequencyType.Sys600k)
                {
                    frequencyType += "现场简测法";
                }
                if (type == FrequencyType.Sys1200k)
                {
                    frequencyType += "浮标全测法";
                }
                if (type == FrequencyType.Sys2400k)
                {
                    frequencyType += "浮标部分测法";
                }
                // For Sys3000k these assignments replace the whole label, prefix included. An
                // unlisted mode and density pair leaves just the prefix.
                if (type == FrequencyType.Sys3000k)
                {
                    // Density is not checked for water mode 3, so mode 3 with fre 5 still takes
                    // the third label.
                    if (watermode == 2 && fre == 0)
                    {
                        frequencyType = "多线一次";
                    }
                    else if (watermode == 2 && fre == 1)
                    {
                        frequencyType = "三点简化法";
                    }
                    else if (watermode == 3)
                    {
                        frequencyType = "精简一点测流";
                    }
                }
                return frequencyType;
            }

            // Each matching branch overwrites the label. Sys1200k sets the same text as the
            // default, so it reads the same as an unmatched type.
            if (type == FrequencyType.Sys75k)
            {
                frequencyType = "简易三点法";
            }
            if (type == FrequencyType.Sys150k)
            {
                frequencyType = "简易一点法";
            }
            if (type == FrequencyType.Sys300k)
            {
                frequencyType = "简测六点法";
            }
            if (type == FrequencyType.Sys600k)
            {
                frequencyType = "加密测点 流速仪";
            }
            if (type == FrequencyType.Sys1200k)
            {
                frequencyType = "未知频";
            }
            if (type == FrequencyType.Sys2400k)
            {
                frequencyType = "常规测点 流速仪";
            }
            if (type == FrequencyType.Sys3000k)
            {
                // A water mode other than 3 with a density other than 0 or 1 matches none of these
                // tests and keeps the default label.
                if (watermode != 3 && fre == 0)
                {
                    frequencyType = "走航导电率法";
                }
                else if (watermode != 3 && fre == 1)
                {
                    frequencyType = "简测一点法";
                }
                else if (watermode == 3)
                {
                    frequencyType = "潜沙";
                }
            }
            if (type == FrequencyType.Sys10M)
            {
                frequencyType = "简易六点法";
            }
            #endregion
            return frequencyType;
        }

        /// <summary>
        /// Merges the cells.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="startRow">The start row.</param>
        /// <param name="endRow">The end row.</param>
        /// <param name="startColumnIndex">Start index of the column.</param>
        /// <param name="endColumnIndex">End index of the column.</param>
        void MergeColumnVertically(ISheet sheet, int startRow, int endRow, int startColumnIndex, int endColumnIndex)
        {
            // The range is inclusive and zero-based on both axes, so differing column indexes
            // merge a block rather than a single column.
            sheet.AddMergedRegion(new CellRangeAddress(startRow, endRow, startColumnIndex, endColumnIndex));
        }

        /// <summary>
        /// Styles the cell.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        void StyleCell(ISheet sheet, int rowIndex, int columnIndex)
        {
            // Missing rows or cells are left alone rather than created, so the cell must already
            // exist for the style to apply.
            var row = sheet.GetRow(rowIndex);

            if (row == null)
                return;

            var cell = row.GetCell(columnIndex);

            if (cell == null)
                return;

            // A new style object is built on each call and assigned only to this cell.
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.FillForegroundColor = IndexedColors.White.Index;
            // The fill colour only shows once a fill pattern is set, and the solid pattern paints
            // the cell white.
            style.FillPattern = FillPattern.SolidForeground;

            cell.CellStyle = style;
        }

        //转换水深
        public string DepthProcess(string str)
        {
            int cTmp;
            string Str;

            try
            {
                // Parsing follows the current culture. A failure lands in the catch below and
                // yields an empty string.
                decimal tmp = decimal.Parse(str);
                // Convert.ToBoolean on a float is false only for zero, so a zero depth becomes
                // empty text.
                if (!Convert.ToBoolean((float)Convert.ToDouble(tmp)))
                {
                    Str = "";
                }
                else if (tmp >= 100)
                {
                    // The cast truncates rather than rounds: 123.7 becomes "123".
                    cTmp = (int)tmp;
                    Str = cTmp.ToString();
                }
                else if (tmp >= 5)
                {
                    // Math.Round on a decimal rounds a midpoint to the even digit, so 7.46 gives
                    // "7.5" and 7.45 gives "7.4".
                    tmp = Math.Round(tmp, 1);
                    Str = tmp.ToString();
                }
                else if (tmp == decimal.Zero)
                {
                    Str = "";
                }
                else
                {
                    // Depths below 5, negative ones included, keep two decimals: 3.456 gives
                    // "3.46".
                    tmp = Math.Round(tmp, 2);
                    Str = tmp.ToString();
                }
            }
            catch (Exception ex)
            {

                Str = "";
            }
            return Str;
        }

        /// <summary>
        /// 平均流速
        /// </summary>
        /// <returns></returns>
        public string FlowSpeedProcess(string str)
        {
            decimal cTmp;
            string Str;
            string resultString = "";
            try
            {
                // Zero yields empty text. Magnitudes of 1 or more get three significant digits,
                // and smaller ones get two.
                decimal dTmp = decimal.Parse(str);
                cTmp = Math.Abs(dTmp);

                if (!Convert.ToBoolean((float)Convert.ToDouble(dTmp)))
                {
                    return "";
                }

                if (cTmp > decimal.One || cTmp == decimal.One)
                {
                    // The rounded text is parsed back to a decimal so padding depends on its
                    // digits. 1.2345 becomes "1.23". 2 becomes "2" and is padded to "2.00", and 12
                    // is padded to "12.0". 1234 becomes "1230" with no padding.
                    dTmp = decimal.Parse(SignificantFigure(dTmp, 3));
                    resultString = dTmp.ToString();
                    string absString = Math.Abs(dTmp).ToString();

                    // For a negative value the marker is appended only when the absolute text has
                    // one or two characters, as with -2. Such values get no zero padding, and
                    // -1.23 is returned unchanged.
                    if (resultString.Contains("-"))
                    {
                        string digits = absString.Replace("-", "");
                        if (digits.Length == 2)
                        {
                            resultString += "（逆）";
                        }
                        else if (digits.Length == 1)
                        {
                            resultString += "（逆）";
                        }
                    }
                    else if (absString.Length == 1)
                    {
                        resultString += ".00";
                    }
                    else if (absString.Length == 2)
                    {
                        resultString += ".0";
                    }
                    return resultString;
                }

                // Below 1 in magnitude two significant digits are kept: 0.456 gives 0.46 and 0.5
                // gives 0.5.
                dTmp = decimal.Parse(SignificantFigure(dTmp, 2));
                resultString = dTmp.ToString();
                cTmp = Math.Abs(dTmp);

                if (cTmp == decimal.Zero)
                {
                    return "0.00";
                }

                // The decimal keeps the scale left by rounding, so 0.05 still counts two places
                // here.
                int DecimalPlaces = AfterPoint(dTmp);

                // Values under 0.1 are padded to three decimals and others to two, so 0.05 becomes
                // "0.050" and 0.5 becomes "0.50". 0.0345 rounds to even as 0.034 and is left as
                // is.
                if (cTmp < 0.1M)
                {
                    if (DecimalPlaces > 3)
                    {
                        resultString = Math.Round(dTmp, 3).ToString();
                    }
                    else if (DecimalPlaces == 2)
                    {
                        resultString += "0";
                    }
                }
                else if (DecimalPlaces > 2)
                {
                    resultString = Math.Round(dTmp, 2).ToString();
                }
                else if (DecimalPlaces == 1)
                {
                    resultString += "0";
                }
                Str = resultString;
            }
            catch
            {
                Str = "";
            }
            return Str;
        }

        // 获取小数点后数字的位数
        public int AfterPoint(decimal input)
        {
            // Decimal text keeps trailing zeros, so 1.250 counts 3. The count is taken after the
            // first "." in the current-culture text and is 0 when there is none.
            string result = input.ToString();
            if (result.Contains("."))
            {
                return result.Length - result.IndexOf(".") - 1;
            }
            return 0;
        }


        //截取有效数字位数
        public string SignificantFigure(decimal e, int n)
        {
            double a;
            // The value goes through its text to a double so logarithms can be taken on it.
            a = double.Parse(e.ToString());
            if (!Convert.ToBoolean((float)a))
                return "";
            if (a == 0)
                return "";//a等于0，直接返回

            //判断a是属于大于一的数，还是小于1的数
            if (a > 1 || a < -1)
            {
                //判断小数点前有几位
                n = n - (int)Math.Log10(Math.Abs(a)) - 1;
            }
            else
            {
                // For magnitudes up to 1, the truncated log10 of the reciprocal counts the zeros
                // right after the point and adds them to the places. 0.0345 adds 1, so n = 2 + 1 =
                // 3. Exactly 1 or -1 also lands here and adds 0.
                n += (int)Math.Log10(1d / Math.Abs(a));
            }

            // A non-negative n is a count of decimal places. Above 1 the truncated log10 removes
            // the integer digits, so 1.2345 with 3 digits gives n = 3 - 0 - 1 = 2 and rounds to
            // 1.23.
            if (n >= 0)
            {
                decimal b = Math.Round(e, n);
                return b.ToString();
            }

            //乘10的（0-n）次方 返回一个整数
            a = (Math.Round(a / Math.Pow(10d, 0 - n), 0)) * Math.Pow(10d, 0 - n);

            // A negative n rounds to tens, hundreds and so on in double arithmetic. For example,
            // 1234 with 3 digits gives n = -1, and 123.4 rounded to 123 and multiplied by 10 gives
            // "1230".
            return a.ToString();
        }
    }
}
