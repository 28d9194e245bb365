using System;
using System.IO;
using System.Linq;
using HCollector.FunctionClass;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;
using Xunit;

namespace Tests
{
    public class CoordSetCE_009_026
    {
        // The editor builds its paths Windows-style (folder + "\" + name); on Linux such a path is
        // one file name inside the parent folder, which reads back the same.
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string DatumBody(string path)
        {
            return string.Join("\n", File.ReadAllLines(path).TakeWhile(l => l != "[END]"));
        }

        [Fact]
        public void SavedDatumReadsBackTheSame()
        {
            string dir = NewFolder();
            string source = dir + "\\utm33s.dam";
            QUADATIA.CoordSetCE.ctl.UTM.WriteDatum(source, 33, false, "International 1924");

            using (CoordSetCE first = new CoordSetCE { GeoPath = dir, SysPath = dir })
            using (CoordSetCE second = new CoordSetCE { GeoPath = dir, SysPath = dir })
            {
                Assert.True(first.LoadDamFile(source));
                Assert.Equal("utm33s", first.DatumName);
                string saved = dir + "\\saved1.dam";
                Assert.True(first.SaveDatum(saved));

                Assert.True(second.LoadDamFile(saved));
                string again = dir + "\\saved2.dam";
                Assert.True(second.SaveDatum(again));

                Assert.Equal(DatumBody(saved), DatumBody(again));
                Assert.Contains("Lo=15", DatumBody(saved));
                Assert.Contains("North=False", DatumBody(saved));
                Assert.Contains("LocalEllipsoid=International 1924", DatumBody(saved));
                // The truck offsets and chart datum height follow the datum in a <Ver> block.
                Assert.Contains("<Ver>", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void LoadingAMissingDatumFails()
        {
            using (CoordSetCE editor = new CoordSetCE { GeoPath = NewFolder() })
            {
                Assert.False(editor.LoadDamFile(Path.Combine(NewFolder(), "none.dam")));
            }
        }

        [Fact]
        public void GeodeticToGridAndBackOnTheLoadedDatum()
        {
            string dir = NewFolder();
            string file = dir + "\\utm32n.dam";
            QUADATIA.CoordSetCE.ctl.UTM.WriteDatum(file, 32, true, "WGS84");
            HiMaxCoord coord = new HiMaxCoord();
            Assert.True(coord.LoadParam(file));
            QUADATIADatumPar par = coord.DatumPar;
            Coord.ProjectionEnum model = (Coord.ProjectionEnum)par.ProjModel;

            // On the central meridian (9°E) at 45°N the UTM northing is 0.9996 times the meridian
            // arc, 4 984 944.378 m.
            double h = 0, x = 0, y = 0;
            Coord.Btox(model, par.LEAxis, par.LEOblate, par.PPs, 45 * Math.PI / 180, 9 * Math.PI / 180, ref h, ref x, ref y, par.PPs.North, par.PPs.Eath);
            Assert.Equal(4982950.400, x, 2);
            Assert.Equal(500000.0, y, 3);

            double b = 31.2345 * Math.PI / 180, l = 11.5678 * Math.PI / 180;
            Coord.Btox(model, par.LEAxis, par.LEOblate, par.PPs, b, l, ref h, ref x, ref y, par.PPs.North, par.PPs.Eath);
            double B = 0, L = 0, H = 0;
            Coord.xtoB(model, par.LEAxis, par.LEOblate, par.PPs, x, y, h, ref B, ref L, ref H, par.PPs.North, par.PPs.Eath);
            Assert.Equal(b, B, 10);
            Assert.Equal(l, L, 10);
        }
    }
}
