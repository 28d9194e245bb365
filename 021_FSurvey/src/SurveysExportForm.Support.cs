using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using QUADATIA.CoordLib;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        /// <summary>
        /// A GGA latitude or longitude (ddmm.mmmm / dddmm.mmmm) as decimal degrees in the given
        /// number format; an invalid value gives "NaN", like the other columns of the export.
        /// </summary>
        private string IsExceptionGGA(double value, string format)
        {
            if (!FMath.IsValid((float)value))
            {
                return "NaN";
            }
            // 3012.5 is 30 degrees 12.5 minutes: 30 + 12.5 / 60 = 30.20833333.
            double degree = Math.Truncate(value / 100.0);
            double minute = value - degree * 100.0;
            return (degree + minute / 60.0).ToString(format);
        }

        /// <summary>
        /// "True" when the record's boat speed has a reference (bottom track or GNSS), "False" when
        /// it has none.
        /// </summary>
        private string ReferenceJudge(ReferType type)
        {
            string reStr = "False";
            switch (type)
            {
                case ReferType.Bottom:
                case ReferType.GGA:
                case ReferType.VTG:
                    reStr = "True";
                    break;
                case ReferType.None:
                    reStr = "False";
                    break;
            }
            return reStr;
        }

        /// <summary>
        /// Writes the whole text to path, replacing the file. If the file is in use, the user is
        /// told and nothing is written.
        /// </summary>
        private void AllASCIISave(string data, string path)
        {
            if (ResourceLibrary.Common.FileOperateHelper.IsFileLocked(path))
            {
                MessageBox.Show(FCollector.Properties.Resources.strMsg_FileInUse, FSurvey.Properties.Resources.strTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (StreamWriter streamWriter = new StreamWriter(new FileStream(path, FileMode.Create)))
            {
                streamWriter.Write(data);
                streamWriter.Flush();
            }
        }

        /// <summary>
        /// Latitude B and longitude L (degrees, WGS84) to UTM grid north x and east y (metres) in
        /// the 6-degree zone that holds L; southern latitudes get the 10 000 000 m false northing.
        /// </summary>
        private static void UTM_Btox(double B, double L, ref double x, ref double y)
        {
            int zone = (int)Math.Floor((L + 180.0) / 6.0) + 1;
            QUADATIAProjPars par = new QUADATIAProjPars();
            par.Lo = (zone * 6 - 183) * Math.PI / 180.0;
            par.Ko = 0.9996;
            par.EF = 500000;
            par.NF = 0;
            double h = 0;
            Coord.Btox(Coord.ProjectionEnum.UTM, 6378137.0, 1 / 298.257223563, par, B * Math.PI / 180.0, L * Math.PI / 180.0, ref h, ref x, ref y, B >= 0, true);
        }
    }

    /// <summary>
    /// An attribute chosen for the spreadsheet export: the name of the column it binds to.
    /// </summary>
    public class ExportAttribute
    {
        public string BindingName;

        public override string ToString()
        {
            return BindingName;
        }
    }

    /// <summary>
    /// How export threads are started.
    /// </summary>
    internal static class InterfaceSet
    {
        internal static class SettingSave
        {
            /// <summary>An export thread does not keep the program alive once the windows close.</summary>
            internal static bool IsBackgroudThread = true;

            internal static ThreadPriority ThreadPriority = ThreadPriority.Normal;
        }
    }

    /// <summary>
    /// State shared by the survey windows while a record export runs.
    /// </summary>
    internal static class SingleSurveyStruct
    {
        /// <summary>Set to ask a running export to stop.</summary>
        internal static bool curExportStop;
    }

    internal static class MathTool
    {
        /// <summary>
        /// Five-point moving average along the depth cells, beam by beam: cell j becomes the mean of
        /// cells j-2 to j+2 (fewer at the ends). The input is left as it is.
        /// </summary>
        internal static DepthCellStruct[] Smoothing5(DepthCellStruct[] cells)
        {
            if (cells == null)
            {
                return null;
            }
            DepthCellStruct[] result = new DepthCellStruct[cells.Length];
            for (int j = 0; j < cells.Length; j++)
            {
                int start = Math.Max(0, j - 2);
                int end = Math.Min(cells.Length - 1, j + 2);
                int count = end - start + 1;
                DepthCellStruct sum = new DepthCellStruct();
                for (int k = start; k <= end; k++)
                {
                    sum.Cell1 += cells[k].Cell1;
                    sum.Cell2 += cells[k].Cell2;
                    sum.Cell3 += cells[k].Cell3;
                    sum.Cell4 += cells[k].Cell4;
                }
                result[j].Cell1 = sum.Cell1 / count;
                result[j].Cell2 = sum.Cell2 / count;
                result[j].Cell3 = sum.Cell3 / count;
                result[j].Cell4 = sum.Cell4 / count;
            }
            return result;
        }
    }
}
