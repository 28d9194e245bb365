/*
 * Frames a chunk on the stream tsCKfDCts9 as an 8-byte header (a 4-byte kind, then a 4-byte body
 * size) followed by child chunks kept in the ArrayList Q8gKZcQJ5B. Reading records the header
 * start in qTFKD5V65L and collects children until the declared size is used up. Writing works by
 * seeking: BeginChunk or BeginData save the current position in lO4KCJ7D3A and jump past the
 * header, and SeekToChunkEnd returns to that position. WriteTo and WriteSizeHeader then patch the
 * header in place once the final size is known.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using CKG40oZk2hljEBLtSN;

namespace Framing {
	internal class StreamChunk : SerializableChunk
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] buffer, int offset, int count)
		{
			// Writes at the current position only; the header and lO4KCJ7D3A are not touched.
			StreamWrite(tsCKfDCts9, buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteBlock(byte[] buffer)
		{
			WriteBytes(buffer, 0, buffer.Length);
			// Records the position after the block, so a following SeekToChunkEnd lands just after
			// it rather than at an older saved position.
			lO4KCJ7D3A = GetPosition(tsCKfDCts9);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetSerializedSize()
		{
			// Children add their full serialized sizes on top of this, so two children of 10 and
			// 20 bytes give the base size plus 34.
			int size = base.GetSerializedSize() + 4;
			IEnumerator enumerator = (IEnumerator)GetListEnumerator(Q8gKZcQJ5B);
			try
			{
				while (AdvanceEnumerator(enumerator))
				{
					SerializableChunk chunk = (SerializableChunk)GetCurrent(enumerator);
					size += SizeOf(chunk);
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeEnumerator(disposable);
				}
			}
			return size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WriteSizeHeader()
		{
			// The size field excludes the 8-byte header: a chunk whose total serialized size is 40
			// stores 32.
			int size = SizeOf(this) - 8;
			long position = GetPosition(tsCKfDCts9);
			// Patches only the size field at header start + 4, then restores the caller's
			// position, so it can run after the body has been written.
			SetPosition(tsCKfDCts9, qTFKD5V65L + 4L);
			StreamWrite(tsCKfDCts9, BitConverter.GetBytes(size), 0, 4);
			SetPosition(tsCKfDCts9, position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ReadFrom(System.IO.Stream stream)
		{
			// The 4-byte kind was consumed before this call, so the header starts 4 bytes back.
			qTFKD5V65L = GetPosition(stream) - 4L;
			byte[] array = new byte[4];
			StreamRead(stream, array, 0, 4);
			PH5K9LbyuX = ReadInt32(array, 0);
			// Children are read until the position reaches header start + 8 + declared size; with
			// start 100 and size 24, reading stops at 132.
			while (GetPosition(stream) - qTFKD5V65L < PH5K9LbyuX + 8L)
			{
				SerializableChunk chunk = (SerializableChunk)CreateChunk(stream);
				if (chunk == null)
				{
					// A null child ends reading early and keeps the children already added.
					return;
				}
				AddItem(Q8gKZcQJ5B, chunk);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.IO.Stream BeginChunk()
		{
			// Call before writing the body at header start + 8, then call SeekToChunkEnd to return
			// here.
			lO4KCJ7D3A = GetPosition(tsCKfDCts9);
			SetPosition(tsCKfDCts9, qTFKD5V65L + 8L);
			return tsCKfDCts9;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SeekToChunkEnd()
		{
			SetPosition(tsCKfDCts9, lO4KCJ7D3A);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.IO.Stream BeginData()
		{
			lO4KCJ7D3A = GetPosition(tsCKfDCts9);
			SetPosition(tsCKfDCts9, qTFKD5V65L + 8L);
			return tsCKfDCts9;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WriteTo()
		{
			int size = SizeOf(this) - 8;
			// The kind and size are written at the header start; the caller's position is
			// restored afterwards, and the saved resume point is left as it was.
			long position = GetPosition(tsCKfDCts9);
			SetPosition(tsCKfDCts9, qTFKD5V65L);
			// Both writes go to the current position, so the size lands right after the kind at
			// header start + 4.
			WriteBytes(BitConverter.GetBytes(ToInt(NkbKEQ1S64)), 0, 4);
			StreamWrite(tsCKfDCts9, BitConverter.GetBytes(size), 0, 4);
			SetPosition(tsCKfDCts9, position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StreamWrite(object stream, object buffer, int offset, int count)
		{
			((System.IO.Stream)stream).Write((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetPosition(object stream)
		{
			return ((System.IO.Stream)stream).Position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object list)
		{
			return ((ArrayList)list).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int SizeOf(object chunk)
		{
			return ((SerializableChunk)chunk).GetSerializedSize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeEnumerator(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPosition(object stream, long position)
		{
			((System.IO.Stream)stream).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int StreamRead(object stream, object buffer, int offset, int count)
		{
			return ((System.IO.Stream)stream).Read((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt32(object buffer, int offset)
		{
			return BitConverter.ToInt32((byte[])buffer, offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateChunk(object stream)
		{
			return SerializableChunk.veuKsmGP6L(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddItem(object list, object item)
		{
			return ((ArrayList)list).Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt(Sections.ChunkKind kind)
		{
			return (int)kind;
		}
	}
}
