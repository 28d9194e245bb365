using System;
using System.Drawing;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    /// <summary>
    /// Asks for the titles of the three tables of the calibration export.
    /// </summary>
    public class DataOutputNameForm : Form
    {
        /// <summary>
        /// Set only by OK; after Cancel they keep their earlier values, null if OK was never
        /// pressed.
        /// </summary>
        public string strTable1;
        public string strTable2;
        public string strTable3;
        private TextBox txtTable1 = new TextBox();
        private TextBox txtTable2 = new TextBox();
        private TextBox txtTable3 = new TextBox();
        private Button btOK = new Button();
        private Button btCancel = new Button();

        public DataOutputNameForm()
        {
            this.Text = "DataOutputNameForm";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 150);
            TextBox[] boxes = { txtTable1, txtTable2, txtTable3 };
            // Rows are 30 px apart: labels at y 15, 45, 75 and boxes at 12, 42, 72.
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label { Text = "Table " + (i + 1), Location = new Point(12, 15 + i * 30), AutoSize = true };
                boxes[i].Location = new Point(80, 12 + i * 30);
                boxes[i].Width = 225;
                this.Controls.Add(label);
                this.Controls.Add(boxes[i]);
            }
            btOK.Text = "OK";
            btOK.Location = new Point(149, 112);
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.Text = "Cancel";
            btCancel.Location = new Point(230, 112);
            // Cancel closes through DialogResult without running btOK_Click, so the three fields
            // stay unchanged.
            btCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btOK);
            this.Controls.Add(btCancel);
            // Enter runs btOK_Click and Esc acts as Cancel.
            this.AcceptButton = btOK;
            this.CancelButton = btCancel;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            strTable1 = txtTable1.Text;
            strTable2 = txtTable2.Text;
            strTable3 = txtTable3.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
