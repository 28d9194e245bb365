/*
 * Cuts space-separated ASCII sentences that start with "$GINS" and end in CR LF out of a receive
 * buffer, then turns a "$GINSMEA" sentence into time, position, velocity, attitude and status
 * values on the Msg object. SearchOne runs first. It takes one complete sentence out of the shared
 * byte list and stores it in integratedPacketData. Analyze then reads that field, fills Msg, calls
 * OnGetNewData and clears the field. An exception during decoding clears the field too and resets
 * Msg. The field is the only state passed between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using HCollector;


namespace DeviceDriver.IntegratedDriver
{
    public class IntegratedDriver : Protocol<IntegratedProtocol>
    {     
        /// <summary>
        /// Holds one complete sentence, from the leading '$' through the closing LF inclusive; null
        /// means no sentence is waiting for Analyze.
        /// </summary>
        private byte[] integratedPacketData;
        /// <summary>
        /// XORs len bytes starting at data[start]; for 0x24, 0x47, 0x49 it gives 0x24^0x47=0x63,
        /// then 0x63^0x49=0x2A. With len 0 or 1 it returns data[start] alone.
        /// </summary>
        protected byte GetChecksum(byte[] data, int start, int len)  //异或校验和
        {
            byte result = data[start];
            for (int i = 1; i < len; ++i)
            {
                result ^= data[i + start];
            }
            return result;
        }

        public override void SearchOne(List<byte> buf)
        {
            try
            {
                int i = 0;
                bool bFound = false;
                int start = -1;

                for (; i < buf.Count; i++)
                {
                    if (!bFound)
                    {                        
                        // Near the end of a partial buffer, reading buf[i+1] to buf[i+4] throws;
                        // the empty catch then returns with buf and integratedPacketData
                        // unchanged, so the bytes stay until more data arrives.
                        if (buf[i] == '$'&&buf[i+1] == 'G' && buf[i + 2] == 'I' && buf[i + 3] == 'N' && buf[i + 4] == 'S')
                        {
                            bFound = true;
                            start = i;
                        }
                    }
                    else
                    {
                        // Once the marker has been seen, the first CR directly followed by LF ends
                        // the sentence.
                        if (bFound && buf[i] == 0x0D && buf[i + 1] == 0x0A)
                        {
                            // The length is i - start + 2, so the LF at i+1 is included; a marker
                            // at index 3 and a CR at index 40 give 39 bytes.
                            integratedPacketData = new byte[(i + 1) - start + 1];
                            buf.CopyTo(start, integratedPacketData, 0, integratedPacketData.Length);
                            // Removing from index 0 also drops any bytes before the marker, and
                            // the break limits each call to one sentence.
                            buf.RemoveRange(0, i + 2);
                            break;
                        }
                    }
                }                
            }
            catch { }
        }

        public override void Analyze()
        {
            // base.Analyze runs before the packet check, even when no sentence is pending.
            base.Analyze();
            try
            {
                if (integratedPacketData != null)
                {
                    string[] dataarray;
                    DateTime date = new DateTime(1980,1,6);
                    DateTime dateTime;
                    // Splitting on single spaces leaves the CR LF attached to the last token, and
                    // two adjacent spaces produce an empty field.
                    dataarray = Encoding.ASCII.GetString(integratedPacketData, 0, integratedPacketData.Length).Split(' ');
                    switch (dataarray[0])
                    {
                        // Token indexes: 1 week, 2 seconds, 3 Latitude, 4 Longitude, 5 Heigh, 6 to
                        // 8 Ve, Vn, Vu, 9 to 11 Roll, Pitch, Heading, 12 Nsv, 13 and 15 to 17
                        // status words, 18 Age; index 14 is not read.
                        case "$GINSMEA":
                            Msg.HeadingValid = true;
                            // An empty week or seconds field keeps the value from the previous
                            // sentence in Msg, and the time below is still built from that value.
                            if (dataarray[1] != "")
                            {
                                Msg.GpsWeek = ConvertTools.StrToInt32(dataarray[1]);
                            }
                            if (dataarray[2] != "")
                            {
                                Msg.GpsTime = ConvertTools.StrToDouble(dataarray[2]);
                            }
                            // Time is counted from the epoch date built above: week 2000 with 3600
                            // seconds gives that date plus 14000 days and one hour.
                            date = date.AddDays(7 * Msg.GpsWeek);
                            dateTime = date.AddSeconds(Msg.GpsTime);
                            Msg.Time = dateTime;

                            // Empty latitude, longitude, height or velocity fields become 0, while
                            // roll, pitch, heading and Nsv have no empty check.
                            if(dataarray[3] != "")
                            {
                                Msg.Latitude = ConvertTools.StrToDouble(dataarray[3]);
                            }
                            else
                            {
                                Msg.Latitude = 0;
                            }

                            if (dataarray[4] != "")
                            {
                                Msg.Longitude = ConvertTools.StrToDouble(dataarray[4]);
                            }
                            else
                            {
                                Msg.Longitude = 0;
                            }

                            Msg.Heigh = dataarray[5] == "" ? 0 : Trans.ParseDouble(dataarray[5]);
                            Msg.Ve = dataarray[6] == "" ? 0 : Trans.ParseDouble(dataarray[6]);
                            Msg.Vn = dataarray[7] == "" ? 0 : Trans.ParseDouble(dataarray[7]);
                            Msg.Vu = dataarray[8] == "" ? 0 : Trans.ParseDouble(dataarray[8]);
                            Msg.Roll = ConvertTools.StrToDouble(dataarray[9]);
                            Msg.Pitch = ConvertTools.StrToDouble(dataarray[10]);
                            Msg.Heading = ConvertTools.StrToDouble(dataarray[11]);
                            Msg.Nsv = ConvertTools.StrToInt32(dataarray[12]);

                            // The listed names map to enum values 0 to 5 in the order shown, and
                            // any other string leaves GINSStatus unchanged.
                            switch (dataarray[13])
                            {
                                case "INS_RTKFLOAT":
                                    Msg.GINSStatus = 0;
                                    break;
                                case "INS_RTKFIXED":
                                    Msg.GINSStatus = (IntegratedInfo.IntegratedQuality)1;
                                    break;
                                case "INS_PSRSP":
                                    Msg.GINSStatus = (IntegratedInfo.IntegratedQuality)2;
                                    break;
                                case "INS_SOLUTION_GOOD":
                                    Msg.GINSStatus = (IntegratedInfo.IntegratedQuality)3;
                                    break;
                                case "INS_OUTAGE":
                                    Msg.GINSStatus = (IntegratedInfo.IntegratedQuality)4;
                                    break;
                                case "INS_PSRDIFF":
                                    Msg.GINSStatus = (IntegratedInfo.IntegratedQuality)5;
                                    break;
                                default:
                                    break;
                            }   

                            Msg.AlignStatusQuality = 0;

                            // Only two names are matched here, giving OdoStatus 0 or 1; any other
                            // token keeps the prior value.
                            switch (dataarray[15])
                            {
                                case "INS_RTKFLOAT":
                                    Msg.VodoStatus = 0;
                                    break;
                                case "INS_RTKFIXED":
                                    Msg.VodoStatus = ((IntegratedInfo.OdoStatus)(1));
                                    break;
                                default:
                                    break;
                            }

                            // Five names map to 0 to 4. INS_SOLUTION_GOOD is not among them, so
                            // that token leaves the value unchanged.
                            switch (dataarray[16])
                            {
                                case "INS_RTKFLOAT":
                                    Msg.GpsHeadingStatus = 0;
                                    break;
                                case "INS_RTKFIXED":
                                    Msg.GpsHeadingStatus = ((IntegratedInfo.GPSHeadingStatus)(1));
                                    break;
                                case "INS_PSRSP":
                                    Msg.GpsHeadingStatus = ((IntegratedInfo.GPSHeadingStatus)(2));
                                    break;
                                case "INS_OUTAGE":
                                    Msg.GpsHeadingStatus = ((IntegratedInfo.GPSHeadingStatus)(3));
                                    break;
                                case "INS_PSRDIFF":
                                    Msg.GpsHeadingStatus = ((IntegratedInfo.GPSHeadingStatus)(4));
                                    break;
                                default:
                                    break;
                            }

                            // Uses the same name-to-value mapping as the heading status above,
                            // applied to field 17.
                            switch (dataarray[17])
                            {
                                case "INS_RTKFLOAT":
                                    Msg.GPSVelStatus = 0;
                                    break;
                                case "INS_RTKFIXED":
                                    Msg.GPSVelStatus = (IntegratedInfo.VQuality)(1);
                                    break;
                                case "INS_PSRSP":
                                    Msg.GPSVelStatus = (IntegratedInfo.VQuality)(2);
                                    break;
                                case "INS_OUTAGE":
                                    Msg.GPSVelStatus = (IntegratedInfo.VQuality)(3);
                                    break;
                                case "INS_PSRDIFF":
                                    Msg.GPSVelStatus = (IntegratedInfo.VQuality)(4);
                                    break;
                                default:
                                    break;
                            }

                            Msg.Age = ConvertTools.StrToDouble(dataarray[18]);
                            Msg.Warning = 0;

                            // Environment.TickCount counts milliseconds since system start, which
                            // stamps the moment this sentence was decoded.
                            Msg.Flag = Environment.TickCount;
                            Msg.Quality = (IntegratedInfo.RPHQuality)7;
                            // Every field is set before this call, so whatever it triggers sees
                            // the whole sentence.
                            Msg.OnGetNewData();

                            // Clearing the field stops the same sentence from being reported again
                            // on the next Analyze call.
                            integratedPacketData = null;
                            break;

                        default:
                            break;
                    }                     
                }
            }
            catch
            {
                // Any exception, such as an index past the token array when fewer than 19 tokens
                // arrive, lands here. The sentence is then dropped and Msg.Reset runs instead of
                // OnGetNewData.
                integratedPacketData = null;
                Msg.Reset();
            }            
        }
    }
}
