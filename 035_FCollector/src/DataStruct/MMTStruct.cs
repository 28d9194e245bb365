/*
 * Bundles one measurement file's name, its site information and its transect list into a single
 * value, all set by one constructor call.
 */
using System.Collections.Generic;
using HCollector;

namespace FCollector.DataStruct
{
    public struct MMTStruct
    {
        public MeasureSiteInfo siteinfo;
        /// <summary>
        /// Stores the caller's list reference as is, so later changes to that list show here too.
        /// </summary>
        public List<MMTTransect> transect;
        public string FileName;

        public MMTStruct(string filename, MeasureSiteInfo siteInformation, List<MMTTransect> MEAtransect)
        {
            this.FileName = filename;
            this.siteinfo = siteInformation;
            this.transect = MEAtransect;
        }
    }
}
