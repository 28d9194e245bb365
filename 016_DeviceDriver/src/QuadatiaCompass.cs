using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver
{
    /// <summary>
    /// Receiver for heading and attitude sensors, bound to the compass protocol family.
    /// </summary>
    public class QuadatiaCompass : ReceiveEx<ProtocolCompass, CompassInfo>
    {
        public QuadatiaCompass(ProtocolCompass protocol)
            : base(protocol)
        {
        }

        public bool Open()
        {
            // Opens using the settings already put on the link and DeviceSetting.
            return Open(null, null);
        }

        public override bool Close()
        {
            return base.Close();
        }
    }
}
