/*
 * Enums that describe notifications. NotificationAction flags combine bitwise, so Led|Sound is
 * 0x9. NotificationEvent counts up from None at 0. NotificationType starts at 1, so its default of
 * zero names no member.
 */
namespace BriveBex.Win32.Notify
{
	using System;

	[Flags]
	public enum NotificationAction
	{
		Led = 0x1,
		Vibrate = 0x2,
		Dialog  = 0x4,
		Sound = 0x8,
		Repeat = 0x10,
		Private = 0x20,
	}

	public enum NotificationEvent
	{
		None,
		TimeChange,
		SyncEnd,
		OnACPower,
		OffACPower,
		NetConnect,
		NetDisconnect,
		DeviceChange,
		IRDiscovered,
		RS232Detected,
		RestoreEnd,
		Wakeup,
		TimeZoneChange,
		MachineNameChange,
		RndisFNDetected,
		InternetProxyChange,
	}

	public enum NotificationStatus
	{
		Inactive,
		Signalled
	}

	public enum NotificationType
	{
		Event = 1,
		Time = 2,
		Period = 3,
		ClassicTime = 4
	}
}
