/*
 * Holds the connection settings for a sound velocity instrument's serial port and for the network
 * endpoints of a main unit and a reference unit. Its initial values come from global settings read
 * through ybGlob, plus fixed port numbers. The serial port, baud rate and enable flag are
 * properties that raise PortsParamChange only when their value actually changes. All other members
 * are plain fields that can be changed without any notice.
 */
using System;
using System.Net;
using QUADATIA.TalsaTec.SounderCollection;
using TORTALIN.Helper;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 端口参数
    /// </summary>
    public partial class PortsParam
    {
        /// <summary>
        /// Raised only when SVPPort, SVPBaudrate or IsUseSounderV receives a value that differs
        /// from the stored one, so assigning the same value again raises nothing.
        /// </summary>
        public event Action PortsParamChange;
      

        public bool IsUseWave;

    

        string svpPort;
        /// <summary>
        /// 声速仪串口号
        /// </summary>
        public string SVPPort
        {
            set
            {
                if (svpPort != value)
                {
                    svpPort = value;
                    // Skips the call when no handler is attached, which is always the case while a
                    // constructor runs.
                    if (PortsParamChange != null)
                    {
                        PortsParamChange();
                    }
                }
            }
            get
            {
                return svpPort;
            }
        }

        int svpBaudRate;
        /// <summary>
        /// 声速仪波特率
        /// </summary>
        public int SVPBaudrate
        {
            set
            {
                if (svpBaudRate != value)
                {
                    svpBaudRate = value;
                    if (PortsParamChange != null)
                    {
                        PortsParamChange();
                    }
                }
            }
            get
            {
                return svpBaudRate;
            }
        }

        /// <summary>
        /// 声速仪名称
        /// </summary>
        public SVPType SounderVName; 

        bool isUseSounderV;
        /// <summary>
        /// 声速仪是否启用
        /// </summary>
        public bool IsUseSounderV
        {
            set
            {
                if (isUseSounderV != value)
                {
                    isUseSounderV = value;
                    if (PortsParamChange != null)
                    {
                        PortsParamChange();
                    }
                }
            }
            get
            {
                return isUseSounderV;
            }
        }

        /// <summary>
        /// 主控机端口IP
        /// </summary>
        public IPAddress LocalIPAdress;

        public IPAddress DFLocalIPAdress;
        /// <summary>
        /// 主控机端口
        /// </summary>
        public int LocalPort;
        /// <summary>
        /// 控制端口
        /// </summary>
        public int DFControlPort;

        /// <summary>
        /// 参考机IP
        /// </summary>
        public IPAddress RemoteIPAdress;
        public IPAddress DFRemoteIPAdress;
        /// <summary>
        /// 参考机端口
        /// </summary>
        public int RemotePort;
        public int DFDataPort;


        /// <summary>
        /// Runs before either constructor body. The cast throws if the stored object is not a
        /// string, while a null value passes through unchanged.
        /// </summary>
        public string selectMode = (string)ybGlob.GetObj("测深时效模式");

        /// <summary>
        /// Sets only the non-DF endpoints, so the DF addresses stay null and the DF ports stay 0.
        /// </summary>
        public PortsParam()
        {
            // False matches the field's default value, so the setter makes no change and raises
            // nothing.
            IsUseSounderV = false;
            IsUseWave = false;
            SounderVName = SVPType.AML;
            SVPPort = (string)ybGlob.GetObj("默认的声速串口");
            // Writes the backing field directly and bypasses the setter's change check.
            svpBaudRate = 19200;

            // IPAddress.Parse throws if the setting is null or not a valid address, which aborts
            // construction.
            LocalIPAdress = IPAddress.Parse((string)ybGlob.GetObj("本地端口默认IP"));
            LocalPort = 1068;

            RemoteIPAdress = IPAddress.Parse((string)ybGlob.GetObj("参考机端口默认IP"));
            RemotePort = 1055;
        }
        /// <summary>
        /// Sets only the DF endpoints, so LocalIPAdress and RemoteIPAdress stay null and LocalPort
        /// and RemotePort stay 0.
        /// </summary>
        public PortsParam(bool isDf)
        {
            IsUseSounderV = false;


            IsUseWave = false;
            SounderVName = SVPType.AML;
            SVPPort = (string)ybGlob.GetObj("默认的声速串口");
            svpBaudRate = 19200;

            DFLocalIPAdress = IPAddress.Parse((string)ybGlob.GetObj("大风本地端口默认IP"));
            DFControlPort = 3000;

            DFRemoteIPAdress = IPAddress.Parse((string)ybGlob.GetObj("大风参考机端口默认IP"));
            DFDataPort = 4001;
        }
    }
}
