using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HCollector.DataSturct;
using MapImport;
using Xunit;

namespace Tests
{
    /// <summary>042_ChartENC: the chart window's dongle check. The dongle stand-in answers "no dongle".</summary>
    public class ChartEncTests
    {
        [Fact]
        public void ChartForm_ClosesAtTheDongleCheck()
        {
            string shown = null;
            using (ChartENC.ChartForm form = new ChartENC.ChartForm())
            using (Timer closer = new Timer { Interval = 50 })
            {
                // The refusal is shown in a message box; this reads its text and closes it.
                closer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Only a message box has a msgbox_text field; every other open form is
                        // skipped.
                        FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text == null) continue;
                        shown = (string)text.GetValue(open);
                        open.Close();
                    }
                };
                closer.Start();
                // The dongle check runs while showing and opens a modal box. The timer ticks
                // inside that box's message loop, so Show returns only after the box is closed.
                form.Show();
                // Stopped so the timer cannot close boxes raised after this point.
                closer.Stop();
                Assert.Equal("No dongle", shown);
                Assert.True(form.IsDisposed || !form.Visible);
                // m_BaseForm stays null, so the window is stopped before its base form is built.
                Assert.Null(form.GetType().GetField("m_BaseForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
            }
        }
    }

    /// <summary>
    /// 008_MapImport: the list of background maps kept in the project's MapBak folder, and the
    /// conversion of a user-laid-out depth text file. The forms need a display (xvfb-run).
    /// </summary>
    public class MapImportTests : IDisposable
    {
        private readonly string projectDir;
        private readonly string mapDir;

        public MapImportTests()
        {
            projectDir = Path.Combine(Path.GetTempPath(), "mapimport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(projectDir);
            // The project file need not exist; only its folder is used.
            HiMaxSys.CurrentProjectPath = Path.Combine(projectDir, "p.hpsp");
            // The form builds the folder name the same way.
            mapDir = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\MapBak";
            Directory.CreateDirectory(mapDir);
            foreach (string name in new[] { "a.dxf", "b.TIF", "c.shp", "d.kml", "e.txt" })
                File.WriteAllText(Path.Combine(mapDir, name), "x");
            // The project config ticks only a.dxf, so that is the only item expected checked on
            // load.
            HiMaxSys.ProjectTask.MapParam.FilesName = new[] { "a.dxf" };
        }

        public void Dispose()
        {
            try { Directory.Delete(projectDir, true); } catch { }
            // On Windows mapDir lies inside projectDir and is already gone at this point.
            // Elsewhere the backslash is part of a folder name next to projectDir, so it needs its
            // own delete. The catch covers the folder already being gone.
            try { Directory.Delete(mapDir, true); } catch { }
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Run(object form, string handler, EventArgs e)
        {
            // Handlers get the form itself as sender.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        [Fact]
        public void Load_ListsMapFilesOfMapBak_TickedFromProjectConfig()
        {
            using (MapImportForm form = new MapImportForm())
            {
                Run(form, "MapImportForm_Load", EventArgs.Empty);
                ListView list = Field<ListView>(form, "listViewFiles");
                // Without the flag only DXF and TIF are listed.
                Assert.Equal(new[] { "a.dxf", "b.TIF" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray());
                Assert.True(list.Items.Cast<ListViewItem>().Single(i => i.Text == "a.dxf").Checked);
                Assert.False(list.Items.Cast<ListViewItem>().Single(i => i.Text == "b.TIF").Checked);
            }
            // The true flag adds SHP and KML. e.txt is never listed.
            using (MapImportForm form = new MapImportForm(true))
            {
                Run(form, "MapImportForm_Load", EventArgs.Empty);
                ListView list = Field<ListView>(form, "listViewFiles");
                Assert.Equal(new[] { "a.dxf", "b.TIF", "c.shp", "d.kml" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray());
            }
        }

        [Fact]
        public void Import_CopiesIntoMapBak_ListedWhenReopened()
        {
            string tif = Path.Combine(projectDir, "new.tif");
            File.WriteAllText(tif, "x");
            // Mono's file dialog opens in the folder it last used, or else on the desktop; a missing one stops it.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            using (MapImportForm form = new MapImportForm())
            using (Timer answer = new Timer { Interval = 100 })
            {
                Run(form, "MapImportForm_Load", EventArgs.Empty);
                // Answers the open dialog with the file's name (its Open button).
                answer.Tick += (s, e) =>
                {
                    // Only modal forms are answered. The dialog form keeps its FileDialog in the
                    // private owner field.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        object owner = open.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(open);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = tif;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
                    }
                };
                answer.Start();
                // Blocks inside the open dialog until the timer answers it.
                Run(form, "btGTiff_Click", EventArgs.Empty);
            }
            using (MapImportForm form = new MapImportForm())
            {
                Run(form, "MapImportForm_Load", EventArgs.Empty);
                Assert.Contains("new.tif", Field<ListView>(form, "listViewFiles").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void Close_SavesTickedNamesAsShownMaps_DeleteRemovesFile()
        {
            using (MapImportForm form = new MapImportForm(true))
            {
                Run(form, "MapImportForm_Load", EventArgs.Empty);
                ListView list = Field<ListView>(form, "listViewFiles");
                foreach (ListViewItem item in list.Items)
                    item.Checked = item.Text == "c.shp" || item.Text == "d.kml";
                // Reading Handle creates the native list control before an item is selected;
                // btnDel_Click acts on the selection.
                IntPtr handle = list.Handle;
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "d.kml").Selected = true;
                Run(form, "btnDel_Click", EventArgs.Empty);
                Assert.False(File.Exists(Path.Combine(mapDir, "d.kml")));

                Run(form, "FrmImport_FormClosed", new FormClosedEventArgs(CloseReason.UserClosing));
                // d.kml was deleted, so of the two ticked names only c.shp remains.
                Assert.Equal(new[] { "c.shp" }, HiMaxSys.ProjectTask.MapParam.FilesName);
            }
        }

        [Fact]
        public void DepthImport_UserLayout_WritesDepFile()
        {
            string source = Path.Combine(projectDir, "points.txt");
            // Layout: code;east;north;height. Height becomes negated depth.
            File.WriteAllLines(source, new[] { "7;500.5;300.25;2.5", "", "9;501;301;-1" });
            using (DepthFormatFrm form = new DepthFormatFrm())
            {
                Run(form, "DepthFormatFrm_Load", EventArgs.Empty);
                Field<ComboBox>(form, "comboBoxFormat").SelectedIndex = 2;
                ListBox attr = Field<ListBox>(form, "listBoxAttr");
                ListBox mode = Field<ListBox>(form, "listBoxMode");
                mode.Items.Clear();
                foreach (DepthFormatFrm.DepthAttr a in new[] { DepthFormatFrm.DepthAttr.code, DepthFormatFrm.DepthAttr.East, DepthFormatFrm.DepthAttr.North, DepthFormatFrm.DepthAttr.Height })
                    mode.Items.Add(attr.Items.Cast<object>().First(o => (DepthFormatFrm.DepthAttr)o.GetType().GetField("Data").GetValue(o) == a));
                ComboBox separator = Field<ComboBox>(form, "comboBoxSeparator");
                // With index 3 the separator is taken from textBoxSeparator.
                separator.SelectedIndex = 3;
                Field<TextBox>(form, "textBoxSeparator").Text = ";";
                // The files to convert are read from the Tag as a string array, not from the box's
                // text.
                Field<TextBox>(form, "textBoxFiles").Tag = new[] { source };

                Run(form, "buttonOK_Click", EventArgs.Empty);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                string dep = Assert.Single(form.ImportFilePath);
                // The output is written beside the source, with the extension changed to .dep.
                Assert.EndsWith("points.dep", dep);
                PointNED[] points = HCollector.FunctionClass.ProjectMapFile.ReadDepFile(dep);
                Assert.Equal(2, points.Length);
                Assert.Equal(7, points[0].Code);
                Assert.Equal(300.25, points[0].X);
                Assert.Equal(500.5, points[0].Y);
                Assert.Equal(-2.5, points[0].Depth);
                Assert.Equal(1, points[1].Depth);
                File.Delete(dep);
            }
        }

        // A line of the user-laid-out file that is too short is told as a failed import; the dialog stays open.
        [Fact]
        public void DepthImport_UserLayout_ShortLine_ToldAsFailedImport()
        {
            string source = Path.Combine(projectDir, "short.txt");
            // Three columns are laid out below, so the second line, with only two fields, is too
            // short.
            File.WriteAllLines(source, new[] { "500.5;300.25;2.5", "501;301" });
            string shown = null;
            using (DepthFormatFrm form = new DepthFormatFrm())
            using (Timer closer = new Timer { Interval = 50 })
            {
                Run(form, "DepthFormatFrm_Load", EventArgs.Empty);
                Field<ComboBox>(form, "comboBoxFormat").SelectedIndex = 2;
                ListBox attr = Field<ListBox>(form, "listBoxAttr");
                ListBox mode = Field<ListBox>(form, "listBoxMode");
                mode.Items.Clear();
                foreach (DepthFormatFrm.DepthAttr a in new[] { DepthFormatFrm.DepthAttr.East, DepthFormatFrm.DepthAttr.North, DepthFormatFrm.DepthAttr.Height })
                    mode.Items.Add(attr.Items.Cast<object>().First(o => (DepthFormatFrm.DepthAttr)o.GetType().GetField("Data").GetValue(o) == a));
                Field<ComboBox>(form, "comboBoxSeparator").SelectedIndex = 3;
                Field<TextBox>(form, "textBoxSeparator").Text = ";";
                Field<TextBox>(form, "textBoxFiles").Tag = new[] { source };
                // The message is read from its box, which is then closed.
                closer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text == null) continue;
                        shown = (string)text.GetValue(open);
                        open.Close();
                    }
                };
                closer.Start();
                Run(form, "buttonOK_Click", EventArgs.Empty);
                closer.Stop();

                // The message ends with the failed file's name in quotes.
                Assert.EndsWith("\"short.txt\"", shown);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // A failed file adds no output path.
                Assert.Empty(form.ImportFilePath);
            }
        }
    }
}
