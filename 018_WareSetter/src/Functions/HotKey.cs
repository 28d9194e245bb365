/*
 * Wraps the user32 RegisterHotKey and UnregisterHotKey calls to give one window a fixed set of
 * system-wide shortcuts, identified by ids from 101 to 127. RegistKey binds function keys, keypad
 * minus and plus, and Ctrl letter combinations to the given handle. UnRegistKey frees every id in
 * that range for the same handle, which must be the one that was used to register.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WareSetter.Functions
{
    public class HotKey
    {
        //如果函数执行成功，返回值不为0。
        //如果函数执行失败，返回值为0。要得到扩展错误信息，调用GetLastError。

        [Flags]
        public enum KeyModifiers
        {
            /// <summary>
            /// The values match the Win32 modifier flags and can be combined with OR, so
            /// CtrlAndShift is 2 | 4 = 6.
            /// </summary>
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8,
            CtrlAndShift = Ctrl | Shift
        }

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
             IntPtr hWnd,                //要定义热键的窗口的句柄
             int id,                     //定义热键ID（不能与其它ID重复）         
             KeyModifiers fsModifiers,   //标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效
             Keys vk                     //定义热键的内容
             );

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
             IntPtr hWnd,                //要取消热键的窗口的句柄
             int id                      //要取消热键的ID
             );

        public static bool RegistKey(IntPtr whandle)
        {
            // Function-key ids mirror the key number, so F6 gets 106, and the window receives
            // these ids in its WM_HOTKEY messages. The result of each call is not checked, so the
            // method returns true even when a key is already taken.
            RegisterHotKey(whandle, 106, HotKey.KeyModifiers.None, Keys.F6);
            RegisterHotKey(whandle, 105, HotKey.KeyModifiers.None, Keys.F5);                 //执行配置 
            RegisterHotKey(whandle, 110, HotKey.KeyModifiers.None, Keys.F10);                //工厂区配置 
            RegisterHotKey(whandle, 101, HotKey.KeyModifiers.None, Keys.F1);                 //查看配置状态 

            RegisterHotKey(whandle, 122, HotKey.KeyModifiers.None, Keys.Subtract);
            RegisterHotKey(whandle, 123, HotKey.KeyModifiers.None, Keys.Add);

            RegisterHotKey(whandle, 127, HotKey.KeyModifiers.Ctrl, Keys.N);
            RegisterHotKey(whandle, 119, HotKey.KeyModifiers.Ctrl, Keys.W);
            RegisterHotKey(whandle, 126, HotKey.KeyModifiers.Ctrl, Keys.T);
            RegisterHotKey(whandle, 125, HotKey.KeyModifiers.Ctrl, Keys.G);
            RegisterHotKey(whandle, 120, HotKey.KeyModifiers.Ctrl, Keys.O);
            RegisterHotKey(whandle, 124, HotKey.KeyModifiers.Ctrl, Keys.B);
            RegisterHotKey(whandle, 121, HotKey.KeyModifiers.Ctrl, Keys.P);

            return true;
        }

        public static bool UnRegistKey(IntPtr whandle)
        {
            for (int i = 101; i < 128; i++)
                UnregisterHotKey(whandle, i);
            return true;
        }
    }
}
