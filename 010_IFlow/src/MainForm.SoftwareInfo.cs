namespace IFlow
{
    public partial class MainForm
    {
        /// <summary>Whether the user has read and approved the software's notes; nothing sets it yet.</summary>
        private bool Has_Read_Approved = false;

        /// <summary>
        /// Records the software's description (title, version, maker, hot-key and privilege notes,
        /// the instrument's firmware version) in the program's log at start-up.
        /// </summary>
        private void RecordSoftWareToSystemForm(string title, string versionName, string author, string keyDescription, string deviceVersion, string privilegeDescription, bool hasReadApproved)
        {
            Logs.LogFile.WriteLine(title + versionName + " " + author);
            Logs.LogFile.WriteLine(keyDescription);
            Logs.LogFile.WriteLine(privilegeDescription);
            Logs.LogFile.WriteLine("firmware: " + deviceVersion + ", notes approved: " + hasReadApproved);
        }
    }
}
