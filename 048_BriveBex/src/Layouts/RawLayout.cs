/*
 * Two unsigned handles, two counts and an offset, laid out sequentially by default.
 */
using System;

namespace Layouts
{
    internal struct RawLayout
    {
        internal UIntPtr FirstHandle;

        internal UIntPtr SecondHandle;

        internal uint FirstCount;

        internal uint SecondCount;
        
        internal IntPtr Offset;
    }
}
