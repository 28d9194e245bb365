using System;
using System.Diagnostics;
using System.IO;
using FCollector.DataStruct;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace FReport
{
    /// <summary>
    /// Codes of IFlowSys.CurrentLanguage the report layouts name (0 and 1 as iFlowLan; 2 Traditional Chinese).
    /// </summary>
    internal static class Language
    {
        internal const int 汉语 = iFlowLan.Chinese;
        internal const int English = iFlowLan.English;
        internal const int 繁体中文 = 2;
    }

    /// <summary>
    /// Error log of the report form: the text goes to the trace listeners.
    /// </summary>
    internal static class Helper
    {
        internal static void LogError(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }

    internal static class LogPrint
    {
        internal static void ErrorLog(Exception ex)
        {
            Helper.LogError(ex);
        }
    }

    internal static class FlowResultValues
    {
        /// <summary>
        /// Whether the command list holds the given command.
        /// </summary>
        internal static bool Contains(this iFlowSendCMD sendCMD, string command)
        {
            foreach (string key in sendCMD)
            {
                if (key == command)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The value rounded to n significant figures, by the form's own rule (FlowResult.SignificantFigure).
        /// </summary>
        internal static double SignificantFigure(this float value, int n)
        {
            return FlowResult.SignificantFigure(value, n);
        }

        /// <summary>
        /// A length in metres given in the length unit of the unit system.
        /// </summary>
        internal static double GetValueByUnit(this float value, UnitSystem unit)
        {
            return iFlowUnit.ChangeLengthUnit(value, unit.Lengthunit);
        }
    }

    public partial class FlowResult
    {
        // Texts of the bank names and the alpha setting the exports write.
        private string LeftBankText()
        {
            return Properties.Resources.strLeft1;
        }

        private string RightBankText()
        {
            return Properties.Resources.strRight1;
        }

        private string DefaultAlphaText()
        {
            return "Default";
        }

        private string CustomAlphaText()
        {
            return "Custom";
        }

        /// <summary>
        /// What a cell shows for a value the device does not report ("/", as the result table does).
        /// </summary>
        private static string InvalidValueText()
        {
            return "/";
        }

        /// <summary>
        /// Factor from metres to the length unit of the unit system.
        /// </summary>
        private static double GetUnitRatio(UnitSystem unit)
        {
            return iFlowUnit.ChangeLengthUnit(1.0, unit.Lengthunit);
        }

        private static double ConvertByUnit(double value, double ratio)
        {
            return value * ratio;
        }

        private static class DFileLiterals
        {
            internal static string TXT_DESIGNATIONLEFT_SHORT { get { return Properties.Resources.strLeft1; } }
            internal static string TXT_DESIGNATIONRIGHT_SHORT { get { return Properties.Resources.strRight1; } }
        }

        // Stand-in for a hidden-string lookup (encoded texts not in the project): returns the id's own
        // digits, which is no decoded text.
        private static class mAnonymousClassTextFile1
        {
            internal static string AnonymousClassString(int id)
            {
                return id.ToString();
            }
        }

        private static void ErrorFormat(string text)
        {
            Trace.TraceError(text);
        }

        private static string ExceptionFormatMessage(Exception ex)
        {
            return ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
        }

        private static void SetCellValue(ICell cell, string value)
        {
            cell.SetCellValue(value);
        }

        /// <summary>
        /// Whether a user command is the named command: its name, then a separator or its number.
        /// </summary>
        private static bool IsMatchCommand(string command, string cmd)
        {
            if (!command.StartsWith(cmd, StringComparison.OrdinalIgnoreCase))
                return false;
            return command.Length == cmd.Length || !char.IsLetter(command[cmd.Length]);
        }

        /// <summary>
        /// The per-line result table (.xls template "Jaltarix.xls", sheet "Jaltarix") filled and saved to path.
        /// </summary>
        private bool WriteInformationJaltarix(string path)
        {
            HSSFWorkbook workbook;
            using (FileStream fs = new FileStream(IFlowSys.k_xlsXPath + "Jaltarix.xls", FileMode.Open, FileAccess.Read))
            {
                workbook = new HSSFWorkbook(fs);
            }
            ISheet sheet = workbook.GetSheet("Jaltarix") ?? workbook.GetSheetAt(0);
            AssignmentValueJaltarix(workbook, sheet);
            SaveWorkbookWithCompatFix(workbook, path);
            return true;
        }
    }
}

namespace FReport
{
    internal static class FlowResultText
    {
        /// <summary>
        /// The number a report cell or text holds (0 when it holds none), as the sheet sums take it.
        /// </summary>
        internal static float ToDouble(this string text)
        {
            return (float)FCollector.Functions.TextValues.ToDouble(text);
        }
    }

    /// <summary>
    /// Report settings: the number format of widths and the rounding to significant figures.
    /// </summary>
    internal static class AppParam
    {
        /// <summary>Fixed-point format of the widths the report sums ("F": two decimals, "F3" with compensation).</summary>
        internal static string GetSignificantFigure = "F";

        internal static double SignificantFigure(double value, int n)
        {
            return FlowResult.SignificantFigure(value, n);
        }
    }

    internal static class RangeSection
    {
        /// <summary>Whether the widths are compensated (summed with more digits).</summary>
        internal static bool IsWidthCompensate;
    }
}

namespace FReport
{
    // Stand-in for the hidden-string table (StringTable.Reader.GetString(id)) the report's helpers read: the
    // encoded texts are not in the project, so it decodes nothing and returns the id's own digits, which are
    // no decoded text (keys stay distinct).
    internal static class StringTable
    {
        internal static class Reader
        {
            internal static string GetString(int id)
            {
                return id.ToString();
            }
        }
    }
}
