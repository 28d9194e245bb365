/*
 * Each public method starts one device operation: it builds a worker object, gives it this
 * protocol instance and the communication link, and runs the worker's Run method on a new
 * background thread. All of them share the single backThread field. Starting any operation aborts
 * whatever worker thread is stored there and replaces it, so a new call cancels the previous
 * operation partway through. The new thread copies the caller's UI culture, and most methods also
 * copy its formatting culture. AnalysisSerialPortDebugInfo decodes a received buffer as ASCII
 * text, hands it to debugInfoHandler and marks the device Reseted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using QUADATIA.CommunicationLibrary;
using FCollector.DataStruct;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        #region 设备对外提供的功能

        /// <summary>
        /// 底层设备数据采集线程控制操作：启动
        /// </summary>
        public void SetSending(ICommunication com)
        {
            // The worker is created before the open check. SetSending is the only method here that
            // checks IsOpen, and it returns before touching backThread, so a closed link leaves
            // any running worker alone.
            var worker = new BadCommandWorker();
            worker.Owner = this;
            worker.Communication = com;
            if (!worker.Communication.IsOpen)
                return;
            // If an earlier operation's thread is still stored, it is stopped first so two workers
            // never share the link at once. Abort raises ThreadAbortException in that thread,
            // which can interrupt it in the middle of a send.
            if (backThread != null)
            {
                backThread.Abort();
                // The field is cleared before the new thread is assigned, so an exception while
                // creating the thread leaves no stale reference behind.
                backThread = null;
            }
            // All worker fields are set before Start, because Run reads them on the new thread as
            // soon as it begins.
            backThread = new Thread(new ThreadStart(worker.Run));
            // Copying both cultures makes any text or number formatting inside the worker match
            // the calling thread rather than the system default.
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // As a background thread, the worker does not keep the process alive when the
            // application exits.
            backThread.IsBackground = true;
            backThread.Start();
        }
        /// <summary>
        /// 底层设备的数据采集线程控制操作:关闭
        /// </summary>
        /// <param name="com"></param>
        public void StopSending(ICommunication com)
        {   
            // Unlike SetSending, no IsOpen check is made here, so the reset worker is started even
            // when the link is closed.
            var worker = new ResetCommandWorker();
            worker.Communication = com;
            worker.Owner = this;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();

        }
        /// <summary>
        /// 设备功能，用于向设备发送姿态指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void PoseSending(ICommunication com)
        {
            // This worker holds the link as Communication, not Communicator.
            var worker = new PoseSendingState();
            // Owner and Communication are assigned in the opposite order from SetSending. This
            // order does not matter, since Run has not started yet.
            worker.Communication = com;
            worker.Owner = this;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }
        /// <summary>
        /// 设备功能，用于发送波特率指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void BaudRateSend(ICommunication com)
        {
            var worker = new BaudRateSendState();
            worker.Owner = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }
        /// <summary>
        /// 发送机型指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        /// <param name="CMDList">指令</param>
        public void CommModelSend(ICommunication com, string CMDList)
        {
            // This worker takes its link through Communicator and also receives the command text.
            var worker = new CommModelSendState();
            worker.Owner = this;
            // The string is stored on the worker and read later on the background thread, after
            // this method has already returned.
            worker.CMDList = CMDList;
            worker.Communicator = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }



        /// <summary>
        /// 握手指令
        /// </summary>
        /// <param name="com">通讯对象</param>
        public void HandshakeUD(ICommunication com)
        {
            // The two handshake methods differ only in which worker type they create. Both go
            // through the same abort-and-replace path as every other command.
            var worker = new HandshakeTypeDState();
            worker.Owner = this;
            worker.Communicator = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            // Only CurrentUICulture is copied here. The thread's CurrentCulture stays at the
            // system default, unlike SetSending or PoseSending.
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// 握手指令
        /// </summary>
        /// <param name="com">通讯对象</param>
        public void HandshakeUF(ICommunication com)
        {
            var worker = new HandshakeTypeFState();
            worker.Owner = this;
            worker.Communicator = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // Same as HandshakeUD: only the UI culture is carried over to the worker thread.
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// 串口调试助手
        /// </summary>
        /// <param name="com">通讯对象</param>
        public void SerialPortDebug(ICommunication com)
        {
            // The debug worker's received bytes are expected to reach AnalysisSerialPortDebugInfo
            // further down.
            var worker = new SPortDebugWorker();
            worker.Owner = this;
            worker.Communicator = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // This method also sets only the UI culture, not CurrentCulture.
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// 发送波束修正参数到设备
        /// </summary>
        /// <param name="com">通讯设备</param>
        /// <param name="data">波束修正数据</param>
        /// <param name="frequency">频率</param>
        public void SendBeamMatrixCorrect(ICommunication com, float[] data,int frequency)
        {
            var worker = new BeamCorrectWorker();
            worker.Owner = this;
            // Both values go into public fields of the worker. Since float[] is a reference type,
            // the worker holds the caller's own array, so changes the caller makes to it after
            // this call are visible to the worker.
            worker.frequency = frequency;
            worker.data = data;
            worker.Communicator = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// 设备功能，用于读取波束修正数据参数
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void ReadingBeamMatrixCorrect(ICommunication com)
        {
            // This reader and the self-inspection and disk workers below receive this instance
            // through Protocol rather than Owner.
            var worker = new BeamCorrectWorker2();
            worker.Protocol = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// 发送自检指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void SendSelfInspectionCMD(ICommunication com)
        {
            var worker = new SelfInspectWorker();
            // SendSelfInspectionCMD and SendSelfInspectionAll differ only in the worker type; they
            // share the same thread setup.
            worker.Protocol = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }


        /// <summary>
        /// 发送全部自检指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void SendSelfInspectionAll(ICommunication com)
        {
            var worker = new SelfInspectAllWorker();
            worker.Protocol = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
        }
        /// <summary>
        /// 发送打开磁盘指令
        /// </summary>
        /// <param name="com">通讯设备</param>
        public void SendOpenDisk(ICommunication com)
        {
            // Like the handshake methods, this one copies only the UI culture onto the new thread.
            var worker = new DiskOpenWorker();
            worker.Protocol = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.Run));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.IsBackground = true;
            backThread.Start();
        }
        /// <summary>
        /// 分析串口调试助手数据
        /// </summary>
        /// <param name="buf">数据</param>
        private void AnalysisSerialPortDebugInfo(List<byte> buf)
        {
            // ToArray makes a separate array, so clearing buf two lines later does not empty the
            // bytes passed to the handler.
            var data = buf.ToArray();
            // Encoding.ASCII turns each byte into one character and replaces bytes above 0x7F with
            // '?'. For example, the bytes 0x4F 0x4B give "OK".
            var Version = Encoding.ASCII.GetString(data);
            // The caller's list is emptied so the same bytes are not analysed again on the next
            // pass.
            buf.Clear();
            // With no handler attached, the null-conditional call does nothing, but the state
            // below is still updated.
            debugInfoHandler?.Invoke(Version, data);
            // The state changes only after the handler returns, so a handler that reads State
            // still sees the previous value.
            State = DeviceState.Reseted;
        }
        #endregion


    }
}
