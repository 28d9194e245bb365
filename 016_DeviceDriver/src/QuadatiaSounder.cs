/*
 * Binds a ProtocolSounder to the ReceiveEx receiver; the parameterless Open passes null for both
 * arguments.
 */
namespace DeviceDriver
{
    public class QuadatiaSounder:HCollector.FunctionClass.ReceiveEx<ProtocolSounder, HCollector.DataSturct.DepthInfo>
    {
        public QuadatiaSounder(ProtocolSounder protocol) : base(protocol) { }

        public bool Open()
        {
            return Open(null, null);
        }

        public override bool Close()
        {
            return base.Close();
        }
    }
}
