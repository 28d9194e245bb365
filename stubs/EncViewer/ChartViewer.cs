// Stands in for the outside electronic-chart renderer (namespace EncViewer, not shipped): a chart
// layer that keeps the display settings 004_Survey gives it and draws nothing, since the chart data
// and their reader are not to be had; its feature queries therefore find nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace EncViewer
{
    public enum FeatureType { ePoint, eLine, eArea }

    public partial struct Vector2DPoint
    {
        public double B;
        public double L;
    }

    public partial struct Vector3DPoint
    {
        public double B;
        public double L;
        public double H;
    }

    /// <summary>One feature found by a query: its kind, object code and vertices
    /// (Vector2DPoint[], Vector3DPoint[] for soundings, Vector2DPoint[][] for areas).</summary>
    public partial class FeatureQue
    {
        public FeatureType Type;
        public int Code;
        public string Name = "";
        public object vectorPoints;

        public override string ToString() { return Name; }
    }

    /// <summary>The features one chart returned for a query.</summary>
    public partial class MapQue
    {
        public string MapName = "";
        public FeatureQue[] Features = new FeatureQue[0];
    }

    public partial class ChartViewer : ChartLayer
    {
        private readonly CoordinateLayer coordinate;

        public ChartViewer(object dispatcher, CoordinateLayer coordinate)
            : base(coordinate != null ? coordinate.Hwnd : IntPtr.Zero, coordinate != null ? coordinate.LayerSize : Size.Empty)
        {
            this.coordinate = coordinate;
        }

        public Cursor Cursor = Cursors.Default;
        public double RotateAngle;
        public double NorthOffset;
        public MapInfo[] MapInfo = new MapInfo[0];
        public MapInfo[] CurrentMaps { get { return MapInfo; } set { MapInfo = value ?? new MapInfo[0]; } }
        public bool ShowChart;
        public bool IsShow;
        public TextDisplay PromptShow = new TextDisplay();
        public SymbolShowStyle SymbolStyle;
        public bool LightSet;
        public ColorMode MapColor;
        public float ShaleEdage;
        public bool showDeepWaterWay;
        public bool DrawDeepTwoColor;
        public float DrawSafeWater;
        public ShowStandard ShowMode;
        public ChartGroup Chartgroup = new ChartGroup();
        public bool ShallowFill;
        public bool ShownPrimitive;
        public bool ShowWorldMap;
        public Language LanguageMode;

        public void SetLanguageType(Language language) { LanguageMode = language; }

        /// <summary>Features under a screen point, one entry per chart; no chart data, none found.</summary>
        public object QuePoint(Point pos) { return new MapQue[0]; }
    }
}
