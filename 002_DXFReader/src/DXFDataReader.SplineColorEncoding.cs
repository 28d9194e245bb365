/*
 * Reads SPLINE entities into DXFSpline objects, turns colour indexes into colours, passes over
 * entities that are not wanted, and picks a text encoding from a stream's first two bytes.
 * ReadSpline and SkipEntity move m_CurrentPair forward through ReadPair and return with the pair
 * that stopped them still in m_CurrentPair, so the entity loop's switch sees that pair next.
 * GetColor checks only the layers already added to m_LayerList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Globalization;

namespace DXFReader
{
	public partial class DXFDataReader
	{
		/// <summary>
		/// The point lists use the counts read earlier, so each count pair must come before its
		/// list. With a count of 3, the first point is read directly and the loop adds two more.
		/// </summary>
		private void ReadSpline()
		{
			DXFSpline spline = new DXFSpline();
			string color = "";
			// Line weights are converted as for layers: 50 gives 50 / 1000 * 28 = 1.4, and zero or
			// less gives 0.1.
			float lineWeight = 0.1f;
			while (m_CurrentPair[1] != gg90l2ff10a5CDWNeA(138))
			{
				m_CurrentPair = ReadPair();
				string code = m_CurrentPair[0];
				if (code == gg90l2ff10a5CDWNeA(174))
				{
					spline.Color = GetColor(color, spline.LayerName);
					m_SplineList.Add(spline);
					return;
				}
				else if (code == gg90l2ff10a5CDWNeA(180))
				{
					color = m_CurrentPair[1];
				}
				else if (code == gg90l2ff10a5CDWNeA(188))
				{
					spline.LayerName = m_CurrentPair[1];
				}
				else if (code == gg90l2ff10a5CDWNeA(194))
				{
					lineWeight = Convert.ToSingle(m_CurrentPair[1], CultureInfo.InvariantCulture);
					if (lineWeight > 0f)
					{
						spline.LineWidth = lineWeight / 1000f * 28f;
					}
					else
					{
						spline.LineWidth = 0.1f;
					}
				}
				else if (code == gg90l2ff10a5CDWNeA(444))
				{
					spline.LineType = m_CurrentPair[1];
				}
				else if (code == gg90l2ff10a5CDWNeA(450))
				{
					// The first point takes X from the current pair and Y from the pair after it.
					// One more pair is read and passed over before the loop starts.
					List<PointD> controlPoints = new List<PointD>();
					double x = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
					m_CurrentPair = ReadPair();
					double y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
					controlPoints.Add(new PointD(x, y, 0d));
					m_CurrentPair = ReadPair();
					int i = 1;
					while (i < spline.ControlPointCount)
					{
						m_CurrentPair = ReadPair();
						// An X is held until its Y arrives, so a point is added only on the Y
						// pair. i counts the points added, so an X with no Y adds nothing.
						if (m_CurrentPair[0] == gg90l2ff10a5CDWNeA(450))
						{
							x = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
						}
						else if (m_CurrentPair[0] == gg90l2ff10a5CDWNeA(458))
						{
							y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
							controlPoints.Add(new PointD(x, y, 0d));
							i++;
						}
						else if (m_CurrentPair[1] != gg90l2ff10a5CDWNeA(138))
						{
							return;
						}
					}
					spline.ControlPoints = controlPoints.ToArray();
					// With Flags equal to 11, three more pairs after the list are read and
					// dropped.
					if (spline.Flags == 11)
					{
						for (int j = 0; j < 3; j++)
						{
							m_CurrentPair = ReadPair();
						}
					}
				}
				else if (code == gg90l2ff10a5CDWNeA(530))
				{
					// Fit points are gathered in the same way as control points, paired by their
					// own X and Y codes.
					List<PointD> fitPoints = new List<PointD>();
					double x = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
					m_CurrentPair = ReadPair();
					double y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
					fitPoints.Add(new PointD(x, y, 0d));
					m_CurrentPair = ReadPair();
					int i = 1;
					while (i < spline.FitPointCount)
					{
						m_CurrentPair = ReadPair();
						if (m_CurrentPair[0] == gg90l2ff10a5CDWNeA(530))
						{
							x = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
						}
						else if (m_CurrentPair[0] == gg90l2ff10a5CDWNeA(538))
						{
							y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
							fitPoints.Add(new PointD(x, y, 0d));
							i++;
						}
						else if (m_CurrentPair[1] != gg90l2ff10a5CDWNeA(138))
						{
							return;
						}
					}
					spline.FitPoints = fitPoints.ToArray();
					if (spline.Flags == 11)
					{
						for (int j = 0; j < 3; j++)
						{
							m_CurrentPair = ReadPair();
						}
					}
				}
				else if (code == gg90l2ff10a5CDWNeA(570))
				{
					spline.Flags = Convert.ToInt32(m_CurrentPair[1]);
				}
				else if (code == gg90l2ff10a5CDWNeA(610))
				{
					spline.StartTangent.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
				}
				else if (code == gg90l2ff10a5CDWNeA(618))
				{
					spline.EndTangent.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
				}
				else if (code == gg90l2ff10a5CDWNeA(626))
				{
					spline.StartTangent.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
				}
				else if (code == gg90l2ff10a5CDWNeA(634))
				{
					spline.EndTangent.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
				}
				else if (code == gg90l2ff10a5CDWNeA(732))
				{
					spline.ControlPointCount = Convert.ToInt32(m_CurrentPair[1]);
				}
				else if (code == gg90l2ff10a5CDWNeA(880))
				{
					spline.FitPointCount = Convert.ToInt32(m_CurrentPair[1]);
				}
			}
		}

		/// <summary>
		/// The default colour is opaque blue. No break is taken, so when two layers share the name,
		/// the last one wins. If TryParse fails, index is 0, so text such as "abc", or the values
		/// "0" and "300", all keep blue. "7" is looked up in m_ColorTable by its text.
		/// </summary>
		private Color GetColor(string colorIndex, string layerName)
		{
			int index = -1;
			int.TryParse(colorIndex, out index);
			Color color = Color.FromArgb(255, 0, 0, 255);
			if (colorIndex == "" || colorIndex == gg90l2ff10a5CDWNeA(888))
			{
				for (int i = 0; i < m_LayerList.Count; i++)
				{
					DXFLayer layer = m_LayerList[i];
					if (layerName == layer.LayerName)
					{
						color = layer.Color;
					}
				}
			}
			else if (index > 0 && index < 256)
			{
				color = m_ColorTable[colorIndex];
			}
			return color;
		}

		/// <summary>
		/// Reads until a pair whose code matches the same key that ends ReadSpline, and leaves that
		/// pair as the current one.
		/// </summary>
		private void SkipEntity()
		{
			while (m_CurrentPair[1] != gg90l2ff10a5CDWNeA(138))
			{
				m_CurrentPair = ReadPair();
				if (m_CurrentPair[0] == gg90l2ff10a5CDWNeA(174))
				{
					return;
				}
			}
		}

		/// <summary>
		/// The stream is moved back to its start, so the caller reads the file from its first byte.
		/// EF BB selects UTF-8, FE FF big-endian UTF-16 and FF FE little-endian UTF-16. Any other
		/// pair falls back to Encoding.Default.
		/// </summary>
		private Encoding GetEncoding(Stream stream)
		{
			byte[] bom = new BinaryReader(stream).ReadBytes(2);
			stream.Seek(0, SeekOrigin.Begin);
			if (bom[0] >= 239)
			{
				if (bom[0] == 239 && bom[1] == 187)
				{
					return Encoding.UTF8;
				}
				if (bom[0] == 254 && bom[1] == 255)
				{
					return Encoding.BigEndianUnicode;
				}
				if (bom[0] == 255 && bom[1] == 254)
				{
					return Encoding.Unicode;
				}
				return Encoding.Default;
			}
			return Encoding.Default;
		}
	}
}
