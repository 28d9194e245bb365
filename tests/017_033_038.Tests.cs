using System;
using System.Data;
using System.IO;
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
            // GetField returns null for a wrong name and GetValue then throws, so the names must
            // match the form's private fields exactly.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static byte[] Ping(byte num)
        {
            byte[] leader = Pd0.VariableLeader(0);
            // The form's ping range comes from this byte: pings 5, 6 and 7 give "5~7".
            leader[2] = num;
            return Pd0.Ensemble(leader);
        }

        [Fact]
        public void CutForm_LoadsDatSource_ShowsCountAndBoundsRangeByPingNumbers()
        {
            byte[] bad = Ping(9);
            // Flipping the last byte breaks this ensemble's checksum, so ping 9 is neither counted
            // nor part of the range.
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
                    // Setting the path text is what makes the form load the source; no button is
                    // pressed.
                    Field<TextBox>(form, "txtOriPath").Text = path;

                    Assert.Contains("3", Field<Label>(form, "labTip").Text);
                    Assert.EndsWith("5~7", Field<Label>(form, "labTip").Text);
                    NumericUpDown start = Field<NumericUpDown>(form, "numRangeStart");
                    NumericUpDown end = Field<NumericUpDown>(form, "numRangeEnd");
                    Assert.Equal(5m, start.Minimum);
                    Assert.Equal(7m, start.Maximum);
                    // The end of the range starts at the last ping.
                    Assert.Equal(7m, end.Value);
                }
            }
            finally
            {
                File.Delete(path);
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
                    // 100 is the maximum the form keeps when it loads no source.
                    Assert.Equal(100m, Field<NumericUpDown>(form, "numRangeEnd").Maximum);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A source file that holds no records leaves the form as it was instead of throwing.
        [Fact]
        public void CutForm_EmptyDatSource_LeavesTheRange()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            File.WriteAllBytes(path, new byte[0]);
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

                // The header texts become the column names, and the hidden column is left out.
                Assert.Equal(new[] { "Depth", "Speed" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
                Assert.Equal(2, table.Columns.Count);
                // A null cell becomes an empty string.
                Assert.Equal("", table.Rows[0][1]);
                Assert.Equal("0.3", table.Rows[1][1]);
            }
        }
    }
}
