/*
 * Holds the logged-in user's id and token, together with the temporary cloud storage credentials
 * that come with them.
 */
namespace ResourceLibrary.Common
{
    public partial class UserInfo
    {
        public int UserId { get; set; }
        public string Token { get; set; }

        public TencentConfig TencentConfig { get; set; }
    }


    /// <summary>
    /// Holds the bucket name, a temporary secret id and key, a session token and the signature
    /// expiry value used for storage access.
    /// </summary>
    public class TencentConfig
    {
        public string APPID { set; get; }

        /// <summary>
        /// 桶名称
        /// </summary>
        public string BucketName { set; get; }
        /// <summary>
        /// 临时SecretId
        /// </summary>
        public string TmpSecretId { set; get; }
        /// <summary>
        /// 临时SecretKey
        /// </summary>
        public string TmpSecretKey { set; get; }
        /// <summary>
        /// 临时TencentToken
        /// </summary>
        public string TencentToken { set; get; }
        /// <summary>
        /// 签名过期时间
        /// </summary>
        public long SignExpiredTime { set; get; }
    }
}
