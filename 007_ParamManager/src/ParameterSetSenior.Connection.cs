/*
 * Parameter form helpers that rerun the open and handshake steps on the device's current analyzer
 * and link, and raise CloseAndDeviceConn with false when the connection closes or drops.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using HCollector.FunctionClass;
using ParamManager.Properties;
using System.Timers;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// 设置参数窗体
    /// </summary>
    public partial class ParameterSetSenior : Form
    {
        /// <summary>
        /// 重新绑定编解码器
        /// </summary>
        private void RebindDataAnalyzer()
        {
            // The open step is sent before the handshake, both on adcpDevice's present analyzer
            // and comm.
            SendOpenDisk2(adcpDevice.DataAnalyzer, adcpDevice.Comm);
            HandshakeProtocol(adcpDevice.DataAnalyzer, adcpDevice.Comm);
        }
        /// <summary>
        /// 关闭设备
        /// </summary>
        private void NotifyConnectionClosed()
        {
            // With no subscriber attached, the null-conditional call does nothing.
            CloseAndDeviceConn?.Invoke(false);
        }
        /// <summary>
        /// 连接断开时关闭设备
        /// </summary>
        private void NotifyConnectionLost()
        {
            CloseAndDeviceConn?.Invoke(false);
        }
    }
}
