/*
 * Holds one software entry's type, major and second version, release time, check result and
 * process name as a copyable value; the constructor gives every field a defined starting value,
 * and Clone copies each field into a new instance returned as object.
 */
using System;
using System.Runtime.CompilerServices;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 存放到配置文件的行为
    /// </summary>
    public struct WareStatus : ICloneable
    {
        public SorftwareType WareType;
        public string MajorVersion;
        public string SecondVersion;
        public DateTime ReleaseTime;
        public CheckStatus CheckResult;
        public string ProcessName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WareStatus(bool init = true)
        {
            // Strings start as empty rather than null, so the fields can be compared or
            // concatenated without null checks.
            WareType = SorftwareType.iFlow;
            MajorVersion = "";
            SecondVersion = "";
            // new DateTime() is DateTime.MinValue.
            ReleaseTime = new DateTime();
            CheckResult = CheckStatus.Checking;
            ProcessName = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // Every field is assigned below, so the copy does not depend on how this instance
            // starts out.
            WareStatus status = new WareStatus();
            status.WareType = WareType;
            status.MajorVersion = MajorVersion;
            status.SecondVersion = SecondVersion;
            status.ReleaseTime = ReleaseTime;
            status.CheckResult = CheckResult;
            status.ProcessName = ProcessName;

            // Returned boxed, so callers cast back to WareStatus; the string fields point to the
            // same string objects as the source.
            return status;
        }
    }
}
