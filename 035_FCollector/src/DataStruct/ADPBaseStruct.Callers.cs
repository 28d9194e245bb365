using System;

namespace FCollector.DataStruct
{
    public partial class ADPBaseStruct
    {
        /// <summary>
        /// False for the "bad velocity" mark: a raw -32768 read in thousandths, i.e. -32.768.
        /// </summary>
        public bool IsVelValid(float vel)
        {
            return !float.IsNaN(vel) && Math.Abs(vel + 32.768f) > 0.0005f;
        }

        /// <summary>
        /// A range or depth is valid only when positive: 0 means no bottom was found and a
        /// negative value is a bad reading.
        /// </summary>
        public bool IsDepthValid(float depth)
        {
            return depth > 0;
        }

        /// <summary>
        /// The ping time of a PD record that carries only the time of day, put on today's date;
        /// today's midnight when the fields are out of range.
        /// </summary>
        protected static DateTime TimeOfToday(int hour, int min, int sec, int hunSec)
        {
            DateTime today = DateTime.Today;
            if (hour < 0 || hour > 23 || min < 0 || min > 59 || sec < 0 || sec > 59 || hunSec < 0 || hunSec > 99)
                return today;
            return new DateTime(today.Year, today.Month, today.Day, hour, min, sec, hunSec * 10);
        }
    }

    public partial class PD3_OutData
    {
        /// <summary>
        /// Time of the first ping of the ensemble (the record holds no date: today's date).
        /// </summary>
        public DateTime Time
        {
            get { return TimeOfToday(TOPHour, TOPMin, TOPSec, TOPHunSec); }
        }
    }

    public partial class PD4_OutData
    {
        /// <summary>
        /// Time of the first ping of the ensemble (the record holds no date: today's date).
        /// </summary>
        public DateTime Time
        {
            get { return TimeOfToday(TOPHour, TOPMin, TOPSec, TOPHunSec); }
        }
    }
}
