using System;

namespace FDeviceDriver
{
    /// <summary>
    /// Release of a receiver that the device windows of 024 (FDeviceConnect) call after Close:
    /// the protocol's parsing thread stops and the link is closed.
    /// </summary>
    public partial class QuadatiaIFlow : IDisposable
    {
        public void Dispose()
        {
            DataAnalyzer.ReleaseAnalysisThread();
            if (Comm.IsOpen)
                Comm.Close();
        }
    }
}
