using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Configuration;

namespace brateZaProcessing.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;
        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
            InitializeRuntime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            InitializeRuntime();
            defaultInstance = (Settings)WrapSynchronized(new Settings());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            Startup.Bootstrap.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapSynchronized(object settings)
        {
            return SettingsBase.Synchronized((SettingsBase)settings);
        }
    }
}
