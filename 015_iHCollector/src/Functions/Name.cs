namespace iHCollector.Functions
{
    /// <summary>
    /// Names used in the settings file that LastConfigFile writes on first start: its path under
    /// the startup folder, its sections and its keys. A command key is the command's own name.
    /// </summary>
    internal static class Name
    {
        /// <summary>Settings file, relative to Application.StartupPath (the file Program reads back).</summary>
        public const string IniDataPath = @"\LastConfig.ini";
        public const string LastConfig = "LastConfig";
        public const string Language = "Language";
        public const string Setting = "Setting";
        public const string HotKey = "HotKey";
        /// <summary>Start-up mode 0: normal (1 hot key, 2 normal + project, 3 automatic).</summary>
        public const string Normal = "0";
        public const string UseHotKey = "UseHotKey";
        public const string StrTyp = "StrTyp";
        public const string WorkSpace = "WorkSpace";
        public const string Dir = "Dir";

        public const string BP = "BP";
        public const string CB = "CB";
        public const string CL = "CL";
        public const string CR = "CR";
        public const string EC = "EC";
        public const string ED = "ED";
        public const string ES = "ES";
        public const string ET = "ET";
        public const string EX = "EX";
        public const string EZ = "EZ";
        public const string IA = "IA";
        public const string IB = "IB";
        public const string IE = "IE";
        public const string IF = "IF";
        public const string IO = "IO";
        public const string IQ = "IQ";
        public const string IS = "IS";
        public const string IU = "IU";
        public const string IV = "IV";
        public const string IZ = "IZ";
        public const string WA = "WA";
        public const string WC = "WC";
        public const string WD = "WD";
        public const string WF = "WF";
        public const string WN = "WN";
        public const string WP = "WP";
        public const string WQ = "WQ";
        public const string WR = "WR";
        public const string WS = "WS";
        public const string WV = "WV";
        public const string PA = "PA";
        public const string PC = "PC";
        public const string PD = "PD";
        public const string PS = "PS";
        public const string PT11 = "PT11";
        public const string PT12 = "PT12";
        public const string PT13 = "PT13";
        public const string PT14 = "PT14";
        public const string PT15 = "PT15";
        public const string PT16 = "PT16";
        public const string PT17 = "PT17";
        public const string PT18 = "PT18";
        public const string PT20 = "PT20";
        public const string PT21 = "PT21";
        public const string PT22 = "PT22";
        public const string PT30 = "PT30";
        public const string PT31 = "PT31";
        public const string VP = "VP";
        public const string TE = "TE";
        public const string TF = "TF";
        public const string TN = "TN";
        public const string TP = "TP";
        public const string TS = "TS";
    }

    /// <summary>
    /// Section names of the same settings file that belong to the user interface.
    /// </summary>
    internal static class UI
    {
        public const string Command = "Command";
    }
}
