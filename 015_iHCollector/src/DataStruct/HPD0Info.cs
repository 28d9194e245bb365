/*
 * Parses a binary PD0 ensemble into its sections and keeps the results, with a second path that
 * stores the bytes as ASCII NMEA text instead. Analysis builds a fixed header from the raw bytes
 * and splits the payload at the header's section offsets. It offers each slice to the section
 * parsers in a fixed order, and the first parser that accepts the slice ends the search for it.
 * Callers parse first, then call OnGetNewPD0Data to pass the filled object to subscribers. Clone
 * shares the section objects by reference, and Reset replaces them with new ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FCollector.DataStruct;
using iHCollector.DataStruct.PD0Struct;

namespace iHCollector.DataStruct
{
    public class HPD0Info : ADPInfo
    {
        public delegate void GetNewPD0DataHandle(HPD0Info Info);

        private GetNewPD0DataHandle _GetNewPD0DataHandle;
        private SurfaceTrack_Status _SurfaceTrackStatus;
        private HPD0_VariableLeader _PD0VariableLeader;
        private string _NMEAData;

        public event GetNewPD0DataHandle GetNewPD0Data
        {
            // Compare-exchange loop: builds the combined list from a snapshot and retries if
            // another thread changed the field in between, so concurrent subscriptions are not
            // lost.
            add
            {
                GetNewPD0DataHandle PD0DataHandle;
                GetNewPD0DataHandle tmpdatahandle;
                do
                {
                    PD0DataHandle = _GetNewPD0DataHandle;
                    tmpdatahandle = (GetNewPD0DataHandle)Delegate.Combine(PD0DataHandle, value);

                } while (System.Threading.Interlocked.CompareExchange(ref _GetNewPD0DataHandle, tmpdatahandle, PD0DataHandle) != PD0DataHandle);
            }
            // Same retry loop as add, using Delegate.Remove on the snapshot.
            remove
            {
                GetNewPD0DataHandle PD0DataHandle;
                GetNewPD0DataHandle tmpdatahandle;
                do
                {
                    PD0DataHandle = _GetNewPD0DataHandle;
                    tmpdatahandle = (GetNewPD0DataHandle)Delegate.Remove(PD0DataHandle, value);

                } while (System.Threading.Interlocked.CompareExchange(ref _GetNewPD0DataHandle, tmpdatahandle, PD0DataHandle) != PD0DataHandle);
            }
        }

        public SurfaceTrack_Status SurfaceTrackStatus
        {
            get { return _SurfaceTrackStatus; }
            set { _SurfaceTrackStatus = value; }
        }

        public HPD0_VariableLeader PD0VariableLeader
        {
            get { return _PD0VariableLeader; }
            set { _PD0VariableLeader = value; }
        }

        public string NMEAData
        {
            get { return _NMEAData; }
            set { _NMEAData = value; }
        }

        /// <summary>
        /// Passes this instance to every subscriber and does nothing when there are none.
        /// </summary>
        public void OnGetNewPD0Data()
        {
            if (_GetNewPD0DataHandle != null)
            {
                _GetNewPD0DataHandle(this);
            }
        }

        /// <summary>
        /// Creates these objects up front so Analysis can call into SurfaceTrackStatus and
        /// PD0VariableLeader without null checks.
        /// </summary>
        public HPD0Info()
        {
            _SurfaceTrackStatus = new SurfaceTrack_Status();
            _PD0VariableLeader = new HPD0_VariableLeader();
            _NMEAData = "";
        }

        public override bool Analysis(byte[] data)
        {
            bool Flag = false;
            int index;
            int length;
            byte[] CmdByte=null;
            try
            {
                Header = new ADPDS_Fix_Header(data);

                if (Header.Analysis())
                {
                    for (index = 0; index < Header.Sections.Length; index++)
                    {
                        length = 0;
                        //根据不同的数据段，根据分段指针计算长度
                        if (index != Header.Sections.Length - 1)
                        {
                            // A section ends where the next one begins. For example, offsets 6 and
                            // 65 give a slice of 59 bytes.
                            length = Header.Sections[index + 1] - Header.Sections[index];
                        }
                        else
                        {
                            // The last section runs to the end of the data, less the final 4
                            // bytes. For example, a data length of 200 and an offset of 150 give
                            // 46.
                            length = Header.Data.Length - Header.Sections[index] - 4;
                        }
                        // Duplicate offsets produce zero-length sections, which are skipped.
                        if (length == 0)
                        {
                            continue;
                        }

                        CmdByte = new byte[length];
                        Array.Copy(Header.Data, Header.Sections[index], CmdByte, 0, length);

                        // Velocity takes its coordinate setting from FixedLeader.CoorTrans as
                        // earlier slices left it, so the fixed leader must be parsed first.
                        if (FixedLeader.Analysis(CmdByte)) continue;
                        if (PD0VariableLeader.Analysis(CmdByte)) continue;

                        RelativeVelocity.versiontype = Versiontype.CHANNEL;
                        RelativeVelocity.curCoord = FixedLeader.CoorTrans;
                        if (RelativeVelocity.Analysis(CmdByte)) continue;

                        Relevance.versiontype = Versiontype.CHANNEL;
                        if (Relevance.Analysis(CmdByte)) continue;

                        EchoIntensity.versiontype = Versiontype.CHANNEL;
                        if (EchoIntensity.Analysis(CmdByte)) continue;

                        if (Availability.Analysis(CmdByte)) continue;

                        // The last option; its result is ignored, so an unrecognised slice is
                        // silently dropped.
                        SurfaceTrackStatus.Analysis(CmdByte);
                    }

                    // The raw bytes are kept only after the header parses.
                    OriData = data;
                    Flag = true;
                }
                else
                {
                    Flag = false;
                }
            }
            catch
            {
                // Any exception gives false, but sections parsed before it keep their new values.
                Flag = false;
            }

            return Flag;
        }

        /// <summary>
        /// Leaves the binary sections untouched and only replaces the text and the raw bytes.
        /// </summary>
        public bool AnalysisPD19(byte[] data)
        {
            try
            {
                NMEAData = Encoding.ASCII.GetString(data);
                OriData = data;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override object Clone()
        {
            
            // The copy's new section objects are replaced by references to this instance's, so
            // both share them. NMEAData and the subscribers are not carried over.
            HPD0Info copy = new HPD0Info();
            copy.PinNum = PinNum;
            copy.Header = this.Header;
            copy.FixedLeader = this.FixedLeader;
            copy.PD0VariableLeader = PD0VariableLeader;
            copy.RelativeVelocity = RelativeVelocity;
            copy.Relevance = Relevance;
            copy.EchoIntensity = EchoIntensity;
            copy.Availability = Availability;
            copy.SurfaceTrackStatus = SurfaceTrackStatus;
            copy.OriData = OriData;
            return copy;
        }

        public override void Reset()
        {
            // Clears only the parsed state. NMEAData and the event subscribers remain.
            Header = new ADPDS_Fix_Header();
            FixedLeader = new ADPDS_Fix_FixLeader();
            PD0VariableLeader = new HPD0_VariableLeader();
            RelativeVelocity = new ADPDS_Profile_RelativeVelocity();
            Relevance = new ADPDS_Profile_Relevance();
            EchoIntensity = new ADPDS_Profile_EchoIntensity();
            Availability = new ADPDS_Profile_Availability();
            SurfaceTrackStatus = new SurfaceTrack_Status();
            OriData = null;
            PinNum = 0;
        }
    }
}
