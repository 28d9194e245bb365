/*
 * Reads a fixed-layout binary header from a byte array into public fields, exposing some of them
 * through read-only properties. ToBytes returns a 564-byte buffer, the same span the parsing
 * constructor covers. The parsing constructor needs an array spanning offsets 0 through 563. The
 * parameterless constructor leaves every field at its default.
 */
namespace BriveBex.Configuration.BinaryHeaders
{
	using System;

	internal class StorageHeader
	{
		#region Fields
		public uint Magic;
		public uint Format;
		public uint Length;
		public uint Checksum;
		public uint Timestamp;
		public uint Size;
		public uint Offset;
		public long TotalBytes;
		public uint Attributes;
		public string Name;
		public uint Revision;
		public uint Extra; 

		#endregion Fields

		#region Constructors
		public StorageHeader()
		{
		} 

		/// <summary>
		/// Fields are read at fixed offsets in 4-byte steps. The name fills the 520 bytes between
		/// offsets 36 and 556.
		/// </summary>
		public StorageHeader(Byte[] Source)
		{
			Magic = ByteConverters.MarshalData.Peek_UInt32(Source, 0);
			Format = ByteConverters.MarshalData.Peek_UInt32(Source, 4);
			Length = ByteConverters.MarshalData.Peek_UInt32(Source, 8);
			Checksum = ByteConverters.MarshalData.Peek_UInt32(Source, 12);
			Timestamp = ByteConverters.MarshalData.Peek_UInt32(Source, 16);
			Size = ByteConverters.MarshalData.Peek_UInt32(Source, 20);
			Offset = ByteConverters.MarshalData.Peek_UInt32(Source, 24);
			// TotalBytes is a long, but only 4 bytes are read into it, so it never exceeds
			// uint.MaxValue.
			TotalBytes = ByteConverters.MarshalData.Peek_UInt32(Source, 28);
			Attributes = ByteConverters.MarshalData.Peek_UInt32(Source, 32);
			// Trailing NUL padding is trimmed, so a short name in its fixed slot comes back
			// without filler characters.
			Name = ByteConverters.MarshalData.PeekUnicodeString(Source, 36, 260).TrimEnd('\0') ;
			Revision = ByteConverters.MarshalData.Peek_UInt32(Source, 556);
			Extra = ByteConverters.MarshalData.Peek_UInt32(Source, 560);
		} 
		#endregion Constructors

		#region Properties
		public string DisplayName
		{
			get { return Name; }
		}

		public ulong LengthLong
		{
			get { return Length; }
		}

		public uint RevisionNumber
		{
			get { return Revision; }
		}

		public ulong SizeLong
		{
			get { return Size; }
		}
		#endregion Properties

		#region Methods
		public  Byte[] ToBytes()
		{
			Byte[] ret_Byte = new Byte[564];
			ByteConverters.MarshalData.Poke_Bytes(ret_Byte, 0, 564);
			return ret_Byte;
		} 
		#endregion Methods
	}
}
