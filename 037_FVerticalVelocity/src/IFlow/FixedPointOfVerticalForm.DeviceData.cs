/*
 * Gathers readings from a profiling instrument, a compass, a GNSS receiver and a depth sounder,
 * and turns them into survey records. Msg_GetNewData1 builds one iFlowInfo per instrument record.
 * It attaches whatever the other handlers have buffered since the last record: raw GNSS bytes in
 * gnssBuffer, recent headings in headingBuffer, and sounder depths in depthList and quality. Each
 * of those buffers is cleared or trimmed as it is read. Valid pings are added to surveyLine, and
 * records are written to the survey and GNSS files only in the matching survey status.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DeviceDriver.GpsDriver;
using FCollector.Functions;
using QUADATIA.CommunicationLibrary;

namespace IFlow
{
	public partial class FixedPointOfVerticalForm : Form
	{
		/// <summary>
		/// Any exception is caught and passed to SendCurRunnningErrInfo instead of being thrown, so
		/// one bad record does not break the data stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Msg_GetNewData1(FCollector.DataStruct.ADPInfo Info)
		{
			try
			{
				FCollector.DataStruct.iFlowInfo data = new FCollector.DataStruct.iFlowInfo(Info);
				data.UseOuterGNSS = FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable;
				data.UseOuterHeading = FCollector.DataStruct.IFlowSys.IFowTask.MRUEnable;
				data.UseOuterDepth = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.DepthFlag == 1;
				FCollector.DataStruct.ADPDS_GNSS[] gnssRecords;
				if ((Info.GNSS != null) && (Info.GNSS.Length > 0))
				{
					gnssRecords = Info.GNSS;
					for (int i = 0; i < gnssRecords.Length; i++)
					{
						FCollector.DataStruct.ADPDS_GNSS adpds_gnss = gnssRecords[i];
						byte[] bytes = Encoding.ASCII.GetBytes(adpds_gnss.Message);
						// The delegate is copied to a local before the null check, so an
						// unsubscribe between the check and the call cannot cause a null call.
						FixedPointOfVerticalForm.SendSerialPortDatas send = this.sendSerialPortDatas;
						if (send != null)
						{
							send(bytes);
						}
					}
				}
				if (data.UseOuterGNSS)
				{
					data.GNSSBuffer = this.GetGnssDeviceEffectValue();
				}
				if (data.UseOuterHeading)
				{
					data.SetOuterHeading(this.headingBuffer.ToArray());
				}
				if (data.UseOuterDepth)
				{
					data.SetOuterDepth(this.GetSounderDepthEffectValue());
				}
				// pingIndex is the expected ping number minus one. For example, with pingIndex 4,
				// a ping numbered 5 is accepted and pingIndex becomes 5, while any other number
				// resets it to 0. A matching ping advances pingIndex even when it has no valid
				// cell and is not added.
				if (data.GetIFlowData(pingIndex, 0, 0))
				{
					if (data.CurSingleData.PingNum - 1 == pingIndex)
					{
						if (data.CurSingleData.ValidCell >= 1)
						{
							surveyLine.Add(data);
							Action<int, int> inner = this.dl;
							if (inner != null)
							{
								inner(surveyLine.iFlowRecordList.Count, FCollector.DataStruct.IFlowSys.Duration);
							}
						}
						pingIndex++;
					}
					else
					{
						pingIndex = 0;
					}
				}
				if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.设置测点)
				{
					data.IsRecord = true;
					this.writeKey = true;
					if (data.CurSingleData.ValidCell >= 1)
					{
						this.surveyFile.Write(data);
					}
					// The GNSS file entry holds the instrument's ASCII messages followed by the
					// raw receiver bytes taken from gnssBuffer, keyed by the ping number.
					if (FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable && (gnssFile != null) && (data.OriADPData.GNSS != null) && (data.OriADPData.GNSS.Length > 0))
					{
						List<byte> list = new List<byte>();
						gnssRecords = data.OriADPData.GNSS;
						for (int i = 0; i < gnssRecords.Length; i++)
						{
							FCollector.DataStruct.ADPDS_GNSS adpds_gnss = gnssRecords[i];
							list.AddRange(Encoding.ASCII.GetBytes(adpds_gnss.Message));
						}
						list.AddRange(data.GNSSBuffer);
						gnssFile.Write(data.OriADPData.VariableLeader.PingNum, list.ToArray());
					}
					// When the line holds Duration records, dr runs synchronously on the UI
					// thread. The IsHandleCreated check stops Invoke being called on a form
					// without a window handle.
					if ((surveyLine.iFlowRecordList.Count == FCollector.DataStruct.IFlowSys.Duration) && this.IsHandleCreated)
					{
						this.Invoke(new EventHandler(this.dr));
					}
				}
			}
			catch (Exception ex)
			{
				MethodBase method = MethodBase.GetCurrentMethod();
				string location = method.DeclaringType.Namespace + "." + method.DeclaringType.FullName + "." + method.Name;
				Action<string, Exception> sendError = FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo;
				if (sendError != null)
				{
					sendError(location, ex);
				}
			}
		}

		/// <summary>
		/// Always returns exactly 10 depths and empties both lists. For example, 15 depths with 3
		/// marked quality 1 give those 3, then the first 7 depths, which may repeat them. Four
		/// depths give those 4 plus six zeros. Mismatched counts or empty lists give ten zeros.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double[] GetSounderDepthEffectValue()
		{
			List<double> list = new List<double>();
			int i;
			if ((depthList.Count == quality.Count) && (depthList.Count > 0))
			{
				if (depthList.Count > 10)
				{
					for (i = 0; i < depthList.Count; i++)
					{
						if ((quality != null) && (quality.Count > 0) && (quality[i] == 1))
						{
							list.Add(depthList[i]);
						}
						if (list.Count == 10)
						{
							break;
						}
					}
					if (list.Count < 10)
					{
						for (i = 0; i < depthList.Count; i++)
						{
							list.Add(depthList[i]);
							if (list.Count == 10)
							{
								break;
							}
						}
					}
				}
				else
				{
					list.AddRange(depthList);
					int padCount = 10 - depthList.Count;
					for (i = 0; i < padCount; i++)
					{
						list.Add(0.0);
					}
				}
				if (list.Count > 10)
				{
					list.RemoveRange(0, list.Count - 10);
				}
			}
			else
			{
				for (i = 0; i < 10; i++)
				{
					list.Add(0.0);
				}
			}
			depthList.Clear();
			quality.Clear();
			return list.ToArray();
		}

		/// <summary>
		/// Drains gnssBuffer, returning an empty array when nothing has arrived.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] GetGnssDeviceEffectValue()
		{
			List<byte> list = new List<byte>();
			if ((this.gnssBuffer != null) && (this.gnssBuffer.Count > 0))
			{
				list.AddRange(this.gnssBuffer);
				this.gnssBuffer.Clear();
			}
			return list.ToArray();
		}

		/// <summary>
		/// Ignores null or invalid headings. Trimming to the newest 10 before adding keeps at most
		/// 11 entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Msg_GetNewData(HCollector.DataSturct.CompassInfo compInfo)
		{
			if (compInfo == null)
			{
				return;
			}
			HCollector.DataSturct.CompassInfo info = (HCollector.DataSturct.CompassInfo)compInfo.Clone();
			if (info.HeadingValid)
			{
				HCollector.DataSturct.HeadingInfo headingInfo = new HCollector.DataSturct.HeadingInfo();
				headingInfo.Heading = info.Heading;
				headingInfo.Quality = HCollector.DataSturct.HeadingInfo.HeadingQuality.Average;
				headingInfo.Time = DateTime.Now;
				headingInfo.Flag = info.Flag;
				if (this.headingBuffer.Count > 10)
				{
					this.headingBuffer.RemoveRange(0, this.headingBuffer.Count - 10);
				}
				this.headingBuffer.Add(headingInfo);
				// Headings are written in the 测量 status, not in the 设置测点 status used for ping
				// records.
				if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.测量)
				{
					this.surveyFile.Write(headingInfo);
				}
			}
		}

		/// <summary>
		/// Reads the analyzer's latest message and converts the latitude and longitude from radians
		/// to degrees. PDOP comes from a fresh Pdop message when there is one, otherwise from the
		/// DOP block.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Position_GetNewData(GpsPoint m)
		{
			GpsDataEx msg = this.gnssDevice.DataAnalyzer.Msg;
			HCollector.DataSturct.GPSInfo gpsinfo = new HCollector.DataSturct.GPSInfo();
			gpsinfo.Latitude = msg.Position.Data.Blh84.B * 180.0 / Math.PI;
			gpsinfo.Longitude = msg.Position.Data.Blh84.L * 180.0 / Math.PI;
			gpsinfo.Heigh = msg.Position.Data.Blh84.H;
			gpsinfo.PDOP = (msg.Pdop.GetNew ? msg.Pdop.Data : msg.DOP.Data.PDop);
			gpsinfo.StarNum = msg.Position.Data.TrackNum[0];
			gpsinfo.LOG = msg.Position.Data.log;
			gpsinfo.Speed = msg.Velocity.Data.dVel;
			gpsinfo.Flag = (int)msg.Position.Data.PositionType;
			gpsinfo.Time = DateTime.Now;
			if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.测量)
			{
				this.surveyFile.Write(gpsinfo);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GnssDevice_OnData(GpsDataEx m, byte[] commData)
		{
			if (this.sendSerialPortDatas != null)
			{
				this.sendSerialPortDatas(commData);
			}
			// Once the buffer holds over 4096 bytes, only the newest 1024 are kept. For example,
			// 5000 bytes drop to 1024 before the new data is appended.
			if (this.gnssBuffer.Count > 4096)
			{
				this.gnssBuffer.RemoveRange(0, this.gnssBuffer.Count - 1024);
			}
			this.gnssBuffer.AddRange(commData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiConnect_Click(object sender, EventArgs e)
		{
			// Reuses the toolbar connect button's click handling.
			this.tsbDeviceConnect.PerformClick();
		}
	}
}
