/*
 * Holds the application's current state in static fields: the ADCP parameters, the command object,
 * the project configuration, the display configuration, the flow data and the unit system. The
 * static constructor sets these on first access to the class. Changes to the unit type go through
 * the Unittype property, which raises OnUnitTypeChange. HdeviceType, HPDType and ProductVersion
 * are not set in the static constructor, so they start at their default values.
 */
using iHCollector.DataStruct.pgmDataStruct;
using iHCollector.Functions;
using System;
using QUADATIA.CommunicationLibrary;

namespace iHCollector.DataStruct
{
    public static class iHFlowSys
    {
        public static float ZADCP;
        public static iHFlowCommand Command;
        public static HDeviceType HdeviceType;
        public static int HPDType;
        public static ConfigXML ProjectConfig;
        public static string FPGACachePath;
        public static bool UseHotKey;
        public static int CurrentLanguage;
        public static iHDataProcess.VelParam Param;
        public static string ProjectName;
        public static string ProductVersion;
        public static HDisplayConfig CurDisplayConfig;
        public static HFlowSysData CurFlowSysData;

        static iHFlowSys()
        {
            ZADCP = 0f;
            Command = new iHFlowCommand(true);
            ProjectConfig = new ConfigXML();
            FPGACachePath = "";
            UseHotKey = false;
            CurrentLanguage = 0;
            Param = new iHDataProcess.VelParam(true);
            ProjectName = "iHCollector HPDADCP";
            // The display configuration file is found in the application's base directory, not the
            // current working directory.
            CurDisplayConfig = new HDisplayConfig(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HDisplayConfig.ini"));
            CurFlowSysData = new HFlowSysData();
            // Writing the backing field directly means no OnUnitTypeChange event is raised during
            // initialization.
            unittype = HUnitType.Metric;
            CurUnit = new UnitSystem();

        }

        public static event Action OnUnitTypeChange;

        private static HUnitType unittype;
        public static HUnitType Unittype
        {
            get { return unittype; }
            // The field is updated before handlers run, so they read the new value. The event
            // fires even when the value does not change. Setting Unittype does not replace
            // CurUnit.
            set
            {
                unittype = value;
                OnUnitTypeChange?.Invoke();
            }
        }

        public static UnitSystem CurUnit;
    }




}
