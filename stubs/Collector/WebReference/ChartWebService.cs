// Stands in for the outside chart web service client (namespace Collector.WebReference, not shipped)
// that 042's CJ63 update form asks for the chart catalogue, the cells' versions and an update's
// download address. The service and its address are not to be had: every call fails as an
// unreachable service does (WebException), which the form reports.
using System.Net;

namespace Collector.WebReference
{
    /// <summary>River ranges of the catalogue; the form asks for the default one.</summary>
    public enum RiverRangeEnum { }

    /// <summary>One chart of the catalogue.</summary>
    public partial class MapFrame
    {
        public string mapcode;
        public string mapname;
    }

    public partial class WebServiceClient
    {
        private static WebException NoService()
        {
            return new WebException("chart web service: no address", WebExceptionStatus.NameResolutionFailure);
        }

        public MapFrame[] GetMapCatalog(RiverRangeEnum range)
        {
            throw NoService();
        }

        public string[] GetCellVersionInfo2(string[] mapCodes)
        {
            throw NoService();
        }

        public string GetCellUpdate(string mapCode, float version, int edition, int fromUpdate, int toUpdate, string userPermit, string extra)
        {
            throw NoService();
        }
    }
}
