/*
 * Carries a single States value as event data, set once at construction.
 */
using System;

namespace BriveBex.IO.Serial.GPS
{
	public class GpsCommStateEventArgs : EventArgs
	{
		private readonly States state;

		public States State => state;

		public GpsCommStateEventArgs(States state)
		{
			this.state = state;
		}
	}
}
