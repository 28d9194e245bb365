/*
 * Holds one device's name, numeric ID and x and y position; the constructor sets an empty name and
 * zero values, and Clone copies all four fields.
 */
using System;

namespace SingleSurvey
{
	public struct DeviceConfig : ICloneable
	{
		public string DeviceName;

		public int DeviceID;

		public double DevicePosx;

		public double DevicePosy;

		public DeviceConfig(bool init = true)
		{
			
			this.DeviceName = "";
			
			this.DevicePosx = 0.0;
			
			this.DevicePosy = 0.0;
			
			this.DeviceID = 0;
		}

		public object Clone()
		{
			// Clone returns the copy boxed as object, as ICloneable requires, so callers must cast
			// it back to DeviceConfig.
			DeviceConfig deviceConfig = new DeviceConfig(true);
			deviceConfig.DeviceName = this.DeviceName;
			deviceConfig.DeviceID = this.DeviceID;
			deviceConfig.DevicePosx = this.DevicePosx;
			deviceConfig.DevicePosy = this.DevicePosy;
			return deviceConfig;
		}
	}
}
