using System;
using System.Runtime.InteropServices;

namespace WindowsAPI
{
	/// <summary>
	/// Native structures passed to the gdi32/user32/Msimg32/coredll calls of GDI, laid out as the
	/// native headers define them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		/// <summary>
		/// The field order and int sizes must match the native layout. Right and Bottom lie just
		/// outside the rectangle.
		/// </summary>
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct POINTAPI
	{
		public int x;
		public int y;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct LOGFONT
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		/// <summary>
		/// Without a CharSet the struct marshals as ANSI, so the name is 32 single-byte characters
		/// inline, including the terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string lfFaceName;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BITMAPINFOHEADER
	{
		/// <summary>
		/// The caller must set biSize to the header size, 40 bytes, before passing it.
		/// </summary>
		public int biSize;
		public int biWidth;
		/// <summary>
		/// A positive height means the rows run bottom-up. A negative height means top-down.
		/// </summary>
		public int biHeight;
		public short biPlanes;
		public short biBitCount;
		public int biCompression;
		public int biSizeImage;
		public int biXPelsPerMeter;
		public int biYPelsPerMeter;
		public int biClrUsed;
		public int biClrImportant;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BITMAPINFO
	{
		public BITMAPINFOHEADER bmiHeader;
		/// <summary>One RGBQUAD; a 24-bit DIB has no color table.</summary>
		public int bmiColors;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BITMAP
	{
		public int bmType;
		public int bmWidth;
		public int bmHeight;
		public int bmWidthBytes;
		public short bmPlanes;
		public short bmBitsPixel;
		/// <summary>
		/// As an IntPtr the field takes 4 or 8 bytes, matching the native pointer on each platform.
		/// </summary>
		public IntPtr bmBits;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TRIVERTEX
	{
		public int x;
		public int y;
		/// <summary>
		/// The channels are 16-bit, so an 8-bit value is shifted left by 8. For example, 255
		/// becomes 0xFF00.
		/// </summary>
		public ushort Red;
		public ushort Green;
		public ushort Blue;
		public ushort Alpha;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct GRADIENT_RECT
	{
		/// <summary>
		/// These are indexes into the TRIVERTEX array passed with them, not coordinates.
		/// </summary>
		public uint UpperLeft;
		public uint LowerRight;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct GRADIENT_TRIANGLE
	{
		public uint Vertex1;
		public uint Vertex2;
		public uint Vertex3;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BLENDFUNCTION
	{
		/// <summary>
		/// The four bytes must stay in this order, because natively the struct is often passed as
		/// one packed value.
		/// </summary>
		public byte BlendOp;
		public byte BlendFlags;
		public byte SourceConstantAlpha;
		public byte AlphaFormat;
	}
}
