using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using SingleSurvey;
using SingleSurvey.Controls;
using SingleSurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    public class SingleSurveyTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ss" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static readonly System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;

        // Runs one of the form's own members; what it throws comes back unwrapped.
        static Exception Run(object target, Type type, string name, params object[] args)
        {
            try { type.GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args); return null; }
            catch (System.Reflection.TargetInvocationException e) { return e.InnerException; }
        }

        // As Program.Main does: the single-beam display settings, then FormContainer, whose start makes the main
        // window and docks it. Docking changes the window's font, which invalidates the map viewer: under Mono
        // its redraw ends in user32 GetDC (LayerViewer.OnInvalidated), the stop the README names.
        [Fact]
        public void Start_FormContainerDocksTheMainWindowUpToTheMapViewersGetDC()
        {
            string dir = NewDir();
            DisplayConfig old = HiMaxSys.CurrentDisplayConfig;
            try
            {
                HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig(Path.Combine(dir, "DisplayConfig.xml"));
                EntryPointNotFoundException end = Assert.Throws<EntryPointNotFoundException>(() => new FormContainer());
                Assert.Contains("LayerViewer.OnInvalidated", end.StackTrace);
                Assert.Contains("FormContainer.FormInitialize", end.StackTrace);
            }
            finally
            {
                HiMaxSys.CurrentDisplayConfig = old;
                Directory.Delete(dir, true);
            }
        }

        // A project (with the boat shape Load reads from its Config\Map) and the single-beam display settings.
        static void InProject(Action<string> job)
        {
            string dir = NewDir();
            string boat = dir + @"\Config\Map\" + HiMaxSys.ProjectTask.BoatShape.ContourName + ".cfg";
            DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
            string oldProject = HiMaxSys.CurrentProjectPath;
            try
            {
                File.WriteAllText(boat, "LINE;0,0,0;0,0;10,0");
                HiMaxSys.CurrentProjectPath = Path.Combine(dir, "p.hpsp");
                File.WriteAllText(Path.Combine(dir, "DisplayConfig.xml"), "");
                HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig(Path.Combine(dir, "DisplayConfig.xml"));
                HiMaxSys.CurrentDisplayConfig.LoadParam();
                job(dir);
            }
            finally
            {
                HiMaxSys.CurrentDisplayConfig = oldDisplay;
                HiMaxSys.CurrentProjectPath = oldProject;
                File.Delete(boat);
                if (Directory.Exists(dir + @"\剖面线缓存")) Directory.Delete(dir + @"\剖面线缓存", true);
                Directory.Delete(dir, true);
            }
        }

        // The main window as FormContainer makes it (not shown), its Load raised: Load sets up the map layers and ends
        // at its last line in the survey-line layer's drawing (the chart-layer stand-in has no device context).
        static SurveyMainForm Loaded()
        {
            SurveyMainForm form = new SurveyMainForm(true);
            Exception load = Run(form, typeof(Form), "OnLoad", EventArgs.Empty);
            Assert.IsType<OutOfMemoryException>(load);
            Assert.Contains("ChartLayersViewer_Load", load.StackTrace);
            return form;
        }

        // A plan line drawn with two points and saved is in the plan-line file (its count, at offset 10, is 1), and
        // the main window made anew (a restart) loads it back from the library the line type came from.
        [Fact]
        public void PlanLine_DrawnSavedAndLoadedBack()
        {
            InProject(dir =>
            {
                using (SurveyMainForm form = Loaded())
                {
                    Assert.IsType<EntryPointNotFoundException>(Run(form, typeof(Survey.BaseForm), "toolStripButtonDrawLine_Click", form, EventArgs.Empty));
                    Survey.Controls.PlanDrawForm draw = (Survey.Controls.PlanDrawForm)typeof(Survey.BaseForm).GetField("planDrawform", Any).GetValue(form);
                    draw.AddPoint(new Collector.PointXY(30.0, 120.0));
                    draw.AddPoint(new Collector.PointXY(30.001, 120.001));
                    Assert.IsType<OutOfMemoryException>(Run(draw, typeof(Survey.Controls.CommonLineSetForm), "Save"));

                    SurveyLib.PLineLayer layer = (SurveyLib.PLineLayer)typeof(Survey.BaseForm).GetField("planLineLayer", Any).GetValue(form);
                    Assert.Equal(1, BitConverter.ToInt32(File.ReadAllBytes(layer.PlanManager.FilePath), 10));
                    ((Form)typeof(Survey.BaseForm).GetField("formContainer", Any).GetValue(form)).Dispose();
                }
                using (SurveyMainForm again = Loaded())
                    Assert.Equal(1, ((SurveyLib.PLineLayer)typeof(Survey.BaseForm).GetField("planLineLayer", Any).GetValue(again)).PlanManager.BaseLinesCount);
            });
        }

        // The layer list's Down moves the top row one down: the map and its viewer take the new order, and every layer stays on it
        // (opening the list and the map's redraw after the move end in the survey-line layer's drawing, as Load does).
        [Fact]
        public void LayerList_DownReordersTheMapLayers()
        {
            InProject(dir =>
            {
                using (SurveyMainForm form = Loaded())
                {
                    ControlLib.LayerViewer viewer = (ControlLib.LayerViewer)typeof(Survey.BaseForm).GetField("chartLayersViewer", Any).GetValue(form);
                    int layers = viewer.MyChartLayerList.Length;
                    Assert.IsType<OutOfMemoryException>(Run(form, typeof(SurveyMainForm), "toolStripButtonLayers_Click", form, EventArgs.Empty));
                    Form list = (Form)typeof(Survey.BaseForm).GetField("currentToolForm", Any).GetValue(form);
                    ListView rows = (ListView)list.Controls.Find("listViewLayer", true).Single();
                    object top = rows.Items[0].Tag, next = rows.Items[1].Tag;
                    rows.Items[0].Selected = true;
                    Assert.IsType<OutOfMemoryException>(Run(list, list.GetType(), "buttonDown_Click", list, EventArgs.Empty));
                    List<Collector.ChartLayer> order = (List<Collector.ChartLayer>)typeof(SurveyMainForm).GetField("chartLayerList", Any).GetValue(form);
                    Assert.True(order.IndexOf((Collector.ChartLayer)top) < order.IndexOf((Collector.ChartLayer)next));
                    Assert.Equal(layers, viewer.MyChartLayerList.Length);
                    Assert.Equal(order, viewer.MyChartLayerList);
                }
            });
        }

        // Recording starts (its name dialog answered OK) and stops (the question answered Yes): the pause button is
        // reset to Pause, measured with the tool strip's font, which the start left undisposed.
        [Fact]
        public void Record_StartsThenStops()
        {
            InProject(dir =>
            {
                using (SurveyMainForm form = Loaded())
                using (Timer answer = new Timer { Interval = 100 })
                {
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            if (open is Survey.RecordNameFrm) ((Button)open.Controls.Find("buttonOK", true).Single()).PerformClick();
                            else open.DialogResult = DialogResult.Yes;
                    };
                    answer.Start();
                    Assert.Null(Run(form, typeof(SurveyMainForm), "toolStripButtonRecord_Click", form, EventArgs.Empty));
                    Assert.Null(Run(form, typeof(SurveyMainForm), "toolStripButtonRecord_Click", form, EventArgs.Empty));
                    ToolStripButton pause = (ToolStripButton)typeof(SurveyMainForm).GetField("toolStripButtonStop", Any).GetValue(form);
                    Assert.Equal(SingleSurvey.Properties.Resources.StringPauseRecord, pause.Text);
                }
            });
        }

        // Layout reset from the window-layout menu raises LayoutReset, which FormContainer handles.
        [Fact]
        public void LayoutReset_MenuRaisesTheEvent()
        {
            using (SurveyMainForm form = new SurveyMainForm(true))
            {
                int resets = 0;
                form.LayoutReset += () => resets++;
                ((ToolStripMenuItem)typeof(SurveyMainForm).GetField("toolStripMenuItemWindowLayoutReset", Any).GetValue(form)).PerformClick();
                Assert.Equal(1, resets);
            }
        }

        // The layout menu lists the saved layouts: the names of the *.lyt files, nothing else.
        [Fact]
        public void LayoutMenu_ListsSavedLayoutsByName()
        {
            string dir = NewDir();
            try
            {
                File.WriteAllText(Path.Combine(dir, "Default.lyt"), "");
                File.WriteAllText(Path.Combine(dir, "Night.lyt"), "");
                File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
                Assert.Equal(new[] { "Default", "Night" }, LayoutPersistor.GetDirFileList(dir).OrderBy(n => n).ToArray());
                Assert.Empty(LayoutPersistor.GetDirFileList(Path.Combine(dir, "none")));
            }
            finally { Directory.Delete(dir, true); }
        }

        // "New layout" raises LayoutSave, on which FormContainer saves its dock panel where its persistor puts the
        // layout; the layout menu lists it, and choosing it hands it on to FormContainer through LayoutChange.
        [Fact]
        public void Layout_SavedListedAndChosen()
        {
            string dir = NewDir();
            DisplayConfig old = HiMaxSys.CurrentDisplayConfig;
            string saved = null, changed = null;
            try
            {
                HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig(Path.Combine(dir, "DisplayConfig.xml"));
                using (SurveyMainForm form = new SurveyMainForm(true))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    form.LayoutSave += name => File.WriteAllText(saved = new LayoutPersistor().GetLayoutFileDir(name), "<DockPanel/>");
                    form.LayoutChange += name => changed = name;
                    answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) open.Close(); };
                    answer.Start();
                    Assert.Null(Run(form, typeof(SurveyMainForm), "toolStripButtonWindowLayoutNew_Click", form, EventArgs.Empty));
                    Form ask = Application.OpenForms.OfType<HCollector.Controls.Layout.LayoutSave>().Single();
                    ask.Controls.OfType<TextBox>().Single().Text = "Night";
                    ask.Controls.OfType<Button>().Single().PerformClick();
                    Assert.Null(Run(form, typeof(SurveyMainForm), "toolStripButtonWindowsLayout_Click", form, EventArgs.Empty));
                    ContextMenuStrip menu = (ContextMenuStrip)typeof(SurveyMainForm).GetField("windowsLayoutMenu", Any).GetValue(form);
                    menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Night").PerformClick();
                    menu.Close();
                    Assert.Equal("Night", changed);
                }
            }
            finally
            {
                HiMaxSys.CurrentDisplayConfig = old;
                if (saved != null) File.Delete(saved);
                Directory.Delete(dir, true);
            }
        }

        // Ticking a survey line in the survey-line window shows it on the chart and tells the window's owner.
        [Fact]
        public void SurveyLines_TickingALineShowsIt()
        {
            SurveyLine line = new SurveyLine();
            line.LineName = "L1";
            line.bShow = false;
            using (SurveyFilesFrm form = new SurveyFilesFrm(new[] { line }))
            {
                int changes = 0;
                form.LinesVisibleChanged += (s, e) => changes++;
                form.Show();
                CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                list.SetItemChecked(0, true);
                Assert.True(line.bShow);
                Assert.Equal(1, changes);
                list.SetItemChecked(0, false);
                Assert.False(line.bShow);
                Assert.Equal(2, changes);
            }
        }

        // The forwarding page adds an output port with its format and removes the selected one.
        [Fact]
        public void OutputPorts_AddThenRemove()
        {
            List<OutPortFormat> formats = new List<OutPortFormat>();
            using (OutPutSerialPort page = new OutPutSerialPort(formats))
            {
                int changes = 0;
                page.SerialPortChanged += (s, e) => changes++;
                page.Show();
                ComboBox[] combos = page.Controls.OfType<ComboBox>().ToArray();
                Button add = page.Controls.OfType<Button>().First(b => b.Text == "添加");
                Button remove = page.Controls.OfType<Button>().First(b => b.Text == "删除");

                add.PerformClick();
                Assert.Empty(formats);

                combos[0].Text = "COM7";
                combos[1].Text = "38400";
                combos[2].SelectedItem = OutPutFormat.RMC;
                add.PerformClick();
                Assert.Single(formats);
                Assert.Equal("COM7", formats[0].PortName);
                Assert.Equal(38400, formats[0].BaudRate);
                Assert.Equal(OutPutFormat.RMC, formats[0].OutFormat);

                page.Controls.OfType<ListBox>().Single().SelectedIndex = 0;
                remove.PerformClick();
                Assert.Empty(formats);
                Assert.Equal(2, changes);
            }
        }

        // Choosing the two-colour mode on the display page stores it, builds the two-colour editor,
        // and tells the survey window to redraw the records.
        [Fact]
        public void DisplayParams_TwoColourModeIsStored()
        {
            string dir = NewDir();
            DisplayConfig old = HiMaxSys.CurrentDisplayConfig;
            try
            {
                SingleDisplayConfig config = new SingleDisplayConfig(Path.Combine(dir, "display.xml"));
                config.RecordParam.ColorsTemplate = new[] { Color.Green };
                HiMaxSys.CurrentDisplayConfig = config;
                using (DisplayParamForm form = new DisplayParamForm())
                {
                    int changes = 0;
                    form.RecordDisplayChanged += (s, e) => changes++;
                    form.Show();
                    ComboBox mode = (ComboBox)form.Controls.Find("comboBoxColorMode", true).Single();
                    Control panel = form.Controls.Find("panelColor", true).Single();
                    Assert.IsType<SingleColor>(panel.Tag);

                    mode.SelectedIndex = 1;
                    Assert.Equal(RecordColorMode.Double, config.RecordParam.ColorMode);
                    Assert.IsType<DoubleColor>(panel.Tag);
                    Assert.Equal(2, config.RecordParam.ColorsTemplate.Length);
                    Assert.Equal(1, changes);
                }
            }
            finally
            {
                HiMaxSys.CurrentDisplayConfig = old;
                Directory.Delete(dir, true);
            }
        }
        // The DXF button opens the map-import window as the main window's tool window; a second click closes it.
        // (The theme icons the window reads come beside the tests from Survey's project.)
        [Fact]
        public void DxfButton_OpensThenClosesMapImport()
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using (SurveyMainForm form = new SurveyMainForm())
            {
                var click = typeof(SurveyMainForm).GetMethod("toolStripButtonDxf_Click", flags);
                var toolForm = typeof(SurveyMainForm).BaseType.GetField("currentToolForm", flags);
                click.Invoke(form, new object[] { form, EventArgs.Empty });
                Form opened = (Form)toolForm.GetValue(form);
                Assert.IsType<MapImport.MapImportForm>(opened);
                Assert.True(opened.Visible);
                click.Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.True(opened.IsDisposed);
                Assert.Null(toolForm.GetValue(form));
            }
        }

        // A roll past its limit on live attitude data (updated just now) raises the roll alarm.
        [Fact]
        public void Alarms_LiveRollPastItsLimitIsReported()
        {
            using (SurveyMainForm form = new SurveyMainForm(true))
            {
                typeof(SurveyMainForm).GetField("alarm", Any).SetValue(form, new Alarms { RollAlarm = true, RollLimit = 5 });
                SingleSurveyInfo info = (SingleSurveyInfo)typeof(SurveyMainForm).BaseType.GetField("SurveyInfo", Any).GetValue(form);
                info.RPH.Roll = 8;
                info.RPH.Quality = RPHInfo.RPHQuality.Roll | RPHInfo.RPHQuality.Pitch;
                info.RPH.Flag = Environment.TickCount;
                typeof(SurveyMainForm).BaseType.GetField("lastPositionInfo", Any).SetValue(form, new GPSInfo());
                Assert.Null(Run(form, typeof(SurveyMainForm), "UpdateAlarmInfo", new GPSInfo { Time = new DateTime(2024, 5, 1, 10, 0, 0) }));
                Assert.Contains("※※船的左右摇摆角度过大", info.AlarmTexts);
            }
        }

        // The offset output, on a vessel heading east with the antenna 2 m ahead of the transducer, moves the fix
        // 2 m west (about 0.00127 minutes of longitude at 31.5° N) and keeps its latitude.
        [Fact]
        public void GgaOffset_TurnsTheAntennaOffsetByTheHeading()
        {
            DevicePosition position = HiMaxSys.ProjectTask.DevicePositionParam;
            double oldX = position.GpsPosX;
            try
            {
                position.GpsPosX = position.TransducerPosX + 2;
                using (SurveyMainForm form = new SurveyMainForm(true))
                {
                    ((SingleSurveyInfo)typeof(SurveyMainForm).BaseType.GetField("SurveyInfo", Any).GetValue(form)).AddBuffer(new HeadingInfo { Heading = 90 });
                    string gga = (string)typeof(SurveyMainForm).GetMethod("getGGAOffset", Any).Invoke(form, new object[] { "$GPGGA,020000.00,3130.0000,N,12030.0000,E,4,12,0.8,10.0,M,0.0,M,,*00" });
                    string[] fields = gga.Split(',');
                    Assert.InRange(double.Parse(fields[2]), 3129.99999, 3130.00001);
                    Assert.InRange(double.Parse(fields[4]), 12029.99871, 12029.99877);
                }
            }
            finally { position.GpsPosX = oldX; }
        }

        // The export window (survey S1, into a folder) writes S1's file there. Closing it during an export asks
        // first: No keeps the window and the export going, Yes stops the export and lets the window close.
        [Fact]
        public void SurveyExport_WritesTheChosenSurveyAndStopsOnClose()
        {
            string dir = NewDir();
            try
            {
                using (SurveysExportFrm form = new SurveysExportFrm(new[] { "S1" }))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    ((TextBox)typeof(SurveysExportFrm).GetField("textBoxSavePath", Any).GetValue(form)).Text = dir;
                    Assert.Null(Run(form, typeof(SurveysExportFrm), "ExportRecords"));
                    Assert.True(File.Exists(Path.Combine(dir, "S1")));

                    DialogResult reply = DialogResult.No;
                    answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "SinglePoint Message").ToArray()) open.DialogResult = reply; };
                    answer.Start();
                    typeof(SurveysExportFrm).GetField("IsExporting", Any).SetValue(form, true);
                    foreach (DialogResult given in new[] { DialogResult.No, DialogResult.Yes })
                    {
                        reply = given;
                        FormClosingEventArgs close = new FormClosingEventArgs(CloseReason.UserClosing, false);
                        Assert.Null(Run(form, typeof(SurveysExportFrm), "SurveysExportFrm_FormClosing", form, close));
                        Assert.Equal(given == DialogResult.No, close.Cancel);
                        Assert.Equal(given == DialogResult.Yes, (bool)typeof(SurveysExportFrm).GetField("CancelExport", Any).GetValue(form));
                    }
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // A track record sent in the xyhz format is a whole line: its depth field empty, then CRLF.
        [Fact]
        public void Xyhz_TrackRecordLineEndsWithCrLf()
        {
            TrackRecord track = new TrackRecord { SampleNorth = 3400000.5, SampleEast = 500000.25, Height = 12.5 };
            string line = (string)typeof(SurveyMainForm).GetMethod("GetxyhzFormatString", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { track, 0 });
            Assert.Equal("$PCTDSS,3400000.500,500000.250,12.500,\r\n", line);
        }

        // Sound velocity among the chosen status rows marks sound velocity as shown, not temperature.
        [Fact]
        public void StatusRows_SoundVelocityIsMarkedShown()
        {
            string dir = NewDir();
            DisplayConfig old = HiMaxSys.CurrentDisplayConfig;
            try
            {
                HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig(Path.Combine(dir, "DisplayConfig.xml"));
                using (StatusInfo status = new StatusInfo())
                {
                    HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow = HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow = false;
                    status.SelectedInfo.Add(new BaseStruct(AllInfo.SoundVolocity, "SV"));
                    status.RefreshDataGridView();
                    Assert.True(HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow);
                    Assert.False(HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow);
                }
            }
            finally
            {
                HiMaxSys.CurrentDisplayConfig = old;
                Directory.Delete(dir, true);
            }
        }

        // The DXF export of a recorded line with the survey-line box left unticked writes the line's name but no track.
        [Fact]
        public void DxfExport_UntickedSurveyLineWritesNoTrack()
        {
            string dir = NewDir();
            string oldProject = HiMaxSys.CurrentProjectPath;
            string srd = dir + @"\Files\A.srd", dxf = Path.Combine(dir, "a.dxf");
            try
            {
                HiMaxSys.CurrentProjectPath = Path.Combine(dir, "p.hpsp");
                HCollector.FunctionClass.SurveyFile file = new HCollector.FunctionClass.SurveyFile();
                Assert.True(file.Open(srd, HCollector.FunctionClass.OpenMode.Create));
                Assert.True(file.Write(new TrackRecord { Time = new DateTime(2024, 5, 1, 10, 0, 0), SampleB = 30.0, SampleL = 120.0 }));
                Assert.True(file.Write(new TrackRecord { Time = new DateTime(2024, 5, 1, 10, 0, 1), SampleB = 30.001, SampleL = 120.001 }));
                file.Close();
                // Mono's file dialog opens in the folder it last used, or else on the desktop; a missing one stops it.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                using (SurveyDXFExport form = new SurveyDXFExport(new[] { "A" }))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // Answers the save dialog with the file's name (its Save button), then closes the "exported" message.
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        {
                            object owner = open.GetType().GetField("owner", Any)?.GetValue(open);
                            if (owner is SaveFileDialog)
                            {
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(owner)).Text = dxf;
                                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(owner, new object[] { null, EventArgs.Empty });
                            }
                            else
                                open.Close();
                        }
                    };
                    answer.Start();
                    Assert.Null(Run(form, typeof(SurveyDXFExport), "btExport_Click", form, EventArgs.Empty));
                }
                string[] lines = File.ReadAllLines(dxf).Select(l => l.Trim()).ToArray();
                // The name labels and the track all go on layer LinePoint: two labels, and no track after them.
                Assert.Equal(2, lines.Count(l => l == Path.GetFileNameWithoutExtension(srd)));
                Assert.Equal(2, lines.Count(l => l == "LinePoint"));
            }
            finally
            {
                HiMaxSys.CurrentProjectPath = oldProject;
                File.Delete(srd);
                Directory.Delete(dir, true);
            }
        }
    }
}
