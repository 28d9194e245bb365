using FCollector.DataStruct;
using FDeviceDriver;
using System.Resources;

namespace ParamManager
{
    /// <summary>
    /// Sends the beam correction matrix of the coefficient screen to the connected device.
    /// </summary>
    internal static class GNSSController
    {
        /// <summary>
        /// Writes the matrix (main frequency) to the device over its open link; false when no
        /// device is connected or there is no matrix.
        /// </summary>
        public static bool SetMatrixCorrect(float[] matrix)
        {
            QuadatiaIFlow device = IFlowSys.Device as QuadatiaIFlow;
            if (matrix == null || device == null || device.DataAnalyzer == null || device.Comm == null || !device.Comm.IsOpen)
                return false;
            device.DataAnalyzer.SendBeamMatrixCorrect(device.Comm, matrix, 0);
            return true;
        }
    }

    /// <summary>
    /// Message texts of the coefficient screen.
    /// </summary>
    internal static class Info
    {
        public static string MatrixInfo15
        {
            get { return Properties.Resources.ResourceManager.GetString("MatrixInfo15") ?? "MatrixInfo15"; }
        }
    }

    /// <summary>
    /// Text of the tip shown when the U-disk query of the advanced parameter screen is done.
    /// </summary>
    internal static class BuilderPwrDwnCtrl
    {
        public static string ActionString
        {
            get { return Properties.Resources.ResourceManager.GetString("UDiskQueryDone") ?? "UDiskQueryDone"; }
        }
    }

    /// <summary>
    /// Message texts of the flow screen (msgtip), from the part's resources.
    /// </summary>
    internal static class BackProc_V2
    {
        public static ResourceManager msgtip
        {
            get { return Properties.Resources.ResourceManager; }
        }
    }
}
