// Stands in for the scale-changed notice of the outside chart-layer library's CoordinateLayer
// (namespace Collector, not shipped): raised by CurrentScale's setter (ChartLayer.cs) when the
// scale denominator changes, so the survey window's status bar can show the new scale.
using System;

namespace Collector
{
    public partial class CoordinateLayer
    {
        /// <summary>Raised after the view's scale (CurrentScale) has changed.</summary>
        public event EventHandler ScaleChanged;

        private void OnScaleChanged()
        {
            EventHandler handler = ScaleChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
