using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using WareSetter.Functions;

namespace IFlow
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 接收及保存数据的委托声明

        //向GPS模块发送数据的委托，所有订阅此委托的GPS模块都接收

#if REPEAT_OF_FULLER_COPY // delegate SendSerialPortDatas: 010 MainForm.Delegates.cs is built (the byte[] form every subscriber, WriteDataToPort, takes)
        public delegate void SendSerialPortDatas(OutputDeviceType deviceType, double[] nmeadatas);
#endif

#if REPEAT_OF_FULLER_COPY // SendGNSSDatas, SendPD8Datas, SendPD7Datas, delegate SaveiFlowInfoDatas, SavePD7Datas, d...: the fuller copy in 010 MainForm.DataEventsAndHotKeys.cs, 010 MainForm.Delegates.cs is built
        public event SendSerialPortDatas SendGNSSDatas
        {
            // Accessors are written out so every subscriber is chained onto one backing delegate;
            // Delegate.Combine keeps duplicates, so a module that subscribes twice receives each
            // reading twice.
            add { sendGNSSDatasHandler = (SendSerialPortDatas)Delegate.Combine(sendGNSSDatasHandler, value); }
            // Delegate.Remove drops only the last matching handler and returns null when the list
            // becomes empty, so the sender must check the field for null before invoking.
            remove { sendGNSSDatasHandler = (SendSerialPortDatas)Delegate.Remove(sendGNSSDatasHandler, value); }
        }

        /// <summary>
        /// Same combine/remove pattern as SendGNSSDatas, but kept in its own backing field so PD8
        /// readings reach only PD8 subscribers.
        /// </summary>
        public event SendSerialPortDatas SendPD8Datas
        {
            add { sendPD8DatasHandler = (SendSerialPortDatas)Delegate.Combine(sendPD8DatasHandler, value); }
            remove { sendPD8DatasHandler = (SendSerialPortDatas)Delegate.Remove(sendPD8DatasHandler, value); }
        }

        /// <summary>
        /// PD7 readings use a separate handler list from GNSS and PD8, even though all three share
        /// the SendSerialPortDatas signature.
        /// </summary>
        public event SendSerialPortDatas SendPD7Datas
        {
            add { sendPD7DatasHandler = (SendSerialPortDatas)Delegate.Combine(sendPD7DatasHandler, value); }
            remove { sendPD7DatasHandler = (SendSerialPortDatas)Delegate.Remove(sendPD7DatasHandler, value); }
        }

        public delegate void SaveiFlowInfoDatas();

        /// <summary>
        /// Despite its name, this event is stored in saveIFlowInfoHandler and uses the
        /// parameterless SaveiFlowInfoDatas signature.
        /// </summary>
        public event SaveiFlowInfoDatas SavePD7Datas
        {
            add { saveIFlowInfoHandler = (SaveiFlowInfoDatas)Delegate.Combine(saveIFlowInfoHandler, value); }
            remove { saveIFlowInfoHandler = (SaveiFlowInfoDatas)Delegate.Remove(saveIFlowInfoHandler, value); }
        }

        //保存数据 
        public delegate void SaveGNSSDatas(double[] para);

        /// <summary>
        /// Subscribers receive the raw double array with no copy made here, so a handler that
        /// changes it changes what later handlers see.
        /// </summary>
        public event SaveGNSSDatas saveGNSSDatas
        {
            add { saveGNSSDatasHandler = (SaveGNSSDatas)Delegate.Combine(saveGNSSDatasHandler, value); }
            remove { saveGNSSDatasHandler = (SaveGNSSDatas)Delegate.Remove(saveGNSSDatasHandler, value); }
        }
