using WareSetter.Functions;

namespace IFlow
{
    // Private helpers that the form's members call but neither copy holds, written from their callers.
    public partial class MainForm
    {
        // The parts are compiled into one library here (Library.dll), not one assembly per root namespace, which the
        // layout loader expects (BaseWindow.CreateInstance loads the assembly named by a window type's first name part).
        static MainForm()
        {
            System.Reflection.Assembly parts = typeof(FCollector.Controls.BaseWindow).Assembly;
            System.AppDomain.CurrentDomain.AssemblyResolve += (s, a) =>
            {
                string name = new System.Reflection.AssemblyName(a.Name).Name;
                return System.Linq.Enumerable.Any(parts.GetTypes(), t => t.Namespace == name || (t.Namespace ?? "").StartsWith(name + ".")) ? parts : null;
            };
        }

        // The shortcut-key table of the window (F1/F5/F6/F10, Ctrl+W/O/P/N/B/G/V, +/-): a message filter.
        private ShortcutKey hotkey = new ShortcutKey();

        // Neither copy holds the constructor: the designer's controls and the child windows (InitSysParam), as
        // resetMainWindows rebuilds them; the printer of the print/preview/page-setup menus; the start-up part (InitBackGroud); MainForm_Load (Load event) does the rest.
        public MainForm()
        {
            printer = new FCollector.Functions.PrintFunction();
            modeFlag = 1; // the window starts in dock mode (MainForm_Load docks the views), as tsmiDockMode_Click sets it
            InitializeComponent();
            InitSysParam();
            InitBackGroud(); // once per start: error reporter, hot keys, saved paths and cache settings (InitializeAppInfo)
        }

        private static void RegisterShortcutHotKey(ShortcutKey keys, ShortcutKey.KeyItem key, ShortcutKey.HotkeyEventHandler handler)
        {
            keys.RegisterHotKey(key, handler);
        }

        private static void UnregisterShortcutHotKey(ShortcutKey keys, ShortcutKey.KeyItem key, ShortcutKey.HotkeyEventHandler handler)
        {
            keys.UnRegisterHotKey(key, handler);
        }
    }
}
