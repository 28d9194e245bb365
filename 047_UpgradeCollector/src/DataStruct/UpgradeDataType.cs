/*
 * Defines the value types that describe upgrade files, patches, upgrade packs and notices, plus
 * enums that classify files and packs. Each struct has a constructor taking a bool that fills
 * every string with empty text instead of null, and a Clone that copies the fields one by one into
 * a fresh value and returns it boxed as object. PackInfo also works out a single float version
 * number from its Ver and VNum strings.
 */
using System;
using System.Linq;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 升级文件类型
    /// </summary>
    public enum UpgradeFileType
    {
        /// <summary>
        /// 升级文件(升级包)
        /// </summary>
        UpgradeFile = 0,

        /// <summary>
        /// 可执行文件
        /// </summary>
        ExecuteFile,

        /// <summary>
        /// 数据文件
        /// </summary>
        DataFile,

        /// <summary>
        /// 配置文件
        /// </summary>
        ConfigFile,

        /// <summary>
        /// 文档文件
        /// </summary>
        DocumentFile,

        /// <summary>
        /// 库文件
        /// </summary>
        LibraryFile,

        /// <summary>
        /// 其他文件
        /// </summary>
        OtherFile
    }

    /// <summary>
    /// 补丁包类型(升级包)
    /// </summary>
    public enum PackType
    {
        /// <summary>
        /// 完整包
        /// </summary>
        CompletePack = 0,

        /// <summary>
        /// 差异包
        /// </summary>
        DifferentPack
    }

    /// <summary>
    /// 补丁信息
    /// </summary>
    public struct PatchInfo : ICloneable
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public UpgradeFileType FileType;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 文件版本(1.0.0)
        /// </summary>
        public string Version;

        /// <summary>
        /// 文件特别标识
        /// </summary>
        public string SN;

        /// <summary>
        /// 文件自定义附注
        /// </summary>
        public string Note;

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime;

        /// <summary>
        /// 文件SHA1
        /// </summary>
        public string SHA1;

        /// <summary>
        /// 补丁Url
        /// </summary>
        public string Url;

        /// <summary>
        /// 补丁文件路径
        /// </summary>
        public string FilePath;

        /// <summary>
        /// The init argument is not read; calling this overload is what applies the defaults,
        /// because new PatchInfo() with no argument on a struct leaves every string null. this()
        /// zeroes all fields first, then each string is set to empty and Version starts as
        /// "000000".
        /// </summary>
        public PatchInfo(bool init = true)
            : this()
        {
            Version = "000000";
            FileName = "";
            FileSize = 0;
            FileType = UpgradeFileType.UpgradeFile;
            Note = "";
            SN = "";
            // new DateTime() is DateTime.MinValue, which stands for an unset release time.
            ReleaseTime = new DateTime();
            SHA1 = "";
            Url = "";
            FilePath = "";
        }

        /// <summary>
        /// Starts from a zeroed value and copies all ten fields into it. Strings are immutable, so
        /// sharing them with the source is harmless. The result is boxed, so callers must cast it
        /// back to PatchInfo.
        /// </summary>
        public Object Clone()
        {
            PatchInfo cloneInfo = new PatchInfo();

            cloneInfo.FileName = FileName;
            cloneInfo.FileSize = FileSize;
            cloneInfo.FileType = FileType;
            cloneInfo.Note = Note;
            cloneInfo.ReleaseTime = ReleaseTime;
            cloneInfo.SHA1 = SHA1;
            cloneInfo.SN = SN;
            cloneInfo.Url = Url;
            cloneInfo.Version = Version;
            cloneInfo.FilePath = FilePath;
            return cloneInfo;
        }
    }

    /// <summary>
    /// 升级包信息
    /// </summary>
    public struct PackInfo : ICloneable
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public UpgradeFileType FileType;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 文件版本(1.0.0)
        /// </summary>
        public string Ver;

        /// <summary>
        /// 文件版本号
        /// </summary>
        public string VNum;

        /// <summary>
        /// 文件特别标识
        /// </summary>
        public string SN;

        /// <summary>
        /// 文件简历
        /// </summary>
        public string Sketch;

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime;

        /// <summary>
        /// 文件SHA1
        /// </summary>
        public string SHA1;

        /// <summary>
        /// 补丁包下载Url
        /// </summary>
        public string PackUrl;

        /// <summary>
        /// 是否使用试用版
        /// </summary>
        public bool Trial;

        /// <summary>
        /// 补丁包文件路径
        /// </summary>
        public string FilePath;

        /// <summary>
        /// 附注下载Url
        /// </summary>
        public string NoteUrl;

        /// <summary>
        /// 附注文件名称
        /// </summary>
        public string NoteName;

        /// <summary>
        /// 版本号VNum
        /// </summary>
        public float VNUM
        {
            // Ver supplies the whole part only when it contains "Patch". Its dot-separated
            // segments 0, 1 and 2 are weighted 10000, 100 and 1, and later segments are ignored.
            // For example "1.2.3.Patch" gives 10000 + 200 + 3 = 10203.
            get
            {
                float value = 0;
                if (Ver != string.Empty && Ver.Contains("Patch"))
                {
                    string[] iValueStrs = Ver.Split('.');
                    for (int i = 0; i < iValueStrs.Length; i++)
                    {
                        int iValue = 0;
                        if (!int.TryParse(iValueStrs[i], out iValue))
                        {
                            // Skipping still advances i, so a segment that does not parse leaves
                            // its place empty instead of shifting later segments up; "Patch.2.3"
                            // gives 203.
                            continue;
                        }

                        //最多三级
                        if (i == 0)
                        {
                            value += iValue * 10000;
                        }
                        else if (i == 1)
                        {
                            value += iValue * 100;
                        }
                        else if (i == 2)
                        {
                            value += iValue;
                        }
                    }
                }

                // VNum supplies the fraction: its integer value divided by 10 raised to its
                // character count. So "25" adds 0.25 and "05" adds 0.05, which keeps leading zeros
                // significant. A VNum that does not parse adds nothing.
                if (VNum != string.Empty)
                {
                    int dValue = 0;
                    int digits = VNum.Length;
                    if (int.TryParse(VNum, out dValue))
                    {
                        value += dValue / (float)Math.Pow(10, digits);
                    }
                }
                return value;
            }
        }


        /// <summary>
        /// Sets Ver and VNum to "1000000" and FileType to ExecuteFile; the init value is not read.
        /// With these defaults VNUM yields 0.1, because Ver lacks "Patch" and 1000000 / 10^7 = 0.1.
        /// </summary>
        public PackInfo(bool init = true)
            : this()
        {
            Ver = "1000000";
            VNum = "1000000";
            FileName = "";
            FileSize = 0;
            FileType = UpgradeFileType.ExecuteFile;
            Sketch = "";
            SN = "";
            SHA1 = "";
            ReleaseTime = new DateTime();
            PackUrl = "";
            Trial = false;
            FilePath = "";
            NoteUrl = "";
            NoteName = "";
        }

        /// <summary>
        /// Copies all fourteen fields into a zeroed value and boxes it. VNUM needs no copying
        /// because it is computed from Ver and VNum on each read.
        /// </summary>
        public Object Clone()
        {
            PackInfo cloneInfo = new PackInfo();

            cloneInfo.FileName = FileName;
            cloneInfo.FileSize = FileSize;
            cloneInfo.FileType = FileType;
            cloneInfo.Sketch = Sketch;
            cloneInfo.ReleaseTime = ReleaseTime;
            cloneInfo.SHA1 = SHA1;
            cloneInfo.SN = SN;
            cloneInfo.PackUrl = PackUrl;
            cloneInfo.Ver = Ver;
            cloneInfo.VNum =VNum;
            cloneInfo.Trial = Trial;
            cloneInfo.FilePath = FilePath;
            cloneInfo.NoteUrl = NoteUrl;
            cloneInfo.NoteName = NoteName;
            return cloneInfo;
        }
    }

    /// <summary>
    /// Holds the title, content and release date of a notice.
    /// </summary>
    public struct InformInfo : ICloneable
    {
        /// <summary>
        /// 主题
        /// </summary>
        public string Title;

        /// <summary>
        /// 内容
        /// </summary>
        public string Content;

        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime ReleaseDate;

        /// <summary>
        /// Gives empty title and content and DateTime.MinValue as the date; init is not read.
        /// </summary>
        public InformInfo(bool init = true)
            : this()
        {
            Title = "";
            Content = "";
            ReleaseDate = new DateTime();
        }

        public Object Clone()
        {
            // Starts from the initialized constructor, but all three fields are then overwritten,
            // so the boxed result equals the source.
            InformInfo cloneInfo = new InformInfo(true);

            cloneInfo.Title = Title;
            cloneInfo.Content = Content;
            cloneInfo.ReleaseDate = ReleaseDate;
            return cloneInfo;
        }
    }
}
