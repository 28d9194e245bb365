/*
 * Declares three delegate types nested in MainForm, each taking one byte array and returning
 * nothing.
 */
using System.Windows.Forms;

namespace IFlow
{
    public partial class MainForm : Form
    {
        public delegate void SaveGNSSDatas(byte[] data);

        public delegate void SaveiFlowInfoDatas(byte[] data);

        public delegate void SendSerialPortDatas(byte[] data);
    }
}
