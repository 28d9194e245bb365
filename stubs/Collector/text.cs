// Stand-in for Collector.text (outside code): the message texts IFlow (045) shows, in plain words after their names.
namespace Collector
{
    public static partial class text
    {
        public static string RecordingCannotOpen = "A project cannot be opened while recording.";
        public static string FileNotExist = "The file does not exist.";
    }
}
