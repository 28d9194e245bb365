/*
 * Keeps the latest message of type MSG and tells subscribers each time GetNew is set. A one-shot
 * timer acts as a staleness watchdog: each fresh message restarts it, and if no further message
 * arrives within TimeOut the callback swaps Data for a blank MSG and sets GetNew false. That reset
 * notifies subscribers as well. TimeOut is read and written in seconds but kept in milliseconds
 * for the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DeviceDriver.GpsDriver
{
    public class RealTimeDataEx<MSG> where MSG : new()
    {
        System.Threading.Timer Timer;

        public RealTimeDataEx()
        {
            Data = new MSG();
            // The timer starts disabled (due time -1, period -1), so nothing expires until the
            // first message sets GetNew true.
            Timer = new System.Threading.Timer(TimeCheck, null, -1, -1);
        }

        private bool m_blNewMessage;

        public bool GetNew
        {
            set
            {
                if (value)
                {
                    m_dUpdateTickCount = Environment.TickCount;
                    // The timer is stopped and then rearmed as a one-shot, so each new message
                    // pushes expiry back. For example, with TimeOut 3 the data is blanked 3000 ms
                    // after the last message.
                    Timer.Change(-1, -1);
                    Timer.Change(m_dTimeOut, -1);
                }
                if (GetNewData != null)
                {
                    var list = new List<GetNewDataHandler>();
                    // Each handler is called on its own so one throwing subscriber does not stop
                    // the rest. Handlers that throw ObjectDisposedException are collected for
                    // removal.
                    foreach (var m in GetNewData.GetInvocationList())
                    {
                        var handler = (GetNewDataHandler)m;
                        try
                        {
                            handler(Data);
                        }
                        catch (ObjectDisposedException)
                        {
                            list.Add(handler);
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        catch (Exception e)
                        {
                            e.ToString();
                        }
                    }
                    // Handlers collected above are unsubscribed, so later notifications skip them.
                    if (list.Count > 0)
                    {
                        foreach (var del in list)
                        {
                            GetNewData -= del;
                        }
                    }
                }

                // The flag is stored only after the handlers run, so a handler that reads GetNew
                // still sees the previous value.
                m_blNewMessage = value;
            }
            get
            {
                return m_blNewMessage;
            }
        }
        private double m_dUpdateTickCount;

        public double PassMiliSecond
        {
            set
            {
                m_dUpdateTickCount = value;
            }
            get
            {
                return m_dUpdateTickCount;
            }
        }

        private int m_dTimeOut;

        /// <summary>
        /// The value is in seconds and stored as milliseconds (5 becomes 5000). A value of -1 is
        /// kept as is, so the timer is armed with an infinite due time and never blanks the data.
        /// </summary>
        public int TimeOut
        {
            set
            {
                if (value == -1)
                {
                    m_dTimeOut = value;
                    return;
                }

                m_dTimeOut = value * 1000;
            }
            get
            {
                if (m_dTimeOut == -1)
                {
                    return m_dTimeOut;
                }

                else return m_dTimeOut / 1000;
            }
        }
        public MSG Data;

        public delegate void GetNewDataHandler(MSG m);
        public event GetNewDataHandler GetNewData;

        /// <summary>
        /// Runs on a timer thread. If the data is still flagged new, it stops the timer, installs a
        /// fresh MSG and clears the flag, which notifies subscribers with the blank data.
        /// </summary>
        void TimeCheck(Object status)
        {

            if (GetNew)
            {
                Timer.Change(-1, -1);
                Data = new MSG();
                GetNew = false;
            }
        }

    }
}
