/*
 * Reads a developer key from a file: the bytes between a run of four 127 bytes and the next CR LF
 * are read as ASCII hex text, decoded pair by pair into bytes, and returned as an ASCII string.
 * Any exception is caught and sent to IFlowSys.SendCurRunnningErrInfo, when that callback is set,
 * under a header naming the namespace, class and method. The key-file creator writes nothing and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EnvirCollector.Function;
using FCollector.DataStruct;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;


namespace WareSetter.Function
{

    /// <summary>
    /// 模块更新检测及操作
    /// </summary>
    public class ModeUpdater
    {
        /// <summary>
        /// 获得开发者密码
        /// </summary>
        public static string GetDeveloperKey(string filePath)
        {
            // Returned unchanged when the file does not exist.
            string key = "";
            try
            {
                if (File.Exists(filePath))
                {
                    FileStream fs = new FileStream(filePath, FileMode.Open);
                    List<byte> readBytes = new List<byte>();
                    int startIndex = 0;
                    int endIndex = 0;
                    bool reading = true;
                    byte[] getBytes;

                    while (reading)
                    {
                        byte[] _8Byte = new byte[256];
                        if (fs.Read(_8Byte, 0, _8Byte.Length) != 0)
                        {
                            readBytes.AddRange(_8Byte);

                            // Each pass rescans every byte gathered so far from index 0, so a
                            // marker or CR LF split across two 256-byte reads is still found.
                            for (int i = 0; i < readBytes.Count - 3; i++)
                            {
                                if (readBytes[i] == 127 && readBytes[i + 1] == 127 && readBytes[i + 2] == 127 && readBytes[i + 3] == 127)
                                {
                                    // startIndex is at least 4 once a marker is seen, so the
                                    // nonzero check below means that a marker has been found.
                                    startIndex = i + 4;
                                }
                                else if (readBytes[i] == 13 && readBytes[i + 1] == 10)
                                {
                                    endIndex = i;
                                    // A CR LF seen before any marker does not stop reading; the
                                    // first CR LF after a marker ends the scan.
                                    if (endIndex > startIndex && startIndex != 0)
                                    {
                                        reading = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            reading = false;
                        }
                    }

                    fs.Flush();
                    fs.Close();

                    // If the scan ends with endIndex below startIndex, GetRange throws and the
                    // catch below handles it.
                    getBytes = (readBytes.GetRange(startIndex, endIndex - startIndex)).ToArray();
                    readBytes.Clear();

                    key = Encoding.ASCII.GetString(getBytes);

                    List<string> hexPairs = new List<string>();
                    if (key.Length >= 2)
                    {
                        // The text is split into two-character pairs, so an odd last character is
                        // dropped; for example, "4142" gives the pairs "41" and "42".
                        for (int i = 0; i < key.Length - 1; i += 2)
                        {
                            hexPairs.Add(key.Substring(i, 2));
                        }
                    }

                    byte[] keyBytes = new byte[hexPairs.Count];
                    for (int i = 0; i < hexPairs.Count; i++)
                    {
                        // Each pair is parsed as base-16, so "41" becomes 0x41, and "4142" decodes
                        // to "AB". A non-hex pair throws a FormatException.
                        keyBytes[i] = Convert.ToByte(hexPairs[i], 16);
                    }
                    hexPairs.Clear();

                    key = Encoding.ASCII.GetString(keyBytes);
                    keyBytes = null;
                }
            }
            catch (Exception exception)
            {
                // If parsing fails at the hex step, key still holds the undecoded text from the
                // first GetString and is returned as it is.
                string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string classFullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string functionName = MethodBase.GetCurrentMethod().Name;
                string errInfoHeader = namespaceName + " " + classFullName + " " + functionName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfoHeader, exception);
            }

            return key;
        }

        /// <summary>
        /// 生成开发者密钥文件
        /// The developer key stays in force: no key is made here, nothing is written and the
        /// answer is false (no key file).
        /// </summary>
        public static bool CreateDeveloperKeyFile(string filePath)
        {
            return false;
        }

    }
}
