using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceConnect;
using DeviceDriver.SounderDriver;
using Xunit;

namespace Tests
{
    public class DeviceConnectTests
    {
        // A saved Bluetooth line "address,alias" gives the device back; the alias keeps its
        // commas and loses the line end.
        [Fact]
        public void BluetoothItem_ParsesSavedLine()
        {
            BluetoothItem item;
            Assert.True(BluetoothItem.TryParse("00:11:22,My,Dev\r\n", 1, out item));
            Assert.Equal("00:11:22", item.Address);
            Assert.Equal("My,Dev", item.Alias);
            Assert.Equal("00:11:22[My,Dev]", item.ToString());
        }

        [Theory]
        [InlineData("00:11:22,Dev", 2)]   // only format version 1 is read
        [InlineData("00:11:22", 1)]       // no alias part
        [InlineData(null, 1)]
        public void BluetoothItem_RefusesBadLine(string line, double version)
        {
            BluetoothItem item;
            Assert.False(BluetoothItem.TryParse(line, version, out item));
            Assert.Null(item);
        }

        // The editor of the user-defined sounder shows the stored set's own name and returns it on OK.
        [Fact]
        public void SounderMoreForm_OkKeepsTheStoredName()
        {
            using (var form = new SounderMoreForm(new UserDefinedParams { Name = "Echo A" }))
            {
                form.Show();
                typeof(SounderMoreForm).GetMethod("btn_OK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal("Echo A", form.UserParams.Name);
            }
        }

        // Connect with a malformed device port tells the user and leaves the page unconnected.
        [Fact]
        public void GpsNetConnectReportsAMalformedPort()
        {
            using (var form = new GPSNetForm())
            using (var answer = new Timer { Interval = 100 })
            {
                form.Show();
                BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
                ((ComboBox)typeof(GPSNetForm).GetField("ReceiveIP", any).GetValue(form)).Text = "127.0.0.1";
                ((TextBox)typeof(GPSNetForm).GetField("SendIP", any).GetValue(form)).Text = "127.0.0.1";
                ((TextBox)typeof(GPSNetForm).GetField("SendPort", any).GetValue(form)).Text = "80a";
                int shown = 0;
                answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) { shown++; open.Close(); } };
                answer.Start();
                typeof(GPSNetForm).GetMethod("butConnect_Click", any).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, shown);
                Assert.True(((Button)typeof(GPSNetForm).GetField("butConnect", any).GetValue(form)).Enabled);
            }
        }
    }
}
