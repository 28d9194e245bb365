using System.Collections.Generic;

namespace FCollector.DataStruct
{
    /// <summary>
    /// The list of user command strings ("send keys") that goes with the parameter set: read from
    /// and saved to the project and parameter files, and enumerated as the commands to send.
    /// </summary>
    public partial class iFlowSendCMD
    {
        private List<string> sendKeys = new List<string>();

        /// <summary>
        /// Trailing code of each entry of the default command lists.
        /// </summary>
        public string Guanbi1 { get; set; } = "";

        /// <summary>
        /// A command set holding the given commands (and the initial parameter values).
        /// </summary>
        public static implicit operator iFlowSendCMD(string[] keys)
        {
            iFlowSendCMD cmd = new iFlowSendCMD();
            cmd.SetKeys(keys);
            return cmd;
        }

        /// <summary>
        /// Takes the commands as read from a file, dropping empty entries.
        /// </summary>
        public void LoadKeys(string[] keys)
        {
            sendKeys = new List<string>(keys);
            sendKeys.RemoveAll(string.IsNullOrEmpty);
        }

        /// <summary>
        /// Replaces the commands by the given ones.
        /// </summary>
        public void SetKeys(string[] keys)
        {
            sendKeys = new List<string>(keys);
        }

        public void AddRange(IEnumerable<string> keys)
        {
            sendKeys.AddRange(keys);
        }

        /// <summary>
        /// The commands joined by the first separator, split again at the separators.
        /// </summary>
        public string[] Split(params char[] separator)
        {
            return string.Join(separator[0].ToString(), sendKeys).Split(separator);
        }

        // foreach over the command set runs through its commands (no IEnumerable, so serializers
        // still see the parameter object).
        public IEnumerator<string> GetEnumerator()
        {
            return sendKeys.GetEnumerator();
        }
    }
}
