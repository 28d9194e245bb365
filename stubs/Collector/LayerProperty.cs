// Stands in for Collector.LayerProperty (the outside chart library's property sheet of one chart layer,
// shown in a PropertyGrid by SingleSurvey's FrmPropertyLayer) and ChartLayer.GetLayerProperty.
using System.ComponentModel;
using System.Drawing;

namespace Collector
{
    public partial class LayerProperty
    {
        private readonly ChartLayer layer;

        public LayerProperty(ChartLayer layer)
        {
            this.layer = layer;
        }

        [DisplayName("名称")]
        public string Name
        {
            get { return layer.LayerName; }
        }

        [DisplayName("状态")]
        public bool Show
        {
            get { return layer.CanShow; }
            set { layer.CanShow = value; }
        }

        [DisplayName("透明颜色")]
        public Color TransparentColor
        {
            get { return ColorTranslator.FromWin32(layer.TransparentColor); }
            set { layer.TransparentColor = ColorTranslator.ToWin32(value); }
        }
    }

    public partial class ChartLayer
    {
        public LayerProperty GetLayerProperty()
        {
            return new LayerProperty(this);
        }
    }
}
