// Stand-in members of the outside chart layer (Collector.ChartLayer) as 021's navigation screen calls
// them: the layer's drawing handle (the stand-in's LayerDC) and handing it back.
using System;

namespace Collector
{
    public partial class ChartLayer
    {
        /// <summary>The layer's drawing handle: LayerDC.</summary>
        public IntPtr Handle
        {
            get { return LayerDC; }
        }

        /// <summary>Hands the drawing handle back; with update the layer is drawn anew.</summary>
        public void ReleaseHandle(bool update)
        {
            if (update)
                Invalidate();
        }
    }
}
