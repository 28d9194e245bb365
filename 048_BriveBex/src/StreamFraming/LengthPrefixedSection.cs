using System;
using System.Text;
using System.IO;

namespace StreamFraming
{
    internal class LengthPrefixedSection : Framing.StreamChunk
    {
        private int payloadLength;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetSerializedSize()
        {
            // The size from the base class is added to the payload bytes.
            return base.GetSerializedSize() + payloadLength;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadFrom(System.IO.Stream input)
        {
            // The kind tag has already been read by the caller, so the section starts four bytes
            // before the current position.
            startPosition = GetStreamPosition(input) - 4L;
            byte[] lengthBytes = new byte[ 4 ];
            ReadBytes( input , lengthBytes , 0 , 4 );
            payloadLength = ReadInt322( lengthBytes , 0 );
            long payloadStart = GetStreamPosition(input);
            // The length is rejected if negative or if it runs past the end of the stream, so the
            // skip below never lands outside the stream.
            if ( payloadLength < 0 || payloadLength > input.Length - payloadStart )
            {
                throw new IOException("Section length is outside the stream bounds.");
            }
            SetStreamPosition(input, payloadStart + payloadLength );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteTo()
        {
            // The header is 8 bytes, a four-byte kind tag and a four-byte length. If 20 bytes have
            // been written since the start, the payload is 12.
            payloadLength = (int)(GetStreamPosition(stream) - startPosition) - 8;
            // The header is written over the space at the start of the section once the payload
            // size is known, so the position must be restored afterwards, to the payload's end.
            SetStreamPosition( stream , startPosition );
            WriteBytes( stream , BitConverter.GetBytes(KindToInt(kind)) , 0 , 4 );
            // BitConverter uses the platform byte order, which ReadInt322 also uses when this
            // section is read back.
            WriteBytes( stream , BitConverter.GetBytes(payloadLength) , 0 , 4 );
            SetStreamPosition(stream , startPosition + 8L + payloadLength);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int PayloadLength()
        {
            return payloadLength;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamPosition(object a)
        {
            return ((System.IO.Stream)a).Position;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadBytes(object a, object b, int c, int d)
        {
            return ((Stream)a).Read( (byte[])b , c , d );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadInt322(object a, int b)
        {
            return BitConverter.ToInt32((byte[])a,b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object a, long b)
        {
            ((Stream)a).Position = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int KindToInt(Sections.ChunkKind a)
        {
            return ((int)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object a, object b, int c, int d)
        {
            ((Stream)a).Write( (byte[])b , c , d );
        }
    }
}
