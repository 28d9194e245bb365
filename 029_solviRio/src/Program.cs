namespace solviRio
{
    /// <summary>
    /// Settings the views and dialogs of this library share (no entry point: the program that
    /// shows them has its own).
    /// </summary>
    public static class Program
    {
        /// <summary>Brackets around a unit shown after a label, e.g. "(m)".</summary>
        public static string SymbolLeft = "(";
        public static string SymbolRight = ")";
        /// <summary>Section of the configuration file that holds the serial-port parameters.</summary>
        public const string SERIALCOMNAME = "SerialCom";
    }
}
