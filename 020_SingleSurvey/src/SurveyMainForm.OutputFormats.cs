/*
 * Turns one survey record into a line of text for a serial output port, with one formatter per
 * output layout. Each formatter tests whether the record is a TrackRecord and otherwise reads it
 * as a SingleRecord. It then joins fixed-precision fields with commas and ends the line with CRLF.
 * Some formatters also read shared form state (yawData, dsLine, SurveyInfo.Heading,
 * HiMaxSys.CurrentDog), so their output reflects that state at the moment of the call. GGU and GXY
 * bodies are passed through GetCheckedString for checksum framing, and OutPutMarkStr writes the
 * configured mark strings straight to the port.
 */
using System;
using HCollector.DataSturct;
using Survey;
using SingleSurvey.Controls;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Builds a $FALEA line from the mark number, the time in current-culture long-time form,
        /// and SampleB and SampleL to nine decimals. Single records also get high and low depth to
        /// three decimals, each after ",M,,". If obj is neither record type, the as-cast gives null
        /// and reading its Time throws NullReferenceException.
        /// </summary>
        private string GetEA440FormatString(object obj, int marknum)
        {
            string sentence = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = obj as TrackRecord;
                // Track records have no depth, so the line stops after SampleL.
                sentence = "$FALEA," + marknum + "," + trackRecord.Time.ToLongTimeString() + "," + trackRecord.SampleB.ToString("0.000000000") + "," + trackRecord.SampleL.ToString("0.000000000") + "\r\n";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                sentence = "$FALEA," + marknum + "," + singleRecord.Time.ToLongTimeString() + "," + singleRecord.SampleB.ToString("0.000000000") + "," + singleRecord.SampleL.ToString("0.000000000") + ",M,," + singleRecord.SampleDepthH.ToString("0.000") + ",M,," + singleRecord.SampleDepthL.ToString("0.000") + "\r\n";
            }
            return sentence;
        }

        /// <summary>
        /// Both branches write the same seven fields. They are a literal 0, CurrentDog as an
        /// integer, north, east, the caller's speed, the heading from SurveyInfo (not from the
        /// record) and height. For example, a speed of 2.5 is written as "2.500".
        /// </summary>
        private string GetxyhzvFormatString(object obj, int selectMode, double speed)
        {
            string text = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties
                // going to the even number.
                text = "0," + Convert.ToInt32(HiMaxSys.CurrentDog).ToString() + "," + trackRecord.SampleNorth.ToString("0.000") + "," + trackRecord.SampleEast.ToString("0.000") + "," + speed.ToString("0.000") + "," + SurveyInfo.Heading.Heading.ToString("0.000") + "," + trackRecord.Height.ToString("0.000") + "\r\n";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                text = "0," + Convert.ToInt32(HiMaxSys.CurrentDog).ToString() + "," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + speed.ToString("0.000") + "," + SurveyInfo.Heading.Heading.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "\r\n";
            }
            return text;
        }

        /// <summary>
        /// Writes a $PCTDSS line with north, east, height and a depth field, then
        /// yawData.CurrentDistance and dsLine. selectMode 0 puts SampleDepthH in the depth field
        /// and any other value puts SampleDepthL.
        /// </summary>
        private string GetxyhzdssFormatString(object obj, int selectMode)
        {
            string result = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                // A track record has no depth, so ",," leaves the depth field empty and keeps the
                // later fields in the same positions.
                result = "$PCTDSS," + trackRecord.SampleNorth.ToString("0.000") + "," + trackRecord.SampleEast.ToString("0.000") + "," + trackRecord.Height.ToString("0.000") + ",," + yawData.CurrentDistance.ToString("0.000") + "," + dsLine.ToString("0.000") + "\r\n";
            }
            else if (selectMode == 0)
            {
                singleRecord = (obj as SingleRecord);
                result = "$PCTDSS," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "," + singleRecord.SampleDepthH.ToString("0.000") + "," + yawData.CurrentDistance.ToString("0.000") + "," + dsLine.ToString("0.000") + "\r\n";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                result = "$PCTDSS," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "," + singleRecord.SampleDepthL.ToString("0.000") + "," + yawData.CurrentDistance.ToString("0.000") + "," + dsLine.ToString("0.000") + "\r\n";
            }
            return result;
        }

        /// <summary>
        /// Uses the same $PCTDSS header and depth choice as GetxyhzdssFormatString but omits the
        /// distance fields. Because it touches no instance state it can be static.
        /// </summary>
        private static string GetxyhzFormatString(object obj, int selectMode)
        {
            string result = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                // The trailing comma before CRLF leaves an empty depth field, so track and single
                // lines have the same field count.
                result = "$PCTDSS," + trackRecord.SampleNorth.ToString("0.000") + "," + trackRecord.SampleEast.ToString("0.000") + "," + trackRecord.Height.ToString("0.000") + ",\r\n";
            }
            else if (selectMode == 0)
            {
                singleRecord = (obj as SingleRecord);
                result = "$PCTDSS," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "," + singleRecord.SampleDepthH.ToString("0.000") + "\r\n";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                result = "$PCTDSS," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "," + singleRecord.SampleDepthL.ToString("0.000") + "\r\n";
            }
            return result;
        }

        /// <summary>
        /// Writes the time in the round-trip "o" ISO 8601 form, then north, east, depth and height.
        /// Depth comes before height here, the reverse of the $PCTDSS layouts. selectMode 0 picks
        /// SampleDepthH and any other value picks SampleDepthL.
        /// </summary>
        private static string GetTimexyhzFormatString(object obj, int selectMode)
        {
            string result = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                // The empty field between east and height stands in for the depth a track record
                // lacks.
                result = trackRecord.Time.ToString("o") + "," + trackRecord.SampleNorth.ToString("0.000") + "," + trackRecord.SampleEast.ToString("0.000") + ",," + trackRecord.Height.ToString("0.000") + "\r\n";
            }
            else if (selectMode == 0)
            {
                singleRecord = (obj as SingleRecord);
                result = singleRecord.Time.ToString("o") + "," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.SampleDepthH.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "\r\n";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                result = singleRecord.Time.ToString("o") + "," + singleRecord.SampleNorth.ToString("0.000") + "," + singleRecord.SampleEast.ToString("0.000") + "," + singleRecord.SampleDepthL.ToString("0.000") + "," + singleRecord.Height.ToString("0.000") + "\r\n";
            }
            return result;
        }

        /// <summary>
        /// Builds a $SDGGU body with the constant field 13, north and east to six decimals and the
        /// "o" time. The body has a trailing comma and no CRLF, because GetCheckedString adds the
        /// checksum and line ending.
        /// </summary>
        private string GetGGUFormatString(object obj)
        {
            string sentence = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                sentence = "$SDGGU,13," + trackRecord.SampleNorth.ToString("0.000000") + "," + trackRecord.SampleEast.ToString("0.000000") + "," + trackRecord.Time.ToString("o") + ",";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                sentence = "$SDGGU,13," + singleRecord.SampleNorth.ToString("0.000000") + "," + singleRecord.SampleEast.ToString("0.000000") + "," + singleRecord.Time.ToString("o") + ",";
            }
            return GetCheckedString(sentence);
        }

        /// <summary>
        /// Same layout as GetGGUFormatString but with $SDGXY, constant field 15 and nine decimals
        /// on north and east.
        /// </summary>
        private string GetGXYFormatString(object obj)
        {
            string sentence = "";
            TrackRecord trackRecord = null;
            SingleRecord singleRecord = null;
            if (obj is TrackRecord)
            {
                trackRecord = (obj as TrackRecord);
                sentence = "$SDGXY,15," + trackRecord.SampleNorth.ToString("0.000000000") + "," + trackRecord.SampleEast.ToString("0.000000000") + "," + trackRecord.Time.ToString("o") + ",";
            }
            else
            {
                singleRecord = (obj as SingleRecord);
                sentence = "$SDGXY,15," + singleRecord.SampleNorth.ToString("0.000000000") + "," + singleRecord.SampleEast.ToString("0.000000000") + "," + singleRecord.Time.ToString("o") + ",";
            }
            return GetCheckedString(sentence);
        }

        /// <summary>
        /// Frames a sentence body for output: the checksum covers every byte of comString as
        /// encoded in the system code page (Encoding.Default), including any leading '$' and trailing comma the caller put
        /// in. It is appended after '*' as two uppercase hex digits, so a checksum of 10 becomes
        /// "0A", and the line ends with CRLF.
        /// </summary>
        private string GetCheckedString(string comString)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(comString);
            byte checksum = GetChecksum(bytes, 0, bytes.Length);
            comString = "$" + comString + "*" + checksum.ToString("X2") + "\r\n";
            return comString;
        }

        /// <summary>
        /// Writes each of the three configured mark strings that is non-empty, in the order 1, 2,
        /// 3, each as its own CRLF-terminated line. Empty strings are skipped, but a null one would
        /// throw on Length. The writes go straight to the port, unlike the formatters above, which
        /// only return text.
        /// </summary>
        private void OutPutMarkStr(OutPortFormat outProtItem)
        {
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1.Length != 0)
            {
                outProtItem.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 + "\r\n");
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2.Length != 0)
            {
                outProtItem.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 + "\r\n");
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3.Length != 0)
            {
                outProtItem.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 + "\r\n");
            }
        }
    }
}
