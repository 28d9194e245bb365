/*
 * Parses device replies collected in a byte list and starts the background jobs for the handshake,
 * command and YMODEM download phases. Each Analysis method gets the receive buffer and looks for
 * its expected reply. Once it finds it, it sets autoEvent so the thread waiting on it can go on,
 * and most also set State or remove the matched bytes. The three starters share backThread, and
 * each aborts the running thread before it launches its own context's Run. The SOH and STX parsers
 * cut YMODEM blocks from the buffer, check them by CRC and pass them to OnGetYModemData
 * subscribers with a kind flag and the block number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FCollector.DataStruct;

using System.Net.Sockets;

using System.Threading;
using FCollector.Functions;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
	public partial class ProtocolIFlow : Protocol<ADPInfo>
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisMR(List<byte> buf)
		{
      // The whole buffer is decoded and searched, so a reply split over several reads is matched
      // once its last part arrives; until then the buffer is left untouched and keeps growing.
      string reply = Encoding.ASCII.GetString(buf.ToArray());
      if (reply.Contains("MR uploader"))
			{
				LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "仪器" : "IFlow") + "反馈：" + reply);
				// Clearing before signalling means the next reply is parsed from an empty buffer;
				// the display callback runs only when one is subscribed.
				buf.Clear();
				autoEvent.Set();
				if (openDiskDisplayHandler != null)
				{
					openDiskDisplayHandler(true);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetHexChar(string value)
		{
      // Maps the decimal strings "10" to "15" onto A to F and returns any other string unchanged,
      // so the result is one hex digit only for inputs "0" to "15".
      string ret = string.Empty;
      if (value.Equals("10"))
			{
        ret = "A";
      }
      else if (value.Equals("11"))
			{
				ret = "B";
      }
      else if (value.Equals("12"))
			{
				ret = "C";
      }
      else if (value.Equals("13"))
			{
				ret = "D";
      }
      else if (value.Equals("14"))
			{
				ret = "E";
      }
      else if (value.Equals("15"))
			{
				ret = "F";
      }
      else
      {
        ret = value;
      }

      return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ConvertHex(string value)
		{
      // Repeated division by 16, prepending each remainder as a digit. For example, "255" leaves
      // remainder 15, giving "F", and quotient 15, which ends the loop; the last digit "F" is then
      // prepended, giving "FF". The quotient holds an integer division result, so its ToString
      // parses again as an int.
      double quotient = 0.0;
      string hex = string.Empty;
      try
			{
        while (int.Parse(value) >= 16)
				{
          int number = int.Parse(value);
          int remainder = number % 16;
          hex = GetHexChar(remainder.ToString()) + hex;
          quotient = number / 16;
          value = quotient.ToString();
        }

        hex = GetHexChar(value) + hex;
				return hex;
      }
      catch
      {
        // Input that does not parse as an int, null included, yields "0".
        hex = "0";
      }

      return hex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int rdiExamine(byte[] buffer, int Sset, int Eset)
		{
      // Sums the bytes from Sset up to but not including Eset; for example, {1,2,3} with 0 and 3
      // gives 6. A null or empty array, an empty or reversed range, or an Eset past the end
      // returns 0, the same as a real zero sum.
      int result = 0;
      if (buffer == null || buffer.Length == 0 || Sset >= Eset || Eset > buffer.Length)
      {
        return result;
      }

      for (int i = Sset; i < Eset; i++)
			{
				result += buffer[i];
			}

			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisTS(List<byte> buf)
		{
      string reply = Encoding.ASCII.GetString(buf.ToArray());
      // Both markers must be present. State is set before autoEvent so the waiting thread reads
      // Handshaked.
      if (reply.Contains("C5") && reply.Contains("5AA5"))
			{
				State = DeviceState.Handshaked;
				LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "仪器" : "IFlow") + "反馈：" + reply);
				buf.Clear();
				autoEvent.Set();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void HandshakeTF(ICommunication com)
		{
			// The worker is bound to this device and the given link before it is handed to the new
			// thread.
			ProtocolIFlow.DbWorker worker = new ProtocolIFlow.DbWorker();
			worker.Device = this;
			worker.Communication = com;
			try
			{
				// Only one background job is tracked, so starting any phase aborts the one still
				// running.
				if (this.backThread != null)
				{
					this.backThread.Abort();
					this.backThread = null;
				}
				this.backThread = new Thread(new ThreadStart(worker.Run));
				// The caller's cultures are copied so the worker formats text the same way; a
				// background thread does not keep the process alive.
				this.backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				this.backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				this.backThread.IsBackground = true;
				this.backThread.Start();
			}
			catch (Exception ex)
			{
				// On failure only the message is printed and the reference dropped; the caller is
				// not told.
				Console.WriteLine(ex.Message);
				this.backThread = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void HandshakeTF2(ICommunication com, List<string> cmds)
		{
			ProtocolIFlow.CommandContext context = new ProtocolIFlow.CommandContext();
			context.Device = this;
			context.Communication = com;
			try
			{
				// The commands are copied into an array before any thread is touched, so a null
				// list throws here and ends in the catch with the old thread still running.
				context.strCommands = cmds.ToArray();
				if (this.backThread != null)
				{
					this.backThread.Abort();
					this.backThread = null;
				}
				this.backThread = new Thread(new ThreadStart(context.Run));
				this.backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				this.backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				this.backThread.IsBackground = true;
				this.backThread.Start();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				this.backThread = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisTF(List<byte> buf)
		{
			// The reply counts as confirmation once it contains curSendParam anywhere; only then
			// is State set to TFSetted.
			if (Encoding.ASCII.GetString(buf.ToArray()).Contains(this.curSendParam))
			{
				this.State = DeviceState.TFSetted;
				buf.Clear();
				this.autoEvent.Set();
			}
		}

		public DateTime YM_StartTime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.m_YM_StartTime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.m_YM_StartTime = value;
				// DateTime.MaxValue means unset and leaves cm_StartTime as it was. Otherwise "20"
				// in front of the two-digit year gives a yyyy-MM-dd-HH-mm text, which is right
				// only for years 2000 to 2099.
				if (this.m_YM_StartTime != DateTime.MaxValue)
				{
					this.cm_StartTime = "20" + this.m_YM_StartTime.ToString("yy-MM-dd-HH-mm");
				}
			}
		}

		public event Action<byte[], int, int> OnGetYModemData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free subscribe: the handler is combined onto a snapshot, and
				// CompareExchange stores the result only if segmentHandler still equals that
				// snapshot. Otherwise the loop retries with the newer value, so concurrent add and
				// remove calls don't lose handlers.
				Action<byte[], int, int> action = this.segmentHandler;
				Action<byte[], int, int> action2;
				do
				{
					action2 = action;
					Action<byte[], int, int> value2 = (Action<byte[], int, int>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange<Action<byte[], int, int>>(ref this.segmentHandler, value2, action2);
				}
				while (action != action2);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				Action<byte[], int, int> action = this.segmentHandler;
				Action<byte[], int, int> action2;
				do
				{
					action2 = action;
					Action<byte[], int, int> value2 = (Action<byte[], int, int>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange<Action<byte[], int, int>>(ref this.segmentHandler, value2, action2);
				}
				while (action != action2);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void YModemDownLoad(ICommunication com)
		{
			// Same start pattern as the handshake starters, with a YModemContext running the
			// download.
			ProtocolIFlow.YModemContext context = new ProtocolIFlow.YModemContext();
			context.Device = this;
			context.Communication = com;
			try
			{
				if (this.backThread != null)
				{
					this.backThread.Abort();
					this.backThread = null;
				}
				this.backThread = new Thread(new ThreadStart(context.Run));
				this.backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				this.backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				this.backThread.IsBackground = true;
				this.backThread.Start();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				this.backThread = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisYModemFileInfo(List<byte> buf)
		{
			try
			{
				int packetNumber;
				// The file-info block is a 128-byte SOH block, and the parser has already removed
				// it from buf when its CRC matched.
				byte[] block = this.AnalysisSOHContent(buf, out packetNumber);
				byte[] fileInfo = null;
				if (block != null)
				{
					// Keeps the bytes up to and including the second zero byte; for example, a
					// block starting 'a',0,'9',0 gives a 4-byte fileInfo. With fewer than two
					// zeros nothing is reported and autoEvent stays unset, though the block is
					// already gone from buf.
					int zeroCount = 0;
					for (int i = 0; i < block.Length; i++)
					{
						if (block[i] == 0)
						{
							zeroCount++;
						}
						if (zeroCount == 2)
						{
							fileInfo = new byte[i + 1];
							Array.Copy(block, 0, fileInfo, 0, fileInfo.Length);
							break;
						}
					}
				}
				if (fileInfo != null)
				{
					// Kind 1 marks file info here, and kind 2 marks data blocks below.
					this.segmentHandler?.Invoke(fileInfo, 1, packetNumber);
					this.autoEvent.Set();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisYModemData(List<byte> buf)
		{
			try
			{
				int packetNumber;
				// A 1024-byte STX block is tried first, then a 128-byte SOH block; each removes
				// only the matched block, so later bytes stay for the next call.
				byte[] block = this.AnalysisSTXContent(buf, out packetNumber);
				if (block == null)
				{
					block = this.AnalysisSOHContent(buf, out packetNumber);
				}
				if (block != null)
				{
					this.segmentHandler?.Invoke(block, 2, packetNumber);
					// State and the signal are set only after every subscriber has handled the
					// block.
					this.State = DeviceState.YM_DataGained;
					this.autoEvent.Set();
				}
				else if (buf.Count == 1 && buf[0] == this.eotByte)
				{
					// EOT is recognised only when it is the sole byte in buf.
					this.State = DeviceState.YM_DataCompleting;
					this.autoEvent.Set();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AnalysisYModemComplete(List<byte> buf)
		{
			// The event is set once for each EOT byte found, and buf is not cleared here.
			foreach (byte b in buf)
			{
				if (b == this.eotByte)
				{
					this.autoEvent.Set();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private byte[] AnalysisSTXContent(List<byte> data, out int packetCount)
		{
			int headerIndex;
			try
			{
				// packetCount starts at -1 and stays there unless a block is accepted, since an
				// out value is needed on every path.
				packetCount = -1;
				byte[] block = null;
				byte b = this.stxByte;
				headerIndex = -1;
				// headerIndex moves to the latest header byte seen, and the method returns as soon
				// as too few bytes follow it.
				for (int i = 0; i < data.Count; i++)
				{
					if (data[i] == b)
					{
						headerIndex = i;
					}
					if (headerIndex >= 0)
					{
						// Need the whole STX block before checking it: header at headerIndex, block number
						// at headerIndex+1, its complement at headerIndex+2, 1024 data bytes at headerIndex+3, and a
						// two-byte CRC at headerIndex+1027, so 1029 bytes in all. With fewer, null is
						// returned and the bytes are left for the next call.
						if (data.Count < headerIndex + 1029)
						{
							return block;
						}
						// The CRC covers only the data bytes headerIndex+3 up to headerIndex+1027 and is compared
						// with the stored value read little-endian by BitConverter. On a mismatch
						// nothing is removed, and the scan goes on, so a later header byte can
						// take over as the start.
						if (FMath.crcExamineReversal(data.ToArray(), headerIndex + 3, headerIndex + 1027) == BitConverter.ToUInt16(data.ToArray(), headerIndex + 1027))
						{
							block = new byte[1024];
							data.CopyTo(headerIndex + 3, block, 0, block.Length);
							// The block number is a single byte, so it runs from 0 to 255.
							packetCount = Convert.ToInt32(data[headerIndex + 1]);
							// Removes everything up to the end of this block, including any bytes
							// before the header, so the next call starts at fresh input. The block
							// is returned at once and any later bytes wait for the next call.
							data.RemoveRange(0, headerIndex + 1029);
							return block;
						}
					}
				}
				return block;
			}
			catch (Exception ex)
			{
				// Any error prints its message and returns null with -1, leaving data as it was at
				// that point.
				packetCount = -1;
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private byte[] AnalysisSOHContent(List<byte> data, out int packetCount)
		{
			int headerIndex;
			try
			{
				// Same scan as the STX parser, sized for a 128-byte block.
				packetCount = -1;
				byte[] block = null;
				byte b = this.sohByte;
				headerIndex = -1;
				for (int i = 0; i < data.Count; i++)
				{
					if (data[i] == b)
					{
						headerIndex = i;
					}
					if (headerIndex >= 0)
					{
						// An SOH block is 133 bytes: header, block number, complement, 128 data
						// bytes and a two-byte CRC at headerIndex+131.
						if (data.Count < headerIndex + 133)
						{
							return block;
						}
						if (FMath.crcExamineReversal(data.ToArray(), headerIndex + 3, headerIndex + 131) == BitConverter.ToUInt16(data.ToArray(), headerIndex + 131))
						{
							block = new byte[128];
							data.CopyTo(headerIndex + 3, block, 0, block.Length);
							packetCount = Convert.ToInt32(data[headerIndex + 1]);
							// For example, with the header at index 5, this removes indexes 0 to
							// 137, 138 bytes in all.
							data.RemoveRange(0, headerIndex + 133);
							return block;
						}
					}
				}
				return block;
			}
			catch (Exception ex)
			{
				packetCount = -1;
				Console.WriteLine(ex.Message);
				return null;
			}
		}
	}
}
