/*
 * Collects thin static helpers for the vertical-velocity form. Each one takes loosely typed object
 * arguments, casts them to one concrete WinForms, IO, resource or device-library type, and
 * forwards a single property read, property write, event subscription or method call. The methods
 * hold no fields and share no state, so any order that matters comes from the callers and the
 * wrapped types. A wrong argument type fails at the cast with InvalidCastException before the
 * wrapped member runs. Every method is marked NoInlining, so the JIT keeps each one as its own
 * call frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using Spire.Xls;

using System.Threading;
using System.Text;

using System.Drawing;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        /// <summary>
        /// The control argument must be a ScrollableControl or a subclass such as a Form or Panel,
        /// or the cast throws InvalidCastException; a null control throws NullReferenceException at
        /// the assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScrollMinSize(object control, Size size)
        {
            ((ScrollableControl)control).AutoScrollMinSize = size;
        }

        /// <summary>
        /// Turning this on lets other forms be shown inside this one as MDI children; the argument
        /// must be a Form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsMdiContainer(object form, bool value)
        {
            ((Form)form).IsMdiContainer = value;
        }

        /// <summary>
        /// Reads the values for the given keys from one section of a named settings file through
        /// LastConfig. The keys must be a string array, not a List&lt;string&gt;, or the cast
        /// fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadLastPara(object config, object keys, object section, object fileName)
        {
            return ((FCollector.Functions.LastConfig)config).LoadLastPara((string[])keys, (string)section, (string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecentFileList(object recentFile)
        {
            // Returns whatever GetFileStringList yields, typed as object, so the caller casts it
            // back before use.
            return ((FCollector.Functions.RecentFile)recentFile).GetFileStringList();
        }

        /// <summary>
        /// DropDownItems is a ToolStripItemCollection, which derives from
        /// ArrangedElementCollection, so the result can be passed to GetElementCount,
        /// RemoveToolStripItemAt, AddToolStripItem and IndexOfToolStripItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        /// <summary>
        /// Works on any ArrangedElementCollection, including the one from GetDropDownItems; an
        /// empty menu gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetElementCount(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to count minus 1, and anything outside throws
        /// ArgumentOutOfRangeException. Each removal shifts the later items down by one, so
        /// removing index 0 repeatedly empties the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveToolStripItemAt(object items, int index)
        {
            ((ToolStripItemCollection)items).RemoveAt(index);
        }

        /// <summary>
        /// Keeps only the part after the last directory separator: "data\line1.dat" gives
        /// "line1.dat", a path ending in a separator gives "", and null gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileName(object path)
        {
            return Path.GetFileName((string)path);
        }

        /// <summary>
        /// Tag holds any object and WinForms itself never reads it; a null tag is allowed and only
        /// a null item throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        /// <summary>
        /// The handler must be an EventHandler delegate exactly, since a delegate of another type
        /// with the same signature fails the cast. Adding the same handler twice makes it run twice
        /// per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClick(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToolStripItem(object items, object item)
        {
            // Returns the position at which the item was appended, which is the collection's new
            // count minus 1.
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemParent(object item)
        {
            // GetCurrentParent gives the ToolStrip now showing the item and can be null when the
            // item is on no strip.
            return ((ToolStripItem)item).GetCurrentParent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfToolStripItem(object items, object item)
        {
            // Returns -1 when the item is not in the collection.
            return ((ToolStripItemCollection)items).IndexOf((ToolStripItem)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            // File.Exists returns false instead of throwing for null, empty or malformed paths and
            // for directories. The file can still be removed between this check and
            // OpenProjectFile.
            return File.Exists((string)path);
        }

        /// <summary>
        /// Passes the file name unchanged to the project object's FileOpen; no existence check is
        /// made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenProjectFile(object projectInfo, object fileName)
        {
            ((FVerticalVelocity.FVerticalProjectInfo)projectInfo).FileOpen((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetErrorFileText()
        {
            // This getter and the other resource getters return the resource property's value
            // typed as object, so callers cast it back to the resource's own type.
            return FVerticalVelocity.Properties.Resources.strErrorFile;
        }

        /// <summary>
        /// ShowDialog blocks until the form closes and returns how it was closed. A modal form is
        /// hidden rather than disposed on close, so GetDialogResult can still read it, and
        /// DisposeObject can release it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult GetDialogResult(object form)
        {
            // Keeps the value that was set when the modal form closed, so it matches what
            // ShowFormDialog returned.
            return ((Form)form).DialogResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskUnitType(object task, FCollector.Functions.UnitType unitType)
        {
            ((FCollector.Functions.iFlowTask)task).Unittype = unitType;
        }

        /// <summary>
        /// Accepts any IDisposable, such as a form finished with through ShowFormDialog; a null
        /// argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// The five unit setters here and the five getters further down each write or read one
        /// field of the same UnitSystem object. No conversion happens in either direction, so a
        /// value set is the value later read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLengthUnit(object unitSystem, FCollector.Functions.LengthUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaUnit(object unitSystem, FCollector.Functions.AreaUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Areaunit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSpeedUnit(object unitSystem, FCollector.Functions.SpeedUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Speedunit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVelocityUnit(object unitSystem, FCollector.Functions.VelocityUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Velocityunit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlowUnit(object unitSystem, FCollector.Functions.FlowUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Flowunit = unit;
        }

        /// <summary>
        /// Convert.ToInt32 rounds a double to the nearest integer and sends halves to the even one,
        /// so 2.5 gives 2 and 3.5 gives 4. Null gives 0, a string is parsed with the current
        /// culture, and out-of-range values throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Section, key and value must all be strings, so a number must be turned into text first;
        /// the bool is whatever INIWriteValue reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteIniValue(object config, object section, object key, object value)
        {
            return ((FCollector.Functions.LastConfig)config).INIWriteValue((string)section, (string)key, (string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.LengthUnit GetLengthUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.AreaUnit GetAreaUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Areaunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.SpeedUnit GetSpeedUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Speedunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.VelocityUnit GetVelocityUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Velocityunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.FlowUnit GetFlowUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Flowunit;
        }

        /// <summary>
        /// int.Parse uses the current culture and, unlike ConvertToInt32, rejects null with
        /// ArgumentNullException. It throws FormatException for "" or "1.5" and OverflowException
        /// for "3000000000".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetVerticalDataCount(object list)
        {
            return ((List<FCollector.DataStruct.VerticalData>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshLineVertical(object surveyLine)
        {
            ((FCollector.DataStruct.FSurveyLine)surveyLine).RefreshVeltical();
        }

        /// <summary>
        /// Start and Stop are the same as setting Enabled to true and false, so StartTimer,
        /// StopTimer and SetTimerEnabled all act on one flag. A stopped WinForms timer raises no
        /// further Tick events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPlayImage()
        {
            return FVerticalVelocity.Properties.Resources.play2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPauseImage()
        {
            return FVerticalVelocity.Properties.Resources.pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object timer, bool enabled)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = enabled;
        }

        /// <summary>
        /// Each device getter reads one property of the DeviceConnContainer and returns it typed as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGnssDevice(object container)
        {
            return ((FDeviceConnect.DeviceConnContainer)container).GNSS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMruDevice(object container)
        {
            return ((FDeviceConnect.DeviceConnContainer)container).MRU;
        }

        /// <summary>
        /// Removing a handler that was never added leaves the event unchanged. Running this removal
        /// before AddCompassNewData therefore keeps one subscription rather than two when the pair
        /// runs more than once. The handler must be a CompassInfo.GetNewDataHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCompassNewData(object compass, object handler)
        {
            ((HCollector.DataSturct.CompassInfo)compass).GetNewData -= (HCollector.DataSturct.CompassInfo.GetNewDataHandle)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCompassNewData(object compass, object handler)
        {
            ((HCollector.DataSturct.CompassInfo)compass).GetNewData += (HCollector.DataSturct.CompassInfo.GetNewDataHandle)handler;
        }

        /// <summary>
        /// Stores the value in GT; it must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSendCommandGT(object sendCommand, object value)
        {
            ((FCollector.DataStruct.iFlowSendCMD)sendCommand).GT = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdcpDevice(object container)
        {
            return ((FDeviceConnect.DeviceConnContainer)container).ADCP;
        }

        /// <summary>
        /// The same remove-then-add pairing as for the compass applies here, with
        /// ADPInfo.GetNewDataHandle as the required delegate type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveAdpNewData(object adpInfo, object handler)
        {
            ((FCollector.DataStruct.ADPInfo)adpInfo).GetNewData -= (FCollector.DataStruct.ADPInfo.GetNewDataHandle)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAdpNewData(object adpInfo, object handler)
        {
            ((FCollector.DataStruct.ADPInfo)adpInfo).GetNewData += (FCollector.DataStruct.ADPInfo.GetNewDataHandle)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProtocolState(object protocol, FDeviceDriver.DeviceState state)
        {
            ((FDeviceDriver.ProtocolIFlow)protocol).State = state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSounderDevice(object container)
        {
            return ((FDeviceConnect.DeviceConnContainer)container).SOUNDER;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoubleListCount(object list)
        {
            return ((List<double>)list).Count;
        }

        /// <summary>
        /// Clear empties the list but keeps its capacity, so refilling it to a similar size needs
        /// no new allocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDoubleList(object list)
        {
            ((List<double>)list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearByteList(object list)
        {
            ((List<byte>)list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvalidImage()
        {
            return FVerticalVelocity.Properties.Resources.InValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNormalImage()
        {
            return FVerticalVelocity.Properties.Resources.Normal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneAdpInfo(object adpInfo)
        {
            // Returns whatever ADPInfo.Clone produces, typed as object; how deep the copy goes is
            // decided there.
            return ((FCollector.DataStruct.ADPInfo)adpInfo).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdpGnss(object adpInfo)
        {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).GNSS;
        }

        /// <summary>
        /// Encoding.ASCII turns each character above 0x7F into '?' (0x3F), so "é" becomes the
        /// single byte 0x3F.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGnssMessage(object gnss)
        {
            return ((FCollector.DataStruct.ADPDS_GNSS)gnss).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object encoding, object text)
        {
            // GetBytes returns a new array and throws ArgumentNullException for null text. With
            // the ASCII encoding from GetAsciiEncoding, "ABC" gives the three bytes 0x41 0x42
            // 0x43.
            return ((Encoding)encoding).GetBytes((string)text);
        }

        /// <summary>
        /// Calls Invoke on the SendSerialPortDatas object with the bytes, which must be a byte
        /// array such as the one from GetEncodedBytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSendSerialPortDatas(object sender, object data)
        {
            ((FixedPointOfVerticalForm.SendSerialPortDatas)sender).Invoke((byte[])data);
        }

        /// <summary>
        /// The byte array can come from GetEncodedBytes or ByteListToArray, since both yield
        /// byte[].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOuterGnss(object info, object data)
        {
            ((FCollector.DataStruct.iFlowInfo)info).SetOuterGNSS((byte[])data);
        }

        /// <summary>
        /// ToArray builds a new array of the list's current elements. A later RemoveHeadingRange on
        /// the list leaves this array as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HeadingListToArray(object list)
        {
            return ((List<HCollector.DataSturct.HeadingInfo>)list).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOuterHeading(object info, object headings)
        {
            ((FCollector.DataStruct.iFlowInfo)info).SetOuterHeading((HCollector.DataSturct.HeadingInfo[])headings);
        }

        /// <summary>
        /// Expects a double[] such as the one from DoubleListToArray; passing the
        /// List&lt;double&gt; itself fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOuterDepth(object info, object depths)
        {
            ((FCollector.DataStruct.iFlowInfo)info).SetOuterDepth((double[])depths);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InfoGetIFlowData(object info, int first, int second, int third)
        {
            // The three ints are forwarded unchanged and in order to GetIFlowData, whose bool is
            // returned.
            return ((FCollector.DataStruct.iFlowInfo)info).GetIFlowData(first, second, third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurSingleData(object info)
        {
            return ((FCollector.DataStruct.iFlowInfo)info).CurSingleData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToSurveyLine(object surveyLine, object info)
        {
            ((FCollector.DataStruct.FSurveyLine)surveyLine).Add((FCollector.DataStruct.iFlowInfo)info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIFlowInfoCount(object list)
        {
            return ((List<FCollector.DataStruct.iFlowInfo>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.SurveyStatusType TaskGetSurveyStatus(object task)
        {
            return ((FCollector.Functions.iFlowTask)task).SurveyStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteSurveyFile(object surveyFile, object info)
        {
            // Returns the bool from Write1 for this one iFlowInfo record.
            return ((FCollector.Functions.FSurveyFile)surveyFile).Write1((FCollector.DataStruct.iFlowInfo)info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOriAdpData(object info)
        {
            return ((FCollector.DataStruct.iFlowInfo)info).OriADPData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVariableLeader(object adpInfo)
        {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).VariableLeader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPingNum(object variableLeader)
        {
            // PingNum is a uint and goes to WriteGnssFile as uint with no conversion.
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)variableLeader).PingNum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ByteListToArray(object list)
        {
            return ((List<byte>)list).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteGnssFile(object gnssFile, uint pingNum, object data)
        {
            return ((FCollector.Functions.FGNSSFile)gnssFile).Write(pingNum, (byte[])data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetByteListCount(object list)
        {
            return ((List<byte>)list).Count;
        }

        /// <summary>
        /// Requires index and count to be non-negative with index plus count at most Count. With 10
        /// items, RemoveRange(0, 4) leaves the last 6 at positions 0 to 5, while RemoveRange(8, 4)
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDoubleRange(object list, int index, int count)
        {
            ((List<double>)list).RemoveRange(index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DoubleListToArray(object list)
        {
            return ((List<double>)list).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneRphInfo(object rphInfo)
        {
            return ((HCollector.DataSturct.RPHInfo)rphInfo).Clone();
        }

        /// <summary>
        /// DateTime.Now is local time with Kind Local and can jump when the clock or daylight
        /// saving changes; GetTickCount is not affected by either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHeadingListCount(object list)
        {
            return ((List<HCollector.DataSturct.HeadingInfo>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveHeadingRange(object list, int index, int count)
        {
            ((List<HCollector.DataSturct.HeadingInfo>)list).RemoveRange(index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteHeading(object surveyFile, object heading)
        {
            return ((HCollector.FunctionClass.SurveyFile)surveyFile).Write((HCollector.DataSturct.HeadingInfo)heading);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetRealTimeDataNew(object data)
        {
            return ((DeviceDriver.GpsDriver.RealTimeDataEx<double>)data).GetNew;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHorizontalRms(object point)
        {
            return ((QUADATIA.CommunicationLibrary.GpsPoint)point).HRms;
        }

        /// <summary>
        /// TickCount counts milliseconds since system start in an int and wraps from Int32.MaxValue
        /// to Int32.MinValue after about 24.9 days. Under unchecked arithmetic the difference of
        /// two readings stays correct: MaxValue followed by MinValue plus 9 gives 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// Uses the same SurveyFile type as WriteHeading; the cast of the second argument picks the
        /// GPSInfo overload of Write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteGpsInfo(object surveyFile, object gpsInfo)
        {
            return ((HCollector.FunctionClass.SurveyFile)surveyFile).Write((HCollector.DataSturct.GPSInfo)gpsInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveByteRange(object list, int index, int count)
        {
            ((List<byte>)list).RemoveRange(index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateProjectFailedText()
        {
            return FVerticalVelocity.Properties.Resources.strCreatProFailed;
        }

        /// <summary>
        /// GetDirectoryName("data\line1.dat") gives "data" and a bare name gives "". A root such as
        /// "C:\" gives null, which DirectoryExists reports as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            // Directory.Exists returns false rather than throwing for null, empty or malformed
            // paths and for paths naming a file.
            return Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileNameWithoutExtension(object path)
        {
            // Strips only the last extension, so "line1.tar.gz" gives "line1.tar", and null gives
            // null.
            return Path.GetFileNameWithoutExtension((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TaskCreateNewProject(object task, object directory, object name)
        {
            // Both directory and name must be strings; they can come from GetDirectoryName and
            // GetFileNameWithoutExtension on one path.
            return ((FCollector.Functions.iFlowTask)task).CreateNewProject((string)directory, (string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object first, object second)
        {
            // String inequality compares characters ordinally and case-sensitively, so "A" and "a"
            // differ. Two nulls count as equal, while null against "" counts as different.
            return (string)first != (string)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManagerLines(object manager)
        {
            return ((FSurveyLib.FSurveyLineManager)manager).Lines;
        }

        /// <summary>
        /// Expects a List&lt;string&gt;; any other list type, even one of strings under another
        /// interface, fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CreateLineFile(object manager, object fileName)
        {
            return ((FSurveyLib.FSurveyLineManager)manager).CreateFile((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateFailedText()
        {
            return FVerticalVelocity.Properties.Resources.strCreatFailed;
        }

        /// <summary>
        /// Only lineName, fileName and task are cast. The ParaSet, offset, float and index are
        /// typed parameters and pass to SaveLineParam1 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TaskSaveLineParam(object task, object lineName, FCollector.DataStruct.ParaSet paraSet, object fileName, FCollector.DataStruct.GPSPositionOffset offset, float value, int index)
        {
            return ((FCollector.Functions.iFlowTask)task).SaveLineParam1((string)lineName, paraSet, (string)fileName, offset, value, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TaskSaveVertical(object task, object lineName, FCollector.DataStruct.ParaSet paraSet, object fileName, object verticalData)
        {
            return ((FCollector.Functions.iFlowTask)task).SaveVertical((string)lineName, paraSet, (string)fileName, (FCollector.DataStruct.VerticalData)verticalData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordingDataText()
        {
            return FVerticalVelocity.Properties.Resources.strRecordingData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object VerticalListToArray(object list)
        {
            return ((List<FCollector.DataStruct.VerticalData>)list).ToArray();
        }

        /// <summary>
        /// The verticals must be a VerticalData array, such as the one VerticalListToArray builds.
        /// A List&lt;VerticalData&gt; fails the cast, and the FlowMethod value is forwarded
        /// unchanged to FlowMain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CalculateFlow(object verticals, FVerticalVelocity.DataStruct.FlowMethod dataType)
        {
            return FVerticalVelocity.FunctionClass.VelCaculation.FlowMain((FCollector.DataStruct.VerticalData[])verticals, dataType);
        }
    }
}
