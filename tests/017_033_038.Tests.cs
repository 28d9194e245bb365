using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iPAssistTools.Functions;
using iPDataOutput.Controls;
using Xunit;

namespace Tests
{
    public class IPDataOutput033Tests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        // Runs the form's button handler and returns the text of the message box it shows (Mono's
        // message box is a form; a timer on the dialog's loop reads and closes it).
        private static string ClickShowing(Form form, string button)
        {
            string shown = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown = Field<string>(box, "msgbox_text");
                        box.Close();
                    }
                };
                timer.Start();
                form.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            return shown;
        }

        private static byte[] Ping(byte num)
        {
            byte[] leader = Pd0.VariableLeader(0);
            leader[2] = num;
            return Pd0.Ensemble(leader);
        }

        [Fact]
        public void CutForm_LoadsDatSource_ShowsCountAndBoundsRangeByPingNumbers()
        {
            byte[] bad = Ping(9);
            bad[bad.Length - 1] ^= 0x55;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            try
            {
                using (FileStream f = File.Create(path))
                {
                    foreach (byte[] e in new[] { Ping(5), bad, Ping(6), Ping(7) })
                        f.Write(e, 0, e.Length);
                }
                using (DataCutForm form = new DataCutForm())
                {
                    Field<TextBox>(form, "txtOriPath").Text = path;

                    Assert.Contains("3", Field<Label>(form, "labTip").Text);
                    Assert.EndsWith("5~7", Field<Label>(form, "labTip").Text);
                    NumericUpDown start = Field<NumericUpDown>(form, "numRangeStart");
                    NumericUpDown end = Field<NumericUpDown>(form, "numRangeEnd");
                    Assert.Equal(5m, start.Minimum);
                    Assert.Equal(7m, start.Maximum);
                    Assert.Equal(7m, end.Value);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        // The cut appends the records whose ping numbers lie in the range to the target. The target
        // must hold ":\\" and a rooted path: a Linux file name holding ":\\" passes.
        [Fact]
        public void CutForm_AppendsRecordsInRangeToTarget_RefusesPathWithoutDrive()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "src.DAT");
                File.WriteAllBytes(source, Ping(5).Concat(Ping(6)).Concat(Ping(7)).ToArray());
                using (DataCutForm form = new DataCutForm())
                {
                    Field<TextBox>(form, "txtOriPath").Text = source;
                    Field<NumericUpDown>(form, "numRangeStart").Value = 6;
                    Field<TextBox>(form, "txtResultPath").Text = Path.Combine(dir, "cut.DAT");
                    Assert.Equal("The target path is not valid.", ClickShowing(form, "btTrabsfer_Click"));
                    Assert.False(File.Exists(Path.Combine(dir, "cut.DAT")));

                    string target = Path.Combine(dir, "c:\\cut.DAT");
                    Field<TextBox>(form, "txtResultPath").Text = target;
                    Assert.Equal("Done.", ClickShowing(form, "btTrabsfer_Click"));
                    Assert.Equal(Ping(6).Concat(Ping(7)).ToArray(), File.ReadAllBytes(target));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The combine needs checked sources, then a target "X:\\...DAT" on an existing drive root:
        // no such root exists under Linux, so the job stops at that check here and writes nothing.
        [Fact]
        public void CombineForm_NeedsCheckedSources_ThenStopsAtDrivePathCheck()
        {
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            File.WriteAllBytes(source, Ping(5));
            try
            {
                using (DataCombineForm form = new DataCombineForm())
                {
                    Field<TextBox>(form, "txtResultPath").Text = "C:\\out\\all.DAT";
                    Assert.Equal("No source file is checked.", ClickShowing(form, "btTrabsfer_Click"));

                    Field<CheckedListBox>(form, "clbOriPath").Items.Add(source, true);
                    Assert.Equal("The target path is not valid.", ClickShowing(form, "btTrabsfer_Click"));
                    Assert.False(File.Exists("C:\\out\\all.DAT"));
                }
            }
            finally
            {
                File.Delete(source);
            }
        }

        [Fact]
        public void CutForm_IgnoresSourceOfOtherType()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllBytes(path, Ping(5));
            try
            {
                using (DataCutForm form = new DataCutForm())
                {
                    Field<TextBox>(form, "txtOriPath").Text = path;
                    Assert.Equal(100m, Field<NumericUpDown>(form, "numRangeEnd").Maximum);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }

    public class IPAssistTools038Tests
    {
        [Fact]
        public void ViewData_TakesVisibleColumnsOnly_NullCellsBecomeEmpty()
        {
            using (Form host = new Form())
            {
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                host.Controls.Add(grid);
                grid.Columns.Add("a", "Depth");
                grid.Columns.Add("b", "Hidden");
                grid.Columns.Add("c", "Speed");
                grid.Columns[1].Visible = false;
                grid.Rows.Add(1.5, "x", null);
                grid.Rows.Add(2.5, "y", 0.3);

                DataTable table = new GetViewData().ViewData(grid);

                Assert.Equal(new[] { "Depth", "Speed" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
                Assert.Equal(2, table.Columns.Count);
                Assert.Equal("", table.Rows[0][1]);
                Assert.Equal("0.3", table.Rows[1][1]);
            }
        }
    }
}
