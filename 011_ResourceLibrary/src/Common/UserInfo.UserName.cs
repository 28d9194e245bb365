namespace ResourceLibrary.Common
{
    public partial class UserInfo
    {
        /// <summary>Name of the signed-in user (the main window of 010 keeps it from the login result).</summary>
        public string UserName { get; set; }
    }
}

namespace ResourceLibrary.UserInfo
{
    public partial class LoginUserData
    {
        /// <summary>Name of the user the login answered for.</summary>
        public string UserName { get; set; }
    }
}
