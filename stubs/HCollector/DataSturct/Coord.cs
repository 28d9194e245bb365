// Stand-in for the outside HCollector members that the coordinate form (026) uses: the folder of
// the datum and grid files (HiMaxSys.GeoPathDirectoy), the project's datum settings
// (CoordSystem: truck offsets, chart datum height) and HiMaxCoord.LoadParam, which loads the
// project's datum file into the current coordinate system. Written from the callers.
using System;
using System.IO;
using QUADATIA.CoordLib;

namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        /// <summary>Folder of the datum (.Geo, datum\*.dat) and grid files; the program sets it at start-up.</summary>
        public static string GeoPathDirectoy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
    }

    public partial class CoordSystem
    {
        /// <summary>Antenna offsets from the reference point: north, east, up (m).</summary>
        public double TruckX;
        public double TruckY;
        public double TruckH;

        /// <summary>Height of the measured water-gauge zero (m).</summary>
        public double ChartDatumHeight;
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxCoord
    {
        /// <summary>The datum in use.</summary>
        public QUADATIADatumPar DatumPar = new QUADATIADatumPar();

        /// <summary>The known ellipsoids.</summary>
        public QUADATIATempPar TempPar = new QUADATIATempPar();

        /// <summary>Loads the datum file into DatumPar; false (DatumPar kept) when it cannot be read.</summary>
        public bool LoadParam(string filePath)
        {
            bool ok;
            QUADATIADatumPar par = DatumReader.ReadDatumPar(filePath, out ok, Path.GetDirectoryName(filePath));
            if (ok)
                DatumPar = par;
            return ok;
        }
    }
}