#endif
        #endregion
        #region 全局热键设置

        //注册快捷键
        private void RegisterAndBindHotKey()
        {
            //添加快捷键绑定事件
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.N, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_N_OnHotKey));   //Ctrl + N           --> 创建新项目  
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.O, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_O_OnHotKey));   //Ctrl + O           --> 打开项目
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F1, Keys.None), new ShortcutKey.HotkeyEventHandler(F1_OnHotKey));         //打开操作指南窗口
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F5, Keys.None), new ShortcutKey.HotkeyEventHandler(F5_OnHotKey));         //开始记录
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F6, Keys.None), new ShortcutKey.HotkeyEventHandler(F6_OnHotKey));         //停止记录
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F10, Keys.None), new ShortcutKey.HotkeyEventHandler(F10_OnHotKey));       //汇总
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.G, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_G_OnHotKey));   //Ctrl + G           --> 开启/关闭仪器校准
            // Ctrl + W calls Ctrl_W_OnHotKey, which clicks projectInfo.newProject.
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.W, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_W_OnHotKey));
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.B, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_B_OnHotKey));   //Ctrl + B           --> 电子罗盘
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.P, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_P_OnHotKey));   //Ctrl + P           --> 打印预览
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.V, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_V_OnHotKey));   //Ctrl + V           --> StaffGage
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.Add, Keys.None), new ShortcutKey.HotkeyEventHandler(Add_OnHotKey));       //+                  --> 回放前进
            RegisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.Subtract, Keys.None), new ShortcutKey.HotkeyEventHandler(Subtract_OnHotKey)); //-              --> 回放后退
        }

        //取消注册快捷键
        private void UnRegisterAndBindHotKey()
        {
            //移除快捷键绑定事件
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.N, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_N_OnHotKey));  //Ctrl + N           --> 创建新项目  
            // Every entry here must match its RegisterShortcutHotKey call in key, modifier and
            // handler method, or that hotkey is left bound after unregistering.
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.O, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_O_OnHotKey));  //Ctrl + O           --> 打开项目
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F1, Keys.None), new ShortcutKey.HotkeyEventHandler(F1_OnHotKey));        //打开操作指南窗口
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F5, Keys.None), new ShortcutKey.HotkeyEventHandler(F5_OnHotKey));        //开始记录
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F6, Keys.None), new ShortcutKey.HotkeyEventHandler(F6_OnHotKey));        //停止记录
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.F10, Keys.None), new ShortcutKey.HotkeyEventHandler(F10_OnHotKey));      //汇总
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.G, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_G_OnHotKey));  //Ctrl + G           --> 开启/关闭仪器校准
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.W, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_W_OnHotKey));
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.B, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_B_OnHotKey));  //Ctrl + B           --> 电子罗盘
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.P, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_P_OnHotKey));  //Ctrl + P           --> 打印预览
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.V, Keys.Control), new ShortcutKey.HotkeyEventHandler(Ctrl_V_OnHotKey));  //Ctrl + V           --> StaffGage
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.Add, Keys.None), new ShortcutKey.HotkeyEventHandler(Add_OnHotKey));      //+                  --> 回放前进
            UnregisterShortcutHotKey(hotkey, new ShortcutKey.KeyItem(Keys.Subtract, Keys.None), new ShortcutKey.HotkeyEventHandler(Subtract_OnHotKey)); //-              --> 回放后退
        }

        /// <summary>
        /// F1 --> 打开软件操作指南窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // F1_OnHotKey, F5_OnHotKey, F6_OnHotKey, F10_OnHotKey, Ctrl_W_OnHotKey, Ctrl_O_OnHotKey, ...: the fuller copy in 010 MainForm.DataEventsAndHotKeys.cs is built
        private void F1_OnHotKey(object sender, EventArgs e)                     //--> 打开操作指南窗口
        {
            // Hotkeys go through ClickToolStripItem, so they run the same path as the matching
            // menu item or toolbar button.
            ClickToolStripItem(tsmiUserGuide);
        }

        void F5_OnHotKey(object sender, EventArgs e)    //开始记录
        {
            ClickToolStripItem(tsbRecord);
        }

        void F6_OnHotKey(object sender, EventArgs e)    //停止记录
        {
            ClickToolStripItem(tsbStopSend);
        }

        void F10_OnHotKey(object sender, EventArgs e)   //汇总
        {
            ClickToolStripItem(tsmiSummary);
        }

        void Ctrl_W_OnHotKey(object sender, EventArgs e)
        {
            // Ctrl + W opens the new-project item on projectInfo.
            ClickToolStripItem(projectInfo.newProject);
        }

        void Ctrl_O_OnHotKey(object sender, EventArgs e)
        {
            ClickToolStripItem(projectInfo.tsnOpenProject);
        }

        void Ctrl_P_OnHotKey(object sender, System.EventArgs e)
        {
            ClickToolStripItem(tsmiPrintPreview);
        }
#endif

        void Add_OnHotKey(object sender, System.EventArgs e)            //回放快进
        {
            // The + key does nothing unless the current task is in Play status, so it cannot
            // affect live recording.
            if (GetTaskSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Play)
            {
                // The playback form is created once on first use and then reused; later presses
                // only step forward on the same instance.
                if (this.playBackForm == null)
                {
                    //第一次按快捷键，弹出回放窗口
                    this.playBackForm = new FSurvey.Controls.PlayBacks1((FSurveyLine)GetCurrentSurveyLine(this.surveyManager), this.tbPlyabackBar, this.tsbPlay);
                }
                // The hotkey's sender and EventArgs are passed to the forward handler unchanged.
                InvokeForwardClick(this.playBackForm, sender, e);
            }
        }
        #endregion
    }
}
