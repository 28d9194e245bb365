/*
 * Declares the delegate types that the GPS class's events use, plus static helpers that take
 * loosely typed object arguments. Each helper casts them to a concrete type and forwards to a
 * single operation. The operations cover decimal arithmetic, field access on Position, Movement
 * and Satellite, and delegate calls and merging. They also cover the instance On... raisers and
 * file, Port, string, ArrayList and registry calls. The helpers keep no state; they read or write
 * only what is passed in, target object first. An argument of the wrong type throws
 * InvalidCastException at the cast.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;

using BriveBex.Win32;

namespace BriveBex.IO.Serial.GPS
{
	public partial class GPS
	{
		public delegate void GpsSentenceEventHandler(object sender,
			GpsSentenceEventArgs e);
		public delegate void GpsCommStateEventHandler(object sender,
			GpsCommStateEventArgs e);
		/// <summary>
		/// The status and data handlers receive their value directly rather than wrapped in an
		/// EventArgs object.
		/// </summary>
		public delegate void GpsStatusEventHandler(object sender, StatusType GpsStatus);
		public delegate void PositionEventHandler(object sender, Position pos);
		public delegate void MovementEventHandler(object sender, Movement mov);
		public delegate void SatelliteEventHandler(object sender, Satellite[] satellites);
		public delegate void ErrorEventHandler(object sender, Exception exception,
			string message, string gps_data);
		public delegate void GpsAutoDiscoveryEventHandler(object sender,
			AutoDiscoverStates state, string port, BaudRates bauds);

		/// <summary>
		/// This private handler type for raw text is called only through InvokeRawDataHandler,
		/// which casts its payload to string.
		/// </summary>
		private delegate void SentenceFilter(object sender, string data);

		#region unit conversions and arithmetic

		internal static decimal NauticalMilesToMeters(decimal nm)
		{
			return Misc.NmToMeters(nm);
		}

		internal static decimal NauticalMilesToMiles(decimal nm)
		{
			return Misc.NmToMiles(nm);
		}

		internal static decimal ToDecimal(object a)
		{
			return Misc.ToDecimal(a);
		}

		/// <summary>
		/// Decimal division throws DivideByZeroException when b is 0 instead of giving infinity;
		/// for example, Divide(10m, 4m) returns 2.5m.
		/// </summary>
		internal static decimal Divide(decimal a, decimal b)
		{
			return a / b;
		}

		/// <summary>
		/// Decimal multiply, subtract and add throw OverflowException when a result falls outside
		/// the decimal range, rather than wrapping.
		/// </summary>
		internal static decimal Multiply(decimal a, decimal b)
		{
			return a * b;
		}

		internal static decimal Subtract(decimal a, decimal b)
		{
			return a - b;
		}

		internal static decimal Add2(decimal a, decimal b)
		{
			return a + b;
		}

		/// <summary>
		/// Decimal equality compares numeric value and ignores scale, so AreEqual(1.0m, 1.00m) is
		/// true.
		/// </summary>
		internal static bool AreEqual(decimal a, decimal b)
		{
			return a == b;
		}

		internal static bool IsLessThan(decimal a, decimal b)
		{
			return a < b;
		}

		internal static bool IsGreaterThan(decimal a, decimal b)
		{
			return a > b;
		}

		/// <summary>
		/// Math.Atan2 takes y first, then x, and returns radians in the range -π to π, using both
		/// signs to pick the quadrant; for example, ComputeAtan2(1, 1) is about 0.785 (π/4) and
		/// ComputeAtan2(1, -1) is about 2.356.
		/// </summary>
		internal static double ComputeAtan2(double a, double b)
		{
			return Math.Atan2(a, b);
		}

		internal static DateTime GetCurrentTime()
		{
			// DateTime.Now is local time, so stored values shift with the machine's time zone and
			// daylight saving.
			return DateTime.Now;
		}

		#endregion

		#region position and movement accessors

		/// <summary>
		/// The accessors below each cast the first argument to Position, Movement or Satellite; any
		/// other object throws InvalidCastException.
		/// </summary>
		internal static decimal GetSpeedKnots(object a)
		{
			return ((Movement)a).SpeedKnots;
		}

		internal static decimal GetLatitudeDecimal(object a)
		{
			return ((Position)a).Latitude_Decimal_Mem;
		}

		internal static decimal GetLongitudeDecimal(object a)
		{
			return ((Position)a).Longitude_Decimal_Mem;
		}

		internal static void SetLatitudeDecimal(object a, decimal value)
		{
			((Position)a).Latitude_Decimal_Mem = value;
		}

		internal static void SetLongitudeDecimal(object a, decimal value)
		{
			((Position)a).Longitude_Decimal_Mem = value;
		}

		internal static decimal GetAverageSpeedKnots(object a)
		{
			return ((Movement)a).SpeedKnotsAverage;
		}

		internal static DateTime GetSatTime(object a)
		{
			return ((Position)a).SatTime;
		}

		internal static decimal GetAverageSpeedKph(object a)
		{
			return ((Movement)a).SpeedKphAverage;
		}

		internal static decimal GetAverageSpeedMph(object a)
		{
			return ((Movement)a).SpeedMphAverage;
		}

		internal static decimal GetTrack(object a)
		{
			return ((Movement)a).Track;
		}

		internal static void SetLatitudeFractional(object a, decimal value)
		{
			((Position)a).Latitude_Fractional = value;
		}

		internal static void SetLatitudeDirection(object a, CardinalDirection value)
		{
			((Position)a).DirectionLatitude = value;
		}

		internal static void SetLongitudeFractional(object a, decimal value)
		{
			((Position)a).Longitude_Fractional = value;
		}

		internal static void SetLongitudeDirection(object a, CardinalDirection value)
		{
			((Position)a).DirectionLongitude = value;
		}

		internal static void SetAltitude(object a, decimal value)
		{
			((Position)a).Altitude = value;
		}

		internal static void SetGeoidSeparation(object a, decimal value)
		{
			((Position)a).GeoidSeparation = value;
		}

		internal static void SetSpeedKnots(object a, decimal value)
		{
			((Movement)a).SpeedKnots = value;
		}

		internal static int GetNbSpeedValues(object a)
		{
			return ((Movement)a).NbSpeedValues;
		}

		internal static void SetNbSpeedValues(object a, int value)
		{
			((Movement)a).NbSpeedValues = value;
		}

		internal static void SetTrack(object a, decimal value)
		{
			((Movement)a).Track = value;
		}

		internal static void SetMagneticVariation(object a, decimal value)
		{
			((Movement)a).MagneticVariation = value;
		}

		internal static void SetMagneticDirection(object a, CardinalDirection value)
		{
			((Movement)a).DirectionMagnetic = value;
		}

		internal static void SetSatTime(object a, DateTime value)
		{
			((Position)a).SatTime = value;
		}

		internal static void SetSatDate(object a, DateTime value)
		{
			((Position)a).SatDate = value;
		}

		#endregion

		#region satellite accessors

		internal static void SetSatelliteId(object a, int value)
		{
			((Satellite)a).ID = value;
		}

		internal static void SetSatelliteElevation(object a, int value)
		{
			((Satellite)a).Elevation = value;
		}

		internal static void SetSatelliteAzimuth(object a, int value)
		{
			((Satellite)a).Azimuth = value;
		}

		internal static void SetSatelliteSnr(object a, int value)
		{
			((Satellite)a).SNR = value;
		}

		internal static void SetSatelliteActive(object a, bool value)
		{
			((Satellite)a).Active = value;
		}

		internal static void SetSatelliteChannel(object a, int value)
		{
			((Satellite)a).Channel = value;
		}

		internal static int GetSatelliteId(object a)
		{
			return ((Satellite)a).ID;
		}

		#endregion

		#region delegate helpers

		/// <summary>
		/// Each Invoke helper casts both the delegate and its payload. A null delegate throws
		/// NullReferenceException when called, so callers must check for subscribers first.
		/// </summary>
		internal static void InvokeGpsSentenceHandler(object a, object b, object c)
		{
			((GpsSentenceEventHandler)a)(b, (GpsSentenceEventArgs)c);
		}

		internal static void InvokeGpsCommStateHandler(object a, object b, object c)
		{
			((GpsCommStateEventHandler)a)(b, (GpsCommStateEventArgs)c);
		}

		internal static void InvokePositionHandler(object a, object b, object c)
		{
			((PositionEventHandler)a)(b, (Position)c);
		}

		internal static void InvokeMovementHandler(object a, object b, object c)
		{
			((MovementEventHandler)a)(b, (Movement)c);
		}

		internal static void InvokeSatelliteHandler(object a, object b, object c)
		{
			((SatelliteEventHandler)a)(b, (Satellite[])c);
		}

		internal static void InvokeErrorHandler(object a, object b, object c, object d, object e)
		{
			((ErrorEventHandler)a)(b, (Exception)c, (string)d, (string)e);
		}

		internal static void InvokeAutoDiscoveryHandler(object a, object b, AutoDiscoverStates state, object c, BaudRates bauds)
		{
			((GpsAutoDiscoveryEventHandler)a)(b, state, (string)c, bauds);
		}

		internal static void InvokeRawDataHandler(object a, object b, object c)
		{
			((SentenceFilter)a)(b, (string)c);
		}

		/// <summary>
		/// Delegate.Combine returns the other operand when one is null, and null when both are. It
		/// builds a new invocation list without changing either input, so the result must be stored
		/// back. Merging delegates of different types throws ArgumentException.
		/// </summary>
		internal static object CombineDelegates(object a, object b)
		{
			return Delegate.Combine((Delegate)a, (Delegate)b);
		}

		/// <summary>
		/// Delegate.Remove takes out the last occurrence of b's invocation list from a. It returns
		/// a unchanged if there is no match, and null once the list is empty.
		/// </summary>
		internal static object RemoveDelegate(object a, object b)
		{
			return Delegate.Remove((Delegate)a, (Delegate)b);
		}

		/// <summary>
		/// The Raise helpers let static code trigger the events of a given GPS instance through its
		/// On... methods.
		/// </summary>
		internal static void RaiseGpsCommState(object a, object b)
		{
			((GPS)a).OnGpsCommState((GpsCommStateEventArgs)b);
		}

		internal static void RaiseDataReceived(object a, object b)
		{
			((GPS)a).OnDataReceived((string)b);
		}

		internal static void RaiseGpsSentence(object a, object b)
		{
			((GPS)a).OnGpsSentence((GpsSentenceEventArgs)b);
		}

		internal static void RaiseSatellites(object a, object b)
		{
			((GPS)a).OnSatellites((Satellite[])b);
		}

		internal static void RaisePosition(object a, object b)
		{
			((GPS)a).OnPosition((Position)b);
		}

		internal static void RaiseMovement(object a, object b)
		{
			((GPS)a).OnMovement((Movement)b);
		}

		internal static void RaiseAutoDiscovery(object a, AutoDiscoverStates state, object b, BaudRates bauds)
		{
			((GPS)a).OnAutoDiscovery(state, (string)b, bauds);
		}

		#endregion

		#region file helpers

		internal static bool FileExists(object a)
		{
			// File.Exists returns false, rather than throwing, for a null, empty or invalid path
			// or one the caller cannot access.
			return File.Exists((string)a);
		}

		internal static object OpenTextFile(object a)
		{
			// File.OpenText returns a StreamReader that reads UTF-8; the caller owns it and must
			// dispose it.
			return File.OpenText((string)a);
		}

		internal static object ReadTextLine(object a)
		{
			// ReadLine returns null at the end of the input, which is the signal a reading loop
			// must test for.
			return ((TextReader)a).ReadLine();
		}

		internal static object AppendTextFile(object a)
		{
			// AppendText creates the file if it is absent and otherwise writes after its existing
			// content. Lines may stay buffered until the writer is closed through CloseWriter.
			return File.AppendText((string)a);
		}

		internal static void WriteTextLine(object a, object b)
		{
			((TextWriter)a).WriteLine((string)b);
		}

		internal static void CloseWriter(object a)
		{
			((TextWriter)a).Close();
		}

		#endregion

		#region port helpers

		internal static object GetPortSettings(object a)
		{
			return ((Port)a).Settings;
		}

		internal static void SetReceiveThreshold(object a, int value)
		{
			((Port)a).RThreshold = value;
		}

		internal static void SetInputLength(object a, int value)
		{
			((Port)a).InputLen = value;
		}

		internal static bool OpenPort(object a)
		{
			return ((Port)a).Open();
		}

		internal static void DisposePort(object a)
		{
			((Port)a).Dispose();
		}

		/// <summary>
		/// Event += adds the handler again each time, so calling this twice with the same handler
		/// subscribes it twice.
		/// </summary>
		internal static void AddCommErrorHandler(object a, object b)
		{
			((Port)a).OnError += (Port.CommErrorEvent)b;
		}

		internal static void AddDataReceivedHandler(object a, object b)
		{
			((Port)a).DataReceived += (Port.CommEvent)b;
		}

		internal static bool IsPortOpen(object a)
		{
			return ((Port)a).IsOpen;
		}

		internal static bool ClosePort(object a)
		{
			return ((Port)a).Close();
		}

		internal static int GetInBufferCount(object a)
		{
			return ((Port)a).InBufferCount;
		}

		internal static void SetPortOutput(object a, object b)
		{
			((Port)a).Output = (byte[])b;
		}

		internal static void SleepThread(int a)
		{
			// Blocks the calling thread for the given number of milliseconds.
			Thread.Sleep(a);
		}

		#endregion

		#region string and collection helpers

		internal static object ConcatThreeStrings(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		internal static object ConcatStrings(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		internal static object GetAsciiEncoding()
		{
			// The ASCII encoding decodes every byte above 0x7F as '?', so non-ASCII input is not
			// preserved.
			return Encoding.ASCII;
		}

		internal static object DecodeBytes(object a, object b, int c, int d)
		{
			// Decodes d bytes starting at offset c of the array; an offset or count that runs past
			// the array throws ArgumentOutOfRangeException.
			return ((Encoding)a).GetString((byte[])b, c, d);
		}

		internal static bool AreStringsEqual(object a, object b)
		{
			// String == compares contents ordinally and treats two nulls as equal, so no null
			// check is needed here.
			return (string)a == (string)b;
		}

		internal static bool AreStringsNotEqual(object a, object b)
		{
			return (string)a != (string)b;
		}

		internal static int GetStringLength(object a)
		{
			// A null string throws NullReferenceException here, as do the other helpers below that
			// call members on a.
			return ((string)a).Length;
		}

		internal static object GetSubstring(object a, int b, int c)
		{
			// Substring takes a start index and a length, not an end index; for example,
			// GetSubstring("ABCDEF", 1, 3) returns "BCD".
			return ((string)a).Substring(b, c);
		}

		internal static char GetCharAt(object a, int b)
		{
			return ((string)a)[b];
		}

		internal static object GetSubstringFrom(object a, int b)
		{
			return ((string)a).Substring(b);
		}

		internal static int IndexOfChar(object a, char b)
		{
			// IndexOf returns -1 when the target is absent, so the result must be checked before
			// it is passed to the substring helpers.
			return ((string)a).IndexOf(b);
		}

		internal static int IndexOfString(object a, object b)
		{
			return ((string)a).IndexOf((string)b);
		}

		internal static bool StartsWithText(object a, object b)
		{
			// StartsWith(string) and ToUpper follow the current culture's rules, so results can
			// differ between machines.
			return ((string)a).StartsWith((string)b);
		}

		internal static object ToUpperCase(object a)
		{
			return ((string)a).ToUpper();
		}

		internal static int ParseInt(object a)
		{
			// Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
			// is not a number.
			return Convert.ToInt32((string)a);
		}

		internal static int ParseIntWithBase(object a, int b)
		{
			// The base must be 2, 8, 10 or 16, or ArgumentException is thrown; for example,
			// ParseIntWithBase("2A", 16) returns 42.
			return Convert.ToInt32((string)a, b);
		}

		internal static int AddToList(object a, object b)
		{
			// ArrayList.Add returns the zero-based index at which the item was stored.
			return ((ArrayList)a).Add(b);
		}

		internal static Type ResolveTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		internal static object ToTypedArray(object a, Type b)
		{
			// ToArray copies the list into a new array of the given element type, for example one
			// resolved through ResolveTypeFromHandle. It throws InvalidCastException if any
			// element cannot be stored in that type.
			return ((ArrayList)a).ToArray(b);
		}

		#endregion

		#region registry helpers

		internal static object CreateRegistrySubKey(object a, object b)
		{
			return ((RegistryKey)a).CreateSubKey((string)b);
		}

		internal static object GetRegistryValue(object a, object b)
		{
			return ((RegistryKey)a).GetValue((string)b);
		}

		#endregion
	}
}
