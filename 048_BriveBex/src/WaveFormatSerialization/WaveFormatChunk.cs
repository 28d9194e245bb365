/*
 * Reads a framed chunk whose body is a WaveFormatEx rather than child chunks. It takes the 8-byte
 * header like StreamChunk, reads up to 18 body bytes into the format, then seeks to the declared
 * end. Its size adds the format's Size and the length of its GetBytes result to the framed size.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using BriveBex.Win32;

namespace WaveFormatSerialization
{
	internal class WaveFormatChunk : Framing.StreamChunk
	{
		public WaveFormatEx WaveFormat
		{
			get { return waveFormat; }
			set { waveFormat = value; }
		}

		public override int GetSerializedSize()
		{
			// WaveFormat must be set first; a null waveFormat throws NullReferenceException here.
			return base.GetSerializedSize() + waveFormat.Size + waveFormat.GetBytes().Length;
		}

		public override void ReadFrom(Stream stream)
		{
			// The kind was consumed before this call, so the header starts 4 bytes back.
			qTFKD5V65L = GetStreamPosition(stream) - 4L;
			byte[] array = new byte[4];
			ReadStreamBytes(stream, array, 0, 4);
			PH5K9LbyuX = ReadIntValue(array, 0);
			array = new byte[18];
			// Reads no more than the buffer or the declared size allows: size 16 reads 16 bytes
			// and leaves the last 2 zero, size 40 reads 18, and a size of zero or less reads none.
			int count = PH5K9LbyuX > 0 ? MinOf(18, PH5K9LbyuX) : 0;
			ReadStreamBytes(stream, array, 0, count);
			waveFormat = new WaveFormatEx(array);
			// Skips any bytes past the 18 read, positioning from the header start plus the 8-byte
			// header and the declared size; a negative size leaves the stream where reading stopped.
			if (PH5K9LbyuX >= 0)
			{
				MoveStreamPosition(stream, qTFKD5V65L + 8L + PH5K9LbyuX);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamPosition(object stream)
		{
			return ((Stream)stream).Position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStreamBytes(object stream, object buffer, int offset, int count)
		{
			return ((Stream)stream).Read((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadIntValue(object buffer, int offset)
		{
			return BitConverter.ToInt32((byte[])buffer, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int MinOf(int first, int second)
		{
			return Math.Min(first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MoveStreamPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		private WaveFormatEx waveFormat;
	}
}
