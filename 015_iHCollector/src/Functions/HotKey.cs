/*
 * Maps key combinations to handlers and catches matching key-down messages in the application's
 * message loop before any control sees them. The constructor installs the instance as a message
 * filter. RegisterHotKey and UnRegisterHotKey edit the shared dictionary. For each key-down
 * message, PreFilterMessage builds a key from the message's key code plus the modifiers held at
 * that moment, calls the matching handler and consumes the message.
 */
using iHCollector.DataStruct;

using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace iHCollector.Functions
{
    public class HotKey:IMessageFilter
    {
        #region declar
        /// <summary>
        /// 快捷键更新触发事件委托
        /// </summary>
        public delegate void HotkeyEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 快捷键键码值
        /// </summary>
        public class KeyItem
        {
            public Keys HotKey { get; private set; }
            public Keys ComKey { get; private set; }
            /// <summary>
            /// 快捷键初始化，传入按键组合
            /// </summary>
            public KeyItem(Keys hotKey, Keys comKey)
            {
                HotKey = hotKey;
                ComKey = comKey;
            }

            public override int GetHashCode()
            {
                // Equal pairs give equal hashes, so this agrees with Equals. For example, Keys.F1
                // (0x70) with Keys.Control (0x20000) hashes to 0x20070. Distinct pairs whose OR is
                // the same only collide, and Equals tells them apart.
                return (int)HotKey | (int)ComKey;
            }

            public override bool Equals(object obj)
            {
                KeyItem key = obj as KeyItem;
                if (key == null)
                {
                    return false;
                }
                if ((HotKey != key.HotKey) || (ComKey != key.ComKey))
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
        /// <summary>
        /// 注册项键值对
        /// </summary>
        private Dictionary<KeyItem, HotkeyEventHandler> dirc;

        /// <summary>
        /// 初始化热键，实现消息过滤器
        /// </summary>
        public HotKey()
        {
            dirc = new Dictionary<KeyItem, HotkeyEventHandler>();
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// 注册
        /// </summary>
        public void RegisterHotKey(KeyItem keyItem,HotkeyEventHandler hotKeyFunc)
        {
            // If a combination is already registered, it keeps its first handler and the new one
            // is ignored.
            if (!dirc.ContainsKey(keyItem))
            {
                dirc.Add(keyItem, hotKeyFunc);
            }
        }

        /// <summary>
        /// 注销
        /// </summary>
        public void UnRegisterHotKey(KeyItem keyItem, HotkeyEventHandler hotKeyFunc)
        {
            if (dirc.ContainsKey(keyItem))
            {
                // Removal goes by key combination alone.
                dirc.Remove(keyItem);
            }
        }

        /// <summary>
        /// 预先过滤消息，由IMessageFilter方法实现
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x0100 || m.Msg == 0x0104)
            {
                int vkCode = (int)m.WParam & 0xffff; //使用0xffff，保证m.wParam为64位时，仍正确处理
                // Modifiers are read from the current keyboard state and must match exactly, so a
                // Control-only entry does not fire while Control+Shift is held.
                Keys keyData = Control.ModifierKeys;
                KeyItem keyItem = new KeyItem((Keys)vkCode, keyData);
                if (dirc.ContainsKey(keyItem))
                {
                    //通知订阅者
                    dirc[keyItem](this, EventArgs.Empty);
                    // Returning true consumes the message.
                    return true;
                }
            }

            //如果返回False,则不拦截此消息;反之拦截此消息，不往下传递  
            return false;
        }

    }
}
