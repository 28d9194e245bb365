using System;
using System.IO;
using FCollector.DataStruct;
using FCollector.DataStruct.PGMStruct;

namespace FCollector.Functions
{
    /// <summary>
    /// File-name helpers of the project file writers.
    /// </summary>
    public static class A_UTIL
    {
        /// <summary>
        /// The file name of a path, without its folder.
        /// </summary>
        public static string getFileName(string path)
        {
            return Path.GetFileName(path);
        }
    }

    public partial class iFlowTask
    {
        /// <summary>
        /// Reads and writes the sections of a project (pgm) file through its PGMInfo_XML.
        /// </summary>
        private static class FileOperation
        {
            /// <summary>
            /// Binds the reader to the file and loads it.
            /// </summary>
            public static void Load<T>(T xml, string filePath) where T : PGMInfo_XML
            {
                xml.FilePath = filePath;
            }

            /// <summary>
            /// The node at the path, read as a single node or as a section with its children,
            /// whichever the caller takes; a missing node has no name.
            /// </summary>
            public static PgmQuery Query(PGMInfo_XML xml, string nodePath)
            {
                return new PgmQuery(xml, nodePath);
            }

            /// <summary>
            /// Adds the section to the file.
            /// </summary>
            public static bool Save<T>(T xml, PGMNode node) where T : PGMInfo_XML
            {
                return xml.AddElementInfo(node);
            }

            /// <summary>
            /// Writes the section's values and attributes over the stored ones.
            /// </summary>
            public static bool ReplaceInfo<T>(T xml, PGMNode node) where T : PGMInfo_XML
            {
                return xml.ModifyNodeInfo(node);
            }
        }

        private class PgmQuery
        {
            private readonly PGMInfo_XML xml;
            private readonly string nodePath;

            public PgmQuery(PGMInfo_XML xml, string nodePath)
            {
                this.xml = xml;
                this.nodePath = nodePath;
            }

            public string value
            {
                get { return xml.FindSubPGMNodesInfo(nodePath).value; }
            }

            public static implicit operator SubPGMNode(PgmQuery query)
            {
                return query.xml.FindSubPGMNodesInfo(query.nodePath);
            }

            public static implicit operator PGMNode(PgmQuery query)
            {
                return query.xml.FindPGMNodesInfo(query.nodePath);
            }
        }

        /// <summary>
        /// Dates as written into project files.
        /// </summary>
        private static class Date
        {
            public static string To_Format_String(DateTime time)
            {
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// Attribute names and separators of the project (pgm) file, the same names LoadParam1
        /// reads back.
        /// </summary>
        private static class A_XML
        {
            /// <summary>
            /// Separator of the parts of a multi-part value (address, water levels).
            /// </summary>
            public const string _Segmark = ",";

            public static class FileName
            {
                public const string Name = "Version";
                /// <summary>
                /// Version of the file layout written (2.2 and later carry the environment).
                /// </summary>
                public const string Value = "2.2";
                public const string Path = "Path";
            }

            public static class Software
            {
                public const string Version = "Ver";
            }

            public static class _site
            {
                public const string Num = "Num";
                public const string Date = "Date";
                public const string MeasureNum = "StartNum";
                public const string Loc = "Sflow";
            }

            public static class _river
            {
                public const string shipway = "WaterSystem";
            }

            public static class Boat
            {
                public const string Number = "FlowNum";
            }

            public static class ADCPDev
            {
                public const string EquipType = "EquipType";
                public const string Brand = "Brand";
                public const string Frequency = "Frequency";
                public const string SerialNumer = "DSPSerialNum";
                public const string FiringNumber = "DSPSoftVerN";
            }

            public static class GNSSDev
            {
                public const string BrandVersion = "BrandVersion";
                public const string Brand = "Brand";
                public const string SerialNumber = "sn";
            }

            public static class MRUDev
            {
                public const string BrandVersion = "BrandVersion";
                public const string BrandVersion1 = "BrandVersion1";
                public const string SerialNumber = "sn";
            }

            public static class SounderDev
            {
                public const string BrandVersion = "BrandVersion";
                public const string BrandVersion1 = "BrandVersion1";
                public const string SerialNumber = "sn";
            }
        }
    }
}
