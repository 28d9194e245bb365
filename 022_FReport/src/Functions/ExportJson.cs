/*
 * Defines plain data shapes for an exported JSON document: a root object that holds one Basic
 * record and two lists, with no logic of its own. Under default Newtonsoft.Json settings, each
 * public property name becomes the JSON key exactly as spelled, including its lowercase form, so
 * renaming a property changes the output format.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace FReport.Functions
{
    [Serializable]
    public class ExportJson
    {
        public Basic basic { get; set; }

        public List<Oblist> obList { get; set; }

        public List<Reslist> resList { get; set; }
        /// <summary>
        /// The empty constructor leaves basic, obList and resList null, so callers must assign
        /// them; default serialization writes any unassigned one as null.
        /// </summary>
        public ExportJson()
        {

        }
    }

    /// <summary>
    /// Every property is a string, including those whose names suggest times or numbers, so any
    /// numeric or date formatting and parsing happens outside these classes.
    /// </summary>
    [Serializable]
    public class Basic
    {
        public string id { get; set; }
        public string stcd { get; set; }
        public string taskid { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string sectionPosition { get; set; }
        public string sectionPositionStart { get; set; }
        public string sectionPositionEnd { get; set; }
        public string testingMethods { get; set; }
        public string measureShip { get; set; }
        public string computerName { get; set; }
        public string eqids { get; set; }
        public string firmwareVersion { get; set; }
        public string softwareVersion { get; set; }
        public string gnssType { get; set; }
        public string compassType { get; set; }
        public string measureDepthType { get; set; }
        public string configFileName { get; set; }
        public string dataFileName { get; set; }
        public string machineWaterDepth { get; set; }
        public string blindSize { get; set; }
        public string unitDepthSize { get; set; }
        public string unitDepthNumber { get; set; }
        public string saltPercent { get; set; }
        public string waterPulse { get; set; }
        public string bottomPulse { get; set; }
        public string b { get; set; }
        public string startWl { get; set; }
        public string endWl { get; set; }
        public string basicWl { get; set; }
        public string releWl { get; set; }
        public string weather { get; set; }
        public string wind { get; set; }
        public string avgTime { get; set; }
        public string operatorName { get; set; }
        public string notes { get; set; }
        public string flowid { get; set; }
    }
}
