// Stand-in for a member of the outside HCollector.DataSturct.GPSInfo record that 035's survey file
// reader fills (and 010, 020, 037, 044, 045 set from their GNSS data): the log (distance) value.
namespace HCollector.DataSturct
{
    public partial class GPSInfo
    {
        public double LOG;
    }
}
