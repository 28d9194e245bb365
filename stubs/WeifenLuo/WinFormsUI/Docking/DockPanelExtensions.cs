// Stand-in for DockPanel.AllowFloatOnDoubleClick, a member of another DockPanelSuite build that 006's
// TimeSeriesForm sets; DockPanelSuite 3.1.1 (the one served) has no such member. The flag is kept per
// panel; in 3.1.1 a double-click on a content's tab or caption floats it as before.
using System.Runtime.CompilerServices;

namespace WeifenLuo.WinFormsUI.Docking
{
    public static partial class DockPanelExtensions
    {
        private static readonly ConditionalWeakTable<DockPanel, StrongBox<bool>> allowFloat = new ConditionalWeakTable<DockPanel, StrongBox<bool>>();

        extension(DockPanel panel)
        {
            public bool AllowFloatOnDoubleClick
            {
                get { return allowFloat.GetValue(panel, p => new StrongBox<bool>(true)).Value; }
                set { allowFloat.GetValue(panel, p => new StrongBox<bool>(true)).Value = value; }
            }
        }
    }
}
