/*
 * Reads and writes a display's record-drawing settings in an INI file at displayFilePath, all
 * under one section, by overriding the base DisplayConfig load and save. LoadParam parses each key
 * into RecordParam and replaces any value that fails to parse with a fixed default, so one bad key
 * never stops the rest from loading. SaveParam writes the same keys back in a text form that
 * LoadParam can parse again. Section names, key names, separators and number formats all come from
 * GetText by numeric id, so a load and a save that use the same id refer to the same key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SCollector.FunctionClass
{
    public partial class SingleDisplayConfig : DisplayConfig
    {
        public override bool LoadParam()
        {
            // A missing file returns false before anything is read, so RecordParam and the base
            // settings keep whatever values they already had.
            if (!File.Exists(displayFilePath))
            {
                return false;
            }
            INIClass iNIClass = new INIClass(displayFilePath);
            string content = "";
            string section = "";
            section = GetText(344);

            content = iNIClass.ReadString(section, GetText(374));
            // Enum.Parse throws on an empty, unknown or wrongly cased name, and the catch then
            // falls back to Single.
            try
            {
                RecordParam.ColorMode = (RecordColorMode)Enum.Parse(typeof(RecordColorMode), content);
            }
            catch
            {
                RecordParam.ColorMode = RecordColorMode.Single;
            }

            content = iNIClass.ReadString(section, GetText(396));
            try
            {
                // Entries are separated by spaces and each entry is R,G,B. For example, "0,0,255"
                // gives an opaque color with R=0, G=0 and B=255. Empty pieces from repeated or
                // trailing spaces are skipped.
                string[] entries = content.Split(new char[] { ' ' });
                List<Color> list = new List<Color>();
                for (int w = 0; w < entries.Length; w++)
                {
                    if (entries[w] == string.Empty)
                    {
                        continue;
                    }
                    string[] rgb = entries[w].Split(new char[] { ',' });
                    // Fewer than three parts, a non-number, or a component outside 0 to 255 throws
                    // here, and the catch discards the whole list rather than just that entry.
                    list.Add(Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2])));
                }
                // An empty or blank value would leave no colors, so it is sent to the same
                // fallback of one blue color.
                if (list.Count < 1)
                {
                    throw new Exception(GetText(428));
                }
                RecordParam.ColorsTemplate = list.ToArray();
            }
            catch
            {
                RecordParam.ColorsTemplate = new Color[] { Color.Blue };
            }

            content = iNIClass.ReadString(section, GetText(472));
            try
            {
                // Each numeric key parses on its own, so a bad MaxDepth does not affect
                // DepthThreshold or MinDepth.
                RecordParam.DepthThreshold = double.Parse(content);
            }
            catch
            {
                RecordParam.DepthThreshold = 20.0;
            }

            content = iNIClass.ReadString(section, GetText(504));
            try
            {
                RecordParam.MaxDepth = double.Parse(content);
            }
            catch
            {
                RecordParam.MaxDepth = 100.0;
            }

            content = iNIClass.ReadString(section, GetText(524));
            try
            {
                RecordParam.MinDepth = double.Parse(content);
            }
            catch
            {
                RecordParam.MinDepth = 5.0;
            }

            content = iNIClass.ReadString(section, GetText(544));
            try
            {
                RecordParam.RectSize = double.Parse(content);
            }
            catch
            {
                RecordParam.RectSize = 2.0;
            }

            content = iNIClass.ReadString(section, GetText(564));
            try
            {
                RecordParam.Type = (RecordDisplayType)Enum.Parse(typeof(RecordDisplayType), content);
            }
            catch
            {
                RecordParam.Type = RecordDisplayType.Circle;
            }

            content = iNIClass.ReadString(section, GetText(576));
            try
            {
                // bool.Parse accepts "True" or "False" in any case, which matches what
                // bool.ToString writes on save.
                RecordParam.ShowCode = bool.Parse(content);
            }
            catch
            {
                RecordParam.ShowCode = true;
            }

            content = iNIClass.ReadString(section, GetText(596));
            try
            {
                RecordParam.ShowSpace = double.Parse(content);
            }
            catch
            {
                RecordParam.ShowSpace = 0.0;
            }

            content = iNIClass.ReadString(section, GetText(618));
            try
            {
                RecordParam.ShowMarkPoint = bool.Parse(content);
            }
            catch
            {
                RecordParam.ShowMarkPoint = false;
            }

            content = iNIClass.ReadString(section, GetText(656));
            try
            {
                RecordParam.ShowBLHGrid = bool.Parse(content);
            }
            catch
            {
                RecordParam.ShowBLHGrid = false;
            }

            content = iNIClass.ReadString(section, GetText(682));
            try
            {
                RecordParam.ShowCrossGrid = bool.Parse(content);
            }
            catch
            {
                RecordParam.ShowCrossGrid = false;
            }

            content = iNIClass.ReadString(section, GetText(618));
            try
            {
                RecordParam.ShowMarkPoint = bool.Parse(content);
            }
            catch
            {
                RecordParam.ShowMarkPoint = false;
            }

            content = iNIClass.ReadString(section, GetText(712));
            try
            {
                // Each entry is Min,Max,PackedArgb. For example, "10,20,-16776961" gives Min 10,
                // Max 20 and the opaque blue whose ToArgb value is -16776961. The packed form
                // keeps alpha, unlike the RGB-only template colors above.
                string[] entries = content.Split(new char[] { ' ' });
                List<ColorTable> list = new List<ColorTable>();
                for (int i = 0; i < entries.Length; i++)
                {
                    string item = entries[i];
                    if (item == string.Empty)
                    {
                        continue;
                    }
                    string[] parts = item.Split(new char[] { ',' });
                    ColorTable colorTable = default(ColorTable);
                    colorTable.Min = double.Parse(parts[0]);
                    colorTable.Max = double.Parse(parts[1]);
                    colorTable.Color = Color.FromArgb(int.Parse(parts[2]));
                    list.Add(colorTable);
                }
                RecordParam.ColorTable = list.ToArray();
            }
            catch
            {
                // On any parse error the fallback is an empty table, not a default entry, so
                // callers must accept a zero-length ColorTable.
                RecordParam.ColorTable = new ColorTable[0];
            }

            // Only after all of the keys above are applied is the base class's own loading run,
            // and its result becomes the return value.
            return base.LoadParam();
        }

        public override bool SaveParam()
        {
            // The base settings are saved first, and if that fails this method returns false
            // without writing any of its own keys.
            if (!base.SaveParam())
            {
                return false;
            }
            INIClass iNIClass = new INIClass(displayFilePath);
            string content = "";
            string section = "";
            section = GetText(344);

            iNIClass.WriteValue(section, GetText(374), RecordParam.ColorMode.ToString());

            content = "";
            // A null template writes an empty value, which LoadParam then turns into the single
            // blue fallback.
            if (RecordParam.ColorsTemplate != null)
            {
                Color[] colors = RecordParam.ColorsTemplate;
                for (int i = 0; i < colors.Length; i++)
                {
                    Color color = colors[i];
                    // Only R, G and B are written, so alpha is lost. On reload, FromArgb with
                    // three components gives an opaque color.
                    content = content + color.R.ToString() + GetText(288) + color.G.ToString() + GetText(288) + color.B.ToString();
                    // The separator is added after every entry, including the last one. The load
                    // side can cope with this because it skips empty pieces.
                    content += GetText(736);
                }
            }
            iNIClass.WriteValue(section, GetText(396), content);

            // Each double uses the format from GetText(742), and the matching double.Parse on load
            // reads it back with the current culture.
            iNIClass.WriteValue(section, GetText(472), RecordParam.DepthThreshold.ToString(GetText(742)));
            iNIClass.WriteValue(section, GetText(504), RecordParam.MaxDepth.ToString(GetText(742)));
            iNIClass.WriteValue(section, GetText(524), RecordParam.MinDepth.ToString(GetText(742)));
            iNIClass.WriteValue(section, GetText(544), RecordParam.RectSize.ToString(GetText(742)));
            iNIClass.WriteValue(section, GetText(564), RecordParam.Type.ToString());
            iNIClass.WriteValue(section, GetText(576), RecordParam.ShowCode.ToString());
            iNIClass.WriteValue(section, GetText(596), RecordParam.ShowSpace.ToString(GetText(742)));
            iNIClass.WriteValue(section, GetText(618), RecordParam.ShowMarkPoint.ToString());
            iNIClass.WriteValue(section, GetText(656), RecordParam.ShowBLHGrid.ToString());
            iNIClass.WriteValue(section, GetText(682), RecordParam.ShowCrossGrid.ToString());

            content = "";
            if (RecordParam.ColorTable != null)
            {
                ColorTable[] tables = RecordParam.ColorTable;
                for (int j = 0; j < tables.Length; j++)
                {
                    ColorTable colorTable = tables[j];
                    // Color is written as a single signed ARGB integer, which Color.FromArgb(int)
                    // on load turns back into the same color.
                    content = content + colorTable.Min.ToString(GetText(742)) + GetText(288) + colorTable.Max.ToString(GetText(742)) + GetText(288) + colorTable.Color.ToArgb().ToString();
                    content += GetText(736);
                }
            }
            iNIClass.WriteValue(section, GetText(712), content);

            return true;
        }

        /// <summary>
        /// Every INI section name, key, separator and format string in this class is looked up
        /// through this one method by numeric id.
        /// </summary>
        private static string GetText(int id)
        {
            return (string)QPjNKmr6ujmQF1fHtG.QkFavb8tqCHCwCvfl9.mxXEtDSJL(id);
        }
    }
}
