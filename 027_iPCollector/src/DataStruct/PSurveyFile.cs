/*
 * Reads a survey file whose layout extends the base SurveyFile. After the base header, two
 * length-prefixed INI blocks are read in order: a System block with version values and a Config
 * block with task flags. Each block moves packetStartPos past itself. ReadSurveyFile then walks
 * the packets from packetStartPos to the end of the file and keeps those that decode as ADCP
 * ensembles. Each INI block is written briefly to a file next to the executable so INIClass can
 * parse it, and its values go into the static IFlowSys state.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace iPCollector.DataStruct
{
    public class PSurveyFile : SurveyFile
    {
        /// <summary>
        /// Holds the FileVersion value from the System section of the first INI block.
        /// </summary>
        private string curIFlow_FileVersion = "";

        /// <summary>
        /// Passing int.MaxValue reads the whole file. Any other length allocates exactly that many
        /// bytes and reads from the start of the file. Any exception, such as a missing file,
        /// yields null.
        /// </summary>
        public static byte[] ReadBytes(string filePath, int length)
        {
            try
            {
                using (FileStream fsRead = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] fileByte;
                    if (length == int.MaxValue)
                    {
                        fileByte = new byte[fsRead.Length];
                        fsRead.Read(fileByte, 0, (int)fsRead.Length);
                    }
                    else
                    {
                        fileByte = new byte[length];
                        fsRead.Read(fileByte, 0, length);
                    }
                    fsRead.Dispose();
                    return fileByte;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts at packetStartPos, so the two INI blocks are skipped only after
        /// ReadSurveyFileBase has advanced it.
        /// </summary>
        public List<ADPInfo> ReadSurveyFile()
        {
            iPSurveyLine iPSurveyLine = new iPSurveyLine();
            Seek(packetStartPos, SeekOrigin.Begin);
            while (Position < m_dwFileSize)
            {
                byte[] packetByte = ReadPacket();
                if (packetByte != null)
                {
                    // Type byte 8 marks an ensemble packet. Packets with any other first byte go
                    // to the base decoder.
                    object packetInfo = ReadPacketInfo(packetByte, new byte[] { 8 });
                    // The exact type comparison also drops instances of types derived from
                    // ADPInfo.
                    if (packetInfo != null && packetInfo.GetType() == typeof(ADPInfo))
                    {
                        ADPInfo item = (ADPInfo)packetInfo;
                        iPSurveyLine.ResultDatas.Add(item);
                    }
                }
            }
            return iPSurveyLine.ResultDatas;
        }

        /// <summary>
        /// Decodes a packet whose first byte is one of the given types: the bytes after the type
        /// byte are one ADCP ensemble and become an ADPInfo (null when it does not decode). Other
        /// packets are left to the base class.
        /// </summary>
        protected override object ReadPacketInfo(byte[] content, byte[] type)
        {
            try
            {
                // At least two bytes are needed, one for the type byte and at least one for the
                // ensemble.
                if (content == null || content.Length < 2 || type == null || Array.IndexOf(type, content[0]) < 0)
                {
                    return base.ReadPacketInfo(content, type);
                }
                byte[] ensemble = new byte[content.Length - 1];
                Array.Copy(content, 1, ensemble, 0, ensemble.Length);
                ADPInfo info = new ADPInfo();
                // A failed Analysis yields null, and so does any exception, through the catch
                // below.
                return info.Analysis(ensemble) ? info : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Decodes 8 bytes: a two-byte little-endian year, then one byte each for month, day, hour
        /// and minute, then a UInt16 of milliseconds. That UInt16 is split into seconds and
        /// milliseconds, so 12345 gives 12 s and 345 ms. A value of 60000 or more makes the
        /// DateTime constructor throw. pointer returns the index just after these bytes.
        /// </summary>
        private DateTime GetTime(byte[] content, int index, out int pointer)
        {
            int year = content[index++];
            year += content[index++] * 256;
            int month = content[index++];
            int day = content[index++];
            int hour = content[index++];
            int minue = content[index++];
            int millise_second = BitConverter.ToUInt16(content, index);
            index += 2;
            DateTime result = new DateTime(year, month, day, hour, minue, millise_second / 1000, millise_second - millise_second / 1000 * 1000);
            pointer = index;
            return result;
        }

        protected override bool ReadSurveyFileBase(string name)
        {
            try
            {
                if (!base.ReadSurveyFileBase(name))
                {
                    return false;
                }
                // Sets a provisional version from the base header. ReadInitIFlowFile overwrites it
                // with ProjectVersion when that block parses.
                IFlowSys.ProjectSoftwareVersion = base.FileVersion;
                // The order matters because each block starts where the previous one ended,
                // through packetStartPos.
                if (!ReadInitIFlowFile(name))
                {
                    return false;
                }
                if (!ReadIFlowFileConfig(name))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool ReadInitIFlowFile(string fileName)
        {
            try
            {
                Seek(packetStartPos, SeekOrigin.Begin);
                byte[] Bty = new byte[4];
                // Four is the size of the length prefix. StartPosition and readLength are later
                // summed into packetStartPos.
                uint StartPosition = 4u;
                if (!Read(Bty, ref StartPosition))
                {
                    return false;
                }
                uint readLength = BitConverter.ToUInt32(Bty, 0);
                // Rejects a declared length larger than the bytes left in the file.
                if (readLength > m_dwFileSize - Position)
                {
                    return false;
                }
                byte[] Bty2 = new byte[readLength];
                Read(Bty2, ref readLength);
                try
                {
                    // INIClass reads from a path, so the block is written to a temporary file
                    // named after the survey and deleted once it is read.
                    string fileName2 = Application.StartupPath + "\\" + fileName + ".doc";
                    File.WriteAllBytes(fileName2, Bty2);

                    INIClass inIfile = new INIClass(fileName2);
                    curIFlow_FileVersion = inIfile.ReadString("System", "FileVersion");
                    IFlowSys.ProjectSoftwareVersion = inIfile.ReadString("System", "ProjectVersion");

                    File.Delete(fileName2);
                    // Moves past the prefix and this block so the config block is read next.
                    packetStartPos += (int)(StartPosition + readLength);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same prefix-and-body layout as ReadInitIFlowFile, but reads the Config section.
        /// </summary>
        private bool ReadIFlowFileConfig(string fileName)
        {
            try
            {
                Seek(packetStartPos, SeekOrigin.Begin);
                byte[] Bty = new byte[4];
                uint StartPosition = 4u;
                if (!Read(Bty, ref StartPosition))
                {
                    return false;
                }
                uint readLength = BitConverter.ToUInt32(Bty, 0);
                if (readLength > m_dwFileSize - Position)
                {
                    return false;
                }
                byte[] Bty2 = new byte[readLength];
                Read(Bty2, ref readLength);
                try
                {
                    string fileName2 = Application.StartupPath + "\\" + fileName + ".doc";
                    File.WriteAllBytes(fileName2, Bty2);

                    INIClass inIfile = new INIClass(fileName2);
                    // Only the exact string "1" enables a flag; any other string gives false.
                    IFlowSys.IFowTask.GNSSEnable = (inIfile.ReadString("Config", "GNSSEnable") == "1") ? true : false;
                    IFlowSys.IFowTask.MRUEnable = (inIfile.ReadString("Config", "MRUEnable") == "1") ? true : false;

                    File.Delete(fileName2);
                    // Leaves packetStartPos at the first data packet for ReadSurveyFile.
                    packetStartPos += (int)(StartPosition + readLength);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
