/*
 * Maps a share response that lists file URLs; Newtonsoft.Json reads the JSON key file_name into
 * FileName.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ResourceLibrary.ShareCode
{
    public class ShareFileResult
    {

        public int Status { get; set; }

        public List<ShareFileResultData> Data { get; set; }


    }
    public class ShareFileResultData
    {
        public string Url { get; set; }

        [JsonProperty("file_name")]
        public string FileName { get; set; }
    }
}
