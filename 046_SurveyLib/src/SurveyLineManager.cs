/*
 * Keeps one open survey-line file per manager and routes sounding, heading, roll/pitch and GPS
 * records into it. The constructor builds the GX_Data\Survey directory beside the current project
 * file and creates it if needed. A subclass then opens a file through CreateRecordFile. The
 * AddRecord overloads write to that file, and Dispose closes it. The only per-instance state is
 * curSurveyFile, so every AddRecord call returns false until CreateRecordFile has succeeded.
 */
using System.IO;

using HCollector.DataSturct;           // SounderInfo / HeadingInfo / GPSInfo / RPHInfo / HiMaxSys
using HCollector.FunctionClass;        // SurveyFile / OpenMode

namespace SurveyLib
{
    /// <summary>
    /// 测线记录文件管理：创建测线记录文件，并写入测深、航向、横摇/纵摇和 GPS 记录。
    /// </summary>
    public class SurveyLineManager
    {
        /// <summary>当前正在采集/写入的测线文件对象</summary>
        protected SurveyFile curSurveyFile = null;

        /// <summary>
        /// 当前采集写入的数据文件路径名
        /// </summary>
        public string CurrentLineName
        {
            get
            {
                if (curSurveyFile != null)
                {
                    return curSurveyFile.RunlineName;
                }
                // With no file open, an empty string is returned instead of null.
                return "";
            }
        }

        /// <summary>
        /// 各测线文件所在的文件目录名【工程所在目录/GX_Data/Survey/】
        /// </summary>
        protected string dataDirectory;

        /// <summary>
        /// 当前工程文件所在的目录
        /// </summary>
        public static string SurveyFilePath = "";

        /// <summary>
        /// 数据文件所在目录属性访问
        /// </summary>
        public string datafilepath
        {
            get
            {
                return dataDirectory;
            }
        }

        public SurveyLineManager()
        {
            // With an empty project path, dataDirectory stays null and SurveyFilePath keeps its
            // previous value. For a project at C:\Proj\a.prj, the directory becomes
            // C:\Proj\GX_Data\Survey\.
            if (HiMaxSys.CurrentProjectPath != "")
            {
                // 采集文件默认目录【工程所在目录/GX_Data/Survey/】
                dataDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\" + "GX_Data\\Survey\\";

                // 如果目录不存在就创建
                if (!Directory.Exists(dataDirectory))
                {
                    Directory.CreateDirectory(dataDirectory);
                }

                // This field is static, so whichever manager was constructed last with a project
                // path sets it for all instances.
                SurveyFilePath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath);
            }
        }

        /// <summary>
        /// 加载指定测线中的的记录数据，保存起来用量搜索
        /// </summary>
        public virtual void LoadRecordData()
        {
        }

        /// <summary>添加测深记录</summary>
        public virtual bool AddRecord(SounderInfo record)
        {
            // With no open file, the record is dropped and the caller gets false rather than an
            // exception.
            if (curSurveyFile == null)
            {
                return false;
            }

            return curSurveyFile.Write(record);
        }

        /// <summary>添加航向记录</summary>
        public virtual bool AddRecord(HeadingInfo record)
        {
            if (curSurveyFile == null)
            {
                return false;
            }

            return curSurveyFile.Write(record);
        }

        /// <summary>添加横摇/纵摇记录</summary>
        public virtual bool AddRecord(RPHInfo record)
        {
            if (curSurveyFile == null)
            {
                return false;
            }

            return curSurveyFile.Write(record);
        }

        /// <summary>添加 GPS 记录</summary>
        public virtual bool AddRecord(GPSInfo record)
        {
            if (curSurveyFile == null)
            {
                return false;
            }

            return curSurveyFile.Write(record);
        }

        /// <summary>释放当前采集文件</summary>
        public virtual void Dispose()
        {
            if (curSurveyFile != null)
            {
                curSurveyFile.Close();
                // Clearing the field makes later AddRecord calls return false and makes a second
                // Dispose do nothing.
                curSurveyFile = null;
            }
        }

        /// <summary>
        /// 创建测线记录文件
        /// </summary>
        protected virtual bool CreateRecordFile(string filePath)
        {
            SurveyFile file = new SurveyFile();

            // If the open fails, the current file stays open and keeps receiving records.
            if (!file.Open(filePath, OpenMode.FILE_ExistedOrNew))
            {
                return false;
            }

            // 关闭当前测线文件
            if (curSurveyFile != null)
            {
                // The old file is closed only after the new one has opened, so a failed open never
                // leaves the manager with no file.
                curSurveyFile.Close();
            }

            curSurveyFile = file;
            return true;
        }
    }
}
