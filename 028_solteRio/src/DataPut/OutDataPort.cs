/*
 * Bundles an output port with named boolean values and a status flag, as a struct.
 */
using System.Collections.Generic;

namespace solteRio.DataPut
{
	public struct OutDataPort
	{
		public OutPort outPort;

		public Dictionary<string, bool> outData;

		public bool status;
	}
}
