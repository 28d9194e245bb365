using FCollector.DataStruct;
using FDeviceDriver;
using System;

namespace ParamManager
{
    public partial class ParameterSetSenior
    {
        private sealed partial class DelegateCache
        {
            // Hidden-string lookup: the encoded strings are not in the repository and are not decoded.
            // This stand-in returns the id's own digits, which are no decoded text.
            internal static string LoadResource(int id)
            {
                return id.ToString();
            }

            internal static int IndexOfText(string text, string value, StringComparison comparison)
            {
                return text == null ? -1 : text.IndexOf(value, comparison);
            }
        }
    }

    /// <summary>
    /// Message texts of the screens: a category followed by its parts.
    /// </summary>
    internal static class MessageTextExtensions
    {
        public static string Add(this string category, params string[] parts)
        {
            return category + ": " + string.Concat(parts);
        }

        /// <summary>
        /// The text in the user's language; no translations are shipped, so the text as given.
        /// </summary>
        public static string I18N(this string category, string text)
        {
            return text;
        }
    }

    /// <summary>
    /// The status-line message of the parameter screens, shown to whoever listens.
    /// </summary>
    internal sealed class iFlowMessageManager
    {
        public static readonly iFlowMessageManager Instance = new iFlowMessageManager();

        public string Message { get; private set; } = "";

        public event Action<string> MessageChanged;

        public void SetMessage(string message)
        {
            Message = message ?? "";
            MessageChanged?.Invoke(Message);
        }
    }

    /// <summary>
    /// Whether the sensors of the connected device may be set now: not while it is measuring
    /// (sending data) or busy resetting or changing mode.
    /// </summary>
    internal sealed class DeviceStateManager
    {
        public static readonly DeviceStateManager Instance = new DeviceStateManager();

        public DeviceState State { get; set; } = DeviceState.NoConnect;

        public bool CanOperateSensors
        {
            get
            {
                return State != DeviceState.NoConnect && State != DeviceState.Sending
                    && State != DeviceState.Reseting && State != DeviceState.ModeChanging;
            }
        }
    }
}
