/*
 * Tests the coordinate-set editor, its typed angle inputs and its two polynomial editors, each
 * test in a fresh temporary folder. The datum test writes a UTM datum file, then loads it, saves
 * it, loads that copy in a second editor and saves again, so a round trip that changes any setting
 * shows up as a difference. The grid test and the failed-save test call InitControl first and then
 * reach the editor's controls by name through Controls.Find.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CoordSetCE;
using Xunit;

namespace Tests
{
    public class CoordSetCE_009_026
    {
        // The editor builds its paths Windows-style (folder + "\" + name); on Linux such a path is
        // one file name inside the parent folder, which reads back the same.
        private static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a new folder.
            // No test deletes these folders.
            string dir = Path.Combine(Path.GetTempPath(), "t009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string DatumBody(string path)
        {
            // Keeps only the lines before the first "[END]" line, or the whole file if there is
            // none. Comparisons therefore ignore anything written after that marker.
            return string.Join("\n", File.ReadAllLines(path).TakeWhile(l => l != "[END]"));
        }

        [Fact]
        public void SavedDatumReadsBackTheSame()
        {
            string dir = NewFolder();
            string source = dir + "\\utm33s.dam";
            // Zone 33 has a central meridian of 33 × 6 − 183 = 15 degrees, which is why the saved
            // body must hold "Lo=15". Passing false gives the southern hemisphere, so the body
            // must also hold "North=False".
            QUADATIA.CoordSetCE.ctl.UTM.WriteDatum(source, 33, false, "International 1924");

            using (CoordSetCE first = new CoordSetCE { GeoPath = dir, SysPath = dir })
            using (CoordSetCE second = new CoordSetCE { GeoPath = dir, SysPath = dir })
            {
                Assert.True(first.LoadDamFile(source));
                // The datum name comes from the file name without its extension.
                Assert.Equal("utm33s", first.DatumName);
                string saved = dir + "\\saved1.dam";
                Assert.True(first.SaveDatum(saved));

                Assert.True(second.LoadDamFile(saved));
                string again = dir + "\\saved2.dam";
                Assert.True(second.SaveDatum(again));

                // Equal bodies show that loading a saved datum and saving it again changes
                // nothing.
                Assert.Equal(DatumBody(saved), DatumBody(again));
                Assert.Contains("Lo=15", DatumBody(saved));
                Assert.Contains("North=False", DatumBody(saved));
                Assert.Contains("LocalEllipsoid=International 1924", DatumBody(saved));
                // The truck offsets and chart datum height follow the datum in a <Ver> block.
                Assert.Contains("<Ver>", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void LoadingAMissingDatumFails()
        {
            using (CoordSetCE editor = new CoordSetCE { GeoPath = NewFolder() })
            {
                // The file sits in a new, empty folder, so it cannot exist.
                Assert.False(editor.LoadDamFile(Path.Combine(NewFolder(), "none.dam")));
            }
        }

        [Fact]
        public void GridListsOfferTheirOwnFiles()
        {
            string dir = NewFolder();
            // The files are empty because only their names and extensions matter to the lists.
            foreach (string name in new[] { "BGrid.b1", "LGrid.l1", "HGrid.h1" })
                File.WriteAllText(Path.Combine(dir, name), "");

            using (CoordSetCE editor = new CoordSetCE { GeoPath = dir, SysPath = dir })
            {
                editor.InitControl();
                ComboBox bGrid = (ComboBox)editor.Controls.Find("cbBGridFile", true)[0];
                ComboBox lGrid = (ComboBox)editor.Controls.Find("cbLGridFile", true)[0];
                // Each list starts with its fixed first entry and then holds only its own grid
                // file. The .h1 file appears in neither list.
                Assert.Equal(new[] { "无", "BGrid.b1" }, bGrid.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "无", "LGrid.l1" }, lGrid.Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        // A QUADATIATextBox sends its text through the helper again on every mouse-up, so each
        // helper must read back the text it shows.
        [Fact]
        public void TypedInputsReadTheirOwnTextBack()
        {
            using (TextBox angleBox = new TextBox())
            using (TextBox latBox = new TextBox())
            using (TextBox lonBox = new TextBox())
            {
                AngleInput angle = new AngleInput();
                angle.Regist(angleBox);
                angle.Angle = -12.5;
                // −12.5 / 180 × π ≈ −0.218166, compared to 9 decimals.
                Assert.Equal(-12.5 / 180 * Math.PI, angle.Radian, 9);
                // Passing the box's own text back must give the same angle, to 6 decimals.
                angle.strText = angleBox.Text;
                Assert.Equal(-12.5, angle.Angle, 6);

                LatitudeInput lat = new LatitudeInput();
                lat.Regist(latBox);
                lat.latAngle = 30.51;
                lat.strText = latBox.Text;
                Assert.Equal(30.51, lat.latAngle, 6);

                LongitudeInput lon = new LongitudeInput();
                lon.Regist(lonBox);
                lon.longAngle = -12.5;
                lon.strText = lonBox.Text;
                Assert.Equal(-12.5, lon.longAngle, 6);
            }
        }

        // A datum file that cannot be written (here its folder is missing) fails the save.
        [Fact]
        public void SavingADatumThatCannotBeWrittenFails()
        {
            // The "gone" folder is never created, so the datum file cannot be written under
            // GeoPath.
            using (CoordSetCE editor = new CoordSetCE { GeoPath = Path.Combine(NewFolder(), "gone", "geo"), SysPath = NewFolder() })
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                editor.InitControl();
                editor.Controls.Find("tbDatumNames", true)[0].Text = "mine";
                // Every 100 ms, any modal form that is open gets closed. This keeps a dialog shown
                // during the save from holding the test.
                answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) open.Close(); };
                answer.Start();
                // A failed save must set Issavefailed and leave IsSaved false.
                Assert.False(editor.SaveDatumFromUI());
                Assert.True(editor.Issavefailed);
                Assert.False(editor.IsSaved);
            }
        }

        // A box that does not read as a number leaves every coefficient as it was.
        [Fact]
        public void PolyFitEditorKeepsAllValuesWhenABoxIsNotANumber()
        {
            using (ctlParaPolyFitEditor editor = new ctlParaPolyFitEditor())
            {
                editor.PolyFit = new QUADATIA.CoordLib.ParaPolyFit();
                editor.Show2UI();
                editor.Controls.Find("tbna1", true)[0].Text = "2";
                editor.Controls.Find("tbea5", true)[0].Text = "x";
                editor.SaveFromUI();
                // A1 still reads 0 although its box holds "2". This shows that one bad box stops
                // the valid boxes from being applied as well.
                Assert.Equal(0, editor.PolyFit.N.A1);
            }
        }

        [Fact]
        public void PolyRegressionEditorKeepsAllValuesWhenABoxIsNotANumber()
        {
            using (ctlParaPolyRegressionEditor editor = new ctlParaPolyRegressionEditor())
            {
                editor.PolyRegression = new QUADATIA.CoordLib.ParaPolyRegression();
                editor.Show2UI();
                editor.Controls.Find("tbna00", true)[0].Text = "2";
                editor.Controls.Find("tbua11", true)[0].Text = "x";
                editor.SaveFromUI();
                // A00 keeps 0 for the same reason: the "x" in tbua11 blocks the whole save.
                Assert.Equal(0, editor.PolyRegression.N.A00);
            }
        }
    }
}
