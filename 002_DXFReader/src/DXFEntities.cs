using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace DXFReader
{
    /// <summary>
    /// Layer settings shared by every entity: name (group 8), colour (62), line type (6) and line
    /// width (370). The m_ fields hold the values; the properties give them under the names the
    /// readers, writers and drawing code use.
    /// </summary>
    public class DXFLayer
    {
        public string m_Name = "";
        public Color m_nColor = Color.FromArgb(255, 0, 0, 255);
        public string m_lineType = "";
        public float m_LineWidth = 0.1f;

        public string LayerName { get { return m_Name; } set { m_Name = value; } }

        /// <summary>Same value as LayerName.</summary>
        public string Layer { get { return m_Name; } set { m_Name = value; } }

        public Color LayerColor { get { return m_nColor; } set { m_nColor = value; } }

        /// <summary>Same value as LayerColor.</summary>
        public Color Color { get { return m_nColor; } set { m_nColor = value; } }

        public string LayerLineType { get { return m_lineType; } set { m_lineType = value; } }

        /// <summary>Same value as LayerLineType.</summary>
        public string LineType { get { return m_lineType; } set { m_lineType = value; } }

        public float LayerLineWidth { get { return m_LineWidth; } set { m_LineWidth = value; } }
    }

    /// <summary>
    /// A point entity (POINT): position and an optional name.
    /// </summary>
    public class DXFPoint : DXFLayer
    {
        public PointD Point = new PointD();
        public string Name = "";
    }

    /// <summary>
    /// A text entity (TEXT/MTEXT). Position, height, angle (degrees) and width factor each go by
    /// two names: the reader's and the writer's.
    /// </summary>
    public class DXFText : DXFLayer
    {
        public PointD Position = new PointD();
        public string Text = "";
        public double TextHeight;
        public double Angle;
        public double TextXScale = 1.0;
        public PointD TextAlignment = new PointD();

        /// <summary>Same point as Position.</summary>
        public PointD Coordinate { get { return Position; } set { Position = value; } }

        /// <summary>Same value as TextHeight.</summary>
        public double Height { get { return TextHeight; } set { TextHeight = value; } }

        /// <summary>Same value as Angle.</summary>
        public double Rotation { get { return Angle; } set { Angle = value; } }

        /// <summary>Same value as TextXScale.</summary>
        public double WidthFactor { get { return TextXScale; } set { TextXScale = value; } }
    }

    /// <summary>
    /// A straight segment (LINE) from StartPoint (groups 10/20) to EndPoint (11/21).
    /// </summary>
    public class DXFLine : DXFLayer
    {
        public PointD StartPoint = new PointD();
        public PointD EndPoint = new PointD();

        /// <summary>Same point as StartPoint.</summary>
        public PointD P1 { get { return StartPoint; } set { StartPoint = value; } }

        /// <summary>Same point as EndPoint.</summary>
        public PointD P2 { get { return EndPoint; } set { EndPoint = value; } }

        /// <summary>Same point as StartPoint.</summary>
        public PointD p0 { get { return StartPoint; } set { StartPoint = value; } }

        /// <summary>Same point as EndPoint.</summary>
        public PointD p1 { get { return EndPoint; } set { EndPoint = value; } }

        /// <summary>Same value as LayerLineType.</summary>
        public string LineStyle { get { return LayerLineType; } set { LayerLineType = value; } }

        /// <summary>Same value as LayerLineWidth.</summary>
        public float Width { get { return LayerLineWidth; } set { LayerLineWidth = value; } }
    }

    /// <summary>
    /// An arc (ARC): centre, radius and start/end angles in degrees. StartPoint and EndPoint hold
    /// the top-left and bottom-right corners of the full circle's box.
    /// </summary>
    public class DXFArc : DXFLayer
    {
        public PointD Center = new PointD();
        public double Radiu;
        public double StartAngle;
        public double EndAngle;
        public PointD StartPoint = new PointD();
        public PointD EndPoint = new PointD();

        /// <summary>Same value as Radiu.</summary>
        public double Radius { get { return Radiu; } set { Radiu = value; } }

        /// <summary>Same point as Center.</summary>
        public PointD d_center { get { return Center; } set { Center = value; } }

        /// <summary>Same point as StartPoint.</summary>
        public PointD TopLeft { get { return StartPoint; } set { StartPoint = value; } }

        /// <summary>Same point as EndPoint.</summary>
        public PointD BottomRight { get { return EndPoint; } set { EndPoint = value; } }

        /// <summary>Same value as LayerLineWidth.</summary>
        public float LineWidth { get { return LayerLineWidth; } set { LayerLineWidth = value; } }
    }

    /// <summary>
    /// A circle (CIRCLE): centre and radius.
    /// </summary>
    public class DXFCircle : DXFLayer
    {
        public PointD Center = new PointD();
        public double Radiu;

        /// <summary>Same point as Center.</summary>
        public PointD P1 { get { return Center; } set { Center = value; } }

        /// <summary>Same value as Radiu.</summary>
        public double Radius { get { return Radiu; } set { Radiu = value; } }

        /// <summary>Same value as LayerLineType.</summary>
        public string LineStyle { get { return LayerLineType; } set { LayerLineType = value; } }

        /// <summary>Same value as LayerLineWidth.</summary>
        public float Width { get { return LayerLineWidth; } set { LayerLineWidth = value; } }
    }

    /// <summary>
    /// An ellipse (ELLIPSE): centre (10/20), major-axis end relative to the centre (11/21), ratio
    /// of minor to major axis (40), start and end parameter in degrees (41/42). P3 and P4 hold the
    /// top-left and bottom-right corners of its box.
    /// </summary>
    public class DXFEllipse : DXFLayer
    {
        public PointD Center = new PointD();
        public PointD Delta = new PointD();
        public double Radio;
        public double StartAngle;
        public double EndAngle;
        public PointD P3 = new PointD();
        public PointD P4 = new PointD();

        /// <summary>Same point as Center.</summary>
        public PointD P1 { get { return Center; } set { Center = value; } }

        /// <summary>Same point as Delta.</summary>
        public PointD P2 { get { return Delta; } set { Delta = value; } }

        /// <summary>Same value as Radio.</summary>
        public double Ratio { get { return Radio; } set { Radio = value; } }

        /// <summary>Same value as StartAngle.</summary>
        public double Degree1 { get { return StartAngle; } set { StartAngle = value; } }

        /// <summary>Same value as EndAngle.</summary>
        public double Degree2 { get { return EndAngle; } set { EndAngle = value; } }

        /// <summary>Same value as LayerLineType.</summary>
        public string LineStyle { get { return LayerLineType; } set { LayerLineType = value; } }

        /// <summary>Same value as LayerLineWidth.</summary>
        public float Width { get { return LayerLineWidth; } set { LayerLineWidth = value; } }
    }

    /// <summary>
    /// A lightweight polyline (LWPOLYLINE): vertices with one bulge each (tan of a quarter of the
    /// arc's included angle, 0 for a straight segment), per-segment widths or one fixed width,
    /// and the flag (1 or 129: closed).
    /// </summary>
    public class DXFLWPolyline : DXFLayer
    {
        public PointD[] NodePoint = new PointD[0];
        public double[] Converxity = new double[0];
        public double[] StartWidth = new double[0];
        public double[] EndWidth = new double[0];
        public double FixWidth;
        public int Flag;
        public int NodeCount;

        /// <summary>Same array as NodePoint.</summary>
        public PointD[] m_verticies { get { return NodePoint; } set { NodePoint = value; } }

        /// <summary>Same array as Converxity.</summary>
        public double[] m_bulges { get { return Converxity; } set { Converxity = value; } }

        /// <summary>Same value as Flag.</summary>
        public int FlagClosed { get { return Flag; } set { Flag = value; } }
    }

    /// <summary>
    /// A spline (SPLINE): control points (10/20) and fit points (11/21), their counts (73/74),
    /// flags (70) and end tangents (12/22, 13/23).
    /// </summary>
    public class DXFSpline : DXFLayer
    {
        public PointD[] ControlPoints = new PointD[0];
        public PointD[] FitPoints = new PointD[0];
        public int ControlPointCount;
        public int FitPointCount;
        public int Flags;
        public PointD StartTangent = new PointD();
        public PointD EndTangent = new PointD();

        /// <summary>Same array as FitPoints.</summary>
        public PointD[] FittingPoints { get { return FitPoints; } set { FitPoints = value; } }

        /// <summary>Same value as LayerLineWidth.</summary>
        public float LineWidth { get { return LayerLineWidth; } set { LayerLineWidth = value; } }
    }

    /// <summary>
    /// One vertex of a POLYLINE. X and Y are fields so that callers can pass them by ref.
    /// </summary>
    public class DXFVertex
    {
        public double X;
        public double Y;
        public double H;
        public int VertexType;
        public double StartWidth;
        public double EndWidth;
        public double Bulge;
    }

    /// <summary>
    /// Text alignment as DXF groups 72/73 give it.
    /// </summary>
    public enum TextJustifyType
    {
        Left,
        Center,
        Right,
        Aligned,
        Middle,
        Fit,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// The AutoCAD Colour Index (ACI): keys "1" to "255", as group 62 writes them, to colours.
    /// 1-9 are the named colours, 10-249 are 24 hues 15 degrees apart, each in five brightness
    /// steps at full and at half saturation, and 250-255 are greys.
    /// </summary>
    public static class DXFColorValueReader
    {
        private static readonly int[] Named = { 0, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
        private static readonly int[] Bright = { 255, 204, 153, 127, 76 };
        private static readonly int[] Greys = { 51, 80, 105, 130, 190, 255 };

        public static Dictionary<string, Color> ACIandColor
        {
            get
            {
                Dictionary<string, Color> table = new Dictionary<string, Color>();
                for (int i = 1; i < 256; i++)
                {
                    Color color;
                    if (i < 10)
                    {
                        color = Color.FromArgb(255, Color.FromArgb(Named[i]));
                    }
                    else if (i >= 250)
                    {
                        int g = Greys[i - 250];
                        color = Color.FromArgb(g, g, g);
                    }
                    else
                    {
                        double hue = (i / 10 - 1) * 15.0;
                        double value = Bright[(i % 10) / 2];
                        double saturation = (i % 2 == 0) ? 1.0 : 0.5;
                        color = FromHsv(hue, saturation, value);
                    }
                    table.Add(i.ToString(), color);
                }
                return table;
            }
        }

        private static Color FromHsv(double hue, double saturation, double value)
        {
            double min = value * (1.0 - saturation);
            double sector = hue / 60.0;
            int k = (int)Math.Floor(sector) % 6;
            double f = sector - Math.Floor(sector);
            double rise = min + (value - min) * f;
            double fall = value - (value - min) * f;
            double r, g, b;
            switch (k)
            {
                case 0: r = value; g = rise; b = min; break;
                case 1: r = fall; g = value; b = min; break;
                case 2: r = min; g = value; b = rise; break;
                case 3: r = min; g = fall; b = value; break;
                case 4: r = rise; g = min; b = value; break;
                default: r = value; g = min; b = fall; break;
            }
            return Color.FromArgb((int)r, (int)g, (int)b);
        }
    }

    /// <summary>
    /// The text encodings a DXF file may be written in.
    /// </summary>
    public static class DXFTAGValueReader
    {
        public static Encoding UTF8Encoding { get { return Encoding.UTF8; } }

        public static Encoding GB2312 { get { return Encoding.GetEncoding(936); } }

        public static Encoding BIG5 { get { return Encoding.GetEncoding(950); } }

        public static Encoding WIN1250 { get { return Encoding.GetEncoding(1250); } }

        /// <summary>
        /// The Windows ANSI code page for an index: 0 is the system's own code page, 1 to 8 are
        /// code pages 1251 to 1258.
        /// </summary>
        public static Encoding DxfVersionCodePageWin2(int index)
        {
            if (index == 0)
                return Encoding.Default;
            return Encoding.GetEncoding(1250 + index);
        }
    }
}
