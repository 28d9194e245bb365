using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FlowSurvey;
using WareSetter.Controls;
using WareSetter.Controls.SETChild;
using WareSetter.Function;
using WareSetter.Functions;
using Xunit;

namespace Tests
{
    static class Reflect018
    {
        public static object Call(object target, string method, params object[] args)
        {
            // GetMethod returns null for a wrong name, and the arguments must match the private
            // method's parameters.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }

    public class WareSetterTests
    {
        [Fact]
        public void DeveloperKey_IsHexTextBetweenMarkerAndLineEnd()
        {
            string file = Path.GetTempFileName();
            try
            {
                List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes("header\r\n"));
                // Four 127 bytes mark where the key starts; each key character follows as two hex
                // digits, so 'P' is written as "50".
                bytes.AddRange(new byte[] { 127, 127, 127, 127 });
                foreach (char c in "PlainSample")
                    bytes.AddRange(Encoding.ASCII.GetBytes(((int)c).ToString("X2")));
                // The line end closes the key, so "trailer" is not read.
                bytes.AddRange(Encoding.ASCII.GetBytes("\r\ntrailer"));
                File.WriteAllBytes(file, bytes.ToArray());
                Assert.Equal("PlainSample", ModeUpdater.GetDeveloperKey(file));

                // Neither marker nor line end: nothing is read.
                File.WriteAllText(file, "41424344");
                Assert.Equal("", ModeUpdater.GetDeveloperKey(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ShortcutKey_RunsTheHandlerOfTheRegisteredKeyOnly()
        {
            ShortcutKey keys = new ShortcutKey();
            try
            {
                int runs = 0;
                keys.RegisterHotKey(new ShortcutKey.KeyItem(Keys.F5, Keys.None), (s, e) => runs++);

                // 0x0100 is WM_KEYDOWN, and wParam carries the virtual key code.
                Message f5 = Message.Create(IntPtr.Zero, 0x0100, (IntPtr)(int)Keys.F5, IntPtr.Zero);
                Message f6 = Message.Create(IntPtr.Zero, 0x0100, (IntPtr)(int)Keys.F6, IntPtr.Zero);
                // True means the message was handled and swallowed; F6 has no handler and passes
                // on.
                Assert.True(keys.PreFilterMessage(ref f5));
                Assert.False(keys.PreFilterMessage(ref f6));
                Assert.Equal(1, runs);

                keys.UnRegisterHotKey(new ShortcutKey.KeyItem(Keys.F5, Keys.None), null);
                // Once unregistered, F5 passes through as well.
                Assert.False(keys.PreFilterMessage(ref f5));
            }
            finally
            {
                // The filter is removed even on failure, so it does not outlive the test.
                Application.RemoveMessageFilter(keys);
            }
        }

        [Fact]
        public void CacheSetting_OkStoresTheSettingAndWritesDataCfg()
        {
            // These settings are static, so they are saved here and put back in finally.
            int oldSum = iFlowWareSetting.CacheMaxPingSum;
            int oldMethod = iFlowWareSetting.ClearCacheMethd;
            bool oldUse = iFlowWareSetting.UseCache;
            string cfg = Application.StartupPath + @"\DataCfg.ini";
            try
            {
                iFlowWareSetting.UseCache = true;
                iFlowWareSetting.ClearCacheMethd = 1;
                using (CacheSettingForm form = new CacheSettingForm())
                {
                    // The form is never shown, so its Load handler is called by hand.
                    Reflect018.Call(form, "CacheSettingForm_Load", form, EventArgs.Empty);
                    Reflect018.Field<NumericUpDown>(form, "numCacheMaxPingNum").Value = 3000;
                    Reflect018.Field<CheckBox>(form, "cbxCahceClear").Checked = true;
                    Reflect018.Call(form, "btnOK_Click", form, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(3000, iFlowWareSetting.CacheMaxPingSum);
                // With the clear box checked, method 0 is stored in place of the 1 set above.
                Assert.Equal(0, iFlowWareSetting.ClearCacheMethd);
                LastConfig saved = new LastConfig(cfg);
                Assert.Equal("3000", saved.LoadLastPara(null, "Warehouse", "CacheMaxPingSum"));
                Assert.Equal("0", saved.LoadLastPara(null, "Warehouse", "ClearCacheMethd"));
            }
            finally
            {
                iFlowWareSetting.CacheMaxPingSum = oldSum;
                iFlowWareSetting.ClearCacheMethd = oldMethod;
                iFlowWareSetting.UseCache = oldUse;
                File.Delete(cfg);
            }
        }

        [Fact]
        public void GeneralSetting_LanguageIsTheOneClickedOnTheBasePage()
        {
            using (GeneralSettingForm form = new GeneralSettingForm())
            {
                BaseSet baseSet = Reflect018.Field<BaseSet>(form, "baseSet");
                Reflect018.Field<RadioButton>(baseSet, "rdbENLanguage").Checked = true;
                Reflect018.Call(baseSet, "Language_Setting", baseSet, EventArgs.Empty);
                // English maps to index 1 and Chinese to 0.
                Assert.Equal(1, form.LanguageIdx);

                Reflect018.Field<RadioButton>(baseSet, "rdbCNLanguage").Checked = true;
                Reflect018.Call(baseSet, "Language_Setting", baseSet, EventArgs.Empty);
                Assert.Equal(0, form.LanguageIdx);
            }
        }
    }

    public class FlowSurveyTests
    {
        static string LastSettingFile
        {
            get { return Path.Combine(Application.StartupPath, "ConfigTemp", "GetLastSetting.ini"); }
        }

        static void WriteLastSetting(string language, string software)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LastSettingFile));
            // The file is written without a byte order mark, so its first line is exactly
            // "[LastPara]".
            File.WriteAllText(LastSettingFile, "[LastPara]\r\nLanguage=" + language + "\r\nTaskSoftware=" + software + "\r\n", new UTF8Encoding(false));
        }

        [Fact]
        public void Splash_TakesTheLanguageOfTheLastSetting()
        {
            // The UI culture and language are thread and process state that the constructor
            // changes, so they are restored in finally.
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            int oldLanguage = IFlowSys.CurrentLanguage;
            try
            {
                WriteLastSetting("English(US)", "");
                using (FlowSurveyForm form = new FlowSurveyForm())
                {
                    Assert.Equal(iFlowLanguage.English, IFlowSys.CurrentLanguage);
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal("Loading questionnaire...", Reflect018.Field<Label>(form, "lblTip").Text);
                }

                WriteLastSetting("简体中文", "");
                using (FlowSurveyForm form = new FlowSurveyForm())
                {
                    Assert.Equal(iFlowLanguage.ChineseSimplified, IFlowSys.CurrentLanguage);
                    Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal("问卷文件加载中...", Reflect018.Field<Label>(form, "lblTip").Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
                IFlowSys.CurrentLanguage = oldLanguage;
                File.Delete(LastSettingFile);
            }
        }

        [Fact]
        public void Launch_FlowWinChoiceSetsUpAWinTaskAndSkipsTheMissingExe()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, ui = Thread.CurrentThread.CurrentUICulture;
            int oldLanguage = IFlowSys.CurrentLanguage;
            iFlowTask oldTask = IFlowSys.IFowTask;
            iFlowType oldType = IFlowSys.SoftwareType;
            try
            {
                // FlowWin.exe must be absent for the launch to be skipped.
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "FlowWin.exe")));
                WriteLastSetting("English(US)", "Hi-FlowWin");
                using (FlowSurveyForm form = new FlowSurveyForm())
                {
                    // The branch hides the form through Invoke, which needs its window; the form is never
                    // shown, so Load does not start the worker thread that would run this concurrently.
                    IntPtr handle = form.Handle;
                    Assert.Null(Reflect018.Field<Thread>(form, "thread"));
                    // Unknow is set first, so Win can only come from the call below.
                    IFlowSys.SoftwareType = iFlowType.Unknow;
                    // The null is wrapped in an array: passing a bare null would give Invoke no
                    // arguments for a method that takes one.
                    Reflect018.Call(form, "GetLastSoftwareSetting", new object[] { null });

                    Assert.Equal(iFlowType.Win, IFlowSys.SoftwareType);
                    Assert.NotSame(oldTask, IFlowSys.IFowTask);
                    Assert.Equal(CultureInfo.InvariantCulture, Thread.CurrentThread.CurrentCulture);
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = ui;
                IFlowSys.CurrentLanguage = oldLanguage;
                IFlowSys.IFowTask = oldTask;
                IFlowSys.SoftwareType = oldType;
                File.Delete(LastSettingFile);
            }
        }

        [Fact]
        public void StartReminder_SavedSkipFlagBypassesTheReminder()
        {
            // The ini name, section, key and value are hidden strings; their stand-in gives the ids' digits.
            MethodInfo getLastTip = typeof(FlowSurveyForm).Assembly.GetType("FlowSurvey.Program")
                .GetMethod("GetLastTipSetting", BindingFlags.Static | BindingFlags.NonPublic);
            string ini = Application.StartupPath + "694";
            try
            {
                // Before the value is written, the reminder is not bypassed.
                Assert.False((bool)getLastTip.Invoke(null, null));
                new LastConfig(ini).INIWriteValue("728", "748", "774");
                Assert.True((bool)getLastTip.Invoke(null, null));
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
