/*
 * Saves a list of device configurations to an XML file and loads three fixed device slots back
 * from such a file. WriteXML builds a document with one element per list entry, each carrying
 * name, ID and x and y attributes. ReadXML reads a file element by element and fills cfgGNSS,
 * cfgWork1 or cfgWork2 from elements whose name and ID attributes match fixed strings. Slots that
 * no element matches keep the defaults set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using btFy13pd5uf4WC4h18;

namespace SingleSurvey
{
	public class OperateDeceiveConfigXML
	{
		/// <summary>
		/// Filled by ReadXML from an element whose name attribute equals the ol99ukmDA(218) string;
		/// a later matching element overwrites an earlier one.
		/// </summary>
		public DeviceConfig cfgGNSS;

		/// <summary>
		/// Filled from an element with the ol99ukmDA(230) name whose ID attribute equals the
		/// ol99ukmDA(240) string, while cfgWork2 takes the ol99ukmDA(258) ID instead.
		/// </summary>
		public DeviceConfig cfgWork1;

		public DeviceConfig cfgWork2;

		/// <summary>
		/// Static, so it never touches the three slots. Any failure while building or saving prints
		/// the message and returns false, and true means the file was saved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteXML(List<DeviceConfig> deCog, string file)
		{
			XmlDocument xmlDocument = new XmlDocument();
			try
			{
				XmlDeclaration newChild = xmlDocument.CreateXmlDeclaration(kgbOBx7BanbFa22Hp9.ol99ukmDA(0), kgbOBx7BanbFa22Hp9.ol99ukmDA(10), null);
				xmlDocument.AppendChild(newChild);
				XmlNode xmlNode = xmlDocument.CreateElement(kgbOBx7BanbFa22Hp9.ol99ukmDA(24));
				xmlDocument.AppendChild(xmlNode);
				// An empty list still produces a file holding only the declaration and the root
				// element.
				for (int i = 0; i < deCog.Count; i++)
				{
					XmlElement xmlElement = xmlDocument.CreateElement(kgbOBx7BanbFa22Hp9.ol99ukmDA(202));
					xmlElement.SetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(40), deCog[i].DeviceName);
					xmlElement.SetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64), deCog[i].DeviceID.ToString());
					// ToString without a culture argument uses the current culture, so
					// double.Parse in ReadXML reads the value back correctly only under the same
					// culture.
					xmlElement.SetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(84), deCog[i].DevicePosx.ToString());
					xmlElement.SetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(108), deCog[i].DevicePosy.ToString());
					xmlNode.AppendChild(xmlElement);
				}
				// The ol99ukmDA(132) string is appended to the given name, so ReadXML must be
				// passed the full saved path.
				xmlDocument.Save(file + kgbOBx7BanbFa22Hp9.ol99ukmDA(132));
			}
			catch (Exception ex)
			{
				Console.WriteLine(kgbOBx7BanbFa22Hp9.ol99ukmDA(170), ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Errors such as a missing file, a missing attribute or an unparsable number are printed
		/// and swallowed, and any slot fields assigned before the failure keep their new values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadXML(string filepath)
		{
			string path = filepath;
			try
			{
				XmlReader xmlReader = XmlReader.Create(path);
				try
				{
					while (xmlReader.Read())
					{
						XmlNodeType nodeType = xmlReader.NodeType;
						if (nodeType == XmlNodeType.Element)
						{
							if (xmlReader.Name == kgbOBx7BanbFa22Hp9.ol99ukmDA(202))
							{
								if (xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(40)) == kgbOBx7BanbFa22Hp9.ol99ukmDA(218))
								{
									this.cfgGNSS.DeviceName = kgbOBx7BanbFa22Hp9.ol99ukmDA(218);
									this.cfgGNSS.DeviceID = int.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64)));
									this.cfgGNSS.DevicePosx = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(84)));
									this.cfgGNSS.DevicePosy = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(108)));
								}
								else if (xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(40)) == kgbOBx7BanbFa22Hp9.ol99ukmDA(230))
								{
									// The ID is compared as text, not as a number; an ID that
									// matches neither string leaves both work slots unchanged.
									if (xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64)) == kgbOBx7BanbFa22Hp9.ol99ukmDA(240))
									{
										// Both work slots store the fixed ol99ukmDA(246) string as
										// their name rather than the attribute's own value.
										this.cfgWork1.DeviceName = kgbOBx7BanbFa22Hp9.ol99ukmDA(246);
										this.cfgWork1.DeviceID = int.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64)));
										this.cfgWork1.DevicePosx = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(84)));
										this.cfgWork1.DevicePosy = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(108)));
									}
									else if (xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64)) == kgbOBx7BanbFa22Hp9.ol99ukmDA(258))
									{
										this.cfgWork2.DeviceName = kgbOBx7BanbFa22Hp9.ol99ukmDA(246);
										this.cfgWork2.DeviceID = int.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(64)));
										this.cfgWork2.DevicePosx = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(84)));
										this.cfgWork2.DevicePosy = double.Parse(xmlReader.GetAttribute(kgbOBx7BanbFa22Hp9.ol99ukmDA(108)));
									}
								}
							}
						}
					}
				}
				finally
				{
					// Runs even when parsing throws, so the file is released before the outer
					// catch prints the error.
					if (xmlReader != null)
					{
						((IDisposable)xmlReader).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(kgbOBx7BanbFa22Hp9.ol99ukmDA(264), ex.Message);
			}
		}

		/// <summary>
		/// DeviceConfig(true) gives each slot an empty name instead of null, so slots that ReadXML
		/// never fills still hold a usable string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OperateDeceiveConfigXML()
		{
			this.cfgGNSS = new DeviceConfig(true);
			this.cfgWork1 = new DeviceConfig(true);
			this.cfgWork2 = new DeviceConfig(true);
		}
	}
}
