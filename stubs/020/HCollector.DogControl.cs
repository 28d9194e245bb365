// Stands in for the dongle (licence) check of the outside HCollector library that the survey
// window runs at start and while it runs: no dongle is to be had here, so it answers no licence.
using System;

namespace HCollector.DataSturct
{
    public partial class DogControl
    {
        /// <summary>Checks the dongle's licence for the time given: none here, so false with the reason.</summary>
        public bool CheckDog(DateTime time, ref string message)
        {
            message = "No dongle";
            return false;
        }
    }
}
