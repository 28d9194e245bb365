/*
 * Reads a file in 256-byte blocks until it finds text that starts after four consecutive 127 bytes
 * and ends at a CR LF pair. It treats that text as ASCII hex digits, turns each pair into one
 * byte, and returns those bytes as an ASCII string. If an exception occurs, it returns whatever
 * string it had built so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace iHCollector.Functions
{
    public class ModeUpdater
    {
        /// <summary>
        /// 由指定key文件转机读
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDeveloperKey(string filePath)
        {
            string HEXStr = "";
            try
            {
                if (File.Exists(filePath))
                {
                    FileStream fileStream = new FileStream(filePath, FileMode.Open);
                    List<byte> fileBytes = new List<byte>();
                    int chunkStart = 0, chunkEnd = 0;    //块起始地址、块终止地址
                    bool keepReading = true;    //继续读取标志
                    //逐块读取，匹配起始与终止位置
                    while (keepReading)
                    {
                        // Each block is always added whole, all 256 bytes, even when Read fills
                        // fewer of them.
                        byte[] startHex = new byte[256];
                        if (fileStream.Read(startHex, 0, startHex.Length) == 0)
                            break;
                        fileBytes.AddRange(startHex);
                        // Every pass rescans all bytes collected so far, so a later 127 marker
                        // moves chunkStart forward.
                        for (int i = 0; i < fileBytes.Count - 3; i++)
                        {
                            if (fileBytes[i] == 127 &&
                                fileBytes[i + 1] == 127 &&
                                fileBytes[i + 2] == 127 &&
                                fileBytes[i + 3] == 127)
                            {
                                chunkStart = i + 4;
                            }
                            else if (fileBytes[i] == 13 && fileBytes[i + 1] == 10)
                            {
                                chunkEnd = i;
                                // The check chunkStart != 0 means a CR LF only ends the search
                                // after a marker has been seen; for example, a marker at 10..13
                                // gives chunkStart 14, and a CR at 20 gives a 6-byte range.
                                if (chunkEnd > chunkStart && chunkStart != 0)
                                {
                                    keepReading = false;
                                    break;
                                }
                            }
                        }
                    }

                    fileStream.Flush();
                    fileStream.Close();

                    //读取HEX字符
                    byte[] charBuffer = fileBytes.GetRange(chunkStart, chunkEnd - chunkStart).ToArray();
                    fileBytes.Clear();
                    // If parsing below throws, the catch returns this hex text unchanged.
                    HEXStr = Encoding.ASCII.GetString(charBuffer);

                    //=================================解析/读取HEX内容为机读文件=============================//
                    List<string> strs = new List<string>();
                    byte[] bytes = null;
                    // Characters are taken in pairs, so an odd final character is dropped; for
                    // example, "41424" gives "41" and "42".
                    for (int i = 0; i < HEXStr.Length - 1; i += 2)
                    {
                        strs.Add(HEXStr.Substring(i, 2));
                    }
                    bytes = new byte[strs.Count];
                    for (int i = 0; i < strs.Count; i++)
                    {
                        // A pair that is not hex makes Convert.ToByte throw, and control goes to
                        // the catch.
                        bytes[i] = Convert.ToByte(strs[i], 16);
                    }
                    strs.Clear();
                    // For example, the bytes 0x41 and 0x42 become "AB".
                    HEXStr = Encoding.ASCII.GetString(bytes);
                    bytes = null;
                }
                return HEXStr;
            }
            catch (Exception)
            {
                return HEXStr;
            }
        }
    }
}
