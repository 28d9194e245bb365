/*
 * Binds IntegratedDriver to IntegratedProtocol through the ReceiveEx base. Open calls the base
 * Open with two null arguments, and Close defers to the base.
 */
using HCollector.FunctionClass;

namespace DeviceDriver.IntegratedDriver
{
    public class IntegratedDevice:ReceiveEx<IntegratedDriver , IntegratedProtocol>
    {
        public IntegratedDevice(IntegratedDriver driver)
            : base(driver)
        {
        }
        public override bool Close()
        {
            return base.Close();
        }
        public bool Open()
        {
            return base.Open(null, null);
        }
    }
}
