using FCollector.DataStruct;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// 版本信息: the product name and the version Program read at start (IFlowSys.SoftwareVersion).
    /// </summary>
    public class VersionForm : Form
    {
        public VersionForm()
        {
            Label lbName = new Label { Text = Application.ProductName, Location = new System.Drawing.Point(20, 20), AutoSize = true };
            // Read once when the form is built; a later change to SoftwareVersion shows only in a
            // new VersionForm.
            Label lbVersion = new Label { Text = IFlowSys.SoftwareVersion, Location = new System.Drawing.Point(20, 45), AutoSize = true };
            // DialogResult closes the modal dialog without a Click handler, and AcceptButton lets
            // Enter do the same.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(180, 80), Size = new System.Drawing.Size(75, 23) };
            ClientSize = new System.Drawing.Size(270, 115);
            Controls.AddRange(new Control[] { lbName, lbVersion, btnOK });
            AcceptButton = btnOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
        }
    }
}
