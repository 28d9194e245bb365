/*
 * Ties the ReceiveEx receiver to the water-level protocol and adds a parameterless Open that calls
 * Open(null, null).
 */
using System.IO.Ports;
using System.Windows.Forms;
using HCollector.FunctionClass;
using solteRioDriver.Controls;

namespace solteRioDriver
{
	public class QuadatiaWaterLevel : ReceiveEx<ProtocolWaterLevel, WaterLevelInfo>
	{
		public QuadatiaWaterLevel(ProtocolWaterLevel protocol) : base(protocol) { }

		public override bool Close()
		{
			return base.Close();
		}

		public bool Open()
		{
			return Open(null, null);
		}
	}
}
