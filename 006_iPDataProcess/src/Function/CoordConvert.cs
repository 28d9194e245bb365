/*
 * Converts survey points between geodetic latitude, longitude and height (in degrees),
 * Earth-centred Cartesian X, Y, Z, and projected plane x, y, h, and measures distances between
 * points. The constructor reads the datum and projection settings once and loads the ellipsoid
 * table from Config/Ellipse.xml under the application start folder. Each public Get method fills
 * the missing coordinate sets of one point in place through one of three private routines. Those
 * routines call the coordinate library in radians and hand degrees back to the caller.
 */
using System;
using HCollector.FunctionClass;
using iPCollector.DataStruct;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace iPDataProcess.Function
{
    public class CoordConvert
    {
        /// <summary>
        /// Semi-major axis and flattening of the source ellipsoid, looked up by the datum's source
        /// index; every conversion below uses this pair.
        /// </summary>
        private double sourceea;
        private double sourceef;
        private double localea;
        private double localef;
        private QUADATIADatumPar datumPar = new QUADATIADatumPar();
        private QUADATIAProjPars pps;
        private QUADATIA.CoordLib.Coord.ProjectionEnum mModel;
        private QUADATIATempPar tempPar = new QUADATIATempPar();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoordConvert()
        {
            HiMaxCoord hiMaxCoord = new HiMaxCoord();
            datumPar = hiMaxCoord.DatumPar;
            tempPar = hiMaxCoord.TempPar;
            string ellipseFile = Application.StartupPath + "/Config/Ellipse.xml";
            // The ellipsoid table must be loaded before the four lookups below, since they index
            // it by the datum's ellipsoid numbers.
            tempPar.pEllipser = DatumReader.ReadEllipses(ellipseFile);
            sourceea = tempPar.pEllipser[datumPar.SouceEllips].A;
            sourceef = tempPar.pEllipser[datumPar.SouceEllips].F;
            localea = tempPar.pEllipser[datumPar.LocalEllips].A;
            localef = tempPar.pEllipser[datumPar.LocalEllips].F;
            pps = datumPar.PPs;
            // The stored projection model number is cast straight to the library's enum, so it
            // must match one of that enum's values.
            mModel = (QUADATIA.CoordLib.Coord.ProjectionEnum)datumPar.ProjModel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetProjectParams(double midLontitude, int scale)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetxyhByBLH(ref brateZaPoint point)
        {
            BLHtoXYZxyh(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetxyByBL(ref brateZaPoint point)
        {
            // Runs the same routine as GetxyhByBLH, so X, Y, Z and h are written as well as x and
            // y.
            BLHtoXYZxyh(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBLHByxyh(ref brateZaPoint point)
        {
            xyhtoBLHXYZ(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBLByxy(ref brateZaPoint point)
        {
            xyhtoBLHXYZ(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBLHByXYZ(ref brateZaPoint point)
        {
            XYZtoBLHxyh(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetxyhByXYZ(ref brateZaPoint point)
        {
            XYZtoBLHxyh(sourceea, sourceef, mModel, pps, ref point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BLHtoXYZxyh(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum nModel, QUADATIAProjPars par, ref brateZaPoint coord)
        {
            double b = coord.B;
            double l = coord.L;
            // The library works in radians, so B and L are converted here and the original degree
            // values are put back at the end; for example, B = 30 becomes about 0.5236.
            coord.B = b / 180.0 * Math.PI;
            coord.L = l / 180.0 * Math.PI;
            QUADATIA.CoordLib.Coord.BtoX(a, f, coord.B, coord.L, coord.H, ref coord.X, ref coord.Y, ref coord.Z);
            // h starts as a copy of the ellipsoidal height H, and whatever the projection call
            // leaves in it is stored as the plane height.
            double h = coord.H;
            QUADATIA.CoordLib.Coord.Btox(nModel, a, f, par, coord.B, coord.L, ref h, ref coord.x, ref coord.y, par.North, par.Eath);
            coord.h = h;
            coord.B = b;
            coord.L = l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void XYZtoBLHxyh(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum nModel, QUADATIAProjPars par, ref brateZaPoint coord)
        {
            QUADATIA.CoordLib.Coord.XtoB(a, f, coord.X, coord.Y, coord.Z, ref coord.B, ref coord.L, ref coord.H);
            double h = coord.H;
            // B and L are still in radians from XtoB, so the projection runs before the conversion
            // to degrees below.
            QUADATIA.CoordLib.Coord.Btox(nModel, a, f, par, coord.B, coord.L, ref h, ref coord.x, ref coord.y, par.North, par.Eath);
            coord.h = h;
            double b = coord.B;
            double l = coord.L;
            coord.B = b * 180.0 / Math.PI;
            coord.L = l * 180.0 / Math.PI;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xyhtoBLHXYZ(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum nModel, QUADATIAProjPars par, ref brateZaPoint coord)
        {
            QUADATIA.CoordLib.Coord.xtoB(nModel, a, f, par, coord.x, coord.y, coord.h, ref coord.B, ref coord.L, ref coord.H, par.North, par.Eath);
            // The ellipsoidal height from the inverse projection is replaced by the input plane
            // height, so X, Y, Z are computed with h as the height.
            coord.H = coord.h;
            QUADATIA.CoordLib.Coord.BtoX(a, f, coord.B, coord.L, coord.H, ref coord.X, ref coord.Y, ref coord.Z);
            double b = coord.B;
            double l = coord.L;
            coord.B = b * 180.0 / Math.PI;
            coord.L = l * 180.0 / Math.PI;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDistanceByxy(brateZaPoint p1, brateZaPoint p2)
        {
            double dx = p1.x - p2.x;
            double dy = p1.y - p2.y;
            // Plane distance only; for example, dx = 3 and dy = 4 give 5.
            return Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDistanceByBL(brateZaPoint p1, brateZaPoint p2)
        {
            // Both points are projected first, so their B and L must be in degrees and set on the
            // source ellipsoid.
            GetxyByBL(ref p1);
            GetxyByBL(ref p2);
            return GetDistanceByxy(p1, p2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDistanceByxyh(brateZaPoint p1, brateZaPoint p2)
        {
            double dx = p1.x - p2.x;
            double dy = p1.y - p2.y;
            double dh = p1.h - p2.h;
            // Straight-line distance that includes height; for example, dx = 2, dy = 3 and dh = 6
            // give 7.
            return Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0) + Math.Pow(dh, 2.0));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDistanceByBLH(brateZaPoint p1, brateZaPoint p2)
        {
            GetxyhByBLH(ref p1);
            GetxyhByBLH(ref p2);
            return GetDistanceByxyh(p1, p2);
        }
    }
}
