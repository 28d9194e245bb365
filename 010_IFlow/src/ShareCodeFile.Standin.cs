// Stands in for the file-sharing service's windows (ShareCodeFileLogin: sign-in; ShareCodeFile: share a
// project's files with a code), a sign-in/share service that is not rebuilt. The sign-in answers "not
// signed in" (Cancel, no login result), so the share window is never reached from the main window.
// It lives here, not in stubs/, because it carries the library's UserInfo and LoginResult types.
using System.Windows.Forms;
using ResourceLibrary.Common;
using ResourceLibrary.UserInfo;

namespace IFlow
{
    public partial class ShareCodeFileLogin : Form
    {
        /// <summary>Result of the sign-in; null: nobody signed in.</summary>
        public LoginResult LoginResult { get; private set; }

        public new DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }
    }

    public partial class ShareCodeFile : Form
    {
        /// <summary>The signed-in user whose files are shared.</summary>
        public ResourceLibrary.Common.UserInfo UserInfo { get; set; }

        public new DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }
    }
}
