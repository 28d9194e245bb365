/*
 * Reads a chunk from a stream by its 4-byte kind tag, picks the chunk class for that kind and
 * loads its contents. Each chunk keeps its child chunks in an ArrayList. Parse reads a chunk,
 * CreateNode builds and appends a child, and FindChild and the indexer look children up. The
 * static helpers wrap the stream, list and enumerator calls these methods use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Sections;
using StreamChunkHelpers;
using ListSerializationHelpers;
using WaveFormatSerialization;
using StreamFraming;
using Framing;
using ListSerialization;

namespace ObjectTree
{
	internal partial class SerializableChunk
	{
		protected ChunkKind kind;

		protected int index;

		protected bool atEnd;

		protected Stream stream;

		protected ArrayList children;

		protected jfm6eNYHvwU4TyknqG.FormatKind formatType;

		/// <summary>
		/// The constructor sets both positions to the same stream position, so a chunk spans zero
		/// bytes until SetEndPosition moves the end.
		/// </summary>
		protected long startPosition;

		protected long endPosition;

		public ChunkKind Kind
		{
			get { return kind; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for a position outside the list, and yields null if
		/// the element there is not a SerializableChunk.
		/// </summary>
		public SerializableChunk this[int position]
		{
			get { return GetChildAt(children, position) as SerializableChunk; }
		}

		/// <summary>
		/// Scans in insertion order and returns the first child whose kind matches, compared as
		/// integers, or null if none matches.
		/// </summary>
		public SerializableChunk FindChild(ChunkKind chunkKind)
		{
			IEnumerator enumerator = (IEnumerator)GetEnumerator2(children);
			try
			{
				while (MoveNext3(enumerator))
				{
					SerializableChunk current = (SerializableChunk)GetCurrent(enumerator);
					if (KindToInt(GetKind(current)) == KindToInt(chunkKind))
					{
						return current;
					}
				}
			}
			finally
			{
				// Disposes the enumerator if it is disposable, as foreach does, including after
				// the early return.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeObject(disposable);
				}
			}
			return null;
		}

		public SerializableChunk(ChunkKind chunkKind, Stream input)
		{
			InitializeInstance(this);
			kind = chunkKind;
			startPosition = input.Position;
			index = 0;
			endPosition = input.Position;
			children = new ArrayList();
			atEnd = false;
			stream = input;
			formatType = jfm6eNYHvwU4TyknqG.FormatKind.Standard;
		}

		public virtual void Flush()
		{
			IsAtEndOf(this);
		}

		public virtual bool IsAtEnd()
		{
			return atEnd;
		}

		/// <summary>
		/// Only the four kinds below produce a child, which is appended without reading its
		/// content; any other kind returns null and adds nothing.
		/// </summary>
		public virtual SerializableChunk CreateNode(ChunkKind chunkKind, Stream input)
		{
			SerializableChunk chunk;
			switch (chunkKind)
			{
			case ChunkKind.Data:
				chunk = new ChunkHelpers(input);
				break;
			case ChunkKind.Riff:
				chunk = new ListChunkHelpers(input);
				break;
			case ChunkKind.Format:
				chunk = new WaveFormatChunk(input, null);
				break;
			case ChunkKind.Fact:
				chunk = new LengthPrefixedSection(input);
				break;
			default:
				return null;
			}
			AddChild(children, chunk);
			return chunk;
		}

		/// <summary>
		/// source must be a Stream. Returns null if it cannot be read or fewer than 4 bytes remain:
		/// at Position 10 with Length 13, 10 &lt;= 9 fails. Otherwise the tag is consumed and
		/// decoded by BitConverter in machine byte order.
		/// </summary>
		public static SerializableChunk Parse(object source)
		{
			if (CanReadStream(source) && GetPosition(source) <= GetLength(source) - 4L)
			{
				byte[] array = new byte[4];
				ReadBytes(source, array, 0, 4);
				ChunkKind chunkKind = ToKind(ReadInt32(array, 0));
				switch (chunkKind)
				{
				case ChunkKind.Data:
				{
					ChunkHelpers chunkHelpers = new ChunkHelpers((Stream)source);
					LoadContent(chunkHelpers, source);
					return chunkHelpers;
				}
				case ChunkKind.Riff:
				{
					ListChunkHelpers listChunkHelpers = new ListChunkHelpers((Stream)source);
					// Riff goes through LoadBody as a ListChunk and the other known kinds through
					// LoadContent as a StreamChunk, so each class must derive from the type its
					// loader casts to.
					LoadBody(listChunkHelpers, source);
					return listChunkHelpers;
				}
				case ChunkKind.Format:
				{
					WaveFormatChunk waveFormatChunk = new WaveFormatChunk((Stream)source, null);
					LoadContent(waveFormatChunk, source);
					return waveFormatChunk;
				}
				case ChunkKind.Fact:
				{
					LengthPrefixedSection lengthPrefixedSection = new LengthPrefixedSection((Stream)source);
					LoadContent(lengthPrefixedSection, source);
					return lengthPrefixedSection;
				}
				default:
					// Unknown kinds get a base chunk holding the raw tag value, with no content
					// read.
					return new SerializableChunk(chunkKind, (Stream)source);
				}
			}
			return null;
		}

		/// <summary>
		/// 4, the size of the kind tag Parse reads; subclasses may override it.
		/// </summary>
		public virtual int PrefixSize()
		{
			return 4;
		}

		public void SetEndPosition(long position)
		{
			endPosition = position;
		}

		internal static object GetChildAt(object list, int position)
		{
			return ((ArrayList)list)[position];
		}

		internal static object GetEnumerator2(object list)
		{
			return ((ArrayList)list).GetEnumerator();
		}

		internal static object GetCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		internal static ChunkKind GetKind(object chunk)
		{
			return ((SerializableChunk)chunk).Kind;
		}

		internal static int KindToInt(ChunkKind chunkKind)
		{
			return (int)chunkKind;
		}

		internal static bool MoveNext3(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static long GetPosition(object input)
		{
			return ((Stream)input).Position;
		}

		internal static bool IsAtEndOf(object chunk)
		{
			return ((SerializableChunk)chunk).IsAtEnd();
		}

		internal static int AddChild(object list, object chunk)
		{
			return ((ArrayList)list).Add(chunk);
		}

		internal static bool CanReadStream(object input)
		{
			return ((Stream)input).CanRead;
		}

		internal static long GetLength(object input)
		{
			return ((Stream)input).Length;
		}

		internal static int ReadBytes(object input, object buffer, int offset, int count)
		{
			return ((Stream)input).Read((byte[])buffer, offset, count);
		}

		internal static int ReadInt32(object buffer, int startIndex)
		{
			return BitConverter.ToInt32((byte[])buffer, startIndex);
		}

		internal static ChunkKind ToKind(int value)
		{
			return (ChunkKind)value;
		}

		internal static void LoadContent(object chunk, object input)
		{
			((StreamChunk)chunk).ReadFrom((Stream)input);
		}

		internal static void LoadBody(object chunk, object input)
		{
			((ListChunk)chunk).ReadFrom((Stream)input);
		}
	}
}
