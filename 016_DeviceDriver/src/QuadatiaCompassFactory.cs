/*
 * Builds a QuadatiaCompass around a heading protocol object picked from a message-type enum,
 * through three CreateQuadatiaCompass overloads. The PRHMessageType overload constructs the
 * protocol with no communication object. The AttitudeMessageType and HeadingMessageType overloads
 * first create an ICommunication from QuadatiaCommunication and pass it to the protocol
 * constructor. For TCP links they then adjust the compass's link type and message mode. Unlisted
 * enum values never throw: they fall back to ProtocolCompass, or to a serial port for the link.
 * The NoInlining attribute stops the JIT from inlining these methods into their callers.
 */
using QUADATIA.CommunicationLibrary;
using DeviceDriver.CompassDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace DeviceDriver
{
    /// <summary>
    /// 陀螺仪工厂类
    /// </summary>
    public static class QuadatiaCompassFactory
    {
        /// <summary>
        /// 创建单文件磁航向陀螺仪
        /// </summary>
        /// <param name="msgType">通讯协议类型</param>
        /// <returns>航向类型</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaCompass CreateQuadatiaCompass(PRHMessageType msgType)
        {

            // Every case below assigns a ProtocolCompass or a type assignable to it, and the
            // default branch also assigns, so the variable is definitely assigned before the
            // return.
            ProtocolCompass compassProtocol;
            switch (msgType)
            {
                // CommonType, TrueHeadingType and the default branch all produce a plain
                // ProtocolCompass, so these types differ only in their enum value, not in the
                // parser built.
                case PRHMessageType.CommonType:
                    {
                        // No ICommunication is passed in this overload, unlike the two overloads
                        // below, so any link has to be supplied through the protocol or compass
                        // after creation.
                        compassProtocol = new ProtocolCompass();
                        break;
                    }
                case PRHMessageType.PrType:
                    {
                        compassProtocol = new ProtocolHhpr();
                        break;
                    }

                case PRHMessageType.Hr8600Type: //恒锐BD8600
                    {
                        // Hr8600Type is the only case anywhere in this class that builds
                        // ProtocolHr8600.
                        compassProtocol = new ProtocolHr8600();
                        break;
                    }

                case PRHMessageType.TrueHeadingType: //真航向
                    {
                        compassProtocol = new ProtocolCompass();
                        break;
                    }
                case PRHMessageType.OctansType1:
                    {
                        compassProtocol = new ProtocolOctans();
                        break;
                    }

                case PRHMessageType.At201Sinpo: //安培At201|sinpo
                    {
                        compassProtocol = new DeviceDriver.CompassDriver.ProtocolAt201();
                        break;
                    }
                case PRHMessageType.TssType: //天硕工控
                    {
                        compassProtocol = new ProtocolTSS();
                        break;
                    }

                case PRHMessageType.Hcm50Type:
                    {
                        compassProtocol = new ProtocolHcm50();
                        break;
                    }
                case PRHMessageType.Sgbrown: //航通数字罗经
                    {
                        compassProtocol = new ProtocolSgbrown();
                        break;
                    }
                case PRHMessageType.AdgcType:
                    {
                        compassProtocol = new ProtocolAdgc();
                        break;
                    }
                // Any other value, including an integer cast to PRHMessageType outside its named
                // members, silently yields the generic ProtocolCompass.
                default:
                    {
                        compassProtocol = new ProtocolCompass();
                        break;
                    }
            }
            // No link type or message mode is set here, so the compass keeps whatever its
            // constructor sets.
            return new QuadatiaCompass(compassProtocol);

        }

        /// <summary>
        /// 创建多通道磁航向陀螺仪
        /// </summary>
        /// <param name="msgType">通讯协议类型</param>
        /// <param name="comType">接口类型 0串口、1TCP客户端、 2TCP服务器</param>
        /// <returns>航向类型</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaCompass CreateQuadatiaCompass(AttitudeMessageType msgType, QuadatiaCommunication comType)
        {
            
            // The link is chosen before the protocol because every protocol constructor in this
            // overload takes it as an argument.
            ICommunication com;
            switch (comType)
            {
                case QuadatiaCommunication.Serial:
                    {
                        // The serial port is created with no port settings applied here.
                        com = new SystemSerialPort();
                        break;
                    }
                case QuadatiaCommunication.TcpClient:
                    {
                        // TCP client and server links are the same SocketStreamEx class; only
                        // ConnectType differs, and it is set before the object reaches the
                        // protocol.
                        SocketStreamEx sk1 = new SocketStreamEx();
                        sk1.ConnectType = NetWorkType.TCPClient;
                        com = sk1;
                        break;
                    }
                case QuadatiaCommunication.TcpServer:
                    {
                        SocketStreamEx sk2 = new SocketStreamEx();
                        sk2.ConnectType = NetWorkType.TCPServer;
                        com = sk2;
                        break;
                    }
                default:
                    {
                        // An unknown comType becomes a serial port, and because the TCP test after
                        // construction names only TcpClient and TcpServer, such a value also keeps
                        // the serial defaults for link type and message mode.
                        com = new SystemSerialPort();
                        break;
                    }
            }

            // This switch has no case that builds ProtocolHr8600, so that parser cannot be reached
            // through AttitudeMessageType.
            ProtocolCompass compassProtocol;
            switch (msgType)
            {
                case AttitudeMessageType.ComStandType: //标准通讯协议
                    {
                        // The same com instance is handed to the protocol, so the protocol holds
                        // the link created above.
                        compassProtocol = new ProtocolCompass(com);
                        break;
                    }
                case AttitudeMessageType.HhprType:
                    {
                        compassProtocol = new ProtocolHhpr(com);
                        break;
                    }
                case AttitudeMessageType.SgbrownType:
                    {
                        compassProtocol = new ProtocolSgbrown(com);
                        break;
                    }
                case AttitudeMessageType.OctansType: //octans|MWE
                    {
                        compassProtocol = new ProtocolOctans(com);
                        break;
                    }
                case AttitudeMessageType.AdgcType: //ADGC|hgyb|航通|中航|盈坤
                    {
                        compassProtocol = new ProtocolAdgc(com);
                        break;
                    }
                case AttitudeMessageType.TssType: //tss工控机|航信光电
                    {
                        compassProtocol = new DeviceDriver.CompassDriver.ProtocolTSS(com);
                        break;
                    }
                case AttitudeMessageType.A201Type: //中船领航A201
                    {
                        compassProtocol = new DeviceDriver.CompassDriver.ProtocolAt201(com);
                        break;
                    }
                case AttitudeMessageType.Hcm50Type: //Hcm50, Hgy600IISlipp, Hd200
                    {
                        compassProtocol =
                            new DeviceDriver.CompassDriver.ProtocolHcm50(com);
                        break;
                    }
                default:
                    {
                        // Unlisted attitude types fall back to the generic parser over the chosen
                        // link.
                        compassProtocol = new ProtocolCompass(com);
                        break;
                    }
            }

            // The compass is built from the protocol, which already carries the link, so the TCP
            // adjustments below only change compass settings.
            QuadatiaCompass quadatiaCompass = new QuadatiaCompass(compassProtocol);
            // Only the two TCP link kinds switch the compass to the TCP link type and turn message
            // mode off; a serial link keeps whatever defaults the compass constructor sets. Any
            // new network link kind added to QuadatiaCommunication has to be added to this test, or
            // it will be built as a socket but still run in serial-style message mode.
            if (comType == QuadatiaCommunication.TcpClient || comType == QuadatiaCommunication.TcpServer)
            {
                quadatiaCompass.CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.TCPLink;
                quadatiaCompass.IsMessageMode = false;
            }
            return quadatiaCompass;
            
        }

        /// <summary>
        /// 创建多通道真北向陀螺仪
        /// </summary>
        /// <param name="msgType">通讯协议类型</param>
        /// <param name="comType">接口类型 0串口、1TCP客户端、 2TCP服务器</param>
        /// <returns>航向类型</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaCompass CreateQuadatiaCompass(HeadingMessageType msgType, QuadatiaCommunication comType)
        {
            // Link selection matches the attitude overload; sk1 and sk2 are swapped in name
            // compared with it, but each case sets the same ConnectType as there.
            ICommunication com;
            switch (comType)
            {
                case QuadatiaCommunication.Serial:
                    {
                        com = new SystemSerialPort();
                        break;
                    }
                case QuadatiaCommunication.TcpClient:
                    {
                        SocketStreamEx sk2 = new SocketStreamEx();
                        sk2.ConnectType = NetWorkType.TCPClient;
                        com = sk2;
                        break;
                    }
                case QuadatiaCommunication.TcpServer:
                    {
                        SocketStreamEx sk1 = new SocketStreamEx();
                        sk1.ConnectType = NetWorkType.TCPServer;
                        com = sk1;
                        break;
                    }
                default:
                    {
                        com = new SystemSerialPort();
                        break;
                    }
            }

            ProtocolCompass compassProtocol;
            // Only two parser classes are reachable here: ProtocolTSS for Tss1Tpye, and
            // ProtocolCompass for ComStandType, TrueHeadingType and anything else.
            switch (msgType)
            {
                case HeadingMessageType.ComStandType: //标准通讯协议
                    {
                        compassProtocol = new ProtocolCompass(com);
                        break;
                    }
                case HeadingMessageType.TrueHeadingType:
                    {
                        compassProtocol = new ProtocolCompass(com);
                        break;
                    }
                case HeadingMessageType.Tss1Tpye:
                    {
                        // Tss1Tpye is matched as spelled in the enum; renaming it means changing
                        // this case too.
                        compassProtocol = new ProtocolTSS(com);
                        break;
                    }
                default:
                    {
                        compassProtocol = new ProtocolCompass(com);
                        break;
                    }
            }

            // From here on the steps repeat the attitude overload, so a change to TCP handling
            // there should be made here as well.
            QuadatiaCompass quadatiaCompass = new QuadatiaCompass(compassProtocol);
            if (comType == QuadatiaCommunication.TcpClient || comType == QuadatiaCommunication.TcpServer)
            {
                // CommunicationBy is set to TCPLink for both client and server; the compass gets
                // no setting that tells the two apart.
                quadatiaCompass.CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.TCPLink;
                // Message mode is turned off only for the two TCP kinds; serial links and unknown
                // comType values keep the constructor default.
                quadatiaCompass.IsMessageMode = false;
            }
            return quadatiaCompass;
                    
        }
    }
}
