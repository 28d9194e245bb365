using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

// More helpers of the program (namespace IFlow) that its members call but no file holds, written from
// their callers (see IFlow.Support.cs).
namespace IFlow
{
    /// <summary>Texts of the device connection prompts, after their names.</summary>
    internal static class Strings
    {
        internal const string CommPortNotFound = "No serial port found.";
        internal const string Calibration = "Calibration";
        internal const string ConnectADCPError = "Connecting the ADCP failed.";
        internal const string SearchCommPortAgain = "Yes: search the serial ports again.";
        internal const string ClickToEnterCommSetting = "No: open the port settings.";
        internal const string ExitConnectADCP = "Cancel: stop connecting the ADCP.";
        internal const string MessageBoxCaption = "IFlow";
    }

    internal static class IFlowExtensions
    {
        /// <summary>Two or more hex digits as a number, e.g. "96" gives 150; 0 when the text is no hex number.</summary>
        internal static uint ToUint_Hex(this string hex)
        {
            uint value;
            return uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        internal static int ToInt_Hex(this string hex) { return (int)hex.ToUint_Hex(); }

        internal static bool FileOrDirectoryExists(this string path)
        {
            return !string.IsNullOrEmpty(path) && (File.Exists(path) || Directory.Exists(path));
        }

        /// <summary>The sub-folders of a folder by name; null when the folder does not exist.</summary>
        internal static DirectoryInfo[] GetIflowChildDirectories(this DirectoryInfo dir)
        {
            if (!dir.Exists)
                return null;
            return dir.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToArray();
        }
    }

    /// <summary>What the form offers as a device-driver plug-in host; it asks for no member.</summary>
    internal interface IDriverPlug
    {
    }

    public partial class MainForm
    {
        /// <summary>Debug start: a second copy of the program may run.</summary>
        internal static bool m_DebugMode = false;

        // the playback panel of 045's layout (MainForm.InitializeComponent.Designer.cs, not built); 010's layout has none
        private Panel pnlPlayback;

        // "opening the port" shown while the form waits for the device link
        private void ShowOpeningOverlay()
        {
            this.UseWaitCursor = true;
            tssEquipmentState.Text = "Opening...";
        }

        private void HideOpeningOverlay()
        {
            this.UseWaitCursor = false;
        }

        private void SetProjectCoordPath(string path) { IFlowSys.CoordLibPath = path; }

        private static void SetMapImportFormShowClose(MapImport.MapImportForm frm, bool show) { frm.ShowClose = show; }
        private static void SetMapImportFormShowHeaderText(MapImport.MapImportForm frm, bool show) { frm.ShowHeaderText = show; }
        private static void SetMapImportFormShowLine(MapImport.MapImportForm frm, bool show) { frm.ShowLine = show; }
        private static void SetMapImportFormFillForm(MapImport.MapImportForm frm, DockStyle style) { frm.FillForm = style; }

        private void DisplayFlowSummary(FReport.FlowSummary f) { f.ShowDialog(this); }

        private static void PreviewGridPrint(PrintFunction printer, DataGridView grid) { printer.PrintPreviewTarget(grid); }

        /// <summary>Appends raw device bytes to RawData.bin in the current project's folder.</summary>
        private void SaveFile(byte[] buffer)
        {
            string dir = Path.GetDirectoryName(IFlowSys.CurProjectPath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return;
            using (FileStream fs = new FileStream(Path.Combine(dir, "RawData.bin"), FileMode.Append, FileAccess.Write))
                fs.Write(buffer, 0, buffer.Length);
        }
    }
}
