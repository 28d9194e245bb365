/*
 * Holds a chosen unit for length, area, speed, velocity and flow, and offers static conversions
 * between metric, imperial and nautical units along with Chinese display names for the unit enums.
 * The static conversions do not depend on any instance. Each one multiplies or divides by a single
 * fixed factor, and the area and flow versions use the square or cube of the length factor.
 * GetUnitName maps an enum value to its display name by way of the enum's member name.
 */
using System;

namespace iHCollector.Functions;

public class UnitSystem
{
	private HLengthUnit lengthunit;

	private HAreaUnit areaunit;

	private HSpeedUnit speedunit;

	private HVelocityUnit velocityunit;

	/// <summary>
	/// The constructor never assigns this field, so it keeps default(HFlowUnit) until Flowunit is
	/// set.
	/// </summary>
	private HFlowUnit flowunit;

	public HLengthUnit Lengthunit
	{
		
		get
		{
			return lengthunit;
		}
		
		set
		{
			lengthunit = value;
		}
	}

	public HAreaUnit Areaunit
	{
		
		get
		{
			return areaunit;
		}
		
		set
		{
			areaunit = value;
		}
	}

	public HSpeedUnit Speedunit
	{
		
		get
		{
			return speedunit;
		}
		
		set
		{
			speedunit = value;
		}
	}

	public HVelocityUnit Velocityunit
	{
		
		get
		{
			return velocityunit;
		}
		
		set
		{
			velocityunit = value;
		}
	}

	public HFlowUnit Flowunit
	{
		
		get
		{
			return flowunit;
		}
		
		set
		{
			flowunit = value;
		}
	}

	
	/// <summary>
	/// Divides by 1609.344 metres per mile, so 3218.688 m gives 2.0.
	/// </summary>
	public static double LengthMeterToMile(double length)
	{
		return length / 1609.344;
	}

	
	public static double LengthMileToMeter(double length)
	{
		return length * 1609.344;
	}

	
	public static double LengthMeterToNauticalmile(double length)
	{
		return length / 1852.0;
	}

	
	public static double LengthNauticalmileToMeter(double length)
	{
		return length * 1852.0;
	}

	
	public static double LengthKilometerToMeter(double length)
	{
		return length * 1000.0;
	}

	
	public static double LengthMeterToKilometer(double length)
	{
		return length / 1000.0;
	}

	
	public static double LengthMeterToFt(double length)
	{
		return length / 0.3048;
	}

	
	public static double LengthFtToMeter(double length)
	{
		return length * 0.3048;
	}

	
	/// <summary>
	/// Squares the mile factor, so one square mile equals 2589988.110336 m².
	/// </summary>
	public static double AreaSquareMeterToMile(double area)
	{
		return area / Math.Pow(1609.344, 2.0);
	}

	
	public static double AreaSquareMileToMeter(double area)
	{
		return area * Math.Pow(1609.344, 2.0);
	}

	
	public static double AreaSquareMeterToNauticalmile(double area)
	{
		return area / Math.Pow(1852.0, 2.0);
	}

	
	public static double AreaSquareNauticalmileToMeter(double area)
	{
		return area * Math.Pow(1852.0, 2.0);
	}

	
	public static double AreaSquareMeterToKilometer(double area)
	{
		return area / Math.Pow(1000.0, 2.0);
	}

	
	public static double AreaSquareKilometerToMeter(double area)
	{
		return area * Math.Pow(1000.0, 2.0);
	}

	
	public static double AreaSquareFtToMeter(double area)
	{
		return area * Math.Pow(0.3048, 2.0);
	}

	
	public static double AreaSquareMeterToFt(double area)
	{
		return area / Math.Pow(0.3048, 2.0);
	}

	
	public static double VolumeCubicMetreToLitre(double volume)
	{
		return volume * 1000.0;
	}

	
	public static double VolumeLitreToCubicMetre(double volume)
	{
		return volume / 1000.0;
	}

	
	/// <summary>
	/// Uses the fixed factor 6.1102569, and the reverse method divides by the same factor, so a
	/// round trip returns the input apart from floating-point rounding.
	/// </summary>
	public static double VolumeCubicMetreToBarrel(double volume)
	{
		return volume * 6.1102569;
	}

	
	public static double VolumeBarrelToCubicMetre(double volume)
	{
		return volume / 6.1102569;
	}

	
	public static double SpeedMpsToKmph(double speed)
	{
		return speed * 3.6;
	}

	
	public static double SpeedKmphToMps(double speed)
	{
		return speed / 3.6;
	}

	
	/// <summary>
	/// Takes one knot as 0.514 m/s here, so 10 m/s gives about 19.46.
	/// </summary>
	public static double SpeedMpsToNmps(double speed)
	{
		return speed / 0.514;
	}

	
	public static double SpeedNmpsToMps(double speed)
	{
		return speed * 0.514;
	}

	
	public static double SpeedMpsToMiph(double speed)
	{
		return speed * 2.236936;
	}

	
	public static double SpeedMiphToMps(double speed)
	{
		return speed / 2.236936;
	}

	
	public static double SpeedFtpsToMps(double speed)
	{
		return speed * 0.3048;
	}

	
	public static double SpeedMpsToFtps(double speed)
	{
		return speed / 0.3048;
	}

	
	public static double FlowM3psToLps(double flow)
	{
		return flow * 1000.0;
	}

	
	public static double FlowLpsToM3ps(double flow)
	{
		return flow / 1000.0;
	}

	
	public static double FlowFt3psToM3ps(double flow)
	{
		// Cubes the foot factor, so 1 ft³/s is about 0.0283168 m³/s.
		return flow * Math.Pow(0.3048, 3.0);
	}

	
	public static double FlowM3psToFt3ps(double flow)
	{
		return flow / Math.Pow(0.3048, 3.0);
	}

	
	/// <summary>
	/// Sets metric defaults for length, area, speed and velocity, but leaves flowunit at its enum
	/// default.
	/// </summary>
	public UnitSystem()
	{
		lengthunit = HLengthUnit.m;
		areaunit = HAreaUnit.m2;
		speedunit = HSpeedUnit.mps;
		velocityunit = HVelocityUnit.mps;
	}

