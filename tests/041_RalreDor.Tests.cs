using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RalreDor;
using RalreDor.Controls;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Function;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another. These tests share the
    /// UpdateInfoSys.Instance singleton and files under Application.StartupPath.
    /// </summary>
    [Collection("RalreDor")]
    public class RalreDorTests
    {
        static object Call(object target, string method, params object[] args)
        {
            // This finds only members declared on the runtime type itself, not private ones of a
            // base class. A wrong name gives null and Invoke then throws, and exceptions raised by
            // the method arrive wrapped in TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // Element and attribute names of the patch list are resource entries of UpgradeCollector.
        static string Res(string name)
        {
            return new ResourceManager("UpgradeCollector.Properties.Resources", typeof(UpdateInfoSys).Assembly).GetString(name);
        }

        static string NewDir()
        {
            // "N" gives 32 hex digits with no dashes, so every test gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "ralredor_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static ParentNode Patch(string version, string sn)
        {
            // The sub-node carries version and sn under attribute names read from resources, the
            // same names the XML below is built with.
            var sub = new SubNode { name = Res("AiZina9EXm"), attribute = new Dictionary<string, string>() };
            sub.attribute[Res("XwrjaaBWhl")] = version;
            sub.attribute[Res("JhXiaTL7uo")] = sn;
            return new ParentNode { name = "patch", subNodes = new List<SubNode> { sub } };
        }

        [Fact]
        public void InstalledPage_ButtonsSwitchTheUpdateContainer()
        {
            using (var form = new MainForm())
            {
                var container = Field<Panel>(form, "pnlUpdateContainer");
                Call(form, "WareOperaStepChanage", ShowType.Checking);
                // WareOperaStepChanage replaces the container's content, so Controls[0] is the
                // page currently shown.
                Assert.IsType<AutoUpdateOL>(container.Controls[0]);
                Call(form, "WareOperaStepChanage", ShowType.LocalUpdate);
                Assert.IsType<AutoUpdate>(container.Controls[0]);
                Call(form, "WareOperaStepChanage", ShowType.Standby);
                Assert.IsType<InstalledWare>(container.Controls[0]);
            }
        }

        [Fact]
        public void NoticeTicker_ShowsNewestNoticesAndTurnsPages()
        {
            var infos = UpdateInfoSys.Instance.InformInfos;
            infos.Clear();
            for (int i = 1; i <= 3; i++)
            {
                // Day i, so T3 is the newest and T1 the oldest.
                infos.Add(new InformInfo(true) { Title = "T" + i, Content = "C" + i, ReleaseDate = new DateTime(2024, 1, i) });
            }
            using (var form = new MainForm())
            {
                Call(form, "showInforms");
                // The first page puts the newest notice in rtbox1 and the oldest in rtbox3.
                Assert.StartsWith("T3", Field<TextRichBox>(form, "rtbox1").Text);
                Assert.StartsWith("T1", Field<TextRichBox>(form, "rtbox3").Text);
                Call(form, "RollTimer_Tick", null, EventArgs.Empty);
                // One tick moves to page 1. Two more wrap back to 0, so with these three notices
                // the ticker cycles over three pages.
                Assert.Equal(1, Field<int>(form, "pageIndex"));
                Call(form, "RollTimer_Tick", null, EventArgs.Empty);
                Call(form, "RollTimer_Tick", null, EventArgs.Empty);
                Assert.Equal(0, Field<int>(form, "pageIndex"));
                Call(form, "MainForm_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            // Leaves the shared notice list empty for other tests. This line is not reached if an
            // assert above fails.
            infos.Clear();
        }

        [Fact]
        public void OnlineCheck_FetchesPatchListFromLocalServerAndPicksNewerPatch()
        {
            string p = Res("Patchs");
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><" + p + "><p1><" + Res("AiZina9EXm") + " "
                + Res("XwrjaaBWhl") + "=\"2.1.0\" " + Res("JhXiaTL7uo") + "=\"230301120000\" /></p1></" + p + "></root>";
            // A random port in 38000–39999 makes a clash with another run less likely. A port
            // already taken makes listener.Start throw.
            int port = 38000 + new Random().Next(2000);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                // Blocks until exactly one request arrives, answers it, then ends. IsBackground
                // keeps the test process from waiting on it if no request ever comes.
                var ctx = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(xml);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }) { IsBackground = true };
            server.Start();
            string dir = NewDir();
            try
            {
                string file = Path.Combine(dir, UpdateCommFile.PATCH_FILE_NAME);
                Assert.True(WebGetter.DownloadFileByWebClient("http://127.0.0.1:" + port + "/" + UpdateCommFile.PATCH_FILE_NAME, file));
                var list = new PatchList { FilePath = file };
                MasterNode patchs = list.FindPatchNodeInfo(list.patchs.nodePath);
                Assert.Single(patchs.parentNodes);
                // The installed version "2.1" has a lower serial than the listed patch, so the
                // patch counts as usable.
                Assert.True(InfoArrange.JudgeUsablePatch1(patchs.parentNodes[0], "2.1", "230101000000"));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PatchRule_NeedsSameMajorVersionAndHigherSerial()
        {
            // Matching version and a higher serial gives true. An equal serial, a different major
            // version, or a serial that is not a number all give false rather than an exception.
            Assert.True(InfoArrange.JudgeUsablePatch1(Patch("2.1.0", "230301120000"), "2.1", "230101000000"));
            Assert.False(InfoArrange.JudgeUsablePatch1(Patch("2.1.0", "230101000000"), "2.1", "230101000000"));
            Assert.False(InfoArrange.JudgeUsablePatch1(Patch("3.0.0", "230301120000"), "2.1", "230101000000"));
            Assert.False(InfoArrange.JudgeUsablePatch1(Patch("2.1.0", "x"), "2.1", "230101000000"));
        }

        [Fact]
        public void Sha1_OfFile_InRequestedCase()
        {
            string dir = NewDir();
            string file = Path.Combine(dir, "abc.txt");
            File.WriteAllText(file, "abc");
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", DataValidation.GetSHA1HashFromFile(file, false));
            // Same digest as above; the flag only switches the hex letters to upper case.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", DataValidation.GetSHA1HashFromFile(file, true));
            Directory.Delete(dir, true);
        }

        // Builds Ware_v1.0_p<date>_servicepack.pkg holding the updater's own UpgradeApp.exe and one product file.
        static string MakePkg(string dir, string productFile)
        {
            string name = "iFlow_v1.0_p230301120000_servicepack";
            string folder = Path.Combine(dir, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "UpgradeApp.exe"), "updater");
            File.WriteAllText(Path.Combine(folder, productFile), "product");
            string zip = Path.Combine(dir, name + ".zip");
            PKGCompressor.GenerateZipFileFromFolder1(folder, zip);
            Directory.Delete(folder, true);
            // The package is the zip under a .pkg extension. File.Move throws if that .pkg already
            // exists.
            string pkg = Path.ChangeExtension(zip, ".pkg");
            File.Move(zip, pkg);
            return pkg;
        }

        static AutoUpdate StartLocalInstall(string pkg, string sha1)
        {
            var form = new AutoUpdate();
            Field<TextBox>(form, "tbxInstallPKG").Text = pkg;
            // Validation is ticked only when a digest is given, so null installs without any SHA-1
            // check.
            Field<CheckBox>(form, "cbxValidate").Checked = sha1 != null;
            Field<TextBox>(form, "tbxSHA1").Text = sha1 ?? "";
            Call(form, "btnInstall_Click", null, EventArgs.Empty);
            // The install runs on the updateEvent thread, so this waits up to 20 s. If the thread
            // was never started the field is null and ?. skips the wait.
            Field<Thread>(form, "updateEvent")?.Join(20000);
            return form;
        }

        [Fact]
        public void LocalPkg_InstallsProductFilesAndHoldsUpdaterFilesBack()
        {
            string dir = NewDir();
            string cache = Path.Combine(dir, "Cache");
            string product = "ralredor_test_" + Guid.NewGuid().ToString("N") + ".txt";
            string installed = Application.StartupPath + "\\" + product;
            UpdateInfoSys.Instance.CacheDirectory = cache;
            // A process name that no running process matches.
            UpdateInfoSys.Instance.CurStatus.ProcessName = "no_such_process_ralredor";
            // A release time earlier than the package's serial, so the package counts as newer.
            UpdateInfoSys.Instance.CurStatus.ReleaseTime = new DateTime(2020, 1, 1);
            try
            {
                string pkg = MakePkg(dir, product);
                using (var form = StartLocalInstall(pkg, DataValidation.GetSHA1HashFromFile(pkg, false)))
                {
                    // The updater's own UpgradeApp.exe is held in Cache\temp rather than copied
                    // beside the running program, while the product file is installed under
                    // StartupPath.
                    Assert.True(File.Exists(cache + "\\temp\\UpgradeApp.exe"));
                    Assert.True(File.Exists(installed));
                    Assert.False(File.Exists(Application.StartupPath + "\\UpgradeApp.exe"));
                    // IsOutStart lives on the shared singleton, so the finally block resets it for
                    // later tests.
                    Assert.True(UpdateInfoSys.Instance.IsOutStart);
                    // After a finished install the cancel button carries the Continue tag, stored
                    // as the name string.
                    Assert.Equal(ButtonType.Continue.ToString(), Field<Button>(form, "btnCancel").Tag);
                }
            }
            finally
            {
                UpdateInfoSys.Instance.IsOutStart = false;
                if (File.Exists(installed)) File.Delete(installed);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LocalPkg_WrongSha1OrOldPackageIsNotInstalled()
        {
            string dir = NewDir();
            string product = "ralredor_test_" + Guid.NewGuid().ToString("N") + ".txt";
            UpdateInfoSys.Instance.CacheDirectory = Path.Combine(dir, "Cache");
            UpdateInfoSys.Instance.CurStatus.ProcessName = "no_such_process_ralredor";
            try
            {
                string pkg = MakePkg(dir, product);
                UpdateInfoSys.Instance.CurStatus.ReleaseTime = new DateTime(2020, 1, 1);
                using (StartLocalInstall(pkg, new string('0', 40))) { }
                // With validation off, a release time later than the package's serial alone must
                // stop the install.
                UpdateInfoSys.Instance.CurStatus.ReleaseTime = new DateTime(2024, 1, 1);
                using (StartLocalInstall(pkg, null)) { }
                Assert.False(File.Exists(Application.StartupPath + "\\" + product));
                // Refused installs leave no temp folder behind.
                Assert.False(Directory.Exists(UpdateInfoSys.Instance.CacheDirectory + "\\temp"));
            }
            finally
            {
                // Puts the shared release time back to the default for other tests.
                UpdateInfoSys.Instance.CurStatus.ReleaseTime = new DateTime();
                Directory.Delete(dir, true);
            }
        }

        // The patch file is written from the list passed in, not from the updater's own list.
        [Fact]
        public void PatchFile_HoldsThePassedPatches()
        {
            string dir = NewDir();
            try
            {
                // With the singleton's own list empty, an entry in the file can only come from the
                // list passed in.
                UpdateInfoSys.Instance.PatchInfos.Clear();
                var info = new PatchInfo(true) { FileType = UpgradeFileType.UpgradeFile, FileName = "p1.zip", Version = "2.1.0", SN = "230301120000", FilePath = UpdateInfoSys.Instance.UpgradeRootUrl + "packs/p1.zip" };
                string file = Path.Combine(dir, UpdateCommFile.PATCH_FILE_NAME);
                GenFileProcess.CreatePatchInfoFile(file, new List<PatchInfo> { info });
                var list = new PatchList { FilePath = file };
                Assert.Single(list.FindPatchNodeInfo(list.patchs.nodePath).parentNodes);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A folder whose name only begins with the source folder's name is not inside it.
        [Fact]
        public void CopyDirectory_ToSiblingWithLongerName()
        {
            string dir = NewDir();
            string src = Path.Combine(dir, "data");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            try
            {
                Assert.True(GenFileProcess.CopyDirectory(src, Path.Combine(dir, "data2")));
                // The copy's path is joined with a backslash, as the updater builds it.
                Assert.True(File.Exists(Path.Combine(dir, "data2") + "\\a.txt"));
                // Copying a folder into its own subfolder is refused, and nothing is created.
                Assert.False(GenFileProcess.CopyDirectory(src, Path.Combine(src, "sub")));
                Assert.False(Directory.Exists(Path.Combine(src, "sub")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void InstallerList_FetchReportsItsOutcome()
        {
            string dir = NewDir();
            UpdateInfoSys.Instance.CacheDirectory = Path.Combine(dir, "Cache");
            using (var form = new SorftwareListOL())
            {
                int status = 0;
                // The callback receives the outcome code of the fetch.
                form.showWareLoadingInforms = i => status = i;
                Call(form, "processDownload");
                // The network check (wininet) answers "not connected" here: status 2, before any request.
                Assert.Equal(2, status);
            }
            // This cleanup is not in a finally, so a failed assert leaves the folder behind.
            Directory.Delete(dir, true);
        }
    }
}
