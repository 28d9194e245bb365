using System;
using System.Runtime.InteropServices;

namespace WindowsAPI
{
	/// <summary>
	/// The GDI wrappers under the names other screens call them by (GdiApi, Gdi32): the same
	/// static members, inherited from GDI.
	/// </summary>
	public class GdiApi : GDI
	{
	}

	public class Gdi32 : GDI
	{
	}

	public class Win32API : GDI
	{
	}

	public class Win32Tools : GDI
	{
		public static class PenStyles
		{
			public const int Solid = GDI.PS_SOLID;
			public const int Dash = GDI.PS_DASH;
		}

		/// <summary>
		/// The previous current position is discarded, as with MoveTo.
		/// </summary>
		public static int MoveToEx(IntPtr hdc, int x, int y)
		{
			return MoveTo(hdc, x, y);
		}
	}

	/// <summary>
	/// The GDI wrappers plus the window message and sound calls of user32/winmm (coredll on the
	/// handheld).
	/// </summary>
	public class WinAPI : GDI
	{
		public static class StockObjects
		{
			public const int HOLLOW_BRUSH = GDI.HOLLOW_BRUSH;
		}

		[DllImport("coredll.dll", EntryPoint="SendMessage")]
		private static extern int SendMessageCE(IntPtr hWnd, uint Msg, int wParam, int lParam);
		[DllImport("user32.dll", EntryPoint="SendMessage")]
		private static extern int SendMessageGDI(IntPtr hWnd, uint Msg, int wParam, int lParam);
		public static int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return SendMessageCE(hWnd, Msg, wParam, lParam);
			else
				return SendMessageGDI(hWnd, Msg, wParam, lParam);
		}//SendMessage

		/// <summary>
		/// Plays a wave sound; with SND_MEMORY (0x0004) in fdwSound, pszSound holds the whole
		/// wave file image.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="PlaySound")]
		private static extern bool PlaySoundCE(byte[] pszSound, int hmod, int fdwSound);
		[DllImport("winmm.dll", EntryPoint="PlaySound")]
		private static extern bool PlaySoundGDI(byte[] pszSound, int hmod, int fdwSound);
		public static bool PlaySound(byte[] pszSound, int hmod, int fdwSound)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return PlaySoundCE(pszSound, hmod, fdwSound);
			else
				return PlaySoundGDI(pszSound, hmod, fdwSound);
		}//PlaySound
	}
}
