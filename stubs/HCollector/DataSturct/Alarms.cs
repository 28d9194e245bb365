// Stands in for HCollector.DataSturct.Alarms (the outside library's alarm settings kept in the display
// configuration: which alarms are on and their limits), DisplayConfig.AlarmsParam and DisplayConfig.CurrentLayoutName.
namespace HCollector.DataSturct
{
    public partial class Alarms
    {
        public bool ShallowAlarm;
        public double ShallowLimit;
        public bool SpeedAlarm;
        /// <summary>Metres per second.</summary>
        public double SpeedLimit;
        public bool RecordErrorAlarm;
        public bool DeviceErrorAlarm;
        public bool RAMAlarm;
        public bool RollAlarm;
        public double RollLimit;
        public bool PitchAlarm;
        public double PitchLimit;
        public bool HeaveAlarm;
        public bool AlarmSound;
        public int SoundSize;
    }

    public partial class DisplayConfig
    {
        public Alarms AlarmsParam = new Alarms();
    }
}

namespace HCollector.DataSturct
{
    public partial class DisplayConfig
    {
        /// <summary>Name of the window layout in use (a file in the program's Layout folder).</summary>
        public string CurrentLayoutName = "Default";
    }
}
