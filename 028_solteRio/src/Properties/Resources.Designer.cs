namespace solteRio.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("solteRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ChooseBtnLogo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ChooseBtnLogo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap CommandDown
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CommandDown", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DiskCleanBtnLogo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DiskCleanBtnLogo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DiskSearchLogo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DiskSearchLogo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap InValid
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InValid", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Normal
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Normal", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap OutputAllBtnLogo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OutputAllBtnLogo", resourceCulture))); }
        }

        internal static string StrNoValidSoftwareFile
        {
            get { return ResourceManager.GetString("StrNoValidSoftwareFile", resourceCulture); }
        }

        internal static string StrResult
        {
            get { return ResourceManager.GetString("StrResult", resourceCulture); }
        }

        internal static string StrSendSoftwareAtRate
        {
            get { return ResourceManager.GetString("StrSendSoftwareAtRate", resourceCulture); }
        }

        internal static string StrUpgradeFail
        {
            get { return ResourceManager.GetString("StrUpgradeFail", resourceCulture); }
        }

        internal static string StrUpgradeSuccess
        {
            get { return ResourceManager.GetString("StrUpgradeSuccess", resourceCulture); }
        }

        internal static string StringClosePort
        {
            get { return ResourceManager.GetString("StringClosePort", resourceCulture); }
        }

        internal static string StringOdem
        {
            get { return ResourceManager.GetString("StringOdem", resourceCulture); }
        }

        internal static string StringOtherNMEASounder
        {
            get { return ResourceManager.GetString("StringOtherNMEASounder", resourceCulture); }
        }

        internal static string StringPathDeviceSounder
        {
            get { return ResourceManager.GetString("StringPathDeviceSounder", resourceCulture); }
        }

        internal static string StringQuadatiaSounder
        {
            get { return ResourceManager.GetString("StringQuadatiaSounder", resourceCulture); }
        }

        internal static string StringSDH_13D
        {
            get { return ResourceManager.GetString("StringSDH_13D", resourceCulture); }
        }

        internal static string StringSouth
        {
            get { return ResourceManager.GetString("StringSouth", resourceCulture); }
        }

        internal static string StringUserDefinedType
        {
            get { return ResourceManager.GetString("StringUserDefinedType", resourceCulture); }
        }

        internal static string strBreak
        {
            get { return ResourceManager.GetString("strBreak", resourceCulture); }
        }

        internal static string strCheckMenory
        {
            get { return ResourceManager.GetString("strCheckMenory", resourceCulture); }
        }

        internal static string strConnect
        {
            get { return ResourceManager.GetString("strConnect", resourceCulture); }
        }

        internal static string strDataVerificationErr
        {
            get { return ResourceManager.GetString("strDataVerificationErr", resourceCulture); }
        }

        internal static string strDataVerificationOK
        {
            get { return ResourceManager.GetString("strDataVerificationOK", resourceCulture); }
        }

        internal static string strDiskIsOpen
        {
            get { return ResourceManager.GetString("strDiskIsOpen", resourceCulture); }
        }

        internal static string strDiskUnOpen
        {
            get { return ResourceManager.GetString("strDiskUnOpen", resourceCulture); }
        }

        internal static string strFileCheckError
        {
            get { return ResourceManager.GetString("strFileCheckError", resourceCulture); }
        }

        internal static string strFileInfoError
        {
            get { return ResourceManager.GetString("strFileInfoError", resourceCulture); }
        }

        internal static string strFileSavePathError
        {
            get { return ResourceManager.GetString("strFileSavePathError", resourceCulture); }
        }

        internal static string strFileWriteOver
        {
            get { return ResourceManager.GetString("strFileWriteOver", resourceCulture); }
        }

        internal static string strFont
        {
            get { return ResourceManager.GetString("strFont", resourceCulture); }
        }

        internal static string strNoADCPDevice
        {
            get { return ResourceManager.GetString("strNoADCPDevice", resourceCulture); }
        }

        internal static string strNoBaudRate
        {
            get { return ResourceManager.GetString("strNoBaudRate", resourceCulture); }
        }

        internal static string strNoDataFiles
        {
            get { return ResourceManager.GetString("strNoDataFiles", resourceCulture); }
        }

        internal static string strNoPortName
        {
            get { return ResourceManager.GetString("strNoPortName", resourceCulture); }
        }

        internal static string strNoSelectedData
        {
            get { return ResourceManager.GetString("strNoSelectedData", resourceCulture); }
        }

        internal static string strPathEmpty
        {
            get { return ResourceManager.GetString("strPathEmpty", resourceCulture); }
        }

        internal static string strPathExist
        {
            get { return ResourceManager.GetString("strPathExist", resourceCulture); }
        }

        internal static string strPleaseSelectFile
        {
            get { return ResourceManager.GetString("strPleaseSelectFile", resourceCulture); }
        }

        internal static string strSendFPGASoftwareAtRate
        {
            get { return ResourceManager.GetString("strSendFPGASoftwareAtRate", resourceCulture); }
        }

        internal static string strSerialNumMsg
        {
            get { return ResourceManager.GetString("strSerialNumMsg", resourceCulture); }
        }

        internal static string strSerialPortError
        {
            get { return ResourceManager.GetString("strSerialPortError", resourceCulture); }
        }

        internal static string strSerialPortIsUsed
        {
            get { return ResourceManager.GetString("strSerialPortIsUsed", resourceCulture); }
        }

        internal static string strSureFormatUSB
        {
            get { return ResourceManager.GetString("strSureFormatUSB", resourceCulture); }
        }

        internal static string strTip
        {
            get { return ResourceManager.GetString("strTip", resourceCulture); }
        }

        internal static string strTips
        {
            get { return ResourceManager.GetString("strTips", resourceCulture); }
        }

        internal static string strWarn
        {
            get { return ResourceManager.GetString("strWarn", resourceCulture); }
        }

        internal static string strWarning
        {
            get { return ResourceManager.GetString("strWarning", resourceCulture); }
        }

        internal static string strWriteFPGASoftwareAtRate
        {
            get { return ResourceManager.GetString("strWriteFPGASoftwareAtRate", resourceCulture); }
        }

        internal static string strWriteOverTime
        {
            get { return ResourceManager.GetString("strWriteOverTime", resourceCulture); }
        }
    }
}
