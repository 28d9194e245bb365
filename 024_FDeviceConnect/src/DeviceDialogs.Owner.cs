using FDeviceDriver;

// The device windows opened by the main window over its connected device: each keeps the device
// in the field its handlers already read.
namespace FDeviceConnect
{
    public partial class FirmwareUpDateForm
    {
        public FirmwareUpDateForm(QuadatiaIFlow device) : this()
        {
            iFlow = device;
        }
    }

    public partial class BaudrateSetting
    {
        public BaudrateSetting(QuadatiaIFlow device) : this()
        {
            iFlow = device;
        }
    }

    public partial class DeviceSerialNumber
    {
        public DeviceSerialNumber(QuadatiaIFlow device) : this()
        {
            Device = device;
        }
    }

    public partial class FPGAUpgradeForm
    {
        public FPGAUpgradeForm(QuadatiaIFlow device) : this()
        {
            iFlow = device;
        }
    }

    public partial class CommunicationManage
    {
        public CommunicationManage(QuadatiaIFlow device) : this()
        {
            iFlow = device;
        }
    }

    public partial class CommandDebugForm
    {
        public CommandDebugForm(QuadatiaIFlow device) : this()
        {
            adcpDevice = device;
        }
    }

    public partial class DiskManage
    {
        /// <summary>The window over a connected device, with the time-sync state it starts in.</summary>
        public DiskManage(QuadatiaIFlow device, bool isDataSync) : this(device)
        {
            this.isDataSync = isDataSync;
        }
    }
}
