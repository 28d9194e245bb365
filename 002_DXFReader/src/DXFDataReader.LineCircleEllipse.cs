/*
 * Reads the LINE, CIRCLE and ELLIPSE entities of a DXF stream into shape objects, one entity per
 * call. Each method pulls group-code/value pairs through ReadPair into the shared m_CurrentPair,
 * sets the field that matches each code, and skips codes it does not know. When the next code 0
 * arrives, it resolves the colour with GetColor, appends the shape to m_LineList, m_CircleList or
 * m_EllipseList, and returns. That closing pair stays in m_CurrentPair for the caller to dispatch.
 * m_CurrentPair must hold a pair when a method is called, because the loop test reads its value
 * first.
 */
using Collector;
using System;
using System.Globalization;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        /// <summary>
        /// Reads one LINE entity as group-code/value pairs until the next entity's code 0. The
        /// shape is stored on that code, and the pair is left in m_CurrentPair for the caller.
        /// </summary>
        void ReadLine()
        {
            DXFLine line = new DXFLine();
            string color = "";
            float width = 0.1f;
            string name;

            // A section end also arrives with code 0, so the shape is stored and the method
            // returns before this test sees ENDSEC. The loop ends here only if m_CurrentPair already holds
            // ENDSEC on entry.
            while (m_CurrentPair[1] != "ENDSEC")
            {
                // Each read overwrites m_CurrentPair, so the pair the caller passed in is never
                // looked at again once the loop has started.
                m_CurrentPair = ReadPair();
                name = m_CurrentPair[0];

                // Codes may come in any order, and a repeated code overwrites the earlier value.
                // Only X and Y are read here, so the Z codes 30 and 31 fall through to default and
                // are dropped.
                switch (name)
                {
                    case "62":
                        color = m_CurrentPair[1];
                        break;

                    case "10":
                        // double.Parse reads a '.' decimal point whatever the current culture and
                        // throws on text that is not a number.
                        line.P1.X = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "11":
                        line.P2.X = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "6":
                        line.LineStyle = m_CurrentPair[1];
                        break;

                    // Colour is resolved only here, so code 62 and layer code 8 are both known
                    // whatever their order. If no code 62 came, an empty string and the layer go
                    // to GetColor.
                    case "0":
                        line.Color = GetColor(color, line.Layer);
                        m_LineList.Add(line);
                        return;

                    case "8":
                        line.Layer = m_CurrentPair[1];
                        break;

                    case "21":
                        line.P2.Y = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "20":
                        line.P1.Y = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    // A positive value is divided by 1000 and multiplied by 28, so 50 gives 1.4
                    // and 25 gives 0.7. Zero and negative values give the fixed width 0.1.
                    case "370":
                        width = float.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);

                        if (width > 0)
                            line.Width = width / 1000.0f * 28.0f;
                        else
                            line.Width = 0.1f;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads one CIRCLE entity in the same way as ReadLine, taking its centre and radius. The
        /// shape is stored at the next code 0, and that pair is left in m_CurrentPair.
        /// </summary>
        void ReadCircle()
        {
            DXFCircle circle = new DXFCircle();
            string color = "";
            float width = 0.1f;

            string name;

            while (m_CurrentPair[1] != "ENDSEC")
            {
                m_CurrentPair = ReadPair();
                name = m_CurrentPair[0];

                switch (name)
                {
                    case "62":
                        color = m_CurrentPair[1];
                        break;

                    case "10":
                        circle.P1.X = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "6":
                        circle.LineStyle = m_CurrentPair[1];
                        break;

                    case "0":
                        circle.Color = GetColor(color, circle.Layer);
                        m_CircleList.Add(circle);
                        return;

                    case "8":
                        circle.Layer = m_CurrentPair[1];
                        break;

                    // Unlike ReadLine, this method keeps the centre's Z coordinate.
                    case "30":
                        circle.P1.Z = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    // Code 40 is the radius, which is stored as it is, with no scaling.
                    case "40":
                        circle.Radius = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "20":
                        circle.P1.Y = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "370":
                        // Uses the same width rule as ReadLine, so 50 gives 1.4 and values of 0 or
                        // below give 0.1.
                        width = float.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);

                        if (width > 0)
                            circle.Width = width / 1000.0f * 28.0f;
                        else
                            circle.Width = 0.1f;
                        break;

                    default:
                        break;
                }
            }

        }


        /// <summary>
        /// Reads one ELLIPSE entity: its centre, major-axis end point, axis ratio and start and end
        /// angles. At the next code 0 it also works out the corners of the box around the ellipse
        /// before storing it.
        /// </summary>
        void ReadEllipse()
        {
            DXFEllipse ellipse = new DXFEllipse();
            string color = "";
            float width = 0.1f;
            string name;

            while (m_CurrentPair[1] != "ENDSEC")
            {
                m_CurrentPair = ReadPair();
                name = m_CurrentPair[0];

                switch (name)
                {
                    case "62":
                        color = m_CurrentPair[1];
                        break;

                    case "10":
                        ellipse.P1.X = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "11":
                        ellipse.P2.X = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "6":
                        ellipse.LineStyle = m_CurrentPair[1];
                        break;

                    // The box is built only here, once P2 and Ratio have both been read, because
                    // codes 11, 21 and 40 may come in any order.
                    case "0":
                        ellipse.Color = GetColor(color, ellipse.Layer);
                        // P2 is the major half-axis and P2 turned a quarter turn, times Ratio, the
                        // minor one, so a is the half-width along X and b the half-height along Y
                        // of the box around the ellipse. For example, P2 = (-4, 0) and Ratio = 0.5
                        // give a = 4 and b = 2. With the centre at (10, 5), P3 = (6, 7) and P4 =
                        // (14, 3).
                        float a = (float)Math.Sqrt(ellipse.P2.X * ellipse.P2.X + Math.Pow(ellipse.Ratio * ellipse.P2.Y, 2));
                        float b = (float)Math.Sqrt(ellipse.P2.Y * ellipse.P2.Y + Math.Pow(ellipse.Ratio * ellipse.P2.X, 2));

                        // P3 takes the smallest X and largest Y, and P4 the largest X and smallest
                        // Y. Both have Z set to 0 whatever the centre's height.
                        ellipse.P3 = new PointD(ellipse.P1.X - a, ellipse.P1.Y + b, 0);
                        ellipse.P4 = new PointD(ellipse.P1.X + a, ellipse.P1.Y - b, 0);

                        m_EllipseList.Add(ellipse);
                        return;

                    case "8":
                        ellipse.Layer = m_CurrentPair[1];
                        break;

                    // Angles are read in radians and kept in degrees, so 1.5708 becomes about 90.
                    case "42":
                        ellipse.Degree2 = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture) * 180.0 / Math.PI;
                        break;

                    case "41":
                        ellipse.Degree1 = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture) * 180.0 / Math.PI;
                        break;

                    case "40":
                        // Ratio feeds the a and b formulas at code 0. It scales P2 to give the
                        // minor half-axis.
                        ellipse.Ratio = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "21":
                        ellipse.P2.Y = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "20":
                        ellipse.P1.Y = double.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);
                        break;

                    case "370":
                        // Uses the same width rule as the other two methods.
                        width = float.Parse(m_CurrentPair[1], CultureInfo.InvariantCulture);

                        if (width > 0)
                            ellipse.Width = width / 1000.0f * 28.0f;
                        else
                            ellipse.Width = 0.1f;
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
