/*
 * Sends each survey update to every configured output. sendMessage walks outPutFormatList once for
 * entries that have a UDP client and again for entries that have a serial port. For each entry it
 * builds a payload according to its OutFormat and sends it. Payloads come from the GGA string
 * argument, the mark number, the obj record handed to the Get...FormatString helpers, and the
 * form's shared waveData, usvData and dspeed fields. After a send, OutPutUdpMarkStr or
 * OutPutMarkStr runs for that entry. An entry skipped by a null check, or set to an unhandled
 * format, gets neither a send nor a mark.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceDriver;
using Survey;
using Crom.Controls.Docking;

using SingleSurvey.Controls;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using ControlLib;
using HCollector;

using Crom.Controls;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 发送端口数据信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void sendMessage(string GGAString, int markNumber, object obj)
        {
            //发送端口数据输出
            foreach (OutPortFormat outFormat in outPutFormatList)
            {
                // This first pass serves only entries with a UDP client. The same list is walked
                // again below for serial ports, so an entry holding both gets each payload once
                // per transport, UDP first.
                if (outFormat.UdpClient == null)
                {
                    // Inside the switch below, continue also skips to the next entry, while break
                    // only leaves the switch.
                    continue;
                }
                OutPutFormat format = outFormat.OutFormat;

                // sentence and cmdSend are declared before the switch because all case sections
                // share one scope.
                string sentence;
                byte[] cmdSend;

                switch (format)
                {
                    case OutPutFormat.GGAOri:
                        // A null GGAString skips this entry, so no datagram is sent and
                        // OutPutUdpMarkStr is not called.
                        if (GGAString == null)
                        {
                            continue;
                        }
                        // CRLF is appended and the text is encoded as ASCII, one byte per
                        // character, so a 60-character sentence becomes a 62-byte datagram.
                        cmdSend = Encoding.ASCII.GetBytes(GGAString + "\r\n");
                        // There is no try/catch, so a socket exception from Send leaves
                        // sendMessage, and later entries and the whole serial pass are not served.
                        outFormat.UdpClient.Send(cmdSend, cmdSend.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.GGAOffset:
                        if (GGAString == null)
                        {
                            continue;
                        }
                        // The getGGAOffset result is sent as returned, with no CRLF added here,
                        // unlike GGAOri.
                        sentence = getGGAOffset(GGAString);
                        cmdSend = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(cmdSend, cmdSend.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.HDSFIX:
                        // For example, markNumber 12 gives "[#FIX,12]", which is sent without any
                        // line terminator.
                        sentence = "[#FIX," + markNumber.ToString() + "]";
                        cmdSend = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(cmdSend, cmdSend.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.All:
                        // One datagram carries the GGA line, the wave bytes and the USV bytes, in
                        // that order, and any null part is left out. For example, a 60-character
                        // GGA (62 bytes with CRLF) plus 10 wave bytes, with usvData null, gives 72
                        // bytes.
                        List<byte> list = new List<byte>();
                        if (GGAString != null)
                            list.AddRange(Encoding.ASCII.GetBytes(GGAString + "\r\n"));
                        if (waveData != null)
                            list.AddRange(waveData);
                        if (usvData != null)
                            list.AddRange(usvData);

                        // If all three sources are null, the array is empty, and a zero-length
                        // datagram is still sent and marked.
                        byte[] datagram = list.ToArray();
                        outFormat.UdpClient.Send(datagram, datagram.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);

                        break;
                    case OutPutFormat.xyhzv:
                        // xyhzv is the only format that passes the dspeed field. Its formatter and
                        // the next three also receive this entry's SelectMode.
                        sentence = GetxyhzvFormatString(obj,outFormat.SelectMode,dspeed);
                        byte[] xyhzvStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(xyhzvStr, xyhzvStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;

                    case OutPutFormat.xyhz:
                        sentence = GetxyhzFormatString(obj, outFormat.SelectMode);
                        byte[] xyhzStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(xyhzStr, xyhzStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;

                    case OutPutFormat.txyzh:
                        sentence = GetTimexyhzFormatString(obj, outFormat.SelectMode);
                        byte[] txyzhStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(txyzhStr, txyzhStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.xyhzdss:
                        sentence = GetxyhzdssFormatString(obj, outFormat.SelectMode);
                        byte[] xyhzdssStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(xyhzdssStr, xyhzdssStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;

                    case OutPutFormat.GXY:
                        // The GXY and GGU formatters receive only obj, with no SelectMode.
                        sentence = GetGXYFormatString(obj);
                        byte[] gxyStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(gxyStr, gxyStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.GGU:
                        sentence = GetGGUFormatString(obj);
                        byte[] gguStr = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(gguStr, gguStr.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.EA440:
                        // EA440 is the only formatter that also receives markNumber.
                        sentence = GetEA440FormatString(obj, markNumber);
                        byte[] ea440Str = Encoding.ASCII.GetBytes(sentence);
                        outFormat.UdpClient.Send(ea440Str, ea440Str.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;

                    case OutPutFormat.RMC:
                        if (GGAString == null)
                        {
                            continue;
                        }
                        // Over UDP, an RMC entry must also have IsUseRMC set; otherwise it is
                        // skipped without a send or a mark. The payload is GGAString itself plus
                        // CRLF.
                        if (!outFormat.IsUseRMC)
                        {
                            continue;
                        }
                        cmdSend = Encoding.ASCII.GetBytes(GGAString + "\r\n");
                        outFormat.UdpClient.Send(cmdSend, cmdSend.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.Wave:
                        // A null waveData only leaves the switch. Nothing follows the switch in
                        // the loop body, so the effect is the same as continue.
                        if(waveData==null)
                        {
                            break;
                        }
                        // The bytes are copied through a list into a new array, so the datagram is
                        // a separate copy of waveData taken at this moment.
                        List<byte> waveBytes = new List<byte>();
                        waveBytes.AddRange(waveData);
                        byte[] wave = waveBytes.ToArray();
                        outFormat.UdpClient.Send(wave, wave.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.USV:
                        if (usvData == null)
                        {
                            break;
                        }
                        List<byte> usvBytes = new List<byte>();
                        usvBytes.AddRange(usvData);
                        byte[] usv = usvBytes.ToArray();
                        outFormat.UdpClient.Send(usv, usv.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    case OutPutFormat.Connect:
                        // The payload is the enum member's name, "Connect", followed by CRLF,
                        // encoded as ASCII.
                        string connectStr = OutPutFormat.Connect.ToString();
                        byte[] connectBytes = Encoding.ASCII.GetBytes(connectStr + "\r\n");
                        outFormat.UdpClient.Send(connectBytes, connectBytes.Length, outFormat.SendPoint);
                        OutPutUdpMarkStr(outFormat);
                        break;
                    // custom and any unlisted format send nothing and are not marked.
                    case OutPutFormat.custom:
                        break;
                    default:
                        break;
                }
            }

            // This second pass serves entries with an open serial port and uses OutPutMarkStr
            // instead of the UDP mark method.
            foreach (OutPortFormat outFormat in outPutFormatList)
            {
                if(outFormat.CurSerialPort==null)
                {
                    continue;
                }
                OutPutFormat format = outFormat.OutFormat;
                string sentence;

                switch (format)
                {
                    case OutPutFormat.GGAOri:
                        if (GGAString == null)
                        {
                            continue;
                        }
                        // SerialPort.WriteLine writes the text and then the port's NewLine, so
                        // with the default "\n" this line ends in "\r\n\n". String writes here use
                        // the port's Encoding, not the explicit ASCII of the UDP pass.
                        outFormat.CurSerialPort.WriteLine(GGAString + "\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.GGAOffset:
                        if (GGAString == null)
                        {
                            continue;
                        }
                        // The offset sentence gets only the port's NewLine appended by WriteLine.
                        sentence = getGGAOffset(GGAString);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.HDSFIX:
                        // This is the same "[#FIX,n]" string as over UDP, but here WriteLine ends
                        // it with NewLine.
                        sentence = "[#FIX," + markNumber.ToString() + "]";
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.All:
                        List<byte> list = new List<byte>();
                        if (GGAString != null)
                            list.AddRange(Encoding.ASCII.GetBytes(GGAString + "\r\n"));
                        if (waveData != null)
                            list.AddRange(waveData);
                        if (usvData != null)
                            list.AddRange(usvData);

                        byte[] datagram = list.ToArray();
                        // Write sends the raw bytes without a terminator. The WriteLine that
                        // follows adds "\r\n" plus NewLine, even when the array is empty.
                        outFormat.CurSerialPort.Write(datagram, 0, datagram.Length);
                        outFormat.CurSerialPort.WriteLine("\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.xyhzv:
                        // The formatter arguments match the UDP pass, so both transports carry the
                        // same text for a given entry.
                        sentence = GetxyhzvFormatString(obj, outFormat.SelectMode, dspeed);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.xyhz:
                        sentence = GetxyhzFormatString(obj, outFormat.SelectMode);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.txyzh:
                        sentence = GetTimexyhzFormatString(obj, outFormat.SelectMode);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.xyhzdss:
                        sentence = GetxyhzdssFormatString(obj, outFormat.SelectMode);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;

                    case OutPutFormat.GXY:
                        sentence = GetGXYFormatString(obj);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.GGU:
                        sentence = GetGGUFormatString(obj);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.EA440:
                        sentence = GetEA440FormatString(obj, markNumber);
                        outFormat.CurSerialPort.WriteLine(sentence);
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.RMC:
                        // On serial, only the GGAString null check applies. IsUseRMC is not
                        // consulted in this pass.
                        if (GGAString == null)
                        {
                            continue;
                        }
                        outFormat.CurSerialPort.WriteLine(GGAString + "\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.Wave:
                        if (waveData == null)
                        {
                            break;
                        }
                        // waveData is written directly from the shared array, without the copy the
                        // UDP pass makes.
                        outFormat.CurSerialPort.Write(waveData, 0, waveData.Length);
                        outFormat.CurSerialPort.WriteLine("\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.USV:
                        if (usvData == null)
                        {
                            break;
                        } 
                        // usvData is framed the same way as the wave bytes: raw bytes, then "\r\n"
                        // plus NewLine.
                        outFormat.CurSerialPort.Write(usvData, 0, usvData.Length);
                        outFormat.CurSerialPort.WriteLine("\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    case OutPutFormat.Connect:
                        string connectStr = OutPutFormat.Connect.ToString();
                        // The port receives "Connect\r\n" followed by its NewLine.
                        outFormat.CurSerialPort.WriteLine(connectStr + "\r\n");
                        OutPutMarkStr(outFormat);
                        break;
                    // As in the UDP pass, custom and unlisted formats write nothing and are not
                    // marked.
                    case OutPutFormat.custom:
                        break;
                    default:
                        break;
                }
            }
        }

    }
}
