using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FSurvey.Controls;
using FSurveyLib;
using Logger;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WareSetter.Functions;
using WeifenLuo.WinFormsUI.Docking;
using QUADATIACore;
using CoordSys;
namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 委托和事件

        /// <summary>
        /// 2015-10-20,将GNSS数据，发送给其他控件,使用System.Threading.Interlocked.CompareExchange是为了做线程安全的
        /// </summary>
        public event SendSerialPortDatas SendGNSSDatas
        {
            // Lock-free add: snapshot the field, build a new combined delegate, and publish it
            // only if the field still holds the snapshot. Delegates are immutable, so a concurrent
            // add or remove never mutates the list being raised.
            add
            {
                SendSerialPortDatas snapshot;
                SendSerialPortDatas updated;
                do
                {
                    snapshot = primarySerialSender;
                    updated = (SendSerialPortDatas)Delegate.Combine(snapshot, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref primarySerialSender, updated, snapshot) != snapshot);
            }
            // Same retry pattern for removal. Delegate.Remove drops the last matching occurrence;
            // if the handler is absent the list is returned unchanged, and removing the only
            // handler leaves the field null.
            remove
            {
                SendSerialPortDatas snapshot;
                SendSerialPortDatas updated;
                do
                {
                    snapshot = primarySerialSender;
                    updated = (SendSerialPortDatas)Delegate.Remove(snapshot, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref primarySerialSender, updated, snapshot) != snapshot);
            }
        }


        public event SendSerialPortDatas SendPD8Datas
        {
            add
            {
                // b is assigned from a inside the Combine call, so the CompareExchange comparand
                // and the loop check refer to the same snapshot.
                SendSerialPortDatas a, b, c;
                do
                {
                    a = secondarySerialSender;
                    c = (SendSerialPortDatas)Delegate.Combine(b = a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref secondarySerialSender, c, b) != a);
            }
            remove
            {
                SendSerialPortDatas a, b, c;
                // Read once before the loop. After a failed swap, CompareExchange's return value
                // is the current field, so it becomes the next snapshot without another read.
                a = secondarySerialSender;
                do
                {
                    b = a;
                    c = (SendSerialPortDatas)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref secondarySerialSender, c, b);
                }
                while (a != b);
            }
        }

        public event SendSerialPortDatas SendPD7Datas
        {
            add
            {
                SendSerialPortDatas a, b, c;
                do
                {
                    a = sendPd7DatasHandler;
                    c = (SendSerialPortDatas)Delegate.Combine(b = a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref sendPd7DatasHandler, c, b) != a);
            }
            remove
            {
                SendSerialPortDatas a, b, c;
                a = sendPd7DatasHandler;
                do
                {
                    b = a;
                    c = (SendSerialPortDatas)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref sendPd7DatasHandler, c, b);
                }
                while (a != b);
            }
        }

        public event SaveiFlowInfoDatas SavePD7Datas
        {
            add
            {
                // Follows the same compare-and-swap pattern as SendPD8Datas and SendPD7Datas.
                SaveiFlowInfoDatas a, b, c;     // Here, a is current handler instance, b is used to update thread safe instance,
                                                // c is used for delegate adding result
                do
                {
                    a = iFlowInfoSaver;    // Get current handler instance
                    c = (SaveiFlowInfoDatas)Delegate.Combine(b = a, value);    // Add handler into delegate and return new handler list (here "value" is the event function we register)
                }    // Loop until set b to current handler instance thread safely
                while (System.Threading.Interlocked.CompareExchange(ref iFlowInfoSaver, c, b) != a);
            }
            remove
            {
                SaveiFlowInfoDatas a, b, c;     // Here, a is current handler instance, b is the instance to update thread safely,
                                                // c is used for delegate updating result
                a = iFlowInfoSaver;    // Get current handler instance for starting point
                do
                {
                    b = a;    // Update local b instance to current global handler instance before a thread safe start
                    c = (SaveiFlowInfoDatas)Delegate.Remove(b, value);    // Remove the handler and return new handler list (here "value" is the event function we want to remove)
                    a = System.Threading.Interlocked.CompareExchange(ref iFlowInfoSaver, c, b);
                    // Thread safe check, exchange iFlowInfoSaver with c if iFlowInfoSaver equals to b, and return new global handler for comparason with "a" immediately
                }
                while (a != b);    // Loop until set thread safely
            }
        }


        /// <summary>
        /// Same lock-free pattern as the events above, over saveGnssDatasHandler.
        /// </summary>
        public event SaveGNSSDatas saveGNSSDatas
        {
            add
            {
                SaveGNSSDatas a, b, c;
                do
                {
                    a = saveGnssDatasHandler;
                    c = (SaveGNSSDatas)Delegate.Combine(b = a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref saveGnssDatasHandler, c, b) != a);
            }
            remove
            {
                SaveGNSSDatas a, b, c;
                a = saveGnssDatasHandler;
                do
                {
                    b = a;
                    c = (SaveGNSSDatas)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref saveGnssDatasHandler, c, b);
                }
                while (a != b);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 2015-1-14,创建菜单内的快捷键和按钮的快捷键
        /// </summary>
#if REPEAT_OF_FULLER_COPY // RegisterAndBindHotKey, UnRegisterAndBindHotKey: the fuller copy in 045 MainForm.HotKeyRegistration.cs is built
        private void RegisterAndBindHotKey()
        {
            // Each handler here must be passed to UnRegister with an identical key and modifier
            // pair, or the binding stays active after UnRegisterAndBindHotKey runs.
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.F1, Keys.None), F1_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.F5, Keys.None), F5_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.F6, Keys.None), F6_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.F10, Keys.None), F10_OnHotKey);

            // Ctrl combinations open project commands and dialogs. Plain F-keys trigger recording,
            // sending, help and the summary.
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.W, Keys.Control), Ctrl_W_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.O, Keys.Control), Ctrl_O_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.P, Keys.Control), Ctrl_P_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.B, Keys.Control), Ctrl_B_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.V, Keys.Control), Ctrl_V_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.G, Keys.Control), Ctrl_G_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.N, Keys.Control), Ctrl_N_OnHotKey);

            // Add and Subtract are numeric keypad keys, bound with no modifier.
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.Add, Keys.None), Add_OnHotKey);
            hotkey.RegisterHotKey(new ShortcutKey.KeyItem(Keys.Subtract, Keys.None), Subtract_OnHotKey);
        }

        /// <summary>
        ///  2015-1-14,リリース快捷键绑定
        /// </summary>
        private void UnRegisterAndBindHotKey()
        {
            // Releases every binding made in RegisterAndBindHotKey. The order differs from
            // registration, but the set of pairs is the same; a key added there needs a matching
            // line here.
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.F1, Keys.None), F1_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.F5, Keys.None), F5_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.F6, Keys.None), F6_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.F10, Keys.None), F10_OnHotKey);

            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.W, Keys.Control), Ctrl_W_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.O, Keys.Control), Ctrl_O_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.P, Keys.Control), Ctrl_P_OnHotKey);

            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.Add, Keys.None), Add_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.Subtract, Keys.None), Subtract_OnHotKey);

            // Ctrl+B, V, G and N are released last. They are still part of the registered set.
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.B, Keys.Control), Ctrl_B_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.V, Keys.Control), Ctrl_V_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.G, Keys.Control), Ctrl_G_OnHotKey);
            hotkey.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.N, Keys.Control), Ctrl_N_OnHotKey);
        }
