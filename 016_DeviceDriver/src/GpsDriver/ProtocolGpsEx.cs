/*
 * Supplies a GPS protocol whose configuration, logging and board-query overrides take no action.
 * Setters and log requests return at once, queries and base or rover setup return false, and
 * TestConnect always returns true. Only Reset and Analyze reach shared logic, by delegating to
 * ProtocolGpsBase. A receiver driven through this protocol therefore reports a live connection,
 * but none of these overrides sends a setting or log request to the device.
 */
using QUADATIA.CommunicationLibrary;
using GpsStatus = QUADATIA.CommunicationLibrary.GPSProperty;
using System.Runtime.CompilerServices;

namespace DeviceDriver.GpsDriver
{
    public class ProtocolGpsEx : ProtocolGpsBase
    {
        /// <summary>
        /// Hands the link to ProtocolGpsBase; this class keeps no state of its own.
        /// </summary>
        public ProtocolGpsEx(ICommunication comm) : base(comm) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetRefType(RefType newType)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetEcutoff(int ecutoff)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool SetBase(BaseProperty baseSet, ref string strLastErr)
        {
            // False tells the caller the base setup did not succeed; strLastErr is left as passed
            // in.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool SetRover(RoverProperty roverProperty)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // Only the base reset runs; no receiver-specific step follows it.
            base.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetRTK()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            // GpsInfo is left unchanged, and false signals that no board data was read.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetBordInformationNoCmd(GpsStatus GpsInfo, string firmware)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogClear()
        {
          
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogPos(LogType logType, float intervalSecond)
        {
         
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogPdop(LogType logType, float intervalSecond)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
          
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LogDateTime(LogType logType, float intervalSecond)
        {
        }

        /// <summary>
        /// This is not an override, so it is reachable only through a ProtocolGpsEx reference; the
        /// log type is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SuiteMixLog(QUADATIA.CommunicationLibrary.ProtocolISuite.SuiteLogType mlt)
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MixLog(RequestLog[] rs)
        {
         
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TestConnect()
        {
            // Reports a live connection without exchanging any data, so connection checks always
            // pass.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Analyze()
        {
            // Parsing of received data is left entirely to ProtocolGpsBase.
            base.Analyze();
        }
    }
}
