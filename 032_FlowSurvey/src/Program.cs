/*
 * Starts the WinForms application, opening FlowSurveyForm only if an environment check passes. The
 * check passes at once on a runtime with major version 4 or higher, or when a value saved in a
 * config file under the startup path matches an expected string. Otherwise a reminder dialog
 * decides, and only an OK result lets the form run.
 */
using System;
using System.Windows.Forms;
using WareSetter;
using FCollector.Functions;
using WareSetter.Controls;
using System.Runtime.CompilerServices;
namespace FlowSurvey
{
  static class Program
  {
    /// <summary>
    /// Punto de entrada principal para la aplicación.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [STAThread]
    static void Main()
    {
      // Any exception from startup or from the running form is swallowed, so the process ends
      // without a message.
      try
      {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        if (!ApplicationRuningEnvironmentDetect())
        {

          Application.Exit();
        }
        else
        {
          Application.Run(new FlowSurveyForm());
        }
      }
      catch (Exception)
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool ApplicationRuningEnvironmentDetect()
    {
      bool result = false;
      StartReminderForm reminder = null;

      // For example, version 4 or 5 returns here, while version 2 goes on to the saved setting.
      if (!(Environment.Version.Major < 4))
        return true;

      if (GetLastTipSetting())
        return true;

      reminder = new StartReminderForm();
      try
      {
        reminder.ShowDialog();
        if (reminder.DialogResult == DialogResult.OK)
          result = true;
      }
      finally
      {
        if (reminder != null) reminder.Dispose();
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool GetLastTipSetting()
    {
      // The file path, section and key all come from numbered string lookups, and the loaded value
      // is lowercased before it is compared with string 774.
      string result = (new LastConfig(Application.StartupPath + ResolveString(694)).LoadLastPara(null, ResolveString(728), ResolveString(748))).ToLower();
      if (result == ResolveString(774))
        return true;

      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string ResolveString(int id)
    {
      return (string)ResourceLocator.Instance.ol99ukmDA(id);
    }
  }
}
