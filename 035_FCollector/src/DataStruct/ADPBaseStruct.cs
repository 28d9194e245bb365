/*
 * Holds a raw byte buffer and checks, through virtual Analysis methods, whether one is present;
 * the buffer comes from the constructor, the setter, or the one-argument Analysis call.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    ///     数据分解结构
    /// </summary>
    public partial class ADPBaseStruct
    {
        /// <summary>
        ///     头文件结构
        /// </summary>
        public ADPBaseStruct()
        {
        }

        /// <summary>
        ///     头文件结构
        /// </summary>
        public ADPBaseStruct(byte[] data)
        {
            // Keeps the array reference as given, so a null argument makes the parameterless
            // Analysis return false.
            Data = data;
        }

        /// <summary>
        ///     数据
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        ///     解析数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Analysis()
        {
            try
            {
                // Only null fails: an empty array still returns true.
                if (Data == null)
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     解析数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Analysis(byte[] data)
        {
            try
            {
                // Replaces any earlier buffer even with null, so a failed call leaves Data null.
                Data = data;
                if (Data == null)
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
