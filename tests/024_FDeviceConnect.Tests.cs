using System.Windows.Forms;
using FDeviceConnect;
using Xunit;

namespace Tests
{
    public class FDeviceConnectTests
    {
        // The connect dialog, closed with no tab connected, answers OK, falls back to the serial
        // profiler type and keeps the devices it was handed (none here).
        [Fact]
        public void DeviceConnContainer_ClosedWithNothingConnected_ReportsSerialTypeAndNoDevices()
        {
            using (DeviceConnContainer container = new DeviceConnContainer(null, null, null, null, null, FCollector.DataStruct.IFlowMessageType.LoggerNet))
            {
                container.Show();
                container.Close();
                Assert.Equal(DialogResult.OK, container.DialogResult);
                Assert.Equal(FCollector.DataStruct.IFlowMessageType.Master, container.ADCPType);
                Assert.Null(container.ReadADCP());
                Assert.Null(container.ReadGps());
                Assert.Null(container.ReadADCPNet());
            }
        }
    }
}
