/*
 * Wraps Win32 GDI drawing calls and the related user32 and Msimg32 calls so the same static
 * methods run on desktop Windows and on Windows CE. Most public methods test
 * Environment.OSVersion.Platform on each call. They forward to a coredll.dll import on WinCE and
 * to the desktop DLL import otherwise, and a few desktop-only imports are exposed directly. Device
 * contexts travel as IntPtr, while pens, brushes, fonts, bitmaps and regions travel as int
 * handles. The usual GDI order therefore applies: create an object, SelectObject it into a DC,
 * draw, select the previous object back, then DeleteObject. Helpers built on the wrappers make
 * fonts, text output, gradients, arcs, colors and four-operand raster codes, and some of them
 * adjust their arguments before forwarding.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace WindowsAPI
{
	
	public partial class GDI
	{
		/// <summary>
		/// Stock object indices for GetStockObject; the DC pen and DC brush take their colors from
		/// SetDCPenColor and SetDCBrushColor, so one stock object serves many colors without
		/// creating a new pen or brush for each.
		/// </summary>
		public const int DC_BRUSH = 18;
		public const int DC_PEN = 19;

		//
		// Stock Logical Objects
		//
		public const int BLACK_PEN       = 7;
		public const int BLACK_BRUSH     = 4;
		public const int WHITE_BRUSH     = 0;

		public const int PS_USERSTYLE    = 7;

		public const int BS_PATTERN      = 3;

		//
		// Color Types
		//
		public const int DIB_PAL_COLORS = 1;

		/// <summary>
		/// Index values for GetDeviceCaps; dividing HORZRES by HORZSIZE gives pixels per
		/// millimetre, e.g. 1024 pixels over 270 mm is about 3.8.
		/// </summary>
		public const int VERTSIZE       = 6; /*  Vertical height in millimeters    */
		public const int VERTRES        = 10; /*  Height, in raster lines           */
		public const int HORZRES        = 8; /*  Width, in pixels                  */
		public const int HORZSIZE       = 4; /*  Horizontal width in millimeters   */

		/// <summary>
		/// Geometric pen end caps, combined by OR with PS_GEOMETRIC and a base pen style;
		/// PS_ENDCAP_ROUND is 0, so a geometric pen gets round caps when no cap bit is set.
		/// </summary>
		public const int PS_ENDCAP_FLAT = 0x00000200;
		public const int PS_ENDCAP_ROUND = 0x00000000;
		public const int PS_ENDCAP_SQUARE = 0x00000100;
		public const int PS_GEOMETRIC = 0x00010000;

		public const int BS_SOLID = 0;

		/// <summary>
		/// Mix modes for SetROP2; with R2_NOTXORPEN each pixel becomes NOT(pen XOR dest), so
		/// drawing the same line twice restores the pixels underneath.
		/// </summary>
		public const int R2_NOTXORPEN = 10;

		public const int R2_MASKPENNOT = 5;

		//
		// Stock Logical Objects
		//
		public const int NULL_BRUSH      = 5;
		/// <summary>
		/// Selecting NULL_PEN makes Rectangle, Ellipse and Polygon fill without an outline, and
		/// selecting NULL_BRUSH makes them draw an outline without a fill.
		/// </summary>
		public const int NULL_PEN        = 8;

		/// <summary>
		/// Zero handle value; CreateHatchBrush returns it on WinCE, and a failed create call also
		/// yields 0.
		/// </summary>
		public const int NULL            = 0;

		//
		// Pen Styles
		//
		public const int PS_SOLID        = 0;
		/// <summary>
		/// CreatePen on WinCE rewrites PS_DOT to PS_DASH, so dotted pens come out dashed there.
		/// </summary>
		public const int PS_DASH         = 1;       //#                       -------    */
		public const int PS_DOT          = 2;       //.                       .......    */

		//
		// Background Modes
		//
		public const int TRANSPARENT     = 1;

		//
		// Font Weights
		//
		public const int FW_LIGHT        = 300;
		/// <summary>
		/// Values for LOGFONT.lfWeight; the short CreateFont overload always passes FW_NORMAL.
		/// </summary>
		public const int FW_NORMAL       = 400;
		public const int FW_MEDIUM       = 500;
		public const int FW_BOLD         = 700;
		public const int FW_HEAVY        = 900;
		public const int FW_BLACK        = FW_HEAVY;

		//
		// Well-known Character Sets
		//
		public const int ANSI_CHARSET    = 0;
		/// <summary>
		/// The short CreateFont overload passes 0 for charset, precisions and quality, which
		/// matches these defaults, and it uses FF_SWISS for pitch and family.
		/// </summary>
		public const int OUT_DEFAULT_PRECIS = 0;
		public const int CLIP_DEFAULT_PRECIS = 0;
		public const int DEFAULT_QUALITY = 0;
		public const int DEFAULT_PITCH = 0x00;
		public const int FF_SWISS        = 0x20;      // Variable stroke width, sans - serifs.  

		//
		// Flags for DrawText() 
		//
		public const int DT_LEFT         = 0x00000000;
		/// <summary>
		/// DrawText format bits are combined by OR; DT_LEFT and DT_TOP are 0, so they apply
		/// whenever no other alignment bit is set. TextOut passes DT_SINGLELINE | DT_NOCLIP, which
		/// is 0x120.
		/// </summary>
		public const int DT_TOP          = 0x00000000;
		public const int DT_CENTER       = 0x00000001;
		public const int DT_RIGHT        = 0x00000002;
		public const int DT_VCENTER      = 0x00000004;
		public const int DT_BOTTOM       = 0x00000008;
		public const int DT_SINGLELINE   = 0x00000020;
		public const int DT_NOCLIP       = 0x00000100;

		/// <summary>
		/// Used with GetDeviceCaps to turn point sizes into pixels, e.g. 10 points at 96 dpi is 10
		/// * 96 / 72, about 13 pixels.
		/// </summary>
		public const int LOGPIXELSX      = 88;    /* Logical pixels/inch in X                 */

		//
		//
		// Ternary raster operations
		//
		public const int SRCCOPY         = 0x00CC0020; /* dest = source                   */
		/// <summary>
		/// Raster codes passed as dwRop to BitBlt, StretchBlt and MaskBlt; MAKEROP4 joins two of
		/// them for MaskBlt.
		/// </summary>
		public const int MERGECOPY       = 0x00C000CA; /* dest = (source AND pattern)     */

		/// <summary>
		/// With this bit DrawText only measures: the RECT passed by ref is resized to fit the text,
		/// and nothing is drawn.
		/// </summary>
		public const int DT_CALCRECT     = 0x00000400;

		//
		// Bitmap compression
		//
		public const int BI_RGB          = 0;


		//
		// RGB color table
		//
		public const int DIB_RGB_COLORS  = 0; /* palette entries contain literal RGB values */

		//
		// ZoomDevice
		//
		public const int COLORONCOLOR    = 3;

		/// <summary>
		/// SetTextAlign flags take one horizontal and one vertical value joined by OR, e.g.
		/// TA_CENTER | TA_BOTTOM is 14; TA_BASELINE (24) contains TA_BOTTOM's bit 8.
		/// </summary>
		public const int TA_LEFT         = 0;
		public const int TA_CENTER       = 6;
		public const int TA_TOP          = 0;
		public const int TA_BOTTOM       = 8;
		public const int TA_BASELINE     = 24;
		public const int TA_RIGHT        = 2;

		//
		// Mapping Modes
		//
		public const int MM_HIMETRIC     = 3;
		/// <summary>
		/// Mapping modes; under MM_HIMETRIC one logical unit is 0.01 mm and under MM_LOENGLISH it
		/// is 0.01 inch, with y growing upward.
		/// </summary>
		public const int MM_LOENGLISH    = 4;

		//
		// Region Flags
		//
		public const int RGN_AND			= 1;
		/// <summary>
		/// CombineRgn modes; RGN_DIFF keeps the parts of the first source that lie outside the
		/// second, and RGN_COPY ignores the second source.
		/// </summary>
		public const int RGN_COPY			= 5;
		public const int RGN_DIFF		= 4;
		public const int RGN_OR          = 2;
		public const int RGN_XOR         = 3;

		//
		// Polygon Fill Mode
		//
		public const int ALTERNATE       = 1;
		/// <summary>
		/// Polygon fill modes: ALTERNATE fills areas crossed an odd number of times from outside,
		/// while WINDING fills every area with a nonzero winding count.
		/// </summary>
		public const int WINDING         = 2;

		/// <summary>
		/// Blitting the same source twice with SRCINVERT restores the destination, because XOR
		/// undoes itself.
		/// </summary>
		public const int SRCINVERT		= 0x00660046; /* dest = source XOR dest					*/
		public const int SRCAND			  = 0x008800C6; /* dest = source AND dest					*/

		/// <summary>
		/// ulMode values for GradientFill; the two RECT modes take GRADIENT_RECT meshes, and the
		/// triangle overload passes GRADIENT_FILL_TRIANGLE itself.
		/// </summary>
		public const int GRADIENT_FILL_RECT_H	= 0x00000000;
		public const int GRADIENT_FILL_RECT_V	= 0x00000001;
		public const int GRADIENT_FILL_TRIANGLE = 0x00000002;
		public const int GRADIENT_FILL_OP_FLAG	= (0x000000ff);

		/// <summary>
		/// CreateFontIndirect ORs this into the lfQuality of every font it creates.
		/// </summary>
		public const int NONANTIALIASED_QUALITY      = (3);            

		/// <summary>
		/// Hatch styles for CreateHatchBrush, which returns 0 on WinCE whatever style is given.
		/// </summary>
		public const int HS_HORIZONTAL = 0;       /* ----- */
		public const int HS_VERTICAL   = 1;       /* ||||| */
		public const int HS_FDIAGONAL  = 2;       /* \\\\\ */
		public const int HS_BDIAGONAL  = 3;       /* ///// */
		public const int HS_CROSS      = 4;       /* +++++ */
		public const int HS_DIAGCROSS  = 5;       /* xxxxx */

		#region Adv GDI
		/// <summary>
		/// Desktop-only import with no WinCE branch; the color only affects drawing once the stock
		/// DC_PEN is selected into hdc, and the call returns the previous color.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError=true)]
		public static extern int SetDCPenColor(IntPtr hdc, int color);

		[DllImport("gdi32.dll", SetLastError=true)]
		public static extern int SetDCBrushColor(IntPtr hdc, int color);

		/// <summary>
		/// Draws a line from the current position to the start of the arc and then the arc itself;
		/// angles are in degrees, counterclockwise from the x-axis, and the current position moves
		/// to the arc's end.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern int AngleArc(IntPtr hdc, int X, int Y, int dwRadius, float eStartAngle, float eSweepAngle);
		
		/// <summary>
		/// cPoints must be one plus a multiple of three: the first point starts the curve, and each
		/// following triple gives two control points and an end point, e.g. 7 points draw two
		/// curves.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern int PolyBezier(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] System.Drawing.Point[] lppt, int cPoints);

		/// <summary>
		/// Starts at the current position instead of at a point in lppt, so cPoints is a multiple
		/// of three, and the last end point becomes the new current position.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern int PolyBezierTo(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] System.Drawing.Point[] lppt, int cPoints);

		/// <summary>
		/// lpdwPolyPoints holds the point count of each polyline and cCount is its length, while
		/// lppt holds all points back to back, e.g. counts {2, 3} use five points.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern int PolyPolyline(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] System.Drawing.Point[] lppt, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] lpdwPolyPoints, int cCount);
	
		#endregion

		#region GDI

		/// <summary>
		/// Each wrapper below pairs a coredll.dll import for Windows CE with a desktop import that
		/// names the same EntryPoint, and it picks between the two on every call.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetDC")]
		private static extern IntPtr GetDCGDI(IntPtr hwnd);
		[DllImport("coredll.dll", EntryPoint="GetDC")]
		private static extern IntPtr GetDCCE(IntPtr hwnd);
		/// <summary>
		/// Returns IntPtr.Zero on failure; pass the DC back to ReleaseDC with the same hwnd when
		/// drawing is done, and never to DeleteDC.
		/// </summary>
		public static IntPtr GetDC(IntPtr hwnd)
		{ 
			// The platform is read afresh on each call, not cached, and every wrapper repeats this
			// test.
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetDCCE(hwnd);
			else
				return GetDCGDI(hwnd);
		}//GetDC

		[DllImport("user32.dll", EntryPoint="ReleaseDC")]
		private static extern int ReleaseDCGDI(IntPtr hwnd, IntPtr hdc);
		[DllImport("coredll.dll", EntryPoint="ReleaseDC")]
		private static extern int ReleaseDCCE(IntPtr hwnd, IntPtr hdc);
		public static int ReleaseDC(IntPtr hwnd, IntPtr hdc)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return ReleaseDCCE(hwnd, hdc);
			else
				return ReleaseDCGDI(hwnd, hdc);
		}//ReleaseDC

		[DllImport("coredll.dll", EntryPoint="MaskBlt")]
		private static extern int MaskBltCE(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int hbmMask, int xMask, int yMask, int dwRop);
		[DllImport("gdi32.dll", EntryPoint="MaskBlt")]
		private static extern int MaskBltGDI(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int hbmMask, int xMask, int yMask, int dwRop);
		/// <summary>
		/// hbmMask is a monochrome bitmap handle; pixels where the mask is 1 use the foreground
		/// operation of dwRop, and pixels where it is 0 use the background one, which is why dwRop
		/// is usually built by MAKEROP4.
		/// </summary>
		public static int MaskBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int hbmMask, int xMask, int yMask, int dwRop)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return MaskBltCE(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
			else
				return MaskBltGDI(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
		}//MaskBlt

		[DllImport("coredll.dll", EntryPoint="GetPixel")]
		private static extern int GetPixelCE(IntPtr hdc, int x, int y);
		[DllImport("gdi32.dll", EntryPoint="GetPixel")]
		private static extern int GetPixelGDI(IntPtr hdc, int x, int y);
		/// <summary>
		/// Returns a COLORREF in the same 0x00BBGGRR layout that RGB builds, or CLR_INVALID when
		/// the point lies outside the clipping region.
		/// </summary>
		public static int GetPixel(IntPtr hdc, int x, int y)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetPixelCE(hdc, x, y);
			else
				return GetPixelGDI(hdc, x, y);
		}//GetPixel

		[DllImport("coredll.dll", EntryPoint="Rectangle")]
		private static extern int RectangleCE(IntPtr hdc, int X1, int Y1, int X2, int Y2);
		[DllImport("gdi32.dll", EntryPoint="Rectangle")]
		private static extern int RectangleGDI(IntPtr hdc, int X1, int Y1, int X2, int Y2);
		/// <summary>
		/// Outlines with the selected pen and fills with the selected brush; select NULL_BRUSH to
		/// draw the outline only.
		/// </summary>
		public static int Rectangle(IntPtr hdc, int X1, int Y1, int X2, int Y2)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return RectangleCE(hdc, X1, Y1, X2, Y2);
			else
				return RectangleGDI(hdc, X1, Y1, X2, Y2);
		}//Rectangle


		[DllImport("coredll.dll", EntryPoint="SetROP2")]
		private static extern int SetROP2CE(IntPtr hdc, int nDrawMode);
		[DllImport("gdi32.dll", EntryPoint="SetROP2")]
		private static extern int SetROP2GDI(IntPtr hdc, int nDrawMode);
		/// <summary>
		/// Returns the previous mix mode, which should be set back once the special drawing is done
		/// so later drawing is not affected.
		/// </summary>
		public static int SetROP2(IntPtr hdc, int nDrawMode)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetROP2CE(hdc, nDrawMode);
			else
				return SetROP2GDI(hdc, nDrawMode);
		}//SetROP2


		[DllImport("coredll.dll", EntryPoint="GetStockObject")]
		private static extern int GetStockObjectCE(int nIndex);
		[DllImport("gdi32.dll", EntryPoint="GetStockObject")]
		private static extern int GetStockObjectGDI(int nIndex);
		/// <summary>
		/// Stock objects belong to the system, so the handle can be selected freely and is not
		/// passed to DeleteObject.
		/// </summary>
		public static int GetStockObject(int nIndex)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetStockObjectCE(nIndex);
			else
				return GetStockObjectGDI(nIndex);
		}//GetStockObject

		[DllImport("coredll.dll", EntryPoint="SelectObject")]
		private static extern int SelectObjectCE(IntPtr hdc, int hObject);
		[DllImport("gdi32.dll", EntryPoint="SelectObject")]
		private static extern int SelectObjectGDI(IntPtr hdc, int hObject);
		/// <summary>
		/// Returns the object previously selected into hdc; keep it and select it back before
		/// deleting the new object, since an object still selected in a DC is not freed.
		/// </summary>
		public static int SelectObject(IntPtr hdc, int hObject)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SelectObjectCE(hdc, hObject);
			else
				return SelectObjectGDI(hdc, hObject);
			
		}//SelectObject



		[DllImport("coredll.dll", EntryPoint="CreatePen")]
		private static extern int CreatePenCE(int nPenStyle, int nWidth, int crColor);
		[DllImport("gdi32.dll", EntryPoint="CreatePen")]
		private static extern int CreatePenGDI(int nPenStyle, int nWidth, int crColor);		
		public static int CreatePen(int nPenStyle, int nWidth, int crColor)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				// Only the WinCE path changes the style: 2 (PS_DOT) becomes 1 (PS_DASH), while
				// desktop calls receive the style unchanged.
				if (nPenStyle==2) nPenStyle=1;
				return CreatePenCE(nPenStyle,nWidth,crColor);
			}
			else
				return CreatePenGDI(nPenStyle,nWidth,crColor);
		}//CreatePen


		[DllImport("coredll.dll", EntryPoint="CreateSolidBrush")]
		private static extern int CreateSolidBrushCE(int crColor);
		[DllImport("gdi32.dll", EntryPoint="CreateSolidBrush")]
		private static extern int CreateSolidBrushGDI(int crColor);
		/// <summary>
		/// crColor is a COLORREF such as RGB returns; the brush handle stays valid until
		/// DeleteObject.
		/// </summary>
		public static int CreateSolidBrush(int crColor)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateSolidBrushCE(crColor);
			else
				return CreateSolidBrushGDI(crColor);
		}//CreateSolidBrush


		[DllImport("coredll.dll", EntryPoint="CreatePatternBrush")]
		private static extern int CreatePatternBrushCE(int hbmp);
		[DllImport("gdi32.dll", EntryPoint="CreatePatternBrush")]
		private static extern int CreatePatternBrushGDI(int hbmp);
		/// <summary>
		/// hbmp is a bitmap handle, e.g. from CreateBitmap or CreateCompatibleBitmap, whose pixels
		/// tile the area the brush fills.
		/// </summary>
		public static int CreatePatternBrush(int hbmp)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreatePatternBrushCE(hbmp);
			else
				return CreatePatternBrushGDI(hbmp);
		}//CreatePatternBrush

		[DllImport("gdi32.dll", EntryPoint="CreateHatchBrush")]
		private static extern int CreateHatchBrushGDI(int fnStyle, int crColor);
		public static int CreateHatchBrush(int fnStyle, int crColor)
		{ 
			// On WinCE no native call is made and 0 comes back, so callers must expect a zero
			// brush handle there.
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return 0;
			else
				return CreateHatchBrushGDI(fnStyle, crColor);
		}//CreateHatchBrush

		[DllImport("coredll.dll", EntryPoint="CreateFontIndirect")]
		private static extern int CreateFontIndirectCE(ref LOGFONT lpLogFont);
		[DllImport("gdi32.dll", EntryPoint="CreateFontIndirect")]
		private static extern int CreateFontIndirectGDI(ref LOGFONT lpLogFont);
		public static int CreateFontIndirect(ref LOGFONT lpLogFont)
		{ 
			// Because the struct is passed by ref, the caller's LOGFONT keeps this change; OR
			// keeps any other bits, so a quality of 0 becomes 3.
			lpLogFont.lfQuality |= NONANTIALIASED_QUALITY;

			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateFontIndirectCE(ref lpLogFont);
			else
				return CreateFontIndirectGDI(ref lpLogFont);
		}//CreateFontIndirect

		/// <summary>
		/// Copies every argument into a LOGFONT and goes through CreateFontIndirect, so the
		/// non-antialiased quality bits are added here too. The byte casts keep only the low 8
		/// bits, e.g. 0x120 becomes 0x20.
		/// </summary>
		public static int CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int fnWeight, int fdwItalic, int fdwUnderline, int fdwStrikeOut, int fdwCharSet, int fdwOutputPrecision, int fdwClipPrecision, int fdwQuality, int fdwPitchAndFamily, string lpszFace)
		{
			LOGFONT logfont = new LOGFONT();

			logfont.lfOutPrecision = (byte)fdwOutputPrecision;
			logfont.lfHeight = nHeight;
			logfont.lfOrientation = nOrientation;
			logfont.lfItalic = (byte)fdwItalic;
			logfont.lfClipPrecision = (byte)fdwClipPrecision;
			logfont.lfFaceName = lpszFace;
			logfont.lfWidth = nWidth;
			logfont.lfQuality = (byte)fdwQuality;
			logfont.lfWeight = fnWeight;
			logfont.lfUnderline = (byte)fdwUnderline;
			logfont.lfEscapement = nEscapement;
			logfont.lfCharSet = (byte)fdwCharSet;
			logfont.lfStrikeOut = (byte)fdwStrikeOut;
			logfont.lfPitchAndFamily = (byte)fdwPitchAndFamily;

			return GDI.CreateFontIndirect(ref logfont);
		}//CreateFont

		/// <summary>
		/// Short form with height, escapement and face only: normal weight, no italic, underline or
		/// strike-out, 0 for charset, precisions and quality, and FF_SWISS for pitch and family.
		/// </summary>
		public static int CreateFont(int nHeight, int nEscapement, string lpszFace)
		{
			return CreateFont(nHeight, 0, nEscapement, 0, FW_NORMAL, 0, 0, 0, 0, 0, 0, 0, FF_SWISS, lpszFace);
		}//CreateFont


		[DllImport("coredll.dll", EntryPoint="DeleteObject")]
		private static extern int DeleteObjectCE(int hObject);
		[DllImport("gdi32.dll", EntryPoint="DeleteObject")]
		private static extern int DeleteObjectGDI(int hObject);
		/// <summary>
		/// Frees a pen, brush, font, bitmap or region handle; do not pass a handle that is still
		/// selected into a DC.
		/// </summary>
		public static int DeleteObject(int hObject)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return DeleteObjectCE(hObject);
			else
				return DeleteObjectGDI(hObject);
		}//DeleteObject


		[DllImport("coredll.dll", EntryPoint="FillRect")]
		private static extern int FillRectCE(IntPtr hdc, ref RECT lpRect, int hBrush);
		[DllImport("user32.dll", EntryPoint="FillRect")]
		private static extern int FillRectGDI(IntPtr hdc, ref RECT lpRect, int hBrush);
		/// <summary>
		/// Unlike Rectangle, this fills with the brush handle it is given instead of the selected
		/// one, draws no border and leaves out the right and bottom edges.
		/// </summary>
		public static int FillRect(IntPtr hdc, ref RECT lpRect, int hBrush)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return FillRectCE(hdc, ref lpRect, hBrush);
			else
				return FillRectGDI(hdc, ref lpRect, hBrush);
		}//FillRect

		[DllImport("coredll.dll", EntryPoint="SetBkMode")]
		private static extern int SetBkModeCE(IntPtr hdc, int nBkMode);
		[DllImport("gdi32.dll", EntryPoint="SetBkMode")]
		private static extern int SetBkModeGDI(IntPtr hdc, int nBkMode);
		/// <summary>
		/// With TRANSPARENT, text and dashed or hatched drawing no longer paint the background
		/// color set by SetBkColor behind them.
		/// </summary>
		public static int SetBkMode(IntPtr hdc, int nBkMode)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetBkModeCE(hdc, nBkMode);
			else
				return SetBkModeGDI(hdc, nBkMode);
		}//SetBkMode

		[DllImport("coredll.dll", EntryPoint="SetBkColor")]
		private static extern int SetBkColorCE(IntPtr hdc, int crColor);
		[DllImport("gdi32.dll", EntryPoint="SetBkColor")]
		private static extern int SetBkColorGDI(IntPtr hdc, int crColor);
		public static int SetBkColor(IntPtr hdc, int crColor)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetBkColorCE(hdc, crColor);
			else
				return SetBkColorGDI(hdc, crColor);
		}//SetBkColor

		[DllImport("coredll.dll", EntryPoint="SetTextAlign")]
		private static extern int SetTextAlignCE(IntPtr hdc, int wFlags);
		[DllImport("gdi32.dll", EntryPoint="SetTextAlign")]
		private static extern int SetTextAlignGDI(IntPtr hdc, int wFlags);
		public static int SetTextAlign(IntPtr hdc, int wFlags)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetTextAlignCE(hdc, wFlags);
			else
				return SetTextAlignGDI(hdc, wFlags);
		}//SetTextAlign

		[DllImport("coredll.dll", EntryPoint="SetTextColor")]
		private static extern int SetTextColorCE(IntPtr hdc, int crColor);
		[DllImport("gdi32.dll", EntryPoint="SetTextColor")]
		private static extern int SetTextColorGDI(IntPtr hdc, int crColor);
		public static int SetTextColor(IntPtr hdc, int crColor)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetTextColorCE(hdc, crColor);
			else
				return SetTextColorGDI(hdc, crColor);
		}//SetTextColor

		[DllImport("coredll.dll", EntryPoint="MoveToEx")]
		private static extern int MoveToExCE(IntPtr hdc, int x, int y, ref POINTAPI lpPoint);
		[DllImport("gdi32.dll", EntryPoint="MoveToEx")]
		private static extern int MoveToExGDI(IntPtr hdc, int x, int y, ref POINTAPI lpPoint);
		/// <summary>
		/// lpPoint receives the previous current position; LineTo and PolylineTo then start from
		/// (x, y).
		/// </summary>
		public static int MoveToEx(IntPtr hdc, int x, int y, ref POINTAPI lpPoint)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return MoveToExCE(hdc, x, y, ref lpPoint);
			else
				return MoveToExGDI(hdc, x, y, ref lpPoint);
		}//MoveToEx

		/// <summary>
		/// Discards the previous position that MoveToEx writes into the local POINTAPI.
		/// </summary>
		public static int MoveTo(IntPtr hdc, int x, int y)
		{
			POINTAPI lpPoint = new POINTAPI();

			return MoveToEx(hdc, x, y, ref lpPoint);
		}//MoveTo

		[DllImport("coredll.dll", EntryPoint="DrawText")]
		private static extern int DrawTextCE(IntPtr hdc, string lpStr, int nCount, ref RECT lpRect, int wFormat);
		[DllImport("user32.dll", EntryPoint="DrawText")]
		private static extern int DrawTextGDI(IntPtr hdc, string lpStr, int nCount, ref RECT lpRect, int wFormat);
		/// <summary>
		/// An nCount of -1 makes the native call measure the string up to its terminator; the
		/// return value is the text height in logical units.
		/// </summary>
		public static int DrawText(IntPtr hdc, string lpStr, int nCount, ref RECT lpRect, int wFormat)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return DrawTextCE(hdc, lpStr, nCount, ref lpRect, wFormat);
			else
				return DrawTextGDI(hdc, lpStr, nCount, ref lpRect, wFormat);
		}//DrawText

		/// <summary>
		/// Emulated with DrawText: a zero-size RECT at (x, y) plus DT_NOCLIP lets the text spill
		/// out of the empty rectangle with its top-left corner at (x, y), and DT_SINGLELINE keeps
		/// it on one line. The return value is DrawText's text height, not a success flag.
		/// </summary>
		public static int TextOut(IntPtr hdc, int x, int y, string lpString, int nCount)
		{
			RECT rect = new RECT();

			rect.Left = x;
			rect.Top = y;
			rect.Bottom = y;
			rect.Right = x;

			return GDI.DrawText(hdc, lpString, nCount, ref rect, GDI.DT_LEFT | GDI.DT_SINGLELINE | GDI.DT_NOCLIP);
		}//TextOut

		[DllImport("coredll.dll", EntryPoint="LineTo")]
		private static extern int LineToCE(IntPtr hdc, int x, int y);
		[DllImport("gdi32.dll", EntryPoint="LineTo")]
		private static extern int LineToGDI(IntPtr hdc, int x, int y);
		/// <summary>
		/// Draws from the current position up to, but not including, (x, y), and then makes (x, y)
		/// the new current position.
		/// </summary>
		public static int LineTo(IntPtr hdc, int x, int y)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return LineToCE(hdc, x, y);
			else
				return LineToGDI(hdc, x, y);
		}//LineTo

		[DllImport("coredll.dll", EntryPoint="SetPixel")]
		private static extern int SetPixelCE(IntPtr hdc, int x, int y, int crColor);
		[DllImport("gdi32.dll", EntryPoint="SetPixel")]
		private static extern int SetPixelGDI(IntPtr hdc, int x, int y, int crColor);
		/// <summary>
		/// Returns the color actually set, which can be the device's nearest match to crColor.
		/// </summary>
		public static int SetPixel(IntPtr hdc, int x, int y, int crColor)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetPixelCE(hdc, x, y, crColor);
			else
				return SetPixelGDI(hdc, x, y, crColor);
		}//SetPixel

		[DllImport("coredll.dll", EntryPoint="Ellipse")]
		private static extern int EllipseCE(IntPtr hdc, int X1, int Y1, int X2, int Y2); 
		[DllImport("gdi32.dll", EntryPoint="Ellipse")]
		private static extern int EllipseGDI(IntPtr hdc, int X1, int Y1, int X2, int Y2); 
		/// <summary>
		/// X1, Y1, X2, Y2 bound the ellipse; it is outlined with the selected pen and filled with
		/// the selected brush.
		/// </summary>
		public static int Ellipse(IntPtr hdc, int X1, int Y1, int X2, int Y2)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return EllipseCE(hdc, X1, Y1, X2, Y2);
			else
				return EllipseGDI(hdc, X1, Y1, X2, Y2);
		}//Ellipse

		[DllImport("coredll.dll", EntryPoint="GetDeviceCaps")]
		private static extern int GetDeviceCapsCE(IntPtr hdc, int nIndex);
		[DllImport("gdi32.dll", EntryPoint="GetDeviceCaps")]
		private static extern int GetDeviceCapsGDI(IntPtr hdc, int nIndex);
		public static int GetDeviceCaps(IntPtr hdc, int nIndex)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetDeviceCapsCE(hdc, nIndex);
			else
				return GetDeviceCapsGDI(hdc, nIndex);
		}//GetDeviceCaps

		[DllImport("coredll.dll", EntryPoint="CreateCompatibleDC")]
		private static extern IntPtr CreateCompatibleDCCE(IntPtr hdc);
		[DllImport("gdi32.dll", EntryPoint="CreateCompatibleDC")]
		private static extern IntPtr CreateCompatibleDCGDI(IntPtr hdc);
		/// <summary>
		/// The new memory DC holds a 1x1 monochrome bitmap until another bitmap is selected into
		/// it; free it with DeleteDC, not ReleaseDC.
		/// </summary>
		public static IntPtr CreateCompatibleDC(IntPtr hdc)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateCompatibleDCCE(hdc);
			else
				return CreateCompatibleDCGDI(hdc);
		}//CreateCompatibleDC

		/// <summary>
		/// Desktop-only import; ppvBits receives the address of the pixel memory as an int, and the
		/// returned bitmap handle owns that memory until DeleteObject.
		/// </summary>
		[DllImport("gdi32", EntryPoint="CreateDIBSection", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int CreateDIBSection(
			IntPtr hdc,
			ref BITMAPINFO bmi,
			int iUsage,
			ref int ppvBits,
			IntPtr hSection,
			int dwOffset);

		[DllImport("coredll.dll", EntryPoint="CreateCompatibleBitmap")]
		private static extern int CreateCompatibleBitmapCE(IntPtr hdc, int nWidth, int nHeight);
		[DllImport("gdi32.dll", EntryPoint="CreateCompatibleBitmap")]
		private static extern int CreateCompatibleBitmapGDI(IntPtr hdc, int nWidth, int nHeight);
		public static int CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight)
		{
			// Sizes of zero or less are raised to 1, e.g. 0 by -5 becomes 1 by 1, so a bitmap is
			// always requested.
			if (nWidth <= 0) nWidth = 1;
			if (nHeight <= 0) nHeight = 1;

			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateCompatibleBitmapCE(hdc, nWidth, nHeight);

			// Outside WinCE the result is a 24-bit uncompressed DIB section rather than a bitmap
			// in the device's own format; the positive biHeight makes it bottom-up, so its first
			// row in memory is the bottom line.
			BITMAPINFOHEADER bmih = new BITMAPINFOHEADER();
			// biSize must hold the header's byte size, so GDI can tell which header layout it was
			// given.
			bmih.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
			bmih.biBitCount = 24;
			bmih.biCompression = BI_RGB;
			bmih.biPlanes = 1;
			bmih.biWidth = nWidth;
			bmih.biHeight = nHeight;

			BITMAPINFO bmi = new BITMAPINFO();
			bmi.bmiHeader = bmih;
			// The pixel address written to ppv is not returned, so callers get only the handle.
			int ppv = 0;

			return GDI.CreateDIBSection(hdc, ref bmi, 0, ref ppv, System.IntPtr.Zero, 0);
		}//CreateCompatibleBitmap

		[DllImport("coredll.dll", EntryPoint="CreateBitmap")]
		private static extern int CreateBitmapCE(int nWidth, int nHeight, int nPlanes, int nBitCount, byte[] lpBits);
		[DllImport("gdi32.dll", EntryPoint="CreateBitmap")]
		private static extern int CreateBitmapGDI(int nWidth, int nHeight, int nPlanes, int nBitCount, byte[] lpBits);
		/// <summary>
		/// Each row of lpBits is padded to a multiple of 2 bytes; a bitmap with 1 plane and 1 bit
		/// per pixel suits a MaskBlt mask or a pattern brush.
		/// </summary>
		public static int CreateBitmap(int nWidth, int nHeight, int nPlanes, int nBitCount, byte[] lpBits)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateBitmapCE(nWidth, nHeight, nPlanes, nBitCount, lpBits);
			else
				return CreateBitmapGDI(nWidth, nHeight, nPlanes, nBitCount, lpBits);
		}//CreateBitmap

		[DllImport("coredll.dll", EntryPoint="DeleteDC")]
		private static extern int DeleteDCCE(IntPtr hdc);
		[DllImport("gdi32.dll", EntryPoint="DeleteDC")]
		private static extern int DeleteDCGDI(IntPtr hdc);
		/// <summary>
		/// Frees DCs made by CreateCompatibleDC; select their original bitmap back first so the
		/// bitmap that was drawn on can be deleted.
		/// </summary>
		public static int DeleteDC(IntPtr hdc)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return DeleteDCCE(hdc);
			else
				return DeleteDCGDI(hdc);
		}//DeleteDC

		[DllImport("coredll.dll", EntryPoint="BitBlt")]
		private static extern int BitBltCE(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);
		[DllImport("gdi32.dll", EntryPoint="BitBlt")]
		private static extern int BitBltGDI(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);
		/// <summary>
		/// Copies pixels without scaling; when the source and destination sizes differ, use
		/// StretchBlt.
		/// </summary>
		public static int BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return BitBltCE(hDestDC, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, dwRop);
			else
				return BitBltGDI(hDestDC, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, dwRop);
		}//BitBlt

		[DllImport("coredll.dll", EntryPoint="GetObject")]
		private static extern int GetObjectCE(int hBitmap, int nCount, ref BITMAP lpBitmap);
		[DllImport("gdi32.dll", EntryPoint="GetObject")]
		private static extern int GetObjectGDI(int hBitmap, int nCount, ref BITMAP lpBitmap);
		/// <summary>
		/// Typed here for BITMAP only: nCount should be that struct's byte size, e.g.
		/// Marshal.SizeOf(typeof(BITMAP)), and the call returns the number of bytes written, or 0.
		/// </summary>
		public static int GetObject(int hBitmap, int nCount, ref BITMAP lpBitmap)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetObjectCE(hBitmap, nCount, ref lpBitmap);
			else
				return GetObjectGDI(hBitmap, nCount, ref lpBitmap);
		}//GetObject

		[DllImport("coredll.dll", EntryPoint="StretchBlt")]
		private static extern int StretchBltCE(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop);
		[DllImport("gdi32.dll", EntryPoint="StretchBlt")]
		private static extern int StretchBltGDI(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop);
		/// <summary>
		/// Scales the source rectangle to fit the destination rectangle; how rows and columns are
		/// dropped or merged when shrinking comes from SetStretchBltMode, where COLORONCOLOR simply
		/// drops them.
		/// </summary>
		public static int StretchBlt(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return StretchBltCE(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
			else
				return StretchBltGDI(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
		}//StretchBlt

		[DllImport("coredll.dll", EntryPoint="SetStretchBltMode")]
		private static extern int SetStretchBltModeCE(IntPtr hdc, int nStretchMode);
		[DllImport("gdi32.dll", EntryPoint="SetStretchBltMode")]
		private static extern int SetStretchBltModeGDI(IntPtr hdc, int nStretchMode);
		public static int SetStretchBltMode(IntPtr hdc, int nStretchMode)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetStretchBltModeCE(hdc, nStretchMode);
			else
				return SetStretchBltModeGDI(hdc, nStretchMode);
		}//SetStretchBltMode


		[DllImport("coredll.dll", EntryPoint="SetDIBitsToDevice")]
		private static extern int SetDIBitsToDeviceCE(IntPtr hdc, int x, int y, int dx, int dy, int SrcX, int SrcY, int Scan, int NumScans, byte[] lpBits, ref BITMAPINFO BitsInfo, int wUsage);
		[DllImport("gdi32.dll", EntryPoint="SetDIBitsToDevice")]
		private static extern int SetDIBitsToDeviceGDI(IntPtr hdc, int x, int y, int dx, int dy, int SrcX, int SrcY, int Scan, int NumScans, byte[] lpBits, ref BITMAPINFO BitsInfo, int wUsage);
		/// <summary>
		/// Scan and NumScans choose which scan lines of lpBits are supplied, and wUsage is
		/// DIB_RGB_COLORS or DIB_PAL_COLORS depending on what the color table holds.
		/// </summary>
		public static int SetDIBitsToDevice(IntPtr hdc, int x, int y, int dx, int dy, int SrcX, int SrcY, int Scan,int NumScans, byte[] lpBits, ref BITMAPINFO BitsInfo, int wUsage)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetDIBitsToDeviceCE(hdc, x, y, dx, dy, SrcX, SrcY, Scan, NumScans, lpBits, ref BitsInfo, wUsage);
			else
				return SetDIBitsToDeviceGDI(hdc, x, y, dx, dy, SrcX, SrcY, Scan, NumScans, lpBits, ref BitsInfo, wUsage);
		}//SetDIBitsToDevice

		[DllImport("coredll.dll", EntryPoint="AlphaBlend")]
		private static extern int AlphaBlendCE(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, BLENDFUNCTION blendFunction);
		[DllImport("Msimg32.dll", EntryPoint="AlphaBlend")]
		private static extern int AlphaBlendGDI(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, BLENDFUNCTION blendFunction);
		/// <summary>
		/// Desktop calls go to Msimg32.dll; BLENDFUNCTION is passed by value, and its constant
		/// alpha sets the opacity of the whole source.
		/// </summary>
		public static int AlphaBlend(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, BLENDFUNCTION blendFunction)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return AlphaBlendCE(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, blendFunction);
			else
				return AlphaBlendGDI(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, blendFunction);
		}

		[DllImport("coredll.dll", EntryPoint="SetViewportOrgEx")]
		private static extern int SetViewportOrgExCE(IntPtr hdc, int nX, int nY, ref POINTAPI lpPoint);
		[DllImport("gdi32.dll", EntryPoint="SetViewportOrgEx")]
		private static extern int SetViewportOrgExGDI(IntPtr hdc, int nX, int nY, ref POINTAPI lpPoint);
		/// <summary>
		/// Moves the device origin so later drawing is offset by (nX, nY) device units; lpPoint
		/// receives the previous origin so it can be restored.
		/// </summary>
		public static int SetViewportOrgEx(IntPtr hdc, int nX, int nY, ref POINTAPI lpPoint)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetViewportOrgExCE(hdc, nX, nY, ref lpPoint);
			else
				return SetViewportOrgExGDI(hdc, nX, nY, ref lpPoint);
		}//SetViewportOrgEx

		[DllImport("coredll.dll", EntryPoint="Polygon")]
		private static extern int PolygonCE(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount);
		[DllImport("gdi32.dll", EntryPoint="Polygon")]
		private static extern int PolygonGDI(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount);
		/// <summary>
		/// Closes the shape by joining the last point to the first, then fills it with the selected
		/// brush using the DC's polygon fill mode.
		/// </summary>
		public static int Polygon(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return PolygonCE(hdc, lpPoint, nCount);
			else
				return PolygonGDI(hdc, lpPoint, nCount);
		}//Polygon

		[DllImport("coredll.dll", EntryPoint="CombineRgn")]
		private static extern int CombineRgnCE(int hDestRgn, int hSrcRgn1, int hSrcRgn2, int nCombineMode);
		[DllImport("gdi32.dll", EntryPoint="CombineRgn")]
		private static extern int CombineRgnGDI(int hDestRgn, int hSrcRgn1, int hSrcRgn2, int nCombineMode);
		/// <summary>
		/// hDestRgn must already be a region, e.g. from CreateRectRgn, because the result
		/// overwrites it; the return value gives the resulting region type.
		/// </summary>
		public static int CombineRgn(int hDestRgn, int hSrcRgn1, int hSrcRgn2, int nCombineMode)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CombineRgnCE(hDestRgn, hSrcRgn1, hSrcRgn2, nCombineMode);
			else
				return CombineRgnGDI(hDestRgn, hSrcRgn1, hSrcRgn2, nCombineMode);
		}//CombineRgn

		[DllImport("coredll.dll", EntryPoint="FillRgn")]
		private static extern int FillRgnCE(IntPtr hdc, int hRgn, int hBrush);
		[DllImport("gdi32.dll", EntryPoint="FillRgn")]
		private static extern int FillRgnGDI(IntPtr hdc, int hRgn, int hBrush);
		public static int FillRgn(IntPtr hdc, int hRgn, int hBrush)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return FillRgnCE(hdc, hRgn, hBrush);
			else
				return FillRgnGDI(hdc, hRgn, hBrush);
		}//FillRgn

		[DllImport("coredll.dll", EntryPoint="CreateRectRgn")]
		private static extern int CreateRectRgnCE(int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint="CreateRectRgn")]
		private static extern int CreateRectRgnGDI(int left, int top, int right, int bottom);
		public static int CreateRectRgn(int left, int top, int right, int bottom)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateRectRgnCE(left, top, right, bottom);
			else
				return CreateRectRgnGDI(left, top, right, bottom);
		}//CreateRectRgn

		[DllImport("coredll.dll", EntryPoint="SelectClipRgn")]
		private static extern int SelectClipRgnCE(IntPtr hdc, int hRgn);
		[DllImport("gdi32.dll", EntryPoint="SelectClipRgn")]
		private static extern int SelectClipRgnGDI(IntPtr hdc, int hRgn);
		/// <summary>
		/// The region is copied into the DC, so the caller still owns and deletes its handle;
		/// passing 0 removes clipping.
		/// </summary>
		public static int SelectClipRgn(IntPtr hdc, int hRgn)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SelectClipRgnCE(hdc, hRgn);
			else
				return SelectClipRgnGDI(hdc, hRgn);
		}//SelectClipRgn

		[DllImport("coredll.dll", EntryPoint="Polyline")]
		private static extern int PolylineCE(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount);
		[DllImport("gdi32.dll", EntryPoint="Polyline")]
		private static extern int PolylineGDI(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount);
		/// <summary>
		/// Joins consecutive points with the selected pen and leaves the current position
		/// unchanged; the WinCE arc emulation draws through this method.
		/// </summary>
		public static int Polyline(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount)
		{ 
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return PolylineCE(hdc, lpPoint, nCount);
			else
				return PolylineGDI(hdc, lpPoint, nCount);
		}//Polyline

		/// <summary>
		/// Desktop-only import; starts at the current position and moves it to the last point.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern int PolylineTo( IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]System.Drawing.Point[] lpPoint, int nCount);

		[DllImport("coredll.dll", EntryPoint="TransparentImage")]
		private static extern int TransparentImageCE(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int hHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int crTransparent);
		[DllImport("Msimg32.dll", EntryPoint="TransparentBlt")]
		private static extern int TransparentBltGDI(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int hHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int crTransparent);
		/// <summary>
		/// On WinCE this goes to TransparentImage and elsewhere to TransparentBlt in Msimg32.dll;
		/// source pixels equal to crTransparent, a COLORREF such as RGB returns, are not copied.
		/// </summary>
		public static int TransparentImage(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int hHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int crTransparent)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return TransparentImageCE(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, crTransparent);
			else
				return TransparentBltGDI(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, crTransparent);
		}//TransparentImage

		[DllImport("coredll.dll", EntryPoint="GradientFill")]
		private static extern int GradientFillCE(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_RECT[] pMesh , int nCount , int ulMode );
		[DllImport("Msimg32.dll", EntryPoint="GradientFill")]
		private static extern int GradientFillGDI(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_RECT[] pMesh , int nCount , int ulMode); 
		/// <summary>
		/// pVertex holds the corner positions and colors, and each GRADIENT_RECT in pMesh names two
		/// vertex indices; ulMode picks GRADIENT_FILL_RECT_H or GRADIENT_FILL_RECT_V.
		/// </summary>
		public static int GradientFill(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_RECT[] pMesh , int nCount , int ulMode)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GradientFillCE(hdc,pVertex,nVertex,pMesh,nCount,ulMode);
			else
				return GradientFillGDI(hdc,pVertex,nVertex,pMesh,nCount,ulMode);
		}//GradientFill

		/// <summary>
		/// A second pair of imports for the same entry point, told apart by the GRADIENT_TRIANGLE
		/// mesh type so that the triangle overload marshals its own array.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GradientFill")]
		private static extern int GradientFillCE(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_TRIANGLE[] pMesh , int nCount , int ulMode );
		[DllImport("Msimg32.dll", EntryPoint="GradientFill")]
		private static extern int GradientFillGDI(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_TRIANGLE[] pMesh , int nCount , int ulMode); 
		/// <summary>
		/// Triangle overload: the mode is fixed to GRADIENT_FILL_TRIANGLE, and each mesh entry
		/// names three vertices whose colors are blended across the triangle.
		/// </summary>
		public static int GradientFill(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]TRIVERTEX[] pVertex,
			int nVertex, [In, MarshalAs(UnmanagedType.LPArray,SizeParamIndex=0)]GRADIENT_TRIANGLE[] pMesh , int nCount)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GradientFillCE(hdc,pVertex,nVertex,pMesh,nCount,GRADIENT_FILL_TRIANGLE);
			else
				return GradientFillGDI(hdc,pVertex,nVertex,pMesh,nCount,GRADIENT_FILL_TRIANGLE);
		}//GradientFill

		/// <summary>
		/// Paints a gradient from backColor to foreColor over the first half of rect and back to
		/// backColor over the second half, as two GradientFill calls that reuse the same vertex and
		/// mesh arrays.
		/// </summary>
		public static void  ShadeRect(IntPtr hdc, RECT rect, Color backColor, Color foreColor, bool Vertical)
		{
			TRIVERTEX[] tr = new TRIVERTEX[4]; //left , top , right, bottom
			GRADIENT_RECT[] grc = new GRADIENT_RECT[1];

			tr[0].x = rect.Left;
			tr[0].y = rect.Top;
			// TRIVERTEX channels are 16-bit, so each 8-bit component moves into the high byte,
			// e.g. 0xFF becomes 0xFF00 and 0x80 becomes 0x8000.
			tr[0].Red = (ushort)(backColor.R << 8);
			tr[0].Green = (ushort)(backColor.G << 8);
			tr[0].Blue = (ushort)(backColor.B << 8);
			tr[0].Alpha = 0;

			if(Vertical) 
			{
				tr[1].x = rect.Right ;
				// The first half ends on the middle line, e.g. Top 0 and Bottom 101 give 50 by
				// integer division; Vertical splits rows, otherwise columns are split.
				tr[1].y = (rect.Bottom + rect.Top) / 2;
			}
			else
			{
				tr[1].x = (rect.Right + rect.Left) / 2;
				tr[1].y = rect.Bottom;
			}
			tr[1].Red = (ushort)(foreColor.R << 8);
			tr[1].Green = (ushort)(foreColor.G << 8);
			tr[1].Blue = (ushort)(foreColor.B << 8);
			tr[1].Alpha = 0;

			// A single rectangle, with vertex 0 as its upper-left corner and vertex 1 as its
			// lower-right corner.
			grc[0].UpperLeft  = 0;
			grc[0].LowerRight = 1;

			if(Vertical)
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_V);
			else
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_H);

			if(Vertical)
			{
				// The second half starts on the same middle line, so the two fills meet at
				// foreColor with no gap between them.
				tr[0].x = rect.Left;
				tr[0].y = (rect.Bottom + rect.Top) / 2;
			}
			else
			{
				tr[0].x = (rect.Right + rect.Left) / 2;
				tr[0].y = rect.Top;
			}
			tr[0].Red = (ushort)(foreColor.R << 8);
			tr[0].Green = (ushort)(foreColor.G << 8);
			tr[0].Blue = (ushort)(foreColor.B << 8);
			tr[0].Alpha = 0;

			tr[1].x = rect.Right;
			tr[1].y = rect.Bottom;
			tr[1].Red = (ushort)(backColor.R << 8);
			tr[1].Green = (ushort)(backColor.G << 8);
			tr[1].Blue = (ushort)(backColor.B << 8);
			tr[1].Alpha = 0;

			grc[0].UpperLeft  = 0;
			grc[0].LowerRight = 1;

			if(Vertical)
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_V);
			else
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_H);
			
		}//ShadeRect

		/// <summary>
		/// A single GradientFill from fromColor at the top-left corner to toColor at the
		/// bottom-right corner, running top to bottom when Vertical is true and left to right
		/// otherwise.
		/// </summary>
		public static void  ShadeRectEx(IntPtr hdc, RECT rect, Color fromColor, Color toColor, bool Vertical)
		{
			TRIVERTEX[] tr = new TRIVERTEX[4]; //left , top , right, bottom
			GRADIENT_RECT[] grc = new GRADIENT_RECT[1];

			tr[0].x = rect.Left;
			tr[0].y = rect.Top;
			tr[0].Red = (ushort)(fromColor.R << 8);
			tr[0].Green = (ushort)(fromColor.G << 8);
			tr[0].Blue = (ushort)(fromColor.B << 8);
			tr[0].Alpha = 0;

			tr[1].x = rect.Right ;
			tr[1].y = rect.Bottom;
			tr[1].Red = (ushort)(toColor.R << 8);
			tr[1].Green = (ushort)(toColor.G << 8);
			tr[1].Blue = (ushort)(toColor.B << 8);
			tr[1].Alpha = 0;

			grc[0].UpperLeft  = 0;
			grc[0].LowerRight = 1;

			if(Vertical)
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_V);
			else
				GradientFill(hdc, tr, 2, grc,1, GDI.GRADIENT_FILL_RECT_H);		
		}//ShadeRectEx

		[DllImport("gdi32.dll", EntryPoint="Arc")]
		private static extern int  ArcGDI(IntPtr hdc, int x1, int y1, int x2,int y2, int x4,int y4, int x3,int y3);
		/// <summary>
		/// On the desktop, the native Arc receives the caller's (x4, y4) as its start point and
		/// (x3, y3) as its end point, because the import lists x4, y4 before x3, y3. On WinCE the
		/// arc is emulated by ArcPointsSquareGDI, which walks its circle from the point near (x3,
		/// y3) to the point near (x4, y4).
		/// </summary>
		public static int  Arc(IntPtr hdc, int x1, int y1, int x2,int y2, int x3,int y3, int x4,int y4)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return ArcPointsSquareGDI(hdc, x1, y1, x2, y2, x3, y3, x4, y4);
			else
				return ArcGDI(hdc, x1, y1, x2, y2, x4, y4, x3, y3);
		}

		/// <summary>
		/// Traces a full circle of radius r around (xc, yc) with integer steps: deltaError tracks
		/// how far the next candidate lies from the true circle, and volba picks a step in y only
		/// (1), a diagonal step (2) or a step in x only (3). Each first-quadrant point is mirrored
		/// into the three other lists, so the joined result runs from (xc + r, yc) through (xc, yc
		/// + r), (xc - r, yc) and (xc, yc - r).
		/// </summary>
		private static System.Collections.Generic.List<Point> GetPointsSquare(int xc, int yc, int r)
		{
			System.Collections.Generic.List<Point>[] List = new System.Collections.Generic.List<Point>[4];
			for (int i = 0; i < 4; i++)
				List[i] = new System.Collections.Generic.List<Point>();

			int x = r, y = 0;
			// Starting error for the point (r, 0), e.g. r = 10 gives -18; then d1 = -17, so the
			// first step only increases y.
			int deltaError = 2 * (1 - r);
			int d1 = 0, d2 = 0;
			byte volba = 0;

			List[0].Add(new Point(x + xc, y + yc));

			// The loop runs until x falls below 0, so each quadrant ends one step past its axis
			// point; for r = 1, List[0] is (xc+1, yc), (xc, yc+1), (xc-1, yc+1).
			while (x >= 0)
			{
				if (deltaError < 0)
				{
					d1 = 2 * (deltaError + x) - 1;
					if (d1 <= 0) volba = 1;
					else volba = 2;
				}
				else if (deltaError > 0)
				{
					d2 = 2 * (deltaError - y) - 1;
					if (d2 <= 0) volba = 2;
					else volba = 3;
				}
				else volba = 2;

				switch (volba)
				{
					case 1:
						y++;
						deltaError += 2 * y + 1;
						break;
					case 2:
						y++;
						x--;
						deltaError += 2 * (y - x + 1);
						break;
					case 3:
						x--;
						deltaError += -2 * x + 1;
						break;
				}

				List[0].Add(new Point(x + xc, y + yc));
				List[1].Add(new Point(xc - y, yc + x));
				List[2].Add(new Point(xc - x, yc - y));
				List[3].Add(new Point(y + xc, yc - x));
			}

			System.Collections.Generic.List<Point> result = new System.Collections.Generic.List<Point>();
			result.AddRange(List[0]);
			result.AddRange(List[1]);
			result.AddRange(List[2]);
			result.AddRange(List[3]);
			return result;
			
		}

		/// <summary>
		/// Returns the first index, from start up to but not including points.Length - start, whose
		/// point lies within a Manhattan distance of 2 of (x, y), or -1 if none does; e.g. with 80
		/// points and start 10, only indices 10 to 69 are searched.
		/// </summary>
		private static int GetPointIndex(int start, int x, int y, Point[] points)
		{
			for (int i = start; i < points.Length - start; i++)
			{
				if (Math.Abs(x - points[i].X) + Math.Abs(y - points[i].Y) < 3)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Draws the arc as a Polyline through part of the GetPointsSquare circle. The centre is
		/// the middle of the bounding box, but the radius comes from the width alone, e.g. (10, 10,
		/// 30, 30) gives centre (20, 20) and radius 10.
		/// </summary>
		private static int ArcPointsSquareGDI(IntPtr hdc, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
		{
			System.Collections.Generic.List<Point> resultpoints = new System.Collections.Generic.List<Point>();

			int r1 = (x1 + x2) / 2;
			int r2 = (y1 + y2) / 2;
			int r = (x2 - x1) / 2;
			System.Collections.Generic.List<Point> points = GetPointsSquare(r1, r2, r);

			resultpoints.Add(new Point(x3, y3));
			// The end search begins at the start index, so it finds the first match at or after
			// it, and it is repeated from 0 when that search finds nothing.
			int startIndex = GetPointIndex(0, x3, y3, points.ToArray());
			int endIndex = GetPointIndex(Math.Max(startIndex, 0), x4, y4, points.ToArray());
			if (endIndex == -1)
				endIndex = GetPointIndex(0, x4, y4, points.ToArray());

			// Start before end: the list is cut to indices startIndex through endIndex - 1, and
			// that list replaces the one that held (x3, y3).
			if (startIndex >= 0 && startIndex < endIndex)
			{
				points.RemoveRange(endIndex, points.Count - endIndex);
				points.RemoveRange(0, startIndex);
				resultpoints = points;
			}
			else if (endIndex >= 0 && startIndex > endIndex)
			{
				// End before start means the arc wraps past the first circle point: after (x3, y3)
				// come the points from startIndex up to, but not including, the last one, then the
				// points from 0 up to endIndex - 1. If either index is -1, or both are equal,
				// neither branch runs and only (x3, y3) reaches Polyline.
				resultpoints.AddRange(points.GetRange(startIndex, points.Count - startIndex - 1));
				resultpoints.AddRange(points.GetRange(0, endIndex));
			}
			// After the first branch, points and resultpoints are the same list, so only in that
			// case does the appended (x4, y4) become part of the drawn polyline.
			points.Add(new Point(x4, y4));

			return Polyline(hdc, resultpoints.ToArray(), resultpoints.Count);
		}
		#endregion

		/// <summary>
		/// Packs red into bits 0-7, green into bits 8-15 and blue into bits 16-23, the COLORREF
		/// layout the drawing calls take; both platform branches give the same value, e.g.
		/// RGB(0x12, 0x34, 0x56) is 0x00563412.
		/// </summary>
		public static int RGB(byte r, byte g, byte b)
		{
			uint rl, gl, bl;
			int ret;

			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				rl = r;
				gl = g;
				bl = b;

				ret = (int)(rl) | (int)((gl) << 8) | (int)((bl) << 16);
			}
			else
			{
				rl = b;
				gl = g;
				bl = r;

				ret = (int) (rl<<16) | (int)((gl)<<8) | (int)(bl);
			}
			
			return ret;
		}
		
		/// <summary>
		/// Builds a four-operand raster code for MaskBlt by moving the background code's high byte
		/// into bits 24-31 above the foreground code. E.g. fore SRCCOPY 0x00CC0020 with back SRCAND
		/// 0x008800C6 gives 0x88CC0020, which becomes a negative int in the default unchecked
		/// context.
		/// </summary>
		public static int MAKEROP4(int fore, int back)
		{
			return (int)(((((long)back) << 8) & 0xFF000000L) | (long)fore);
		}//MAKEROP4

	}//GDI
}
