/*
 * Builds machine identifiers from CPU, BIOS and disk data read through WMI. It passes these
 * identifiers and registration codes to native functions in libcrack.dll, called through P/Invoke
 * with the cdecl convention. GetHardID joins the three readings into one string per disk, and
 * GetHardIDCom turns such a string into the native library's UUID text. RegistCodeDec asks the
 * library to decode a registration code into a hardware string, an expiry text and two integers.
 * The BIOS and disk readers catch WMI errors and fall back to fixed literals, while the CPU and
 * MAC readers do not catch them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using System.Management;
 
namespace ResourceLibrary.Common.RegisterHelper
{
    public class RegisterCode
    {
        //快速密钥生成函数
        [DllImport("libcrack.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GenerateUUID(byte[] hardid, byte[] uuid);

        //注册码生成函数
        [DllImport("libcrack.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GenerateSerialNumberOfSoftware(byte[] uuid, int identification, int module, byte[] serialnumber);

        //解密注册码函数
        [DllImport("libcrack.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DecryptRegisterCodeOfSoftware(byte[] serialnumber, byte[] registcode, byte[] code, byte[] time, ref int identification, ref int module);

        //获取硬件ID
        public static string GetBIOSSerialNumber()
        {
            // The literal is returned when the query fails or finds no BIOS. When there are
            // several rows, the last row's serial wins.
            string BIOSSerialNumber = "M902P234";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_BIOS");
                foreach (ManagementObject mo in searcher.Get())
                {
                    BIOSSerialNumber = mo["SerialNumber"].ToString().Trim();
                }
                return BIOSSerialNumber;
            }
            catch (Exception)
            {
                return BIOSSerialNumber;
            }
        }
        public static string GetCPUID()
        {
            // The literal remains only when no processor is listed. With several processors the
            // last ProcessorId is kept, and WMI errors are not caught.
            string cpu = "000306C3";
            ManagementClass managementClass = new ManagementClass("Win32_Processor");
            foreach (ManagementObject mo in managementClass.GetInstances())
            {
                cpu = mo.Properties["ProcessorId"].Value.ToString();
            }
            return cpu;
        }
        //获取硬件ID
        public static List<string> GetHardDiskSerialNumber()
        {
            List< string> diskSerial=new List<string>();

            try
            {
                // 查询 Win32_PhysicalMedia，它包含硬盘驱动器等物理媒体信息
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                foreach (ManagementObject wmi_HD in searcher.Get())
                {
                    // 有些物理媒体可能是光盘、可移动存储设备等，通常 SerialNumber 只会对硬盘驱动器有效
                    object serialNumberObj = wmi_HD["SerialNumber"];
                    if (serialNumberObj != null)
                    {
                        // 获取并清理序列号字符串
                        string serialNumber = serialNumberObj.ToString().Trim();
                        diskSerial.Add(serialNumber); // 添加到返回值中
                    }
                }
                // The fallback literal ensures at least one entry whenever this method returns, so
                // GetHardID then yields at least one hardware string.
                if (diskSerial.Count<1)
                {
                    diskSerial.Add(("Z6EQJ6HT")); // 添加到返回值中
                }

                return diskSerial;
            }
            catch (Exception)
            {
                if (diskSerial.Count < 1)
                {
                    diskSerial.Add(("Z6EQJ6HT")); // 添加到返回值中
                }

                return diskSerial;
            }
        }
        public static string GetMacAddress()
        {
            string macAddress = "";
            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject managementObject in managementClass.GetInstances())
            {
                // Only the first adapter with IPEnabled true is used. If there is none, the result
                // is an empty string.
                if ((bool)managementObject["IPEnabled"])
                {
                    macAddress = managementObject["MacAddress"].ToString();
                    break;
                }
            }
            return macAddress;
        }

        public static List<string> GetHardID()
        {
            string CPUID = "";
            string BIOSSerialNumber = "";
            List<string> HardDiskSerialNumber = new List<string>();

            List<string> hardID = new List<string>();

            // 获得硬件ID
            CPUID = GetCPUID();
            BIOSSerialNumber = GetBIOSSerialNumber();
            HardDiskSerialNumber = GetHardDiskSerialNumber();
            for (int i = 0; i < HardDiskSerialNumber.Count; i++)
            {
                // Each entry joins the CPU id, the BIOS serial and one disk serial with no
                // separator, so two disks give two strings that share the same prefix.
                hardID.Add(CPUID + BIOSSerialNumber + HardDiskSerialNumber[i]);
            }
           

            return hardID;
        }

        public static string GetHardIDCom(string hardID)
        {
            // Passes a 256-byte buffer to the native call and reads the returned pointer as a
            // null-terminated ANSI string. The input is encoded with the system default code page.
            byte[] bufUUID = new byte[256];
            var uuidPtr = GenerateUUID(Encoding.Default.GetBytes(hardID), bufUUID);
            return Marshal.PtrToStringAnsi(uuidPtr).ToString();
        }

        public static int RegistCodeDec(string softID, string regiID, ref string expireDate, ref string hardIDcom, ref int identification, ref int module)
        {
            byte[] bufUUID = new byte[256];
            byte[] time = new byte[256];

            byte[] regicode = Encoding.Default.GetBytes(regiID);
            // softID and regiID are passed to the library in the system default code page.
            // identification and module are passed by reference to the native call.
            int code = DecryptRegisterCodeOfSoftware(Encoding.Default.GetBytes(softID), regicode, bufUUID, time, ref identification, ref module);

            // A result below 1 means failure: 0 is returned, and expireDate and hardIDcom keep the
            // caller's values.
            if (code < 1) return 0;

            // Both 256-byte buffers are decoded as GB2312, and trailing NUL padding is trimmed.
            // The success code itself is returned.
            hardIDcom = Encoding.GetEncoding("GB2312").GetString(bufUUID).TrimEnd('\0');
            expireDate = Encoding.GetEncoding("GB2312").GetString(time).TrimEnd('\0');
            return code;

        }
    }
}
