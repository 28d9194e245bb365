/*
 * Holds one item to draw: a position, a color and a content object of any type. The constructor
 * sets Position to (0,0) and Content to null. BrushColor is left at default(Color), which is
 * Color.Empty.
 */
using System.Runtime.CompilerServices;
using FCollector.DataStruct;

namespace FCollector.DataStruct
{
    public class PrintBaseStruct
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrintBaseStruct()
        {
            Position = new System.Drawing.Point();
            Content = null;
        }

        public System.Drawing.Point Position { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public System.Drawing.Color BrushColor { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public object Content { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
