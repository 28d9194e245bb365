// Stands in for PrileRexComm.Model's SoundList (the outside library's process-wide queue of sound
// clips waiting to be played) and SosunderData (one clip: its file type and its wave data), which
// SingleSurvey's status panel plays. Written from 020's caller.
using System.Collections.Generic;
using System.IO;

namespace PrileRexComm.Model
{
    public partial class SosunderData
    {
        /// <summary>'5' marks a wave clip.</summary>
        public char FilType;
        public UnmanagedMemoryStream UDataStream;
    }

    public partial class SoundList
    {
        private static readonly SoundList instance = new SoundList();

        public static SoundList GetInstance()
        {
            return instance;
        }

        public Queue<SosunderData> Sound = new Queue<SosunderData>();
    }
}
