/*
 * Dispatches keyboard shortcuts for the whole application. The constructor installs the instance
 * as a message filter, callers map key-plus-modifier pairs to handlers through RegisterHotKey and
 * UnRegisterHotKey, and PreFilterMessage looks up each key-down or system-key-down message in that
 * shared dictionary. A match runs its handler on the message loop and swallows the message.
 * KeyItem compares by value, so a key built fresh for each message still finds the registered
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WareSetter.Functions
{
    /// <summary>
    /// 快捷键辅助类
    /// </summary>
    public class ShortcutKey: IMessageFilter
    {
        public delegate void HotkeyEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Maps each key combination to exactly one handler and is read by PreFilterMessage on
        /// every keyboard message.
        /// </summary>
        Dictionary<KeyItem, HotkeyEventHandler> dirc;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ShortcutKey()
        {
            dirc = new Dictionary<KeyItem, HotkeyEventHandler>();
            // From here on, every message the application's message loop dispatches passes through
            // PreFilterMessage.
            Application.AddMessageFilter(this);
        }
        /// <summary>
        /// 允许委托，将执行过程写入这个方法
        /// </summary>
        /// <param name="keyItem">键值信息</param>
        /// <param name="hotKeyFunc">需要调用的方法</param>
        public void RegisterHotKey(KeyItem keyItem, HotkeyEventHandler hotKeyFunc)
        {
            //如果委托列表中不含有该键值，则添加该委托
            if (!dirc.ContainsKey(keyItem))
            {
                // A second registration of the same combination is silently ignored, so the first
                // handler stays.
                dirc.Add(keyItem, hotKeyFunc);
            }
        }
        /// <summary>
        /// 移除委托内一条键值
        /// </summary>
        /// <param name="keyItem">需要移除的键值</param>
        /// <param name="hotKeyFunc">需要移除的委托</param>
        public void UnRegisterHotKey(KeyItem keyItem, HotkeyEventHandler hotKeyFunc)
        {
            //存在委托中，移除该键值
            if (dirc.ContainsKey(keyItem))
            {
                // The entry is removed by key alone; the handler argument is not compared.
                dirc.Remove(keyItem);
            }
        }
        /// <summary>
        /// 重写 过滤消息接口
        /// </summary>
        /// <param name="m">消息队列</param>
        /// <returns>当前消息是否与委托中快捷键对应</returns>
        public bool PreFilterMessage(ref Message m)
        {
            KeyItem keyItem;
            //键盘按下消息
            if (m.Msg == 0x0100)
            {
                //取键值
                int keyCode = (int)m.WParam & 0xFFFF;
                // Modifiers are read at the moment the message is filtered, so Ctrl+S yields
                // KeyItem(Keys.S, Keys.Control).
                Keys comKey = Control.ModifierKeys;//组合键
                keyItem = new KeyItem((Keys)keyCode, comKey);//当前按键信息
                if (dirc.ContainsKey(keyItem))
                {
                    dirc[keyItem](this, EventArgs.Empty);//执行该委托
                    // Returning true stops the message from reaching the focused control.
                    return true;
                }
            }
            //系统键按下消息
            else if (m.Msg == 0x0104)
            {
                // System key-down arrives for combinations involving Alt, which is why Alt
                // shortcuts need this branch.
                int keyCode = (int)m.WParam & 0xFFFF;
                Keys comKey = Control.ModifierKeys;
                keyItem = new KeyItem((Keys)keyCode, comKey);
                if (dirc.ContainsKey(keyItem))
                {
                    dirc[keyItem](this, EventArgs.Empty);//执行该委托
                    //表示返回真

                    return true;
                }
            }
            // Unmatched messages continue to normal processing.
            return false;
        }
        /// <summary>
        /// 快捷键键值对
        /// </summary>
        public class KeyItem
        {
            public Keys HotKey { get; private set; }//接口 键值
            public Keys ComKey { get; private set; }//接口 组合键
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="hotKey">键值</param>
            /// <param name="comKey">组合键</param>
            public KeyItem(Keys hotKey, Keys comKey)
            {
                this.HotKey = hotKey;
                ComKey = comKey;
            }
            public override int GetHashCode()
            {
                // Keys.S (0x53) with Keys.Control (0x20000) hashes to 0x20053; collisions are
                // settled by Equals.
                return (int)HotKey | (int)ComKey;
            }
            public override bool Equals(object obj)
            {
                if (!(obj is KeyItem other))
                    return false;
                if (HotKey != other.HotKey)
                    return false;
                if (ComKey != other.ComKey)
                    return false;
                return true;
            }
        }
    }
}
