/*
 * Computes summary statistics for a measurement report from an NPOI sheet that has already been
 * filled in. It also has a helper that pulls a number from a command string. Each of the three
 * averaging variants reads per-line flow, area, maximum velocity and maximum depth cells and takes
 * width from the form's `lines` collection. Each writes its results into the shared `meanData`
 * field. Mean velocity and mean depth are derived last, so each variant must set mean flow, mean
 * area and width before them.
 */
using FCollector.DataStruct;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Spire.Xls;
using System.Windows.Forms;
using FCollector;
using Font = System.Drawing.Font;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Runtime.CompilerServices;
using DataTable = System.Data.DataTable;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Newtonsoft.Json;


namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// Returns 0 for an empty string. Otherwise it parses from the first character that
        /// `int.TryParse` accepts, which is a single digit, to the end of the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetNumFromCommand(string strCMD)
        {
            float result = 0;
            if (strCMD != string.Empty)
            {
                int i = 0;
                // Skips leading non-digit characters. For example, "V12.5" stops at index 1 and
                // parses "12.5".
                while (i < strCMD.Length && !int.TryParse(strCMD[i].ToString(), out int temp))
                {
                    i++;
                }
                if (i == strCMD.Length)
                    i = 0;
                result = strCMD.Substring(i).ToDouble();
            }
            return result;
        }

        /// <summary>
        /// Handles the layout where each line occupies a four-column block starting at column 13.
        /// Row 21 holds flow, row 22 area, row 24 maximum velocity and row 26 maximum depth. Flow
        /// and area are rounded with `AppParam.SignificantFigure(x, 5)` before being summed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AverageLineData(ISheet isheet, int count)
        {
            var meanTotalArea = 0.0f;
            var lst_Area = new List<float>();
            var meanTotalFlow = 0.0f;
            var lst_Flow = new List<float>();
            var totalOffset = 0.0f;

            // At most six lines are read. With a count of 8, the columns are 13, 17, 21, 25, 29
            // and 33. With a count of 3, only 13, 17 and 21 are read.
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                lst_Flow.Add(isheet.GetRow(21).GetCell(13 + i * 4).ToString().ToDouble());
                meanTotalFlow += (float)AppParam.SignificantFigure(lst_Flow[i], 5);
            }
            var count1 = (count < 6 ? count : 6);
            meanData.meanFlow = meanTotalFlow / count1.ToString().ToDouble();
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                lst_Area.Add(isheet.GetRow(22).GetCell(13 + i * 4).ToString().ToDouble());
                meanTotalArea += (float)AppParam.SignificantFigure(lst_Area[i], 5);
            }
            var count2 = (count < 6 ? count : 6);

            // The sum is divided as a float by the capped count, so a count of 0 gives 0/0, which
            // is NaN.
            meanData.meanArea = meanTotalArea / count2;
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                // Width comes from the `Wide` value of the last flow record of each line. This
                // requires `lines` to hold at least as many entries as the capped count, each with
                // a non-empty `iFlowRecordList`.
                totalOffset += (float)AppParam.SignificantFigure(lines[i].iFlowRecordList[lines[i].iFlowRecordList.Count - 1].CurSingleData.Wide, 5);
            }
            var count3 = (count < 6 ? count : 6);
            meanData.width = totalOffset / count3;
            meanData.maxVel = isheet.GetRow(24).GetCell(13).ToString().ToDouble();
            // The maximum is seeded from column 13, the same cell the first iteration compares.
            // With a count of 0, the result is simply that cell.
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                if (meanData.maxVel < isheet.GetRow(24).GetCell(13 + i * 4).ToString().ToDouble())
                    meanData.maxVel = isheet.GetRow(24).GetCell(13 + i * 4).ToString().ToDouble();
            }
            // Depends on mean flow, mean area and width having already been set above in this
            // method.
            meanData.meanVel = meanData.meanFlow / meanData.meanArea;
            meanData.meanDepth = meanData.meanArea / meanData.width;
            meanData.maxDepth = isheet.GetRow(26).GetCell(13).ToString().ToDouble();
            for (int i = 0; i < (count < 6 ? count : 6); i++)
            {
                if (meanData.maxDepth < isheet.GetRow(26).GetCell(13 + i * 4).ToString().ToDouble())
                    meanData.maxDepth = isheet.GetRow(26).GetCell(13 + i * 4).ToString().ToDouble();
            }
        }

        /// <summary>
        /// Produces the same fields from the same cells as `AverageLineData`, in a different order.
        /// Width is instead taken from each line's summary result and passed through
        /// `WidthProcess`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AverageLineData1(ISheet isheet, int count)
        {
            var meanTotalArea = 0.0f;
            var lst_Area = new List<float>();
            var meanTotalFlow = 0.0f;
            var lst_Flow = new List<float>();
            float totalOffset = 0;
            meanData.maxDepth = isheet.GetRow(26).GetCell(13).ToString().ToDouble();
            for (int i = 0; i < (count < 6 ? count : 6); i++)
            {
                if (meanData.maxDepth < isheet.GetRow(26).GetCell(13 + i * 4).ToString().ToDouble())
                    meanData.maxDepth = isheet.GetRow(26).GetCell(13 + i * 4).ToString().ToDouble();
            }

            meanData.maxVel = isheet.GetRow(24).GetCell(13).ToString().ToDouble();
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                if (meanData.maxVel < isheet.GetRow(24).GetCell(13 + i * 4).ToString().ToDouble())
                    meanData.maxVel = isheet.GetRow(24).GetCell(13 + i * 4).ToString().ToDouble();
            }
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                // Each width is formatted to text with an argument that adds 3 to
                // `AppParam.GetSignificantFigure` when `RangeSection.IsWidthCompensate` is set. It
                // is then passed through `WidthProcess` and converted back to a number before
                // being summed.
                totalOffset += WidthProcess
                        (lines[i].summaryResult.result.Wide.ToString(
                            RangeSection.IsWidthCompensate ? AppParam.GetSignificantFigure + 3 : AppParam.GetSignificantFigure))
                        .ToDouble();
            }

            var count1 = (count < 6 ? count : 6);

            meanData.width = totalOffset / count1.ToString().ToDouble();
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                lst_Area.Add(isheet.GetRow(22).GetCell(13 + i * 4).ToString().ToDouble());
                meanTotalArea += (float)AppParam.SignificantFigure(lst_Area[i], 5);
            }
            var count2 = (count < 6 ? count : 6);

            meanData.meanArea = meanTotalArea / count2.ToString().ToDouble();
            for (var i = 0; i < (count < 6 ? count : 6); i++)
            {
                lst_Flow.Add(isheet.GetRow(21).GetCell(13 + i * 4).ToString().ToDouble());
                meanTotalFlow += (float)AppParam.SignificantFigure(lst_Flow[i], 5);
            }
            var count3 = (count < 6 ? count : 6);

            meanData.meanFlow = meanTotalFlow / count3.ToString().ToDouble();
            // Placed after all three means so that both divisions use values computed in this
            // call.
            meanData.meanVel = meanData.meanFlow / meanData.meanArea;
            meanData.meanDepth = meanData.meanArea / meanData.width;
        }

        /// <summary>
        /// Handles the layout with one row per line starting at row 9. Column 8 holds flow, 9 area,
        /// 11 maximum velocity and 13 maximum depth. Width is taken from each line's summary
        /// result, as in `AverageLineData1`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AverageLineDataTCHES(ISheet isheet, int count)
        {
            var meanTotalArea = 0.0f;
            var lst_Area = new List<float>();
            var meanTotalFlow = 0.0f;
            var lst_Flow = new List<float>();
            var totalOffset = 0.0f;

            // There is no cap of six here. Every one of `count` rows is read, so a count of 3
            // reads rows 9, 10 and 11, and `lines` needs at least `count` entries.
            for (var i = 0; i < count; i++)
            {
                lst_Flow.Add(isheet.GetRow(9 + i).GetCell(8).ToString().ToDouble());
                meanTotalFlow += (float)AppParam.SignificantFigure(lst_Flow[i], 5);
            }
            meanData.meanFlow = meanTotalFlow / count.ToString().ToDouble();
            for (var i = 0; i < count; i++)
            {
                lst_Area.Add(isheet.GetRow(9 + i).GetCell(9).ToString().ToDouble());
                meanTotalArea += (float)AppParam.SignificantFigure(lst_Area[i], 5);
            }

            meanData.meanArea = meanTotalArea / count.ToString().ToDouble();
            for (var i = 0; i < count; i++)
            {
                totalOffset += WidthProcess(lines[i].summaryResult.result.Wide.ToString(
                    RangeSection.IsWidthCompensate ? AppParam.GetSignificantFigure + 3 : AppParam.GetSignificantFigure)).ToDouble();
            }

            meanData.width = totalOffset / count.ToString().ToDouble();
            // The seed is row 9, which the loop compares again on its first pass.
            meanData.maxVel = isheet.GetRow(9).GetCell(11).ToString().ToDouble();
            for (var i = 0; i < count; i++)
            {
                if (meanData.maxVel < isheet.GetRow(9 + i).GetCell(11).ToString().ToDouble())
                    meanData.maxVel = isheet.GetRow(9 + i).GetCell(11).ToString().ToDouble();
            }
            meanData.meanVel = meanData.meanFlow / meanData.meanArea;
            // This division uses the width averaged above. Mean velocity on the previous line
            // likewise needs mean flow and mean area to be computed first.
            meanData.meanDepth = meanData.meanArea / meanData.width;
            meanData.maxDepth = isheet.GetRow(9).GetCell(13).ToString().ToDouble();
            for (var i = 0; i < count; i++)
            {
                if (meanData.maxDepth < isheet.GetRow(9 + i).GetCell(13).ToString().ToDouble())
                    meanData.maxDepth = isheet.GetRow(9 + i).GetCell(13).ToString().ToDouble();
            }
        }
    }
}
