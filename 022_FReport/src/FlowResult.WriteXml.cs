using System;
using System.Linq;
using System.Windows.Forms;
using FSurveyLib;
using FCollector.DataStruct;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
namespace FReport
{
    public partial class FlowResult : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool WriteInformationXml(string path)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlDeclaration declaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                xmlDocument.AppendChild(declaration);
                XmlElement root = xmlDocument.CreateElement("Root");
                xmlDocument.AppendChild(root);
                AppendTextElement(xmlDocument, xmlDocument.DocumentElement, "FileVersion", "1");
                XmlElement information = xmlDocument.CreateElement("Information");
                xmlDocument.DocumentElement.AppendChild(information);

                DateTime measureDate;
                string measureDateText;
                if (DateTime.TryParse(IFlowSys.IFowTask.measureSiteInfo.MeasureDate, out measureDate))
                {
                    measureDateText = measureDate.ToString("yyyy-MM-dd");
                }
                else
                {
                    measureDateText = "";
                }
                AppendTextElement(xmlDocument, information, "MeasureDate", measureDateText);
                AppendTextElement(xmlDocument, information, "Station", this.txtStation.Text);
                AppendTextElement(xmlDocument, information, "SiteNumber", IFlowSys.IFowTask.measureSiteInfo.SiteNumber);
                AppendTextElement(xmlDocument, information, "Number", this.txtNum.Text);
                AppendTextElement(xmlDocument, information, "Boat", this.txtBoat.Text);
                AppendTextElement(xmlDocument, information, "ComputerName", this.txtComputerName.Text);
                // Assumes lines holds at least one run; an empty array throws here and the whole
                // report fails.
                AppendTextElement(xmlDocument, information, "StartTime", this.lines[0].StartRecordTime.ToString("HH:mm:ss"));
                AppendTextElement(xmlDocument, information, "EndTime", this.lines[this.lines.Count - 1].EndRecordTime.ToString("HH:mm:ss"));

                TimeSpan timeSpan = this.lines[this.lines.Count - 1].EndRecordTime - this.lines[0].StartRecordTime;
                // Mean time is the start plus half the elapsed span, truncated to whole seconds.
                // Example: 10:00:00 to 10:20:45 spans 1245 s, half is 622, giving 10:10:22.
                double meanSeconds = this.DateTimeToSeconds(this.lines[0].StartRecordTime) + (int)(timeSpan.TotalSeconds / 2.0);
                DateTime dateTime = this.SecondsToDateTime(meanSeconds);
                AppendTextElement(xmlDocument, information, "MeanTime", dateTime.ToString("HH:mm:ss"));

                AppendTextElement(xmlDocument, information, "BoatSpeed", this.txtSpeed.Text);
                AppendTextElement(xmlDocument, information, "FirmVersion", this.txtFirmVer.Text);
                AppendTextElement(xmlDocument, information, "SoftVersion", this.txtSoftVer.Text);
                AppendTextElement(xmlDocument, information, "GPS", this.txtGPS.Text);
                AppendTextElement(xmlDocument, information, "HDT", this.txtHDT.Text);
                AppendTextElement(xmlDocument, information, "DepthReference", this.txtDepthVer.Text);
                AppendTextElement(xmlDocument, information, "SpeedReference", IFlowSys.IFowTask.CurRefer.ToString());
                AppendTextElement(xmlDocument, information, "MagneticDeclination", IFlowSys.IFowTask.meaSystemConfig.Declination);

                // AllCoeff averages CoeffTop over every run, while CoeffTop further down comes
                // from curLine alone.
                float[] topCoefficients = (from l in this.lines.ToArray<FSurveyLine>() select (float)l.BackPara.CoeffTop).ToArray<float>();
                AppendTextElement(xmlDocument, information, "AllCoeff", topCoefficients.Average().ToString());

                FileInfo projectFile = new FileInfo(IFlowSys.CurProjectPath);
                AppendTextElement(xmlDocument, information, "FileSize", projectFile.Length.ToString());
                AppendTextElement(xmlDocument, information, "FileName", projectFile.Name);

