/*
 * Filters application key-down messages and runs the handler registered for the pressed key plus
 * current modifiers, consuming matched keystrokes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace iPCollector.Functions;

public class HotKey : IMessageFilter
{
	public class KeyItem
	{
		public Keys HotKey { get; private set; }

		public Keys ComKey { get; private set; }

		public KeyItem(Keys hotKey, Keys comKey)
		{
			HotKey = hotKey;
			ComKey = comKey;
		}

		public override int GetHashCode()
		{
			// OR-ing lets distinct pairs share a hash; Equals still compares both keys.
			return (int)HotKey | (int)ComKey;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is KeyItem { } keyItem))
			{
				return false;
			}
			if (keyItem.HotKey != HotKey)
			{
				return false;
			}
			if (keyItem.ComKey != ComKey)
			{
				return false;
			}
			return true;
		}
	}

	public delegate void HotkeyEventHandler(object sender, EventArgs e);

	private Dictionary<KeyItem, HotkeyEventHandler> dirc;

	public HotKey()
	{
		dirc = new Dictionary<KeyItem, HotkeyEventHandler>();
		Application.AddMessageFilter(this);
	}

	public void RegisterHotKey(KeyItem keyItem, HotkeyEventHandler hotKeyFunc)
	{
		// Registering the same pair again keeps the first handler.
		if (!dirc.ContainsKey(keyItem))
		{
			dirc.Add(keyItem, hotKeyFunc);
		}
	}

	public void UnRegisterHotKey(KeyItem keyItem, HotkeyEventHandler hotKeyFunc)
	{
		if (dirc.ContainsKey(keyItem))
		{
			dirc.Remove(keyItem);
		}
	}

	public bool PreFilterMessage(ref Message m)
	{
		// 256 and 260 are WM_KEYDOWN and WM_SYSKEYDOWN, the latter sent with Alt held.
		if (m.Msg == 256 || m.Msg == 260)
		{
			// Only the low 16 bits are kept as the key code.
			int keyCode = (int)m.WParam & 0xFFFF;
			Keys modifierKeys = Control.ModifierKeys;
			KeyItem keyItem = new KeyItem((Keys)keyCode, modifierKeys);
			if (dirc.ContainsKey(keyItem))
			{
				dirc[keyItem](this, EventArgs.Empty);
				// Returning true keeps the keystroke from reaching the focused control.
				return true;
			}
		}
		return false;
	}
}
