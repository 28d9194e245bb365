// Stands in for the chart-display settings of the outside chart library (namespace Collector, not
// shipped): map parameters, the map list entry and the display enums that 004_Survey's map settings use.
using System;

namespace Collector
{
    public enum Language { Chinese, English }

    /// <summary>Colour scheme of the chart, in the order of the settings combo box.</summary>
    public enum ColorMode { Day, Dusk, Night, Twilight, AllDay }

    /// <summary>Symbol standard of the chart, in the order of the settings combo box.</summary>
    public enum ShowStandard { BSB, SC1, SC2010 }

    public enum SymbolShowStyle { Plain, Symbollized }

    /// <summary>Which feature groups are drawn.</summary>
    public partial class ChartGroup
    {
        public bool UnknowObj = true, DataCover = true, LandFeatures = true, LessSafeyContour = true,
            WaterFeature = true, TraficRoute = true, CautionaryArea = true, InfomationArea = true,
            LightAndBeacons = true, FogSignal = true, ChartData = true, Soundings = true,
            DepthAndCurrents = true, SeabedAnObstructions = true, Services = true;

        public ChartGroup Clone() { return (ChartGroup)MemberwiseClone(); }
    }

    /// <summary>Which texts are drawn.</summary>
    public partial class TextDisplay
    {
        public bool GeographicNameText = true, ImportText = true, MagneticText = true, OtherText = true, SeabedText = true;

        public TextDisplay Clone() { return (TextDisplay)MemberwiseClone(); }
    }

    /// <summary>Depth contours, metres.</summary>
    public partial class DepthSetting
    {
        public float ShallowWater = 2f;
        public float SafeWater = 10f;
        public float DeepContour = 30f;
        public bool DeepTwoColor;

        public DepthSetting Clone() { return (DepthSetting)MemberwiseClone(); }
    }

    /// <summary>All chart display parameters.</summary>
    public partial class MapParams
    {
        public ChartGroup chartGroup = new ChartGroup();
        public TextDisplay textDisplay = new TextDisplay();
        public DepthSetting depthSetting = new DepthSetting();
        public SymbolShowStyle SymbolStyle = SymbolShowStyle.Symbollized;
        public ColorMode MapColorMode = ColorMode.Day;
        public ShowStandard ShowMode = ShowStandard.SC1;
        public bool LightShowInf = true;
        public bool ShallowFill = true;
        public bool ShowDeepWaterWay;
        public bool ShowPrimitive;
        public bool ShowWorldMap = true;

        /// <summary>A copy that shares no settings object with this one.</summary>
        public MapParams Clone()
        {
            MapParams p = (MapParams)MemberwiseClone();
            p.chartGroup = chartGroup.Clone();
            p.textDisplay = textDisplay.Clone();
            p.depthSetting = depthSetting.Clone();
            return p;
        }
    }

    /// <summary>One chart in the map library.</summary>
    public partial class MapInfo
    {
        public string Name = "";
        public string FileName = "";
        public AreaRect Bound;
        public int Scale;
        public bool Visible = true;

        public override string ToString() { return Name; }
    }
}
