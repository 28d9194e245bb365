/*
 * Holds one Bluetooth connection setting (address, alias and a flag for this run) and builds one
 * from a stored setting line; TryParse accepts only version 1 lines, splitting at the first comma
 * into address and alias.
 */
using System;
using System.IO.Ports;

using System.Windows.Forms;

using Microsoft.Win32;
using System.Net.Sockets;



namespace DeviceConnect
{
    /// <summary>
    /// 蓝牙配置项
    /// </summary>
    public class BluetoothItem
    {
        /// <summary>
        /// 蓝牙物理地址
        /// </summary>
        public string Address;
        /// <summary>
        /// 连接别名
        /// </summary>
        public string Alias;
        /// <summary>
        /// 本次启动期间是否已经连接过
        /// </summary>
        public bool IsConnectedNow;

        /// <summary>
        /// 返回显示字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For address "AA" and alias "Car" this gives "AA[Car]".
            return string.Format("{0}[{1}]", Address, Alias);
        }

        /// <summary>
        /// 解析配置语句
        /// </summary>
        /// <param name="Setting"></param>
        /// <param name="version"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool TryParse(string Setting, double version, out BluetoothItem item)
        {
            item = null;
            if (Setting == null)
            {
                return false;
            }
            // Any version other than 1 fails, leaving item null.
            bool isOld = version == 1;
            if (!isOld)
            {
                return false;
            }

            string[] infos = Setting.Split(',');
            // A line with no comma yields one part and fails.
            if (infos.Length < 2)
            {
                return false;
            }
            item = new BluetoothItem();
            item.Address = infos[0];
            // The alias is cut from the whole line, so its commas survive, and trailing CR/LF is
            // dropped: "AA,My,Car\r\n" gives alias "My,Car".
            item.Alias = Setting.Substring(infos[0].Length + 1).TrimEnd(new char[] { '\r', '\n' });
            return true;
        }
    }
}
