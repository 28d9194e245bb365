// Stand-in for the outside CommTools byte readers that the surface-track block of 015
// (SurfaceTrack_Status) calls on its byte[]: a 16-bit read in the array's own (little-endian)
// order and a 32-bit read with the bytes taken the other way round (A B C D, first byte highest).
namespace CommTools
{
    public static partial class ByteArrayExtensions
    {
        /// <summary>Signed 16-bit value at index, low byte first.</summary>
        public static short GetInt16(this byte[] data, int index)
        {
            return (short)(data[index] | (data[index + 1] << 8));
        }

        /// <summary>Signed 32-bit value at index, first byte highest (A B C D).</summary>
        public static int GetInt32RevABCD(this byte[] data, int index)
        {
            return (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
        }
    }
}