	/// <summary>
	/// Units of the pressure and temperature readings, shown beside their labels.
	/// </summary>
	public string PressureUnit { get; set; } = "kPa";

	public string TemperatureUnit { get; set; } = "℃";

	/// <summary>
	/// The keys must match the enum member names exactly, because GetUnitName looks them up through
	/// ToString(). The key "mps" serves both HSpeedUnit and HVelocityUnit.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> unitNames = new System.Collections.Generic.Dictionary<string, string>
	{
		{ "nmile", "海里" }, { "m", "米" }, { "mile", "英里" }, { "km", "千米" }, { "ft", "英尺" },
		{ "nmile2", "平方海里" }, { "m2", "平方米" }, { "mile2", "平方英里" }, { "km2", "平方千米" }, { "ft2", "平方英尺" },
		{ "nmileph", "节" }, { "mps", "米每秒" }, { "mileph", "英里每小时" }, { "kmph", "千米每小时" }, { "ftps", "英尺每秒" },
		{ "m3ps", "立方米每秒" }, { "ft3ps", "立方英尺每秒" }
	};

	/// <summary>
	/// The display name of a length, area, speed, velocity or flow unit; "" for anything else.
	/// </summary>
	public static string GetUnitName(object type)
	{
		// A null argument fails every type test and returns "", and so does any object that is not
		// one of the five unit enums.
		if (!(type is HLengthUnit || type is HAreaUnit || type is HSpeedUnit || type is HVelocityUnit || type is HFlowUnit))
			return "";
		// HLengthUnit.m becomes "m" and maps to "米". A numeric value with no defined member turns
		// into its digits, which no key matches, so the method returns "".
		return unitNames.TryGetValue(type.ToString(), out string name) ? name : "";
	}
}
