// Stand-in for QUADATIA.CommunicationLibrary.GpsPoint (outside code): the position dilution IFlow (010) takes when the
// receiver sends no PDOP sentence, from the fix's own position errors.
using System;

namespace QUADATIA.CommunicationLibrary
{
    public partial class GpsPoint
    {
        public double GetPDOP() { return Math.Sqrt(XRms * XRms + YRms * YRms + HRms * HRms); }
    }
}
