/*
 * Reads the memory-limit and hotkey settings from saved configuration into the brateZaSys
 * singleton, and starts a background memory-monitor thread when the limit is enabled. The F1–F6
 * and Ctrl+P hotkeys are registered when the form is activated and unregistered when it is
 * deactivated, and each one clicks an existing menu or toolbar item. Switching language changes
 * the thread culture and then tears down and rebuilds the whole form. The rebuild detaches event
 * handlers, disposes controls and the dock panel, reruns InitializeComponent, InitSysParam and
 * MainForm_Load, and writes the chosen language to an INI file.
 */
using FCollector.Functions;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using iPCollector.DataStruct;
using iPDataProcess.Controls;
using HotKey = iPCollector.Functions.HotKey;
using WeifenLuo.WinFormsUI;

using System.Threading;
using System.Globalization;
using FCollector.DataStruct;

namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 使用线程严格限制内存占用
        /// 
        /// 由于目前存在部分大规模计算需要计算CPU和硬盘内存限制计算规模
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GettingMemoryDectedSetInfos()
        {
            // Initialized here because a ref argument must be definitely assigned before the call.
            string setvalue = "";
            iPCollector.Functions.LastConfig.GetLastConfig("MemoryDectedSetInfo", "UseMemoryDected", ref setvalue);
            // The comparison is exact and case-sensitive after trimming, so only "true" enables
            // the check, while "True", "1" or "yes" leave it disabled.
            brateZaSys.getInstance.EnableMemoryDected = setvalue.Trim().Equals("true");//是否启用内存限制
            iPCollector.Functions.LastConfig.GetLastConfig("MemoryDectedSetInfo", "MinMemory", ref setvalue);
            // setvalue is reused, so it now holds the MinMemory entry. float.Parse uses the
            // current culture and throws on non-numeric text; an absent entry (no Display.ini)
            // sets no floor. Example: "512" gives 512.0, a floor on free memory in the counter's
            // unit (MB).
            brateZaSys.getInstance.MinMemory = setvalue.Trim().Length == 0 ? 0 : (int)float.Parse(setvalue);//剩余内存下限
            if (brateZaSys.getInstance.EnableMemoryDected)
            {
                MemoryMonitor monitor = new MemoryMonitor();
                // This Windows counter reports free physical memory in megabytes under the Memory
                // category.
                monitor.perfCounter = new PerformanceCounter("Memory", "Available MBytes");
                // Any earlier monitor thread is aborted before the new one replaces it, so
                // repeated calls keep a single monitor in this.thread.
                if (this.thread != null)
                    this.thread.Abort();
                this.thread = null;
                // The flag is set before the thread starts, so it is already true when
                // RunMonitorLoop begins.
                monitor.runState = true;
                this.thread = new Thread(monitor.RunMonitorLoop);
                // A new thread starts with the default culture, so the UI thread's culture and UI
                // culture are copied to make the monitor format and localize like the form.
                this.thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // As a background thread the monitor does not keep the process alive after the
                // form closes.
                this.thread.IsBackground = true;
                this.thread.Start();
            }
        }

        /// <summary>
        /// 获取热键
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GettingHotKeySetInfos()
        {
            string setvalue = "";
            iPCollector.Functions.LastConfig.GetLastConfig("HotKeySetInfo", "UseHotKey", ref setvalue);
            // The same strict "true" rule applies, and this only stores the flag that
            // MainForm_Activated and MainForm_Deactivate check.
            brateZaSys.getInstance.UseHotKey = setvalue.Trim().Equals("true");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterAndBindHotKey()
        {
            // Each KeyItem pairs a key with a modifier, where Keys.None means the bare key. The
            // handlers map F1 to the user guide, F2 to data load, F3 to adding a control point, F4
            // to data settings, F5 to speed collection, F6 to cut and Ctrl+P to print preview.
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F1, Keys.None), new HotKey.HotkeyEventHandler(this.F1_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F2, Keys.None), new HotKey.HotkeyEventHandler(this.F2_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F3, Keys.None), new HotKey.HotkeyEventHandler(this.F3_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F4, Keys.None), new HotKey.HotkeyEventHandler(this.F4_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F5, Keys.None), new HotKey.HotkeyEventHandler(this.F5_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F6, Keys.None), new HotKey.HotkeyEventHandler(this.F6_OnHotKey));
            this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.P, Keys.Control), new HotKey.HotkeyEventHandler(this.Ctrl_P_OnHotKey));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnRegisterAndBindHotKey()
        {
            // These key items and handlers must match RegisterAndBindHotKey one for one, so adding
            // or changing a hotkey means editing both lists.
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F1, Keys.None), new HotKey.HotkeyEventHandler(this.F1_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F2, Keys.None), new HotKey.HotkeyEventHandler(this.F2_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F3, Keys.None), new HotKey.HotkeyEventHandler(this.F3_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F4, Keys.None), new HotKey.HotkeyEventHandler(this.F4_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F5, Keys.None), new HotKey.HotkeyEventHandler(this.F5_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F6, Keys.None), new HotKey.HotkeyEventHandler(this.F6_OnHotKey));
            this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.P, Keys.Control), new HotKey.HotkeyEventHandler(this.Ctrl_P_OnHotKey));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F1_OnHotKey(object sender, EventArgs e)
        {
            // PerformClick raises the item's Click event as a user click would, so a hotkey and
            // its menu entry run the same handler.
            this.tsmiUserGuide.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F2_OnHotKey(object sender, EventArgs e)
        {
            this.tsbDataLoad.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F3_OnHotKey(object sender, EventArgs e)
        {
            this.tsbCtrlPointAdd.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F4_OnHotKey(object sender, EventArgs e)
        {
            this.tsbDataSet.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F5_OnHotKey(object sender, EventArgs e)
        {
            this.tsbSpeedCollect.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F6_OnHotKey(object sender, EventArgs e)
        {
            this.tsmiCut.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Ctrl_P_OnHotKey(object sender, EventArgs e)
        {
            this.tsmiPrintReview.PerformClick();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            // Together with MainForm_Activated, this binds the hotkeys only while this form is the
            // active window, releasing them on every focus loss and binding them again on return.
            if (brateZaSys.getInstance.UseHotKey)
                this.UnRegisterAndBindHotKey();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (brateZaSys.getInstance.UseHotKey)
                this.RegisterAndBindHotKey();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiChinese_Click(object sender, EventArgs e)
        {
            // Clicking the language that is already checked does nothing, which avoids a full form
            // rebuild.
            if (!this.tsmiChinese.Checked)
            {
                // CurrentLanguage is set before LanguageSet because the rebuild in
                // resetForAllLanguage ends by saving this value to the INI file.
                FCollector.DataStruct.IFlowSys.CurrentLanguage = (int)GetLanguage.Chinese; LanguageSet("zh-CN");
                this.tsmiEnglish.Checked = false;
                this.tsmiChinese.Checked = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiEnglish_Click(object sender, EventArgs e)
        {
            if (!this.tsmiEnglish.Checked)
            {
                FCollector.DataStruct.IFlowSys.CurrentLanguage = (int)GetLanguage.English;
                LanguageSet("en-US");
                this.tsmiEnglish.Checked = true;
                this.tsmiChinese.Checked = false;
            }
        }

        /// <summary>
        /// 重置为当前的语言类型
        /// </summary>
        /// <param name="name"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LanguageSet(string name)
        {
            // Only CurrentCulture is changed here, and CurrentUICulture is left as it was. The
            // form is rebuilt even when the culture name already matches.
            if (Thread.CurrentThread.CurrentCulture.Name != name)
                Thread.CurrentThread.CurrentCulture = new CultureInfo(name);

            this.resetForAllLanguage();
        }
        /// <summary>
        /// 语言切换后重置界面和相关信息显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void resetForAllLanguage()
        {
            // The teardown order is plots, then child controls, then the dock panel and PostManger
            // handlers, then open contents. Only after that do the designer setup, system
            // parameters and load logic run again on the same form instance.
            this.DisConnectedAllPlot();
            if (this.Controls.Count > 0)
            {
                foreach (Control itemControl in this.Controls)
                    this.ControlDispose(itemControl);
            }
            this.Controls.Clear();
            // The field is set to null after disposal so that no code reaches the old panel, and
            // InitializeComponent assigns a fresh one.
            this.dockPanel1.Dispose();
            this.dockPanel1 = null;
            // This detaches the old child forms from PostManger, which otherwise would keep
            // calling handlers on forms that the rebuild replaces.
            this.ReleaseEvent();
            this.CloseAllContents();
            this.InitializeComponent();
            this.InitSysParam();
            // Load is raised only once before a form is first shown, so the handler is called
            // directly to rerun startup. The language is then saved as its integer value under
            // FlowConfig/CurrentLanguage in SystemSetInfo.ini.
            this.MainForm_Load(this, new EventArgs());

            (new LastConfig(Environment.CurrentDirectory + "..\\..\\Config\\SystemSetInfo.ini")).INIWriteValue("FlowConfig", "CurrentLanguage", FCollector.DataStruct.IFlowSys.CurrentLanguage.ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseEvent()
        {
            // Each handler is removed from the event it belongs to. The forms that may not exist
            // are null-checked first, because reading a member on a null form would throw.
            this.PostManger.OnCurLineChange -= this.projectMangerForm.brateZaManager_OnCurLineChange;
            this.PostManger.OnCurLineChange -= this.profileTableForm.SurveyLine_OnCurLineChange;
            if (this.timeSeriesForm != null) this.PostManger.OnDataOutPutChange -= this.timeSeriesForm.projectMangerForm_OnCurLineChange;
            this.PostManger.OnDataOutPutChange -= this.timeSeriesTable.projectMangerTable_OnCurLineChange;
            this.PostManger.OnAvgDataOutPutChange -= this.dataAvgTable.projectMangerAvgTable_OnCurLineChange;
            if (this.vectorChart != null) this.PostManger.OnDataOutPutChange -= this.vectorChart.vectorChart_OnCurLineChange;
            this.PostManger.OnDataOutPutChange -= this.velocityTableForm.VelocityTable_OnCurLineChange;
            if (this.velocityRoseForm != null) this.PostManger.OnDataOutPutChange -= this.velocityRoseForm.radarChart_OnCurLineChange;
            if (this.radarChart != null) this.PostManger.OnDataOutPutChange -= this.radarChart.radarChart_OnCurLineChange;
        }

        /// <summary>
        /// 递归Dispose
        /// </summary>
        /// <param name="ctr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlDispose(Control ctr)
        {
            // The recursion descends only into children that have children of their own. Leaf
            // children are not visited here and are reached when their parent is disposed, because
            // Control.Dispose also disposes the controls it contains.
            if (ctr.Controls.Count > 0)
            {
                foreach (Control itemControl in ctr.Controls)
                {
                    if (itemControl.Controls.Count <= 0)
                        continue;
                    this.ControlDispose(itemControl);
                }
            }
            ctr.Dispose();
        }
    }
}
