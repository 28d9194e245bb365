/*
 * Sends reset, configuration, Ymodem transfer and disk commands to the device over an
 * ICommunication. Each public method resets autoEvent on the caller's thread and then queues a
 * thread-pool worker. The worker sets State, writes a command and blocks on autoEvent until it is
 * signalled. The caller therefore returns at once, and each following command goes out only after
 * the previous wait ends. State and curSendParam are shared with whatever signals autoEvent, and
 * several loops end only when State is changed while the worker is waiting.
 */
using FCollector.DataStruct;
using System.Threading;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    /// <summary>
    /// IFlow协议
    /// <remarks>
    /// <para>此类是一个采集设备IFlow之间数据传输协议类</para>
    /// <para>负责连接设置、时间查询、时间设置等与Iflow数据传输相关功能</para>
    /// </remarks>
    /// </summary>
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        #region 重置请求

        /// <summary>
        /// 复位设备，下发参数命令后再设置时间
        /// </summary>
        /// <param name="com">监听的通信设备对象</param>
        public void ResetAndConfigureRequest(ICommunication com)
        {
            // Clearing any leftover signal makes the worker's first WaitOne wait for a fresh
            // signal instead of returning on one left from an earlier request.
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                State = DeviceState.Reseting;
                com.Write(IFlowSys.SendCMD.Reset);
                autoEvent.WaitOne();

                State = DeviceState.ParamSeting;
                // The parameter lines are sent one at a time, each waiting for its own signal; a
                // null or empty list goes straight to the time step.
                string[] sends = IFlowSys.SendCMD.GetCMD();
                if (sends != null && sends.Length != 0)
                {
                    foreach (string send in sends)
                    {
                        curSendParam = send;
                        com.WriteLine(curSendParam);
                        autoEvent.WaitOne();
                    }
                }

                State = DeviceState.TFSetting;
                // The time command goes last, after the reset and every parameter line have each
                // had their wait end.
                string tfCommand = IFlowSys.SendCMD.GetTFCommand(IFlowSys.TFDatetime);
                com.WriteLine(tfCommand);
                curSendParam = tfCommand;
                autoEvent.WaitOne();
            });
        }

        /// <summary>
        /// 重置请求
        /// </summary>
        /// <param name="com">监听的通信设备对象</param>
        /// <param name="strCommands">依次下发的命令</param>
        public override void ResetRequest(ICommunication com, params string[] strCommands)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // This follows the same sequence as ResetAndConfigureRequest without the reset
                // write. For strCommands {"a","b"} the worker writes "a" and waits, writes "b" and
                // waits, then sends the time command and waits once more.
                if (strCommands != null && strCommands.Length != 0)
                {
                    foreach (string send in strCommands)
                    {
                        curSendParam = send;
                        com.WriteLine(curSendParam);
                        autoEvent.WaitOne();
                    }
                }

                State = DeviceState.TFSetting;
                string tfCommand = IFlowSys.SendCMD.GetTFCommand(IFlowSys.TFDatetime);
                com.WriteLine(tfCommand);
                curSendParam = tfCommand;
                autoEvent.WaitOne();
            });
        }
        #endregion

        #region 远程数据通信

        /// <summary>
        /// 远程数据通信
        /// </summary>
        /// <param name="com">监听的通信设备对象</param>
        public override void YMServerDataTranfer(ICommunication com)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // With an empty cm_StartTime nothing is sent and the worker exits at once.
                if (cm_StartTime != string.Empty)
                {
                    #region 1-4 的步骤进行发送与收取
                    com.WriteLine(cm_StartTime);
                    // This gives the device one second after the start command before the first
                    // request byte is written.
                    Thread.Sleep(1000);

                    // Each pass requests and acknowledges the file-info step, requests the first
                    // data step, then keeps acknowledging. Passes repeat until State is
                    // YM_DataCompleted.
                    while (State != DeviceState.YM_DataCompleted)
                    {
                        State = DeviceState.YM_FileInfoGaining;
                        com.Write(new byte[] { yModemCrcRequest }, 0, 1);
                        autoEvent.WaitOne();
                        com.Write(new byte[] { yModemAck }, 0, 1);
                        State = DeviceState.YM_FileInfoGained;

                        State = DeviceState.YM_DataGaining;
                        com.Write(new byte[] { yModemCrcRequest }, 0, 1);
                        autoEvent.WaitOne();
                        State = DeviceState.YM_DataGained;

                        // State was just set to YM_DataGained, so this loop runs at least once. It
                        // continues only if State is put back to YM_DataGained during each wait.
                        while (State == DeviceState.YM_DataGained)
                        {
                            State = DeviceState.YM_DataGaining;
                            com.Write(new byte[] { yModemAck }, 0, 1);
                            autoEvent.WaitOne();
                        }

                        // On YM_DataCompleting the worker answers with a Nak, then an Ack after
                        // the next signal.
                        if (State == DeviceState.YM_DataCompleting)
                        {
                            com.Write(new byte[] { yModemNak }, 0, 1);
                            autoEvent.WaitOne();
                            com.Write(new byte[] { yModemAck }, 0, 1);
                        }
                    }
                    #endregion
                }
            });
        }

        public override void Format(ICommunication com)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // State is set before the command is written, so it already shows this step while
                // the worker waits.
                State = DeviceState.Disk_Formatting;
                com.Write("scp xxxxxx");
                autoEvent.WaitOne();
            });
        }

        public override void DiskStorageQuery(ICommunication com)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                State = DeviceState.Disk_StorageQuery;
                com.Write("scp xxxxx");
                autoEvent.WaitOne();
            });
        }

        public override void DiskFileNamesQuery(ICommunication com)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // Emptying dataMLlist first keeps names from an earlier query out of this result.
                dataMLlist.Clear();
                State = DeviceState.Disk_FileQuery;
                com.Write("scp xxxxx");
                SendingStrs(new string[] { "xxxxx" }, 0);
                autoEvent.WaitOne();
            });
        }

        public override void FileWrite(ICommunication com, string[] fileNames)
        {
        }

        public override void FileRedirect(ICommunication com, string[] fileNames)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                if (fileNames != null && fileNames.Length > 0)
                {
                    State = DeviceState.Disk_FileRedirecting;
       
                        // Only the first name is used: for "d1" this writes "pg d1.tf=tempTime".
                        com.WriteLine(string.Format("pg {0}.tf=tempTime", fileNames[0]));
                   
                }
                // The worker signals autoEvent itself, whether or not a name was given, because no
                // reply is waited for here.
                autoEvent.Set();

            });
        }

        public override void FileDelete(ICommunication com, string[] fileNames)
        {

        }

        public override void FileDumpOnDisk(ICommunication com, string[] cmdArgs, string[] fileNames)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            { 
                if (fileNames != null && fileNames.Length > 0)
                {
                    State = DeviceState.Disk_FilePhysicalDumping;
                    // cmdArgs[0] is a format string with {0} for the first file name; for example,
                    // "get {0}" and "f1" give "get f1". The command is sent again after every
                    // signal until State leaves Disk_FilePhysicalDumping.
                    while (State == DeviceState.Disk_FilePhysicalDumping)
                    {
                        com.WriteLine(string.Format(cmdArgs[0], fileNames[0]));
                        autoEvent.WaitOne();
                    }
                }
            });
        }

        public override void FilePhysicalDump(ICommunication com, string[] cmdArgs, string[] fileNames)
        {
            autoEvent.Reset();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // Unlike FileDumpOnDisk, nothing is sent if State is already
                // Disk_FilePhysicalDumping. Otherwise one command goes out, and it is sent again
                // only if State has moved away from Disk_FilePhysicalDumping by the time the wait
                // ends.
                while (fileNames != null && fileNames.Length > 0
                && State != DeviceState.Disk_FilePhysicalDumping)
                {
                    State = DeviceState.Disk_FilePhysicalDumping;
                    com.WriteLine(string.Format(cmdArgs[0], fileNames[0]));
                    autoEvent.WaitOne();
                }
            });
        }

        #endregion
    }
}
