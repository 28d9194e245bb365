/*
 * Keeps audio bytes and a WaveHdr describing them in two native memory blocks, exposing their
 * addresses through DataPointer and HeaderPointer. LoadData fills both blocks, GetData and
 * ReadHeader copy them back, and Dispose frees them.
 */
using System;
using System.Runtime.InteropServices;
using BriveBex.Win32;
using BriveBex.Runtime.InteropServices;

namespace WaveBuffers
{
	internal partial class WaveBuffer : IDisposable
	{
		private WaveHdr header;

		private IntPtr dataPointer;

		private int dataLength;

		private int headerLength;

		private IntPtr headerPointer;

		public WaveBuffer(byte[] data)
		{
			InitializeInstance(this);
			LoadData(data, data.Length);
		}

		public WaveBuffer(byte[] data, int length)
		{
			InitializeInstance(this);
			LoadData(data, length);
		}

		public WaveBuffer(int length)
		{
			InitializeInstance(this);
			LoadData(null, length);
		}

		/// <summary>
		/// Copies the first length bytes of data, so data must hold at least that many; with null
		/// the block stays as allocated. The header stores the data address as an Int32 and is then
		/// serialized into its own block.
		/// </summary>
		internal void LoadData(byte[] data, int length)
		{
			dataLength = length;
			dataPointer = AllocNative(dataLength);
			if (data != null)
			{
				CopyToNative(data, 0, dataPointer, dataLength);
			}
			header = new WaveHdr(dataPointer.ToInt32(), dataLength);
			headerLength = header.ToByteArray().Length;
			headerPointer = AllocNative(headerLength);
			byte[] headerBytes = header.ToByteArray();
			CopyToNative(headerBytes, 0, headerPointer, headerLength);
		}

		public IntPtr HeaderPointer
		{
			get { return headerPointer; }
		}

		public IntPtr DataPointer
		{
			get { return dataPointer; }
		}

		public int BufferLength
		{
			get { return dataLength; }
		}

		public int HeaderLength
		{
			get { return headerLength; }
		}

		public WaveHdr Header
		{
			get { return header; }
		}

		/// <summary>
		/// Returns a new managed copy of the native data, including any changes written there since
		/// loading.
		/// </summary>
		public byte[] GetData()
		{
			byte[] data = new byte[dataLength];
			CopyFromNative(dataPointer, data, 0, dataLength);
			return data;
		}

		/// <summary>
		/// Rebuilds header from the native header bytes, so changes made in that memory show
		/// through Header.
		/// </summary>
		public void ReadHeader()
		{
			byte[] rgb = new byte[headerLength];
			CopyFromNative(headerPointer, rgb, 0, headerLength);
			header = new WaveHdr(rgb);
		}

		/// <summary>
		/// The pointer properties keep returning the freed addresses afterwards.
		/// </summary>
		public void Dispose()
		{
			FreeNative(dataPointer);
			FreeNative(headerPointer);
		}

		internal static IntPtr AllocNative(int cb)
		{
			return BriveBex.Runtime.InteropServices.MarshalEx.AllocHGlobal(cb);
		}

		internal static void CopyToNative(object source, int startIndex, IntPtr destination, int length)
		{
			Marshal.Copy((byte[])source, startIndex, destination, length);
		}

		internal static void CopyFromNative(IntPtr source, object destination, int startIndex, int length)
		{
			Marshal.Copy(source, (byte[])destination, startIndex, length);
		}

		internal static void FreeNative(IntPtr hGlobal)
		{
			MarshalEx.FreeHGlobal(hGlobal);
		}
	}
}