#endif

        /// <summary>
        /// The hotkey handlers reuse the click path of existing menu and toolbar items, so shortcut
        /// and mouse behave the same, including any enabled-state checks in those click handlers.
        /// </summary>
        private void F1_OnHotKey(object sender, EventArgs e)
        {
            this.tsmiUserGuide.PerformClick();
        }

        private void F5_OnHotKey(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }

        private void F6_OnHotKey(object sender, EventArgs e)
        {
            this.tsbStopSend.PerformClick();
        }

        private void F10_OnHotKey(object sender, EventArgs e)
        {
            this.tsmiSummary.PerformClick();
        }

        private void Ctrl_W_OnHotKey(object sender, EventArgs e)
        {
            // These two items belong to the projectInfo panel, not to the main toolbar.
            this.projectInfo.newProject.PerformClick();
        }

        private void Ctrl_O_OnHotKey(object sender, EventArgs e)
        {
            this.projectInfo.tsnOpenProject.PerformClick();
        }

        private void Ctrl_P_OnHotKey(object sender, EventArgs e)
        {
            this.tsmiPrintPreview.PerformClick();
        }

        /// <summary>
        /// 快进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // Add_OnHotKey: the fuller copy in 045 MainForm.HotKeyRegistration.cs is built
        private void Add_OnHotKey(object sender, EventArgs e)
        {
            // Fast-forward acts only while the task status is Log; in every other state the key is
            // ignored.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Log)
            {
                // The playback form is created on first use and then reused, so playback position
                // and bar state carry over between key presses.
                if (this.playBackForm == null)
                {
                    this.playBackForm = new PlayBacks1(surveyManager.FSurveyLine, this.tbPlyabackBar, this.tsbPlay);
                }
                // Forwards the hotkey to the playback bar's key handler, passing the original
                // sender and event args on unchanged.
                this.playBackForm.TbPlyabackBar_KeyDown(sender, e);//TbPlyabackBar键盘按下的响应方法
            }
        }
#endif
        #endregion
    }
}
