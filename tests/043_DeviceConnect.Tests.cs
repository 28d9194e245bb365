using System;
using System.Reflection;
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
    }
}
