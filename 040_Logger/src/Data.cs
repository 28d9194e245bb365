/*
 * Plain holder for an access token, an expiry count and a public key, all read-write.
 */
namespace Logger
{
    public class Data
    {

        private string sa;
        private ulong expire_in;
        private string publicKey;
        /// <summary>
        /// AccessToken stores its value in the field sa.
        /// </summary>
        public string AccessToken { get => sa; set => sa = value; }
        public ulong Expire_in { get => expire_in; set => expire_in = value; }
        public string PublicKey { get => publicKey; set => publicKey = value; }

        public Data() 
        {
        }


    }
}
