/*
 * Queues bytes and writes them to a serial port, either through a timer that sends one chunk of at
 * most MAX_SEND_SIZE bytes per tick or through a background thread that drains the whole buffer in
 * one go. WriteDataToPort appends to the shared list under bufferLock and starts the timer. Each
 * tick takes a chunk under that lock and stops the timer once the list is empty. Output_Clear
 * stops both paths, disposes the timer and closes the port, so it is the last call on an instance.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
namespace FDeviceDriver
{
    public class  SerialOutput
    {
        private Thread backThread;
        private System.Timers.Timer dataSender;
        private List<byte> bufferData;
        private readonly object bufferLock = new object();
        readonly int MAX_SEND_SIZE;
        /// <summary>
        /// Flag a tick claims under bufferLock before writing, so overlapping Elapsed callbacks on
        /// pool threads skip instead of writing at the same time.
        /// </summary>
        bool IsCompeted;
        public string PortName
        {
            // Each set builds a fresh SerialPort with default settings, so a baud rate set earlier
            // is lost; set PortName before BoundRate.
            set { com = new SerialPort(value); }
        }
        public int BoundRate
        {
            set
            {
                if (com == null)
                {
                    // With no port yet, one named COM1 is created to hold the rate until PortName
                    // replaces it.
                    com = new SerialPort("COM1");
                    com.BaudRate = value;
                }
                else
                {
                    com.BaudRate = value;
                }
            }
        }
        SerialPort com;
        public SerialOutput()
        {
            bufferData = new List<byte>();
            dataSender = new System.Timers.Timer();
            // A 1 ms interval keeps ticks coming while data waits, one chunk per tick.
            dataSender.Interval = 1;
            dataSender.Elapsed += new ElapsedEventHandler(dataSender_Tick);
            IsCompeted = true;
            MAX_SEND_SIZE = 1024;
        }
        public void WriteDataToPort1(byte[] data)
        {
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                // The thread appends data, opens the port if needed, writes whole 1024-byte blocks
                // and then the rest: 3000 bytes go out as 1024, 1024 and 952 in one run.
                backThread = new Thread(delegate ()
                {
                    if (com == null)
                        throw new Exception("Không thể mở cổng đầu ra!");
                    bufferData.AddRange(data);
                    if (!com.IsOpen)
                    {
                        com.Open();
                        if (!com.IsOpen)
                            throw new Exception("Lỗi cổng OUT PUT");
                    }
                    while (bufferData.Count >= MAX_SEND_SIZE)
                    {
                        com.Write(bufferData.ToArray(), 0, MAX_SEND_SIZE);
                        bufferData.RemoveRange(0, MAX_SEND_SIZE);
                    }
                    com.Write(bufferData.ToArray(), 0, bufferData.Count);
                    bufferData.Clear();
                });
                // The worker copies the caller's cultures so text it produces is formatted the
                // same way.
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                // Only failures while creating or starting the thread arrive here; exceptions
                // thrown inside the delegate are not caught by this block.
                Console.WriteLine(ex.Message);
                backThread = null;
                bufferData.Clear();
            }
        }
        public void WriteDataToPort(byte[] data)
        {
            lock (bufferLock)
            {
                bufferData.AddRange(data);
                if (!dataSender.Enabled)
                    dataSender.Start();
                // The size is checked after appending, so once more than 1045760 bytes wait, the
                // whole queue is dropped, the new data included.
                if (bufferData.Count > 1045760)
                {
                    bufferData.Clear();
                }
            }
        }
        private void dataSender_Tick(object sender, ElapsedEventArgs e)
        {
            // This count is read without the lock; the else branch checks again under the lock, so
            // data added in between keeps the timer running.
            if (bufferData != null && bufferData.Count > 0)
                try
                {
                    bool canSend;
                    lock (bufferLock)
                    {
                        canSend = IsCompeted;
                        IsCompeted = false;
                    }
                    if (canSend)
                    {
                        if (!com.IsOpen)
                        {
                            com.Open();
                            if (!com.IsOpen)
                            {
                                throw new Exception("Lỗi cổng OUT PUT");
                            }
                        }
                        // Each tick sends at most MAX_SEND_SIZE bytes, so 2500 queued bytes go out
                        // as 1024, 1024 and 452 over three ticks. The chunk is taken under the
                        // lock and written outside it.
                        byte[] chunk;
                        lock (bufferLock)
                        {
                            int count = Math.Min(bufferData.Count, MAX_SEND_SIZE);
                            chunk = bufferData.GetRange(0, count).ToArray();
                            bufferData.RemoveRange(0, count);
                        }
                        com.Write(chunk, 0, chunk.Length);
                        IsCompeted = true;
                    }

                }
                catch (Exception ex)
                {
                    // Any failure to open or write drops everything queued and stops the timer;
                    // the next WriteDataToPort starts it again.
                    lock (bufferLock)
                    {
                        bufferData.Clear();
                        dataSender.Stop();
                    }
                    Console.WriteLine(ex.Message);
                    IsCompeted = true;
                }
            else
                lock (bufferLock)
                {
                    if (bufferData.Count == 0)
                        dataSender.Stop();
                }
        }
        public void Output_Clear()
        {
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }

            if (dataSender.Enabled)
            {
                dataSender.Stop();
            }
            // Unhooking the handler keeps any later Elapsed event from reaching dataSender_Tick.
            dataSender.Elapsed -= new ElapsedEventHandler(dataSender_Tick);
            dataSender.Dispose();

            // A tick already running on the thread pool may still be taking a chunk.
            lock (bufferLock)
            {
                bufferData.Clear();
            }

            if (com != null)
            {
                com.Close();
            }
        }
    }
}
