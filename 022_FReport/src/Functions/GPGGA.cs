/*
 * Declares a fixed-layout value type holding one position fix: a UTC time, a latitude and a
 * longitude, all as doubles.
 */
namespace FReport.Functions
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct GPGGA
    {
        public double UTCTime;
        public double Latitude;
        public double Longitude;
    }
}
