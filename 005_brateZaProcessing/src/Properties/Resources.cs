using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace brateZaProcessing.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static object resourceMan;

        private static object resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
            InitializeRuntime();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("brateZaProcessing.Properties.Resources", GetTypeFromHandle(GetTypeHandle(33554447)).Assembly);
                }
                return (System.Resources.ResourceManager)resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Globalization.CultureInfo)resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap CtrlPointLogo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4048), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DataHandle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4078), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DataLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4102), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DataOutPut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4122), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DefultLayou
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4146), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap FileHandle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4172), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Findping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4196), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap HelpDoc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4216), resourceCulture);
            }
        }

        internal static System.Drawing.Icon brateZaLogo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Icon)GetResourceObject(GetResourceManager(), GetResourceKey(4234), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap NewProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4256), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap OpenFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4280), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4300), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap play2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4314), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap PrintPrint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4328), resourceCulture);
            }
        }

        // The PDF-export button image of the print preview (its caller named it among another part's images).
        internal static System.Drawing.Bitmap PDF
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("PDF", Culture);
            }
        }

        internal static System.Drawing.Bitmap savefile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4352), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap SpeedAvg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4372), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap SpeedCollect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4392), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap step_backward
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4420), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap step_forward
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4450), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap step_Toend
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4478), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap step_Tostart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(4502), resourceCulture);
            }
        }

        internal static string strAddCtrPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4530), resourceCulture);
            }
        }

        internal static string strCoordinatePara
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4562), resourceCulture);
            }
        }

        internal static string striFlowReportPrintPreView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4600), resourceCulture);
            }
        }

        internal static string strLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4656), resourceCulture);
            }
        }

        internal static string strMemoryDectedWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4678), resourceCulture);
            }
        }

        internal static string strOpenDataFailureTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4726), resourceCulture);
            }
        }

        internal static string strParamsSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4772), resourceCulture);
            }
        }

        internal static string strPrint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4800), resourceCulture);
            }
        }

        internal static string strReset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4820), resourceCulture);
            }
        }

        internal static string strSaveFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4840), resourceCulture);
            }
        }

        internal static string strStartLoadData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4866), resourceCulture);
            }
        }

        internal static string strTipExport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4902), resourceCulture);
            }
        }

        internal static string strTips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4930), resourceCulture);
            }
        }

        internal static string strTransfer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4948), resourceCulture);
            }
        }

        internal static string strUnSelectedPrintWindows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(4974), resourceCulture);
            }
        }

        internal static string strUnSupportProjectFormPrint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(5028), resourceCulture);
            }
        }

        internal static string strUnSupportPropertiesFormPrint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetResourceString(GetResourceManager(), GetResourceKey(5088), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Transfer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(5154), resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap WareUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap)GetResourceObject(GetResourceManager(), GetResourceKey(5174), resourceCulture);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            Startup.Bootstrap.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandle(int token)
        {
            return Metadata.MetadataResolver.ResolveTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
        {
            return ResourceManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceKey(int index)
        {
            return ResourceKeyProvider.StringTable.ol99ukmDA(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object manager, object name, object culture)
        {
            return ((System.Resources.ResourceManager)manager).GetObject((string)name, (System.Globalization.CultureInfo)culture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object manager, object name, object culture)
        {
            return ((System.Resources.ResourceManager)manager).GetString((string)name, (System.Globalization.CultureInfo)culture);
        }
    }
}
