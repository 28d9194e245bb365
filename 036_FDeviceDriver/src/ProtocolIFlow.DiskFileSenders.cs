/*
 * Requests data files from an IFlow device, either a chosen list of files one at a time or all
 * data with one command. Each request resets the device's transfer fields (file name, sizes,
 * cache), sets a sending state, writes a CRLF-terminated command and then blocks on the device's
 * autoEvent. The next request is only issued once that event is signalled.
 */
using FCollector.DataStruct;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
	//==================================================================
	//  类名：ProtocolIFlow                                            
	//  描述：IFlow 设备通讯协议类                                      
	//==================================================================
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        private sealed partial class DiskFileSender
        {
            //------------------------------------------------------------------
            // 方法：SendDiskFiles                                            
            // 描述：逐个发送数据文件请求，每个文件等待传输完成                  
            //------------------------------------------------------------------
            internal void SendDiskFiles()
            {
                // An empty list returns at once and leaves the device state untouched.
                if (fileNames.Length == 0) return;
                List<string> curCommands = new List<string>();
                foreach (var item in fileNames)
                {
                    // Only names of exactly 11 characters become commands. Names of any other
                    // length are skipped silently, so a list with none of them sends nothing.
                    if (item.Length == 11)
                    {
                        curCommands.Add("NDAT " + item);
                    }
                }
                while (curCommands.Count > 0)
                {
                    Device.State = DeviceState.Disk_DataSending;
                    Device.fileName = "";
                    Device.fileSize = 0;
                    Device.curSize = 0;
                    Device.dataCache.Clear();
                    Device.curMTCMD = curCommands[0];
                    Communication.Write(curCommands[0] + "\r\n");
                    curCommands.RemoveAt(0);
                    // Blocks once per file. If the event is never signalled, the remaining
                    // commands are never sent.
                    Device.autoEvent.WaitOne();
                }
            }
        }

        /// <summary>
        /// Device and Communication must be set before SendAllFiles is called. Neither is checked
        /// for null.
        /// </summary>
        private sealed class AllFilesSender
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;

            //------------------------------------------------------------------
            // 方法：SendAllFiles                                              
            // 描述：请求发送全部数据                                          
            //------------------------------------------------------------------
            internal void SendAllFiles()
            {
                Device.State = DeviceState.Disk_AllDataSending;
                Device.fileName = "";
                Device.fileSize = 0;
                Device.curSize = 0;
                // Unlike the per-file path, fileNumber is also reset here.
                Device.fileNumber = 0;
                Device.dataCache.Clear();
                string command = "MTCM IFLOWDATA\r\n";
                Communication.Write(command);
                // Reports NoticeUI.ReceiverStatic through SendingStrs after the command is written
                // and before blocking.
                Device.SendingStrs(new string[] { NoticeUI.ReceiverStatic }, 0);
                Device.autoEvent.WaitOne();
            }
        }
    }
}
