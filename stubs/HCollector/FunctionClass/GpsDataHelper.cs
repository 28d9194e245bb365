// Stand-in for the outside HCollector.FunctionClass.GpsDataHelper that 030_FProjectTask's data sync
// calls: reads a line's cached GPS samples (.gps), one sample a line:
// time,latitude,longitude,height (time in any form DateTime parses, invariant culture; degrees,
// metres); lines that do not parse are skipped.
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace HCollector.FunctionClass
{
    public static partial class GpsDataHelper
    {
        public static List<GPSInfo> ReadGpsDataFromFile(string path)
        {
            List<GPSInfo> samples = new List<GPSInfo>();
            if (!File.Exists(path))
                return samples;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(',');
                DateTime time;
                double lat, lon, height = 0;
                if (parts.Length < 3
                    || !DateTime.TryParse(parts[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                    || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                    || !double.TryParse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
                    continue;
                if (parts.Length > 3)
                    double.TryParse(parts[3].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out height);
                samples.Add(new GPSInfo { Time = time, Latitude = lat, Longitude = lon, Heigh = height });
            }
            return samples;
        }
    }
}
