using System;
using System.Runtime.InteropServices;

namespace WindowsAPI
{
	/// <summary>
	/// The rest of GDI: the other names the drawing code passes its styles, modes and stock
	/// objects under, and the calls that take them.
	/// </summary>
	public partial class GDI
	{
		/// <summary>
		/// The hollow brush is the null stock brush (stock object 5).
		/// </summary>
		public const int HOLLOW_BRUSH    = NULL_BRUSH;
		public const int Null_BRUSH      = NULL_BRUSH;

		public enum PenType
		{
			PS_SOLID = GDI.PS_SOLID,
			PS_DASH = GDI.PS_DASH,
			PS_DOT = GDI.PS_DOT,
		}

		public enum BkMode
		{
			TRANSPARENT = GDI.TRANSPARENT,
			OPAQUE = 2,
		}

		public enum AlignText
		{
			TA_LEFT = GDI.TA_LEFT,
			TA_RIGHT = GDI.TA_RIGHT,
			TA_CENTER = GDI.TA_CENTER,
			TA_BOTTOM = GDI.TA_BOTTOM,
			TA_BASELINE = GDI.TA_BASELINE,
		}

		public static class GDIObject
		{
			public const int Null_Brush = NULL_BRUSH;
			public const int Null_Pen = NULL_PEN;
		}

		public static int CreatePen(PenStyle nPenStyle, int nWidth, int crColor)
		{
			return CreatePen((int)nPenStyle, nWidth, crColor);
		}//CreatePen

		/// <summary>
		/// The bool flags become the 0/1 bytes of the LOGFONT, the enums their native values.
		/// </summary>
		public static int CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, FontWeight fnWeight, bool fdwItalic, bool fdwUnderline, bool fdwStrikeOut, int fdwCharSet, FontOutPrecision fdwOutputPrecision, FontClipPrecision fdwClipPrecision, FontQuality fdwQuality, FontPitch fdwPitchAndFamily, string lpszFace)
		{
			return CreateFont(nHeight, nWidth, nEscapement, nOrientation, (int)fnWeight, fdwItalic ? 1 : 0, fdwUnderline ? 1 : 0, fdwStrikeOut ? 1 : 0, fdwCharSet, (int)fdwOutputPrecision, (int)fdwClipPrecision, (int)fdwQuality, (int)fdwPitchAndFamily, lpszFace);
		}//CreateFont

		/// <summary>
		/// Draws an ellipse in the bounding box (X1,Y1)-(X2,Y2) with the selected pen and brush.
		/// </summary>
		public static int DrawEllipse(IntPtr hdc, int X1, int Y1, int X2, int Y2)
		{
			return Ellipse(hdc, X1, Y1, X2, Y2);
		}//DrawEllipse

		/// <summary>
		/// Desktop only. Sets the bounds accumulation flags (e.g. 1 = DCB_RESET) without a bounds
		/// rectangle and returns the previous state.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="SetBoundsRect")]
		private static extern int SetBoundsRectGDI(IntPtr hdc, IntPtr lprcBounds, int flags);
		public static int SetBoundsRect(IntPtr hdc, int flags)
		{
			return SetBoundsRectGDI(hdc, IntPtr.Zero, flags);
		}//SetBoundsRect
	}//GDI

	public enum PenStyle
	{
		Solid = GDI.PS_SOLID,
		Dash = GDI.PS_DASH,
		Dot = GDI.PS_DOT,
	}

	/// <summary>
	/// Pen styles as plain ints, passed straight to GDI.CreatePen.
	/// </summary>
	public static class PenStyles
	{
		public const int PS_SOLID = GDI.PS_SOLID;
		public const int PS_DASH = GDI.PS_DASH;
		public const int PS_DOT = GDI.PS_DOT;
	}

	public enum FontWeight
	{
		FW_LIGHT = GDI.FW_LIGHT,
		FW_NORMAL = GDI.FW_NORMAL,
		FW_MEDIUM = GDI.FW_MEDIUM,
		FW_BOLD = GDI.FW_BOLD,
		FW_HEAVY = GDI.FW_HEAVY,
	}

	public enum FontOutPrecision
	{
		OUT_DEFAULT_PRECIS = GDI.OUT_DEFAULT_PRECIS,
	}

	public enum FontClipPrecision
	{
		CLIP_DEFAULT_PRECIS = GDI.CLIP_DEFAULT_PRECIS,
	}

	public enum FontQuality
	{
		DEFAULT_QUALITY = GDI.DEFAULT_QUALITY,
		DRAFT_QUALITY = 1,
		NONANTIALIASED_QUALITY = GDI.NONANTIALIASED_QUALITY,
	}

	[Flags]
	public enum FontPitch
	{
		DEFAULT_PITCH = GDI.DEFAULT_PITCH,
		FIXED_PITCH = 1,
		VARIABLE_PITCH = 2,
		FF_SWISS = GDI.FF_SWISS,
	}
}
