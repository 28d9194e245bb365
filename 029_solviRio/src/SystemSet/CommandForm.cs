/*
 * A Windows Forms dialog that shows a read-only box of default commands and an editable box of
 * user commands, and saves the edited list. On load, the default box is filled from
 * iHFlowSys.Command.GetDefault. GetLeadingCommand, called from outside, rebuilds the user box from
 * either the compared command set or the stored custom set, filtering by message type and version.
 * btSend_Click splits the user box back into lines, stores them in IFlowSys.SendCMD.CustomCMD and
 * writes them to CommandParam.ini. The state given to the constructor sets which controls are
 * visible and editable, and it also picks the command source.
 */
namespace solviRio.SystemSet
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using FCollector;
    using FCollector.DataStruct;
    using FSurvey;
    using iHCollector;
    using iHCollector.Controls;
    using iHCollector.DataStruct;

    public class CommandForm : Form
    {
        private HSurveyLine line;
        /// <summary>
        /// State given to the constructor; 0 keeps the user box editable and makes
        /// GetLeadingCommand use the compared command set.
        /// </summary>
        private int m_State;
        private IContainer components;
        private Button btCancel;
        private GroupBox groupBox1;
        private TextBox txtUser;
        private Button btSend;
        private GroupBox gbDefault;
        private TextBox txtDefault;

        public CommandForm()
        {
            this.InitializeComponent();
        }
        public CommandForm(HSurveyLine line, int state) : this()
        {
            this.line = line;
            m_State = state;
            InitControl(state);
        }

        /// <summary>
        /// States 1 and 2 give the same result, and only state 3 shows the send and cancel buttons;
        /// the form stays enabled only in state 0, and any other value leaves the designer settings
        /// unchanged.
        /// </summary>
        private void InitControl(int state)
        {
            switch (state)
            {
                case 0:
                    this.btSend.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = true;
                    this.txtUser.ReadOnly = false;
                    return;

                case 2:
                    this.btSend.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = false;
                    this.txtUser.ReadOnly = true;
                    return;

                case 3:
                    this.btSend.Visible = true;
                    this.btCancel.Visible = true;
                    this.Enabled = false;
                    this.txtUser.ReadOnly = true;
                    return;

                case 1:
                    this.btSend.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = false;
                    this.txtUser.ReadOnly = true;
                    return;
            }
        }

        private void CommandForm_Load(object sender, EventArgs e)
        {
            this.GetDefaultCommand();
        }

        private void GetDefaultCommand()
        {
            // Entries are appended with no separator, so any line breaks must already be part of
            // the returned strings.
            this.txtDefault.Clear();
            string[] commands = iHFlowSys.Command.GetDefault();
            int index = 0;
            while (index < commands.Length)
            {
                string command = commands[index];
                this.txtDefault.AppendText(command);
                index++;
            }
        }

        public void GetLeadingCommand()
        {
            bool mbbbOff = false;
            this.txtUser.Clear();
            string[] commands = new string[0];
            float versionNumber = 0f;
            // State 0 or one specific CurrentData value selects the compared command set;
            // otherwise the saved custom commands are reloaded.
            if (this.m_State == 0 || IFlowSys.CurrentData == "Œœ∫£¥“¬Ù¿Ì-P8.0")
            {
                commands = iHFlowSys.Command.CompareCMD();
            }
            else
            {
                commands = IFlowSys.SendCMD.CustomCMD;
            }
            // MBBBON takes precedence: if both MBBBON and MBBBOFF are present, mbbbOff stays false
            // and the filter below applies.
            if (Enumerable.Contains<string>(commands, "MBBBON"))
            {
                mbbbOff = false;
            }
            else if (Enumerable.Contains<string>(commands, "MBBBOFF"))
            {
                mbbbOff = true;
            }
            if (iHFlowSys.ProductVersion != null && iHFlowSys.ProductVersion.Length > 2)
            {
                // Parses ProductVersion from its third character on; this throws if that part is
                // not a number. With no usable version, versionNumber stays 0, so "O1" is skipped.
                versionNumber = Convert.ToSingle(iHFlowSys.ProductVersion.Substring(2));
            }
            int index = 0;
            while (index < commands.Length)
            {
                string command = commands[index];
                // Example: a ProductVersion of "VR2.0" parses to 2.0, which is below 2.1, so an
                // "O1" entry is dropped entirely.
                if (!(command == "O1" && versionNumber < 2.1))
                {
                    // A $GPGGA entry is always kept, whatever the MBB setting, and is preceded by
                    // a $GPGGK line.
                    if (command.Contains("$GPGGA"))
                    {
                        this.txtUser.AppendText("$GPGGK\r\n");
                        this.txtUser.AppendText(command + "\r\n");
                    }
                    else if (mbbbOff)
                    {
                        this.txtUser.AppendText(command + "\r\n");
                    }
                    else if (!(command.Contains("GGA") || (command.Contains("GGK") || (command.Contains("GST") || (command.Contains("GLL") || (command.Contains("MBB") || (command.Contains("$GPGLL") || command.Contains("$GPGST"))))))))
                    {
                        // This is reached only when mbbbOff is false, so any entry naming GGA,
                        // GGK, GST, GLL or MBB is dropped; for example, "MBBBON" itself is
                        // removed.
                        this.txtUser.AppendText(command + "\r\n");
                    }
                    // This check runs even when the entry was dropped above; it adds the
                    // update-start line after any entry containing O1 when the version string
                    // contains I.
                    if (command.Contains("O1") && iHFlowSys.ProductVersion != null && iHFlowSys.ProductVersion.Contains("I"))
                    {
                        this.txtUser.AppendText("CSUG,UPDATE,START\r\n");
                    }
                }
                index++;
            }
            // $GPGST is always added last, so it stays in the list even when the filter removed
            // other GST entries.
            this.txtUser.AppendText("$GPGST\r\n");
        }

        public void btSend_Click(object sender, EventArgs e)
        {
            // Splitting on both CR and LF leaves an empty item between each pair, and the empty
            // check below discards it.
            string[] userLines = this.txtUser.Text.Split(new char[] { '\r', '\n' });
            List<string> list = new List<string>();
            for (int index = 0; index < userLines.Length; index++)
            {
                string item = userLines[index];
                // Lines starting with // are not saved; lines holding only spaces are kept.
                if (item != "" && !(item.Length >= 2 && item.Substring(0, 2).Equals("//", StringComparison.OrdinalIgnoreCase)))
                {
                    list.Add(item);
                }
            }
            IFlowSys.SendCMD.CustomCMD = list.ToArray();
            // The path is built from the program's start folder, so the saved list is written to
            // the folder holding the executable.
            IFlowSys.IFowTask.SaveCommdParam(Application.StartupPath + "\\CommandParam.ini");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the send button's Click and the form's Load events are wired here; texts, positions
        /// and sizes come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandForm));
            this.btCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.txtUser = new TextBox();
            this.btSend = new Button();
            this.gbDefault = new GroupBox();
            this.txtDefault = new TextBox();
            this.groupBox1.SuspendLayout();
            this.gbDefault.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtUser);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            resources.ApplyResources(this.btSend, "btSend");
            this.btSend.Name = "btSend";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new EventHandler(this.btSend_Click);
            resources.ApplyResources(this.gbDefault, "gbDefault");
            this.gbDefault.Controls.Add(this.txtDefault);
            this.gbDefault.Name = "gbDefault";
            this.gbDefault.TabStop = false;
            resources.ApplyResources(this.txtDefault, "txtDefault");
            this.txtDefault.ForeColor = Color.Gray;
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.ReadOnly = true;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.gbDefault);
            base.Controls.Add(this.btSend);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btCancel);
            base.Name = "CommandForm";
            base.ShowIcon = false;
            base.Load += new EventHandler(this.CommandForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbDefault.ResumeLayout(false);
            this.gbDefault.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
