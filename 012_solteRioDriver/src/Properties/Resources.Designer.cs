namespace solteRioDriver.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("solteRioDriver.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string strAcquisition
        {
            get
            {
                return ResourceManager.GetString("strAcquisition", resourceCulture);
            }
        }

        public static string strAllFileDataCompeted
        {
            get
            {
                return ResourceManager.GetString("strAllFileDataCompeted", resourceCulture);
            }
        }

        public static string strCalibraeFail
        {
            get
            {
                return ResourceManager.GetString("strCalibraeFail", resourceCulture);
            }
        }

        public static string strCalibraeSuccess
        {
            get
            {
                return ResourceManager.GetString("strCalibraeSuccess", resourceCulture);
            }
        }

        public static string strConnectFail
        {
            get
            {
                return ResourceManager.GetString("strConnectFail", resourceCulture);
            }
        }

        public static string strDirectReading
        {
            get
            {
                return ResourceManager.GetString("strDirectReading", resourceCulture);
            }
        }

        public static string strFail
        {
            get
            {
                return ResourceManager.GetString("strFail", resourceCulture);
            }
        }

        public static string strFileCheckPass
        {
            get
            {
                return ResourceManager.GetString("strFileCheckPass", resourceCulture);
            }
        }

        public static string strFileQuery
        {
            get
            {
                return ResourceManager.GetString("strFileQuery", resourceCulture);
            }
        }

        public static string strFileQueryCompleted
        {
            get
            {
                return ResourceManager.GetString("strFileQueryCompleted", resourceCulture);
            }
        }

        public static string strFileSumNumber
        {
            get
            {
                return ResourceManager.GetString("strFileSumNumber", resourceCulture);
            }
        }

        public static string strFileSumUnit
        {
            get
            {
                return ResourceManager.GetString("strFileSumUnit", resourceCulture);
            }
        }

        public static string strFileSumUnit1
        {
            get
            {
                return ResourceManager.GetString("strFileSumUnit1", resourceCulture);
            }
        }

        public static string strFormatCompleted
        {
            get
            {
                return ResourceManager.GetString("strFormatCompleted", resourceCulture);
            }
        }

        public static string strFormatError
        {
            get
            {
                return ResourceManager.GetString("strFormatError", resourceCulture);
            }
        }

        public static string strFormatFailed
        {
            get
            {
                return ResourceManager.GetString("strFormatFailed", resourceCulture);
            }
        }

        public static string strFormattingWarning
        {
            get
            {
                return ResourceManager.GetString("strFormattingWarning", resourceCulture);
            }
        }

        public static string strHasReceivedFileData
        {
            get
            {
                return ResourceManager.GetString("strHasReceivedFileData", resourceCulture);
            }
        }

        public static string StringOpenIFlowPortError
        {
            get
            {
                return ResourceManager.GetString("StringOpenIFlowPortError", resourceCulture);
            }
        }

        public static string StringWarning
        {
            get
            {
                return ResourceManager.GetString("StringWarning", resourceCulture);
            }
        }

        public static string strMemoryFailure
        {
            get
            {
                return ResourceManager.GetString("strMemoryFailure", resourceCulture);
            }
        }

        public static string strPressureCalibrateSettings
        {
            get
            {
                return ResourceManager.GetString("strPressureCalibrateSettings", resourceCulture);
            }
        }

        public static string strPressureException
        {
            get
            {
                return ResourceManager.GetString("strPressureException", resourceCulture);
            }
        }

        public static string strQuery
        {
            get
            {
                return ResourceManager.GetString("strQuery", resourceCulture);
            }
        }

        public static string strSelfContained
        {
            get
            {
                return ResourceManager.GetString("strSelfContained", resourceCulture);
            }
        }

        public static string strStartCheckFile
        {
            get
            {
                return ResourceManager.GetString("strStartCheckFile", resourceCulture);
            }
        }

        public static string strStartOneOfAllFileData
        {
            get
            {
                return ResourceManager.GetString("strStartOneOfAllFileData", resourceCulture);
            }
        }

        public static string strStartTransfer
        {
            get
            {
                return ResourceManager.GetString("strStartTransfer", resourceCulture);
            }
        }

        public static string strSuccess
        {
            get
            {
                return ResourceManager.GetString("strSuccess", resourceCulture);
            }
        }

        public static string strSumSize
        {
            get
            {
                return ResourceManager.GetString("strSumSize", resourceCulture);
            }
        }

        public static string strTimeCalibrate
        {
            get
            {
                return ResourceManager.GetString("strTimeCalibrate", resourceCulture);
            }
        }

        public static string strSendCmd
        {
            get
            {
                return ResourceManager.GetString("strSendCmd", resourceCulture);
            }
        }
    }
}
