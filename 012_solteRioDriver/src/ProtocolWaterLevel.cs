/*
 * Cuts incoming bytes into seven-byte frames while in the H_Info state and hands each frame to Msg
 * for parsing. SearchOne moves the caller's bytes into an internal buffer and takes one frame into
 * tempData. Analyze then parses that frame and clears it, so SearchOne must run before each
 * Analyze. StateType picks how frames are handled.
 */
using System;
using System.Collections.Generic;

using QUADATIA.CommunicationLibrary;
using solteRioDriver.Controls;


namespace solteRioDriver
{
    public class ProtocolWaterLevel : Protocol<WaterLevelInfo>
    {
        public event Action<WaterLevelDataType> OnStateChange = null;
        WaterLevelDataType m_State = default(WaterLevelDataType);
        public WaterLevelDataType StateType
        {
            get { return m_State; }
            // OnStateChange is raised on every assignment, even when the new value equals the old
            // one.
            set
            {
                m_State = value;

                if (OnStateChange != null)
                    OnStateChange.Invoke(this.m_State);
            }
        }

        /// <summary>
        /// Holds the one frame waiting between SearchOne and Analyze; null means there is nothing
        /// to parse.
        /// </summary>
        byte[] tempData = null;
        List<byte> BufferData = new List<byte>();
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                BufferData.AddRange(buf);
                buf.Clear();

                switch (StateType)
                {
                    case WaterLevelDataType.H_Info:
                        {
                            tempData = new byte[0x07];
                            // If fewer than seven bytes are buffered, CopyTo throws and the empty
                            // catch ignores it. The bytes stay in BufferData until later calls add
                            // enough for a full frame.
                            BufferData.CopyTo(0, tempData, 0, tempData.Length);
                            BufferData.RemoveRange(0, 0x07);
                            break;
                        }
                }
            }
            catch { }
        }

        public override void Analyze()
        {
            Msg.Reset();
            try
            {
                switch (StateType)
                {
                    case WaterLevelDataType.H_Info:
                        {
                            if (tempData != null)
                            {
                                lock (tempData)
                                {
                                    if (Msg.Analysis(tempData))
                                    {
                                        Msg.OnGetNewData();
                                    }
                                    else
                                    {
                                        tempData = null;
                                        Msg.Reset();
                                    }

                                    // Cleared after either outcome, so the same frame is never
                                    // parsed twice.
                                    tempData = null;
                                }
                            }

                            break;
                        }
                }
            }
            catch
            {
                tempData = null;
                Msg.Reset();
            }
        }
    }
}
