/*
 * Measures elapsed time with QueryPerformanceCounter and QueryPerformanceFrequency, imported from
 * coredll.dll. The static constructor reads the counter frequency once. If that call fails,
 * IsHighResolution stays false and every constructor call throws, so StartNew cannot succeed
 * either. Counter ticks accumulate in m_elapsed across Start/Stop pairs, and while the stopwatch
 * is running the current interval is added on each read. Elapsed and ElapsedMilliseconds convert
 * counter ticks to TimeSpan ticks through tickFrequency.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace BriveBex.Diagnostics
{
    public class Stopwatch
    {
        /// <summary>
        /// Counter ticks from completed intervals; m_startTime holds the counter value at the
        /// latest Start and matters only while m_running is true.
        /// </summary>
        private Int64 m_elapsed = 0;
        private bool m_running = false;
        private Int64 m_startTime = 0;

        [DllImport("coredll.dll", EntryPoint = "QueryPerformanceCounter")]
        internal static extern int QueryPerformanceCounter(out long count);

        [DllImport("coredll.dll", EntryPoint = "QueryPerformanceFrequency")]
        internal static extern int QueryPerformanceFrequency(out long frequency);

        static Stopwatch()
        {
            Int64 pcFrequency = 0;

            if (QueryPerformanceFrequency(out pcFrequency) == 0)
            {
                IsHighResolution = false;
            }
            else
            {
                IsHighResolution = true;
                Frequency = pcFrequency;

                // Scales counter ticks to 100-nanosecond TimeSpan ticks: with a 1,000,000 Hz
                // counter, 10,000,000 / 1,000,000 gives 10, so one counter tick is ten TimeSpan
                // ticks.
                double freq = (double)TimeSpan.TicksPerSecond / pcFrequency;
                tickFrequency = freq;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int64 GetTimeStamp()
        {
            Int64 perfCount = 0;
            QueryPerformanceCounter(out perfCount);
            return perfCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stopwatch StartNew()
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            return stopwatch;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stopwatch()
        {
            if (!IsHighResolution)
            {
                throw new Exception("No high-resolution performance counter exists on this system");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            m_elapsed = 0;
            m_running = false;
            m_startTime = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // Calling Start while already running does nothing, so the first start time is kept.
            if (!m_running)
            {
                m_startTime = GetTimeStamp();
                m_running = true;
            }
        }

        public bool IsRunning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_running; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // ElapsedTicks is read before m_running is cleared so the current interval is folded
            // into m_elapsed; swapping the two lines would drop that interval.
            if (m_running)
            {
                m_elapsed = ElapsedTicks;
                m_running = false;
            }
        }

        public TimeSpan Elapsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new TimeSpan(ElapsedNanosecs());
            }
        }

        public long ElapsedMilliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ElapsedNanosecs() / TimeSpan.TicksPerMillisecond;
            }
        }

        public long ElapsedTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!m_running)
                {
                    return m_elapsed;
                }
                else
                {
                    // While running, the in-progress interval is added to the stored ticks, e.g.
                    // 500 stored + (2,300 − 2,000) = 800 counter ticks.
                    return m_elapsed + GetTimeStamp() - m_startTime;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Int64 ElapsedNanosecs()
        {
            // The result is in TimeSpan ticks (100 ns units), rounded to the nearest tick.
            // ElapsedMilliseconds divides it by TicksPerMillisecond, so 25,000 ticks become 2 ms.
            double nanoecs = ElapsedTicks;
            nanoecs *= tickFrequency;
            return (long)Math.Round(nanoecs);
        }

        public static readonly Boolean IsHighResolution;
        public static readonly Int64 Frequency;
        /// <summary>
        /// Stays zero when the frequency query fails, but the constructor then throws, so no
        /// instance ever reads it in that state.
        /// </summary>
        private static readonly double tickFrequency;
    }
}
