/*
 * Registers and removes Windows Explorer associations so that files ending in .HApp or .HHub open
 * in WareSetter.exe from the startup folder, by editing HKEY_CLASSES_ROOT. The constructor fixes
 * the program path and a writable root key, and every other method uses both. Association writes
 * each extension key plus a shared .HApp key that holds shell\open\command. Removal deletes both
 * trees, and the status check looks only at whether the .HApp key exists.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace WareSetter.Functions
{
    /// <summary>
    /// 文件关联类
    /// </summary>
    public class FileAssociation
    {
        #region 私有类属性
        string progmPath;               //被关联的程序   
        RegistryKey RegKey;             //注册表键
        #endregion

        /// <summary>
        /// 关联工程文件
        /// </summary>
        public void AssociationProjectFile()
        {
            // Each call deletes and rebuilds the shared .HApp key, so the shell command left in
            // place at the end is the one written by the second call.
            WriteRegistryKey(progmPath, ".HApp");
            WriteRegistryKey(progmPath, ".HHub");
        }

        /// <summary>
        /// 解除关联工程文件
        /// </summary>
        public void UnAssociationProjectFile()
        {
            DeleteRegistryKey(".HApp");
            DeleteRegistryKey(".HHub");
        }

        /// <summary>
        /// 获取关联状态
        /// </summary>
        /// <returns></returns>
        public bool GetAssociationStatus()
        {
            // Returns true as soon as the .HApp key exists; the .HHub key is not checked.
            if (RegKey.OpenSubKey(".HApp", true) != null)
                return true;
            return false;
        }

        /// <summary>
        /// 生成注册表文件关联项
        /// </summary>
        /// <param name="progmPath">被关联的程序</param>
        /// <param name="fileType">文件类型（文件后缀名）</param>
        void WriteRegistryKey(string progmPath, string fileType)
        {
            // Any existing key for the extension is removed with all its subkeys first, so no
            // stale values survive the rewrite.
            if (RegKey.OpenSubKey(fileType, true) != null)
            {
                RegKey.DeleteSubKeyTree(fileType);
            }
            RegKey.CreateSubKey(fileType);

            var subRegistryKey = RegKey.OpenSubKey(fileType, true);
            subRegistryKey.SetValue("", ".HApp");

            if (RegKey.OpenSubKey(".HApp", true) != null)
            {
                RegKey.DeleteSubKeyTree(".HApp");
            }
            RegKey.CreateSubKey(".HApp");

            var SubRegistrySubKey = RegKey.OpenSubKey(".HApp", true);
            SubRegistrySubKey.CreateSubKey("shell");
            var subRegistry_ShellSubKey = SubRegistrySubKey.OpenSubKey("shell", true);
            subRegistry_ShellSubKey.CreateSubKey("open");
            var subRegistry_Shell_OpenSubKey = subRegistry_ShellSubKey.OpenSubKey("open", true);
            subRegistry_Shell_OpenSubKey.CreateSubKey("command");
            var subRegistry_Shell_Open_CommandSubKey = subRegistry_Shell_OpenSubKey.OpenSubKey("command", true);

            // With StartupPath C:\App this gives C:\App\WareSetter.exe "%1", and the shell puts
            // the opened file's path in place of %1.
            string value = progmPath + " \"%1\"";
            subRegistry_Shell_Open_CommandSubKey.SetValue("", value);
        }

        /// <summary>
        /// 解除文件类型
        /// </summary>
        /// <param name="fileType"></param>
        void DeleteRegistryKey(string fileType)
        {
            // The extension key is removed with its whole tree, since ".HApp" also holds the
            // shell subkeys.
            var OptionKey = RegKey.OpenSubKey(fileType);
            // Passing false to DeleteSubKeyTree keeps a missing key from throwing, and .HApp is
            // deleted only when the extension key was found.
            if (OptionKey != null)
                RegKey.DeleteSubKeyTree(fileType, false);   //删除项
            if (OptionKey != null)
                RegKey.DeleteSubKeyTree(".HApp", false);
        }

        public FileAssociation()
        {
            //获取被关联的程序路径( "WareSetter.exe"的路径)
            progmPath = Application.StartupPath + "\\WareSetter.exe";

            // 访问HKEY_CLASSES_ROOT
            RegKey = Registry.ClassesRoot.OpenSubKey("", true);
        }
    }
}