                // Exact double equality on 0.3535 decides whether the default or custom label is
                // written; a value computed to something slightly different counts as custom.
                AppendTextElement(xmlDocument, information, "AlphaT", (IFlowSys.IFowTask.ParaSet.Alpha[0] == 0.3535) ? this.DefaultAlphaText() : this.CustomAlphaText());
                AppendTextElement(xmlDocument, information, "AlphaB", (IFlowSys.IFowTask.ParaSet.Alpha[1] == 0.3535) ? this.DefaultAlphaText() : this.CustomAlphaText());
                AppendTextElement(xmlDocument, information, "Dadcp", Math.Round(IFlowSys.IFowTask.ParaSet.Dadcp, 2).ToString("F2"));
                // The configuration of the line's ping (its fixed leader), the transducer depth of the task, the device's serial number.
                AppendTextElement(xmlDocument, information, "BlankDistance", Math.Round(this.curLine.CurIflowInfo.OriADPData.FixedLeader.BlindRange, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "CellSize", Math.Round(this.curLine.CurIflowInfo.OriADPData.FixedLeader.WaterLayerThickness, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "CellCount", this.curLine.CurIflowInfo.OriADPData.FixedLeader.WaterLayerCount.ToString());
                AppendTextElement(xmlDocument, information, "TransducerDepth", IFlowSys.IFowTask.ParaSet.Dadcp.ToString());
#if OTHER_REPORT_VERSION // the coordinate name of another version's FSurveyLine.SurveyData, which 035's FSurveyLine does not hold
                AppendTextElement(xmlDocument, information, "Coordinate", this.curLine.SurveyData.Config.Setting.CoordinateName);
#endif
                AppendTextElement(xmlDocument, information, "SerialNumber", IFlowSys.SerialNum);
                AppendTextElement(xmlDocument, information, "CoeffTop", this.curLine.BackPara.CoeffTop.ToString());
                AppendTextElement(xmlDocument, information, "StartWaterLevel", Math.Round(this.numStartWaterLevel.Value, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "EndWaterLevel", Math.Round(this.numEndWaterLevel.Value, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "AverageWaterLevel", Math.Round(this.numAveragerWaterLevel.Value, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "CorrectWaterLevel", Math.Round(this.numCorrectWaterLevel.Value, 2).ToString("F2"));
                AppendTextElement(xmlDocument, information, "Remark", this.txtRemark.Text);
                AppendTextElement(xmlDocument, information, "Operator", this.txtOperator.Text);
                AppendTextElement(xmlDocument, information, "Examination", this.txtExamination.Text);
                AppendTextElement(xmlDocument, information, "Authorize", this.txtAuthorize.Text);

                XmlElement linesElement = xmlDocument.CreateElement("Lines");
                xmlDocument.DocumentElement.AppendChild(linesElement);
                XmlElement lineElement = null;
                float averageDischarge = 0f;
                string directionName = "";
                for (int i = 0; i < this.lines.Count; i++)
                {
                    // Runs are paired in order: even indices start a new LineN element as Forward,
                    // the following odd index is Backward under the same element. Example: i = 0
                    // and 1 go to Line1, i = 2 and 3 to Line2.
                    int parity = i % 2;
                    int lineNumber = i / 2 + 1;
                    FSurveyLine line = this.lines[i];
                    // The formatted strings are reused for the element text and parsed back with
                    // Convert.ToSingle, so the processing helpers must return text that parses
                    // under the current culture.
                    string discharge = this.DischargeProcess(line.summaryResult.result.QTotal.ToString("F3"));
                    string area = this.DischargeProcess(line.summaryResult.result.SArea.ToString("F3"));
                    string width = this.WidthProcess(line.summaryResult.result.Wide.ToString("F3"));
                    if (parity == 0)
                    {
                        lineElement = xmlDocument.CreateElement("Line" + lineNumber.ToString());
                        linesElement.AppendChild(lineElement);
                        AppendTextElement(xmlDocument, lineElement, "LineNo", lineNumber.ToString());
                        // The first run's discharge is written as the provisional average so a
                        // lone final run with no partner still reports its own value.
                        averageDischarge = Convert.ToSingle(discharge);
                        AppendTextElement(xmlDocument, lineElement, "AverageDischarge", averageDischarge.ToString());
                        AppendTextElement(xmlDocument, lineElement, "Note", "");
                        directionName = "Forward";
                    }
                    else
                    {
                        // Averages the pair and overwrites the provisional value; reset to zero so
                        // the next pair starts fresh. Example: 120.5 and 118.3 give 119.4.
                        averageDischarge = (averageDischarge + Convert.ToSingle(discharge)) / 2f;
                        lineElement["AverageDischarge"].InnerText = averageDischarge.ToString();
                        averageDischarge = 0f;
                        directionName = "Backward";
                    }

                    XmlElement directionElement = xmlDocument.CreateElement(directionName);
                    lineElement.AppendChild(directionElement);
                    // Leftstart == 1 means the run began at the left bank, so Dist[0] is the start
                    // distance and Dist[1] the end; otherwise the pair is swapped.
                    string direction = (line.BackPara.Leftstart == 1)
                        ? this.LeftBankText() + "-" + this.RightBankText()
                        : this.RightBankText() + "-" + this.LeftBankText();
                    AppendTextElement(xmlDocument, directionElement, "Direction", direction);
                    float startDistance = (line.BackPara.Leftstart == 1) ? line.BackPara.Dist[0] : line.BackPara.Dist[1];
                    AppendTextElement(xmlDocument, directionElement, "StartDistance", this.DepthProcess(startDistance.ToString("F3")));
                    float endDistance = (line.BackPara.Leftstart == 1) ? line.BackPara.Dist[1] : line.BackPara.Dist[0];
                    AppendTextElement(xmlDocument, directionElement, "EndDistance", this.DepthProcess(endDistance.ToString("F3")));
                    AppendTextElement(xmlDocument, directionElement, "FileName", line.FileName);
                    AppendTextElement(xmlDocument, directionElement, "Discharge", discharge);
                    // Discharge and TotalDischarge carry the same value.
                    AppendTextElement(xmlDocument, directionElement, "TotalDischarge", discharge);
                    AppendTextElement(xmlDocument, directionElement, "Area", area);
                    // Mean velocity is discharge over area, guarded to 0 when area is not
                    // positive.
                    float meanVelocity = (Convert.ToSingle(area) > 0f) ? Convert.ToSingle(discharge) / Convert.ToSingle(area) : 0f;
                    AppendTextElement(xmlDocument, directionElement, "MeanVelocity", this.FlowSpeedProcess(meanVelocity.ToString("F3")));
                    AppendTextElement(xmlDocument, directionElement, "MaxVelocity", this.FlowSpeedProcess(line.summaryResult.VelWaterMax.ToString("F3")));
                    // No guard on width: a zero width yields Infinity or NaN text rather than an
                    // exception.
                    float meanDepth = Convert.ToSingle(area) / Convert.ToSingle(width);
                    AppendTextElement(xmlDocument, directionElement, "MeanDepth", this.DepthProcess(meanDepth.ToString("F3")));
                    AppendTextElement(xmlDocument, directionElement, "MaxDepth", this.DepthProcess(line.summaryResult.WaterDepthMax.ToString("F3")));
                    AppendTextElement(xmlDocument, directionElement, "Width", width);
                }

                xmlDocument.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates a child element with the given text; InnerText escapes markup characters, so raw
        /// user text from the form can be passed directly.
        /// </summary>
        private static void AppendTextElement(XmlDocument document, XmlNode parent, string name, string text)
        {
            XmlElement element = document.CreateElement(name);
            element.InnerText = text;
            parent.AppendChild(element);
        }
    }
}
