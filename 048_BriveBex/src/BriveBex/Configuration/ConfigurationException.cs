/*
 * An exception for configuration errors that can also carry the source file name and line number
 * of the failing setting. The static helpers read that position from an XML node when the node is
 * a ConfigNodeInfo, so callers can pass their results into the four-argument constructors.
 */
using System;
using System.Xml;

namespace BriveBex.Configuration
{
    public class ConfigurationException : SystemException
    {
        private string m_filename;
        private int m_line;

        public ConfigurationException()
            : base()
        { }

        public ConfigurationException(string message)
            : base(message)
        { }

        public ConfigurationException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Keeps the file name and line, with no check on either value.
        /// </summary>
        public ConfigurationException(string message, string filename, int line)
            : base(message) 
        { 
            m_filename = filename;
            m_line = line; 
        }

        public ConfigurationException(string message, Exception inner, string filename, int line)
            : base(message, inner)
        { 
            m_filename = filename;
            m_line = line; 
        }

        public static int GetXmlNodeLineNumber(XmlNode node)
        {
            // The "as" cast gives null for a null node or any other node type, which leads to the
            // fallback result.
            ConfigNodeInfo configNodeInfo = (object)node as ConfigNodeInfo;
            if (configNodeInfo != null)
            {
                return configNodeInfo.LineNumber;
            }
            // A line number of 0 means no position is known.
            return 0;
        }

        public static string GetXmlNodeFilename(XmlNode node)
        {
            ConfigNodeInfo configNodeInfo = (object)node as ConfigNodeInfo;
            if (configNodeInfo != null)
            {
                return configNodeInfo.Filename;
            }
            // An empty string marks an unknown file, matching the 0 line fallback above.
            return String.Empty;
        }
    }
}
