namespace solteRioDriver
{
    /// <summary>
    /// Numeric values are explicit, so a member can be renamed but its number must stay fixed;
    /// values 35 and 42 to 44 are unused and can be assigned without clashing.
    /// </summary>
    public enum HDeviceState
    {
        NoConnect = 0,
        COMConn = 1,
        Reseting = 2,
        Reseted = 3,
        Handshaking = 4,
        Handshaked = 5,
        ModeChanging = 6,
        ModeChanged = 7,
        ParamSeting = 8,
        ParamSeted = 9,
        SetSending = 10,
        Sending = 11,
        PoseTesting = 12,
        TFSetting = 13,
        TFSetted = 14,
        MTSetting = 15,
        YModemDataSending = 16,
        VUSetting = 17,
        UpgradeSending = 18,
        YM_FileInfoGaining = 19,
        YM_FileInfoGained = 20,
        YM_DataGaining = 21,
        YM_DataGained = 22,
        YM_DataCompleting = 23,
        YM_DataCompleted = 24,
        Disk_StorageQuery = 25,
        Disk_StorageQueryComleted = 26,
        Disk_Formatting = 27,
        Disk_Formatted = 28,
        BaudRate = 29,
        DeviceInfo = 30,
        DeviceInit = 31,
        JudgeMode = 32,
        VFSetting = 33,
        TSSetting = 34,
        /// <summary>
        /// Numbering skips 35 here; new states should take unused values rather than renumber,
        /// because NoConnect = 0 is the default of any unassigned field.
        /// </summary>
        Disk_FileQuery = 36,
        Disk_FileQueryComleted = 37,
        Disk_DataSending = 38,
        Disk_DataSendCompeted = 39,
        Disk_AllDataSending = 40,
        Disk_AllDataSendCompeted = 41,
        Disk_Open = 45,
        PressureCalibration_Collect = 46,
        PressureCalibration_Search = 47,
        PressureCalibration_Set = 48,
    }
}
