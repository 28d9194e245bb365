// Stand-in for the obfuscator's runtime helpers that 039's PlanLineMainForm.ThemeAndCallWrappers.cs calls by their
// random names (z8GwrVNP15ctJr5cJEM, CaQ4ej2kBq5apyLZR0u). They are no part of the program's work;
// these plain stand-ins only let the code run.
namespace PlanLine
{
    public static partial class ObfuscatorRuntime
    {
        /// <summary>Runtime set-up hook the obfuscator puts at the start of a form: nothing to set up here.</summary>
        public static void z8GwrVNP15ctJr5cJEM(object form)
        {
        }

        /// <summary>Called after a theme change with the chart viewer: asks the control to repaint.</summary>
        public static void CaQ4ej2kBq5apyLZR0u(object control)
        {
            System.Windows.Forms.Control c = control as System.Windows.Forms.Control;
            if (c != null)
                c.Invalidate();
        }
    }
}
