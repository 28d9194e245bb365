/*
 * Holds fixed integer sizes and limits shared by the data structures, a default beam correction
 * matrix and a few small static helpers. Creating an instance first runs InitializeRuntime and
 * then passes the new object to FnrWCFhSNMOnqYtA0Lc. The constants are compile-time values, so no
 * instance is needed to use them.
 */
using System;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct
{
	public partial class ConstPara
    {
		public const int MAXCELL = 300;

		public const int SHORE = 2;

		public const int BEAM = 4;

		public const int COOR = 4;

		public const int VTGDATA = 2;

		public const int SITE = 2;

		public const int TRACKTYPE = 3;

		public const int AVERAGE = 4;

		public const int FLOWTYPE = 7;

		public const int SIDE = 6;

		public const int REFERENCE = 4;

		public const int MAXSURFACECELL = 100;

		/// <summary>
		/// 400 is the sum of MAXCELL (300) and MAXSURFACECELL (100).
		/// </summary>
		public const int MAXTOTALCELL = 400;

		public const int DepthVN = 10;

		/// <summary>
		/// Default beam correction matrix (4x4, row by row): the identity, as SysPara(bool) sets Trans_Matrix.
		/// </summary>
		public static readonly float[] BEAMCORREACT = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

		public const int MBVMSIZE = 4;

		public const int Maxlines = 100;

		public ConstPara() : base()
        {
			InitializeRuntime();
			FnrWCFhSNMOnqYtA0Lc(this);
		}

		internal static void InitializeRuntime()
        {
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200();
        }

		internal static bool ReturnTrue()
        {
			return true;
        }

		internal static bool ReturnFalse()
        {
			return false;
        }

		/// <summary>
		/// Copies the static data behind field handle b into array a; if a is not an array, the
		/// cast throws InvalidCastException.
		/// </summary>
		internal static void InitializeArray(object a, RuntimeFieldHandle b)
        {
			RuntimeHelpers.InitializeArray((Array)a, b);
        }
	}
}
