/*
 * Maps a login response: a message, a status and user data. The JSON key user_id is read into
 * UserId, and the credentials go into the TencentConfig type shared with Common.
 */
using ResourceLibrary.Common;

namespace ResourceLibrary.UserInfo
{
    public class LoginResult
    {

        public string Message { get; set; }

        public int Status { get; set; }

        public LoginUserData Data { get; set; }


    }

    public partial class LoginUserData
    {

        [Newtonsoft.Json.JsonProperty("user_id")]
        public int UserId { get; set; }
        public string Token { get; set; }

        public TencentConfig TencentConfig { get; set; }
        
    }
}
