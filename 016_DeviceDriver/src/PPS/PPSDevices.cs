using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.PPS
{
    /// <summary>Receiver for POS MV group 7 time packets.</summary>
    public class PPSPulseDevice : ReceiveEx<PPSPulseDriver, PPSPulseProtocol>
    {
        public PPSPulseDevice(PPSPulseDriver driver)
            : base(driver)
        {
        }

        public PPSPulseDevice(PPSPulseDriver driver, ICommunication comm)
            : base(driver, comm)
        {
        }

        public bool Open()
        {
            // Both arguments of the base Open are passed as null; callers of this type cannot
            // supply them.
            return base.Open(null, null);
        }

        public override bool Close()
        {
            return base.Close();
        }
    }

    /// <summary>Receiver for ZDA time sentences.</summary>
    public class PPSZDADevice : ReceiveEx<PPSZDADriver, PPSZDAProtocol>
    {
        public PPSZDADevice(PPSZDADriver driver)
            : base(driver)
        {
        }

        public PPSZDADevice(PPSZDADriver driver, ICommunication comm)
            : base(driver, comm)
        {
        }

        public bool Open()
        {
            // Same as PPSPulseDevice.Open: both base arguments are null.
            return base.Open(null, null);
        }

        public override bool Close()
        {
            return base.Close();
        }
    }
}
