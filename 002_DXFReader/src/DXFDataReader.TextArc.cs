/*
 * Reads TEXT, MTEXT and ARC entities from a DXF group-code stream into DXFText and DXFArc objects.
 * Each reader starts with m_CurrentPair on the entity's own "0" pair and pulls pairs with ReadPair
 * into a new object until the next "0" group code. It then resolves the colour with GetColor, adds
 * the object to m_TextList or m_ArcList, and returns with m_CurrentPair on that next "0" pair, so
 * the caller can dispatch on it without reading again. If a pair with the value "EOF" arrives
 * under any other code, the loop ends and the entity is not added.
 */
using System;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace DXFReader
{
  public partial class DXFDataReader
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReadText()
    {
      DXFText dxftext = new DXFText();
      // The raw group 62 value is kept and resolved only at the end, because the layer (group 8)
      // that GetColor also takes may come after it.
      string color = "";
      // A direction of (0, 0) means no direction vector was read.
      double directionX = 0.0;
      double directionY = 0.0;
      // This has to be read before the loop overwrites m_CurrentPair with the entity's first
      // group.
      bool isMText = m_CurrentPair[1] == "MTEXT";
      while (m_CurrentPair[1] != "EOF")
      {
        m_CurrentPair = ReadPair();
        switch (m_CurrentPair[0])
        {
          case "62":
            color = m_CurrentPair[1];
            break;
          case "10":
            dxftext.Coordinate.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "20":
            dxftext.Coordinate.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "30":
            dxftext.Coordinate.Z = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "11":
            directionX = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "21":
            directionY = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "6":
            dxftext.LineType = m_CurrentPair[1];
            break;
          case "1":
            dxftext.Text = m_CurrentPair[1];
            break;
          case "8":
            dxftext.Layer = m_CurrentPair[1];
            break;
          case "50":
            dxftext.Rotation = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "41":
            dxftext.WidthFactor = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "40":
            {
              double height = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
              // Zero or negative heights are ignored, so Height keeps the value the new DXFText
              // started with.
              if (height > 0.0)
              {
                dxftext.Height = height;
              }
              break;
            }
          case "0":
            {
              dxftext.Color = GetColor(color, dxftext.Layer);
              double angle = 0.0;
              // Only an MTEXT direction vector (groups 11/21) gives the angle; for TEXT these groups
              // hold the alignment point. Without a vector the group 50 rotation stays. Acos only
              // covers 0..pi, so a negative Y flips the angle into pi..2pi.
              if (isMText && (directionX != 0.0 || directionY != 0.0))
              {
                // For example, (0, 1) gives acos(0) = pi/2, which is 90 degrees; (0, -1) is then
                // flipped to 2pi - pi/2, which is 270 degrees.
                angle = Math.Acos(directionX / Math.Sqrt(Math.Pow(directionX, 2.0) + Math.Pow(directionY, 2.0)));
                if (directionY < 0.0)
                {
                  angle = 6.2831854820251465 - angle;
                }
                dxftext.Rotation = angle * 180.0 / 3.1415927410125732;
              }
              string[] textParts = dxftext.Text.Split(new char[]
              {
                ';'
              });
              // Only an MTEXT whose text holds exactly one ';' after a format code ('\') is trimmed.
              // The part after it is kept, minus any closing '}', so "\fArial;Hello}" becomes "Hello";
              // plain text such as "a;b" or "N;" stays as it is.
              if (isMText && textParts.Length == 2 && textParts[0].Contains("\\"))
              {
                dxftext.Text = textParts[1].TrimEnd('}');
              }
              // Returning here leaves m_CurrentPair on the next entity's "0" pair.
              m_TextList.Add(dxftext);
              return;
            }
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReadArc()
    {
      DXFArc dxfarc = new DXFArc();
      string color = "";
      while (m_CurrentPair[1] != "EOF")
      {
        m_CurrentPair = ReadPair();
        switch (m_CurrentPair[0])
        {
          case "62":
            color = m_CurrentPair[1];
            break;
          case "10":
            // Only X and Y are read, so a group 30 Z value is skipped and Center.Z keeps its
            // initial value.
            dxfarc.Center.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "20":
            dxfarc.Center.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "6":
            dxfarc.LineType = m_CurrentPair[1];
            break;
          case "8":
            dxfarc.Layer = m_CurrentPair[1];
            break;
          case "40":
            dxfarc.Radius = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "50":
            dxfarc.StartAngle = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "51":
            dxfarc.EndAngle = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
            break;
          case "370":
            {
              float lineWeight = Convert.ToSingle(m_CurrentPair[1], CultureInfo.InvariantCulture);
              if (lineWeight > 0f)
              {
                // A weight of 50 gives 50 / 1000 * 28 = 1.4; zero or negative weights fall back to
                // 0.1.
                dxfarc.LineWidth = lineWeight / 1000f * 28f;
              }
              else
              {
                dxfarc.LineWidth = 0.1f;
              }
              break;
            }
          case "0":
            dxfarc.Color = GetColor(color, dxfarc.Layer);
            // The box is the full circle around Center, whatever the start and end angles are,
            // with Y growing upward. A center of (5, 5) with radius 2 gives TopLeft (3, 7) and
            // BottomRight (7, 3).
            dxfarc.TopLeft = new PointD(dxfarc.Center.X - dxfarc.Radius, dxfarc.Center.Y + dxfarc.Radius, 0.0);
            dxfarc.BottomRight = new PointD(dxfarc.Center.X + dxfarc.Radius, dxfarc.Center.Y - dxfarc.Radius, 0.0);
            m_ArcList.Add(dxfarc);
            return;
        }
      }
    }
  }
}
