/*
 * Holds the application-configuration save step that form closing calls first; its body is empty.
 */
using System.Windows.Forms;

namespace IFlow {
    public partial class MainForm {

        #region Cnfiguration

        #region Save App configuration

        private void SaveAppConfiguration() {

        }
 

        #endregion Save App configuration
        #endregion Cnfiguration
    }
}
