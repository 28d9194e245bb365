/*
 * Queues outgoing bytes and sends them to one serial port in chunks of at most 1024 bytes, one
 * chunk per timer tick. WriteDataToPort appends to a shared buffer under bufferLock and starts the
 * timer, and dataSender_Tick drains that buffer until it is empty. WriteDataToPort1 instead writes
 * a whole array at once on a background thread. PortName or BoundRate must be set before sending,
 * and Output_Clear tears everything down.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace solteRioDriver
{
	public class QuadatiaHIFlow_Output
	{
		private Thread backThread;

		private System.Timers.Timer dataSender;

		private List<byte> bufferData;

		private readonly object bufferLock = new object();

		private readonly int MAX_SEND_SIZE;

		/// <summary>
		/// True while no chunk write is in progress; a tick claims it under the lock, so a tick
		/// that overlaps a running write skips sending.
		/// </summary>
		private bool IsCompeted;

		private SerialPort com;

		public string PortName
		{
			set
			{
				com = new SerialPort(value);
			}
		}

		public int BoundRate
		{
			set
			{
				// Without a port, a COM1 port is created here; setting PortName afterwards builds
				// a new port and drops this baud rate.
				if (com == null)
				{
					com = new SerialPort("COM1");
				}
				com.BaudRate = value;
			}
		}

		public QuadatiaHIFlow_Output()
		{
			bufferData = new List<byte>();
			dataSender = new System.Timers.Timer();
			// Elapsed runs on the thread pool, so ticks can overlap.
			dataSender.Interval = 1;
			dataSender.Elapsed += dataSender_Tick;
			MAX_SEND_SIZE = 1024;
			IsCompeted = true;
		}

		public void WriteDataToPort1(byte[] data)
		{
			try
			{
				if (backThread != null)
				{
					// Stops any earlier write, so only the newest array is written.
					backThread.Abort();
					backThread = null;
				}
				backThread = new Thread(delegate()
				{
					if (com == null)
					{
						return;
					}
					if (!com.IsOpen)
					{
						com.Open();
						if (!com.IsOpen)
						{
							return;
						}
					}
					com.Write(data, 0, data.Length);
				});
				backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				backThread.IsBackground = true;
				backThread.Start();
			}
			catch (Exception)
			{
				backThread = null;
			}
		}

		public void WriteDataToPort(byte[] data)
		{
			lock (bufferLock)
			{
				bufferData.AddRange(data);
				if (!dataSender.Enabled)
				{
					dataSender.Start();
				}
				// Over 1045760 bytes, all pending data, including this call's, is dropped.
				if (bufferData.Count > 1045760)
				{
					bufferData.Clear();
				}
			}
		}

		private void dataSender_Tick(object sender, ElapsedEventArgs e)
		{
			lock (bufferLock)
			{
				if (bufferData == null || bufferData.Count <= 0)
				{
					dataSender.Stop();
					return;
				}
			}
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
							throw new Exception("没有可发送的数据");
						}
					}
					// The chunk is taken under the lock and written outside it, so callers adding
					// data never wait for the port.
					byte[] chunk;
					lock (bufferLock)
					{
						// With 2500 bytes buffered, ticks send 1024, 1024 and 452, then the next
						// tick stops the timer.
						int count = Math.Min(bufferData.Count, MAX_SEND_SIZE);
						chunk = bufferData.GetRange(0, count).ToArray();
						bufferData.RemoveRange(0, count);
					}
					com.Write(chunk, 0, chunk.Length);
					IsCompeted = true;
				}
				else
				{
					Console.WriteLine("上次数据未发送完成，接收线程被占用");
				}
			}
			catch (Exception ex)
			{
				// On any failure, all pending data is discarded and the flag is reset, so the next
				// WriteDataToPort starts afresh.
				lock (bufferLock)
				{
					bufferData.Clear();
					dataSender.Stop();
					IsCompeted = true;
				}
				Console.WriteLine(ex.Message);
			}
		}

		public void Output_Clear()
		{
			if (backThread != null)
			{
				backThread.Abort();
			}
			backThread = null;
			if (dataSender.Enabled)
			{
				dataSender.Stop();
			}
			dataSender.Elapsed -= dataSender_Tick;
			// The timer is disposed, so this object cannot send again afterwards.
			dataSender.Dispose();
			bufferData.Clear();
			if (com != null)
			{
				com.Close();
			}
		}
	}
}
