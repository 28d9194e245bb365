using System.Collections.Generic;
using brateZaProcessing;
using iPCollector.DataStruct;
using Xunit;

namespace Tests
{
    public class BrateZaProcessingTests
    {
        // Control points: the dialog hands back the points it holds with the radius, coordinate
        // type and fixed-point flag; a row whose coordinates are no numbers is left out.
        [Fact]
        public void CtrlPointAdd_GetSetting_KeepsNumericPointsAndSettings()
        {
            var p = new brateZaPoint(true) { PointName = "P1", E = 500.5, N = 300.25, U = 2 };
            var q = new brateZaPoint(true) { PointName = "P2", E = double.NaN, N = 1 };
            using (var dlg = new CtrlPointAddForm(new List<brateZaPoint> { p, q }, 25f, 1, true))
            {
                List<brateZaPoint> points = null; float range = 0; int coord = 0; bool fix = false;
                dlg.GetSetting(ref points, ref range, ref coord, ref fix);
                Assert.Single(points);
                Assert.Equal("P1", points[0].PointName);
                Assert.Equal(500.5, points[0].E);
                Assert.Equal(25f, range);
                Assert.Equal(1, coord);
                Assert.True(fix);
            }
        }
    }
}
