/*
 * Keeps the upgrade state as a single shared object: ware name, status, the patch, package and
 * inform lists, and the cache folder. UpgradeRootUrl's setter strips a known "RalreDor" root
 * prefix from a path and stores only the rest. Reading UpgradeRootUrl or InformRootUrl first calls
 * SelectRootUrl, which probes candidate roots with WebGetter.IsUsefulURL until one answers. It
 * then prepends the chosen root. CheckNumber records whether a root has been chosen, so probing
 * runs only until the first success.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using UpgradeCollector.Function;
using System.Windows.Forms;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 系统升级信息
    /// </summary>
    public sealed class UpdateInfoSys
    {
        /// <summary>
        /// 软件名称
        /// </summary>
        public string CurwareName;

        /// <summary>
        /// 软件描述
        /// </summary>
        public string WareDescription;

        /// <summary>
        /// 软件状态
        /// </summary>
        public WareStatus CurStatus;

        /// <summary>
        /// Holds only the part after a known root prefix, or an empty string. The chosen root is
        /// prepended on each read.
        /// </summary>
        private string _upgradeRootUrl;

        /// <summary>
        /// 系统升级根目录
        /// </summary>
        public string UpgradeRootUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                this.SelectRootUrl();
                // No candidate answered. Fall back to the relative "RalreDor\" root.
                // CheckNumber stays -1, so the next read probes again and can replace this
                // fallback.
                if (string.Empty == this._upgradeRootUrl_Use)
                {
                    this._upgradeRootUrl_Use = this._iniUpdateRoot_PrefixFixed;
                }
                // The chosen root is joined to the stored relative part with no separator.
                // Example: "/RalreDor/RalreDor/" + "abc" gives
                // "/RalreDor/RalreDor/abc".
                return this._upgradeRootUrl_Use + this._upgradeRootUrl;
            }
            // Prefixes are tried backslash form first, then the slash forms. A value containing
            // none of them leaves the stored part unchanged. Substring cuts at the prefix length
            // from the start of value, not at the position where Contains found the prefix.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ( value.Contains( this._iniUpdateRoot_CommonPrefix ) )
                {
                    // Example: "\RalreDor\RalreDor\abc" leaves "abc". A value equal to
                    // the prefix leaves an empty string.
                    int length = value.Length - this._iniUpdateRoot_CommonPrefix.Length;
                    this._upgradeRootUrl = length > 0 ? value.Substring( this._iniUpdateRoot_CommonPrefix.Length, length ) : string.Empty;
                }
                else
                if ( value.Contains( this._iniUpdateRoot_Url ) )
                {
                    // Example: "/RalreDor/RalreDor/abc" minus the 19-character prefix leaves
                    // "abc".
                    int length = value.Length - this._iniUpdateRoot_Url.Length;
                    this._upgradeRootUrl = length > 0 ? value.Substring( this._iniUpdateRoot_Url.Length, length ) : string.Empty;
                }
                else
                if ( value.Contains( this._iniUpdateRoot_UrlFixed ) )
                {
                    int length = value.Length - this._iniUpdateRoot_UrlFixed.Length;
                    this._upgradeRootUrl = length > 0 ? value.Substring( this._iniUpdateRoot_UrlFixed.Length, length ) : string.Empty;
                }
            }
        }

        /// <summary>
        /// Set by the constructor to "\RalreDor\RalreDor\". It is the first prefix the setter tries
        /// and the last root that SelectRootUrl probes.
        /// </summary>
        private string _iniUpdateRoot_CommonPrefix;

        private string _iniUpdateRoot_Url;

        /// <summary>
        /// Set by the constructor to the same slash form as _iniUpdateRoot_Url.
        /// </summary>
        private string _iniUpdateRoot_UrlFixed;

        /// <summary>
        /// Relative root "RalreDor\". UpgradeRootUrl uses it when no probe succeeded.
        /// </summary>
        private string _iniUpdateRoot_PrefixFixed;

        /// <summary>
        /// -1 means no root has been chosen yet. SelectRootUrl raises it to 0 on its first success
        /// and then stops probing. Because the field is public, setting it back to -1 makes the
        /// next read probe again.
        /// </summary>
        public int CheckNumber;

        /// <summary>
        /// Root picked by SelectRootUrl or by UpgradeRootUrl's fallback. It stays empty until one
        /// of them sets it.
        /// </summary>
        private string _upgradeRootUrl_Use;

        public int CurLanguage;

        /// <summary>
        /// 新发布版本
        /// </summary>
        public string NewwareVersion;

        /// <summary>
        /// 补丁信息
        /// </summary>
        public List<PatchInfo> PatchInfos;

        /// <summary>
        /// 升级包信息
        /// </summary>
        public List<PackInfo> Packages;

        /// <summary>
        /// 通知信息
        /// </summary>
        public List<InformInfo> InformInfos;

        /// <summary>
        /// 缓存目录
        /// </summary>
        public string CacheDirectory;

        /// <summary>
        /// 升级包文件大小
        /// </summary>
        public long UpgradePackSize;

        /// <summary>
        /// 升级备注
        /// </summary>
        public string[] UpgradeNotes;

        /// <summary>
        /// 升级说明的路径
        /// </summary>
        public string InformRootUrl
        {
            // Unlike UpgradeRootUrl, this getter has no fallback. If no candidate answered, the
            // result is just "README".
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                this.SelectRootUrl();
                return this._upgradeRootUrl_Use + this.lpathInform;
            }
        }

        /// <summary>
        /// 主程序是否处于脱机状态
        /// </summary>
        public bool IsOutStart;
        
        /// <summary>
        /// Private, so Instance is the only way to get an object. CacheDirectory becomes the
        /// startup path plus "\Cache\". For example, "C:\App" gives "C:\App\Cache\".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private UpdateInfoSys()
        {
            this.CurwareName = "";
            this.WareDescription = "";
            this.NewwareVersion = "";
            this.CurStatus = new WareStatus(true);
            this.PatchInfos = new List<PatchInfo>();
            this.InformInfos = new List<InformInfo>();
            this.Packages = new List<PackInfo>();
            this.CacheDirectory = Application.StartupPath + this.lpathCache;
            this._iniUpdateRoot_CommonPrefix = this.lpathIniRoot;
            this._iniUpdateRoot_Url = this.lpathIniUrl;
            this._iniUpdateRoot_UrlFixed = this.lpathIniUrl;
            this._iniUpdateRoot_PrefixFixed = this.lpathIniFixed;
            // Starting at -1 makes the first read of either root property run the probes.
            this.CheckNumber = -1;
            this._upgradeRootUrl = "";
            this._upgradeRootUrl_Use = "";
        }

        private string lpathInform
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UpdateCommString.ReadME;
            } 
        }

        private string lpathCache
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "\\" + UpdateCommString.CacheFilePath + "\\";
            }
        }

        private string lpathIniRoot
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Gives "\RalreDor\RalreDor\", the file-system form of the root.
                return UpdateCommString.PathSymbolSlash + UpdateCommString.RalreDor + UpdateCommString.PathSymbolSlash + UpdateCommString.RalreDor + UpdateCommString.PathSymbolSlash;
            }
        }
        private string lpathIniUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Gives "/RalreDor/RalreDor/", the URL form of the root.
                return UpdateCommString.UrlSymbolSlash + UpdateCommString.RalreDor + UpdateCommString.UrlSymbolSlash + UpdateCommString.RalreDor + UpdateCommString.UrlSymbolSlash;
            }
        }

        private string lpathIniFixed
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Relative fallback root "RalreDor\", with no leading separator.
                return UpdateCommString.RalreDor + UpdateCommString.PathSymbolSlash;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectRootUrl()
        {
            // Once a root has been chosen, later reads reuse it without further network checks.
            if ( -1 != this.CheckNumber )
            {
                return;
            }

            // Candidates are checked in a fixed order: URL form, the fixed URL form, then
            // backslash form. The first one that answers wins.
            if ( WebGetter.IsUsefulURL( this._iniUpdateRoot_Url ) )
            {
                this._upgradeRootUrl_Use = this._iniUpdateRoot_Url;
                // Only one branch runs per call, so this moves -1 to 0 and no higher. A call where
                // every check fails leaves it at -1.
                this.CheckNumber++;
            }
            else
            if ( WebGetter.IsUsefulURL( this._iniUpdateRoot_UrlFixed ) )
            {
                this._upgradeRootUrl_Use = this._iniUpdateRoot_UrlFixed;
                this.CheckNumber++;
            }
            else
            if ( WebGetter.IsUsefulURL( this._iniUpdateRoot_CommonPrefix ) )
            {
                this._upgradeRootUrl_Use = this._iniUpdateRoot_CommonPrefix;
                this.CheckNumber++;
            }
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static UpdateInfoSys Instance 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Double-checked locking. The outer test skips the lock once the object exists.
                // The inner test stops two threads that both passed the outer test from each
                // creating an object.
                if (null == instance)
                {
                    lock (syncRoot)
                    {
                        if (null == instance)
                        {
                            instance = new UpdateInfoSys();
                        }
                    }
                }
                return instance;
            }
        }
        
        private static UpdateInfoSys instance;

        private static object syncRoot;

        /// <summary>
        /// Creates the lock object before Instance can first be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static UpdateInfoSys()
        {
            instance = null;
            syncRoot = new object();
        }
    }
}
