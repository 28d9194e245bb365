// Stand-in for the outside HCollector.FunctionClass types that the base-map import (008) uses:
// HiMaxTask (the project settings file; here only its map section) and ProjectMapFile (reading
// survey point files and writing/reading the project's .dep depth files). Written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        /// <summary>
        /// The map files the project shows (section [Map] of the project file).
        /// </summary>
        public MapConfig MapParam = new MapConfig();

        /// <summary>
        /// Writes the [Map] section (Count, File0..FileN-1) into the project file, keeping the
        /// file's other sections. False when the file cannot be written.
        /// </summary>
        public virtual bool SaveParam(string filePath)
        {
            try
            {
                INIClass ini = new INIClass(filePath);
                string[] files = MapParam.FilesName ?? new string[0];
                ini.WriteValue("Map", "Count", files.Length.ToString(CultureInfo.InvariantCulture));
                for (int i = 0; i < files.Length; i++)
                    ini.WriteValue("Map", "File" + i.ToString(CultureInfo.InvariantCulture), files[i]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the [Map] section back from the project file. False when the file is missing or
        /// the section cannot be read.
        /// </summary>
        public virtual bool LoadParam(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            try
            {
                INIClass ini = new INIClass(filePath);
                string count = ini.IniReadValue("Map", "Count");
                string[] files = new string[count.Length == 0 ? 0 : int.Parse(count, CultureInfo.InvariantCulture)];
                for (int i = 0; i < files.Length; i++)
                    files[i] = ini.IniReadValue("Map", "File" + i.ToString(CultureInfo.InvariantCulture));
                MapParam.FilesName = files;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Depth point files. Every reader returns null when the file cannot be opened or a line
    /// cannot be parsed; numbers are read and written with the invariant culture.
    /// </summary>
    public partial class ProjectMapFile
    {
        private static readonly char[] Separators = new char[] { ',', ' ', '\t', ';' };

        /// <summary>
        /// Survey point file (.dat): "name,code,east,north,height" per line. A numeric name is the
        /// point's code, else its line number; the height becomes negated depth.
        /// </summary>
        public static PointNED[] ReadDatFile(string filePath)
        {
            return ReadLines(filePath, delegate (string[] cols, int lineNumber)
            {
                int code;
                PointNED p = new PointNED();
                p.Code = int.TryParse(cols[0], out code) ? code : lineNumber;
                p.Y = ParseNumber(cols[2]);
                p.X = ParseNumber(cols[3]);
                p.Depth = -ParseNumber(cols[4]);
                return p;
            }, new char[] { ',' }, StringSplitOptions.None);
        }

        /// <summary>
        /// Plain point file (.xyz/.txt): "east north depth" per line, split on comma, blank, tab or
        /// semicolon; the code is the line number.
        /// </summary>
        public static PointNED[] ReadXyzFile(string filePath)
        {
            return ReadLines(filePath, delegate (string[] cols, int lineNumber)
            {
                PointNED p = new PointNED();
                p.Code = lineNumber;
                p.Y = ParseNumber(cols[0]);
                p.X = ParseNumber(cols[1]);
                p.Depth = ParseNumber(cols[2]);
                return p;
            }, Separators, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The project's depth file (.dep): "code,north,east,depth" per line.
        /// </summary>
        public static PointNED[] ReadDepFile(string filePath)
        {
            return ReadLines(filePath, delegate (string[] cols, int lineNumber)
            {
                PointNED p = new PointNED();
                p.Code = int.Parse(cols[0], CultureInfo.InvariantCulture);
                p.X = ParseNumber(cols[1]);
                p.Y = ParseNumber(cols[2]);
                p.Depth = ParseNumber(cols[3]);
                return p;
            }, new char[] { ',' }, StringSplitOptions.None);
        }

        /// <summary>
        /// Writes the points as a .dep file, replacing any file there. False when it cannot be
        /// written.
        /// </summary>
        public static bool WriteDepFile(string filePath, PointNED[] points)
        {
            if (points == null)
                return false;
            try
            {
                using (StreamWriter writer = new StreamWriter(filePath, false))
                {
                    foreach (PointNED p in points)
                    {
                        writer.WriteLine(string.Join(",", new string[] {
                            p.Code.ToString(CultureInfo.InvariantCulture),
                            p.X.ToString("R", CultureInfo.InvariantCulture),
                            p.Y.ToString("R", CultureInfo.InvariantCulture),
                            p.Depth.ToString("R", CultureInfo.InvariantCulture) }));
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private delegate PointNED LineParser(string[] cols, int lineNumber);

        private static PointNED[] ReadLines(string filePath, LineParser parse, char[] separators, StringSplitOptions options)
        {
            try
            {
                List<PointNED> points = new List<PointNED>();
                int lineNumber = 0;
                foreach (string line in File.ReadAllLines(filePath))
                {
                    lineNumber++;
                    if (line.Trim().Length == 0)
                        continue;
                    points.Add(parse(line.Trim().Split(separators, options), lineNumber));
                }
                return points.ToArray();
            }
            catch
            {
                return null;
            }
        }

        private static double ParseNumber(string text)
        {
            return double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
