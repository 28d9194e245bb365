/*
 * Shows two command sets for the current work mode and lets the user edit one of them: FixedParams
 * holds preset parameters that are only displayed, and UserCommand holds the user command text.
 * The constructor fills both from the global IFlowSys state, picking the source by the data file's
 * extension, the work mode and the project status. One button switches the text box between
 * editable and read-only, another reloads the default text through GetLeadingCommand, and a third
 * runs GetUsersCommand. That method writes the text back into IFlowSys.SendCMD, sets
 * IFlowSys.PDType and saves the commands to UserCommand.cfg beside the executable.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class CommandPreView : Form
    {
        #region 初始化
        public CommandPreView()
        {
            // Must run first, because both loaders below write into FixedParams and UserCommand,
            // which InitializeComponent creates.
            InitializeComponent();
            GetDefaultFixed();
            GetLeadingCommand();
        }
        #endregion

        /// <summary>
        /// 获取固定预设参数
        /// </summary>
        private void GetDefaultFixed()
        {
            string[] temp = new string[] { };
            // The .SmartEM check takes precedence over the work mode and ignores case, so
            // ".smartem" also matches; if CurrentData is null, GetExtension returns null and the
            // switch is used.
            if (string.Equals(Path.GetExtension(IFlowSys.CurrentData), ".SmartEM", StringComparison.OrdinalIgnoreCase))
            {
                temp = IFlowSys.MMTFixedCommd.ToArray();
            }
            else
            {
                switch (IFlowSys.WorkMode)
                {
                    case iFlowWorkMode.RP300:
                        temp = IFlowSys.SendCMD.GetDefault_300K();
                        break;
                    case iFlowWorkMode.RP600:
                        temp = IFlowSys.SendCMD.GetDefault_600K();
                        break;
                    case iFlowWorkMode.RP1200:
                        temp = IFlowSys.SendCMD.GetDefault_1200K();
                        break;
                    case iFlowWorkMode.RP9High:
                        temp = IFlowSys.SendCMD.GetDefault_3000K_High();
                        break;
                    case iFlowWorkMode.RP9Low:
                        temp = IFlowSys.SendCMD.GetDefault_3000K_Low();
                        break;
                    // Unknown work modes get the same 1200K defaults as RP1200.
                    default:
                        temp = IFlowSys.SendCMD.GetDefault_1200K();
                        break;
                }
            }

            // Items are appended without clearing the list, so calling this a second time would
            // list every preset twice.
            foreach (var item in temp)
            {
                FixedParams.Items.Add(item);
            }
        }
        /// <summary>
        /// 设置是否可修改预设参数
        /// </summary>
        /// <param name="enable"></param>
        public void EnableSet(bool enable)
        {
            // The fixed list is greyed whatever the value of enable; only the text box and the two
            // group boxes follow the flag.
            FixedParams.ForeColor = Color.Gray;
            UserCommand.Enabled = enable;          
            groupBox1.Enabled = enable;
            groupBox2.Enabled = enable;
        }
        /// <summary>
        /// 获取勘探标准规范命令集
        /// </summary>
        public void GetLeadingCommand()
        {
            // Clearing first lets the default button replace the text instead of adding to it.
            UserCommand.Clear();
            string[] comm = new string[] { };
            // Only NewProject and Config fill the box; for any other status comm stays empty, so
            // the box ends up holding just "!STNO".
            if (IFlowSys.IFowTask.ProjectStatus == ProjectStatusType.NewProject)
            {
                switch (IFlowSys.WorkMode)
                {
                    case iFlowWorkMode.RP300:
                        comm = IFlowSys.SendCMD.GetCMD_300K();
                        break;
                    case iFlowWorkMode.RP600:
                        comm = IFlowSys.SendCMD.GetCMD_600K();
                        break;
                    case iFlowWorkMode.RP1200:
                        comm = IFlowSys.SendCMD.GetCMD_1200K();
                        break;
                    case iFlowWorkMode.RP9High:
                        comm = IFlowSys.SendCMD.GetCMD_3000K_High();
                        break;
                    case iFlowWorkMode.RP9Low:
                        comm = IFlowSys.SendCMD.GetCMD_3000K_Low();
                        break;
                    default:
                        comm = IFlowSys.SendCMD.GetCMD_1200K();
                        break;
                }
                // Unlike the Config branch, no "\r\n" is added here, so line breaks come only from
                // the strings themselves.
                foreach (string item in comm)
                {
                    // On DSP firmware below version 5, the three listed commands are left out of
                    // the default set. The version string must parse as a number with a '.'
                    // decimal point, or double.Parse throws.
                    if (IFlowSys.DSPSoftVersion != null && double.Parse(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) < 5)
                    {
                        if (item == "UNSUPPORTED_1" || item == "UNSUPPORTED_2" || item == "UNSUPPORTED_3")
                            continue;
                    }
                    UserCommand.AppendText(item);
                }
            }
            else if (IFlowSys.IFowTask.ProjectStatus == ProjectStatusType.Config)
            {
                // In Config status the saved commands are shown: MMTUCommd for .SmartEM data,
                // otherwise ProjectCMD, which GetUsersCommand overwrites.
                if (string.Equals(Path.GetExtension(IFlowSys.CurrentData), ".SmartEM", StringComparison.OrdinalIgnoreCase))
                    comm = IFlowSys.MMTUCommd.ToArray();
                else
                    comm = IFlowSys.SendCMD.ProjectCMD;

                foreach (var item in comm)
                {
                    // Empty entries are skipped so that saved lists do not leave blank lines in
                    // the box.
                    if (item != "")
                        UserCommand.AppendText(item + "\r\n");
                }
            }
            // Contains matches whole elements exactly, so only an entry equal to "CS" counts; for
            // comm = {"CS\r\n"} or {"CS1"}, "!STNO" is still appended.
            if (!comm.Contains("CS"))
            {
                UserCommand.AppendText("!STNO\r\n");
            }
        }
        /// <summary>
        /// 获取用户自定义命令集
        /// </summary>
        public void GetUsersCommand()
        {
            IFlowSys.SendCMD.AllCommand();
            // An empty box returns before PDType, CustomCMD, ProjectCMD and the saved file are
            // touched, so their previous values stay.
            if (UserCommand.Lines.Count() == 0)
                return;
            // Splitting on both characters turns each "\r\n" into an empty string between them,
            // and the check below drops those.
            string[] par = UserCommand.Text.Split('\r', '\n');
            List<string> list = new List<string>();
            // Reset so that text without any FC line gives 0; with several FC lines, the last one
            // wins.
            IFlowSys.PDType = 0;
            foreach (var item in par)
            {
                if (item == "")
                    continue;
                if (item.Length >= 2 && item.Substring(0, 2) == "FC")
                {
                    int type = 0;
                    // "FC3" sets PDType to 3; "FCx" fails to parse and sets 0. The FC line itself
                    // is still kept in the list.
                    int.TryParse(item.Substring(2), out type);
                    IFlowSys.PDType = type;
                }
                list.Add(item);
            }
            // Each ToArray makes its own array, so replacing an element of CustomCMD does not
            // change ProjectCMD; ProjectCMD is what a later Config-status reload reads back.
            IFlowSys.SendCMD.CustomCMD = list.ToArray();
            IFlowSys.SendCMD.ProjectCMD = list.ToArray();
            IFlowSys.IFowTask.SaveCommdParam(Application.StartupPath + "\\UserCommand.cfg");
        }
        private void CommandSet(string s)
        {
            // Selects the field by the first two characters, matched with case. A string shorter
            // than two characters makes Substring throw, and a prefix not in the list changes
            // nothing.
            string par = s.Substring(0, 2);
            if (par == "BP")
                IFlowSys.SendCMD.BP = s;
            if (par == "CR")
                IFlowSys.SendCMD.CR = s;
            if (par == "CS")
                IFlowSys.SendCMD.CS = s;
            if (par == "EA")
                IFlowSys.SendCMD.EA = s;
            if (par == "EC")
                IFlowSys.SendCMD.EC = s;
            if (par == "ED")
                IFlowSys.SendCMD.ED = s;
            if (par == "EH")
                IFlowSys.SendCMD.EH = s;
            if (par == "EP")
                IFlowSys.SendCMD.EP = s;
            if (par == "ER")
                IFlowSys.SendCMD.ER = s;
            if (par == "ES")
                IFlowSys.SendCMD.ES = s;
            if (par == "ET")
                IFlowSys.SendCMD.ET = s;
            if (par == "EU")
                IFlowSys.SendCMD.EU = s;
            if (par == "EX")
                IFlowSys.SendCMD.EX = s;
            if (par == "EZ")
                IFlowSys.SendCMD.EZ = s;
            if (par == "ME")
                IFlowSys.SendCMD.ME = s;
            if (par == "MM")
                IFlowSys.SendCMD.MM = s;
            if (par == "MR")
                IFlowSys.SendCMD.MR = s;
            if (par == "PA")
                IFlowSys.SendCMD.PA = s;
            if (par == "PC")
                IFlowSys.SendCMD.PC = s;
            if (par == "PS")
                IFlowSys.SendCMD.PS = s;
            if (par == "TE")
                IFlowSys.SendCMD.TE = s;
            if (par == "TF")
                IFlowSys.SendCMD.TF = s;
            if (par == "TP")
                IFlowSys.SendCMD.TP = s;
            if (par == "TS")
                IFlowSys.SendCMD.TS = s;
            if (par == "WC")
                IFlowSys.SendCMD.WC = s;
            if (par == "WD")
                IFlowSys.SendCMD.WD = s;
            if (par == "WE")
                IFlowSys.SendCMD.WE = s;
            if (par == "WF")
                IFlowSys.SendCMD.WF = s;
            if (par == "WM")
                IFlowSys.SendCMD.WM = s;
            if (par == "WN")
                IFlowSys.SendCMD.WN = s;
            if (par == "WP")
                IFlowSys.SendCMD.WP = s;
            if (par == "WS")
                IFlowSys.SendCMD.WS = s;
            if (par == "WV")
                IFlowSys.SendCMD.WV = s;
            if (par == "ZD")
                IFlowSys.SendCMD.ZD = s;
            if (par == "ZP")
                IFlowSys.SendCMD.ZP = s;
            if (par == "KP")
                IFlowSys.SendCMD.KP = s;
            if (par == "GT")
                IFlowSys.SendCMD.GT = s;
        }
        public void btnGetUserCMD_Click(object sender, EventArgs e)
        {
            GetUsersCommand();
        }
        private void btnEditOrSave_Click(object sender, EventArgs e)
        {
            // The current mode is read from the button's caption; if the caption matches neither
            // resource string, a click does nothing. Going back to read-only does not store the
            // text, which only GetUsersCommand does.
            if (btnEditOrSave.Text == Properties.Resources.strEditUserCMD)
            {
                UserCommand.ReadOnly = false;
                UserCommand.BackColor = Color.White;
                UserCommand.BorderStyle = BorderStyle.FixedSingle;
                btnEditOrSave.Text = Properties.Resources.strSaveUserCMD;
            }
            else if (btnEditOrSave.Text == Properties.Resources.strSaveUserCMD)
            {
                UserCommand.BackColor = Color.White;
                UserCommand.BorderStyle = BorderStyle.None;
                UserCommand.ReadOnly = true;
                btnEditOrSave.Text = Properties.Resources.strEditUserCMD;
            }
        }
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Throws away unsaved edits in the box; in Config status this reload shows the last
            // saved commands, not the work mode's standard set.
            GetLeadingCommand();
        }
    }
}
