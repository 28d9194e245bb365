/*
 * Keeps child chunks in the ArrayList Q8gKZcQJ5B behind a 4-byte header that holds only the kind,
 * with no size field. ReadFrom pulls chunks from the stream until CreateChunk returns null.
 * ReadChunk passes a value built from the header start and the other children's sizes to the chunk
 * it reads. For writing, BeginChunkBody saves the position in lO4KCJ7D3A and jumps 4 bytes past
 * qTFKD5V65L, and WriteTo patches the kind in place.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using CKG40oZk2hljEBLtSN;

namespace ListSerialization {
	internal class ListChunk : SerializableChunk
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override SerializableChunk ReadChunk(Sections.ChunkKind kind,
			Stream stream)
		{
			SerializableChunk chunk = base.ReadChunk(kind, stream);
			int size = 0;
			IEnumerator enumerator = (IEnumerator)GetListEnumerator(Q8gKZcQJ5B);
			try
			{
				while (AdvanceEnumerator(enumerator))
				{
					SerializableChunk item = (SerializableChunk)GetCurrent(enumerator);
					// Skips the chunk base.ReadChunk just returned, so only the other listed items
					// are summed.
					if (item != chunk)
					{
						size += SizeOf(item);
					}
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
			// The value is header start + 4 + that sum; with start 0 and other items of 12 and 20
			// bytes it is 36.
			SetSize(chunk, qTFKD5V65L + 4L + size);
			return chunk;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetSerializedSize()
		{
			// No extra 4 is added here, unlike StreamChunk; the total is the base size plus each
			// child's size.
			int size = base.GetSerializedSize();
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
		public virtual void ReadFrom(Stream stream)
		{
			// There is no size bound, so every chunk up to the first null is kept; qTFKD5V65L is
			// not set here.
			SerializableChunk chunk = (SerializableChunk)CreateChunk(stream);
			while (chunk != null)
			{
				AddItem(Q8gKZcQJ5B, chunk);
				chunk = (SerializableChunk)CreateChunk(stream);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Stream BeginChunkBody()
		{
			lO4KCJ7D3A = GetPosition(tsCKfDCts9);
			// The body starts 4 bytes after the header start, because the header holds only the
			// kind.
			SetPosition(tsCKfDCts9, qTFKD5V65L + 4L);
			return tsCKfDCts9;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteTo()
		{
			long position = GetPosition(tsCKfDCts9);
			// Writes the kind at the header start and then restores the caller's position;
			// lO4KCJ7D3A is left unchanged.
			SetPosition(tsCKfDCts9, qTFKD5V65L);
			StreamWrite(tsCKfDCts9,
				BitConverter.GetBytes(ToInt(NkbKEQ1S64)), 0, 4);
			SetPosition(tsCKfDCts9, position);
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
		internal static void SetSize(object chunk, long size)
		{
			((SerializableChunk)chunk).b7dKvpwckP(size);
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
		internal static long GetPosition(object stream)
		{
			return ((Stream)stream).Position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt(Sections.ChunkKind kind)
		{
			return (int)kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StreamWrite(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}
	}
}
