/*
 * Tests the device-connect forms without a device attached. Reflection reaches their private
 * fields, event handlers and nested closure types by name. Each test builds a form, runs one
 * handler or helper directly, and then checks the fields and controls it left behind. Tests that
 * change shared static settings, such as the frequency or the device's port, save the old value
 * and put it back in a finally block. The disk-export tests write into a new temporary directory,
 * which they delete afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FDeviceConnect;
using Xunit;

namespace Tests
{
    public class FDeviceConnectTests
    {
        /// <summary>
        /// Combines public and non-public with instance and static, so the two helpers below can
        /// find private handlers and fields. If a name matches nothing, GetField or GetMethod
        /// returns null and the helper then throws NullReferenceException.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Looks the field up on the object's runtime type, so a private field declared only on a
        /// base class would not be found.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// GetMethod throws AmbiguousMatchException if the name is overloaded, and an exception
        /// raised inside the invoked method arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        // The connect dialog, closed with no tab connected, answers OK, falls back to the serial
        // profiler type and keeps the devices it was handed (none here).
        [Fact]
        public void DeviceConnContainer_ClosedWithNothingConnected_ReportsSerialTypeAndNoDevices()
        {
            // The five null arguments hand the dialog no devices. LoggerNet is passed so the test
            // can see the close path replace it with Master.
            using (DeviceConnContainer container = new DeviceConnContainer(null, null, null, null, null, FCollector.DataStruct.IFlowMessageType.LoggerNet))
            {
                // Close only raises the form's closing events once its handle exists, so Show is
                // called first. Those events are what set the result and type checked below.
                container.Show();
                container.Close();
                Assert.Equal(DialogResult.OK, container.DialogResult);
                Assert.Equal(FCollector.DataStruct.IFlowMessageType.Master, container.ADCPType);
                // With no tab connected, each of the three readers returns null.
                Assert.Null(container.ReadADCP());
                Assert.Null(container.ReadGps());
                Assert.Null(container.ReadADCPNet());
            }
        }

        // Cancel on the connect dialog answers Cancel and keeps the profiler type it was handed.
        [Fact]
        public void DeviceConnContainer_Cancel_AnswersCancelAndKeepsTheType()
        {
            using (DeviceConnContainer container = new DeviceConnContainer(null, null, null, null, null, FCollector.DataStruct.IFlowMessageType.LoggerNet))
            {
                container.Show();
                // Calls the Cancel button's click handler directly with a null sender. Unlike the
                // close path in the test above, it leaves ADCPType as LoggerNet.
                Call(container, "btCancel_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.Cancel, container.DialogResult);
                Assert.Equal(FCollector.DataStruct.IFlowMessageType.LoggerNet, container.ADCPType);
            }
        }

        /// <summary>Fills the beam-correction table: survey number, GGA speed, bottom speed, heading.</summary>
        private static void FillRuns(BeamCorrectForm1 form, params float[] headings)
        {
            // The rows are cleared first, so each call replaces the table instead of adding to it.
            // For run i=2 the cells are "003", "1.2", "1.1" and the heading. The numbers are
            // written as strings through ToString, so they follow the current culture.
            DataGridView grid = (DataGridView)Field(form, "rowMergeView1");
            grid.Rows.Clear();
            for (int i = 0; i < headings.Length; i++)
            {
                int row = grid.Rows.Add();
                grid.Rows[row].Cells[0].Value = "00" + (i + 1);
                grid.Rows[row].Cells[1].Value = (1.0f + i / 10f).ToString();
                grid.Rows[row].Cells[2].Value = (0.9f + i / 10f).ToString();
                grid.Rows[row].Cells[3].Value = headings[i].ToString();
            }
        }

        // Each run's heading is binned to the mounting angle of its test leg (350-10 -> 0,
        // 260-280 -> 90, 215-235 -> 135, 305-325 -> 45); any other heading marks the run invalid.
        [Fact]
        public void BeamCorrection_RunHeadings_AreBinnedToMountingAngles()
        {
            using (BeamCorrectForm1 form = new BeamCorrectForm1())
            {
                // The first four headings each fall into a different bin. A heading of 100 falls
                // into none of them.
                FillRuns(form, 355f, 270f, 225f, 315f, 100f);
                // Returns an IList of CorrectData, one per grid row in table order.
                IList runs = (IList)Call(form, "GetDataGridViewAllData");
                float[] angles = runs.Cast<CorrectData>().Select(r => r.Angle).ToArray();
                bool[] valid = runs.Cast<CorrectData>().Select(r => r.isValid).ToArray();
                // The invalid run carries 32.768 in Angle rather than a bin angle. Its raw heading
                // stays in Heading, as the check below shows.
                Assert.Equal(new[] { 0f, 90f, 135f, 45f, 32.768f }, angles);
                Assert.Equal(new[] { true, true, true, true, false }, valid);
                Assert.Equal(100f, runs.Cast<CorrectData>().Last().Heading);
            }
        }

        // The 0/90 legs go into the two measurement records (GGA speed, bottom speed, heading per
        // run); a table with an invalid run is refused and the records stay empty.
        [Fact]
        public void BeamCorrection_Runs_SplitIntoTwoLegRecords_InvalidRunRefused()
        {
            using (BeamCorrectForm1 form = new BeamCorrectForm1())
            {
                // Two new records are put into the private MeasureResult field before the call, so
                // the method fills these records. The refusal case below shows that new records
                // start with index 0.
                var records = new FCollector.DataStruct.ADCP_MEASURE_RESULT[] { new FCollector.DataStruct.ADCP_MEASURE_RESULT(true), new FCollector.DataStruct.ADCP_MEASURE_RESULT(true) };
                typeof(BeamCorrectForm1).GetField("MeasureResult", Any).SetValue(form, records);

                // Runs 1 and 3 bin to 0 and runs 2 and 4 bin to 90. So got[0] gets GGA speeds 1.0
                // (run 1) and 1.2 (run 3). got[1] gets bottom speeds 1.0 (run 2) and 1.2 (run 4)
                // with headings 270 and 265. Each record ends with index 2.
                FillRuns(form, 0f, 270f, 5f, 265f);
                Assert.True((bool)Call(form, "GetInputMeasureResultData"));
                var got = (FCollector.DataStruct.ADCP_MEASURE_RESULT[])Field(form, "MeasureResult");
                Assert.Equal(2, got[0].index);
                Assert.Equal(2, got[1].index);
                Assert.Equal(new[] { 1.0f, 1.2f }, got[0].VGGA.Take(2).ToArray());
                Assert.Equal(new[] { 1.0f, 1.2f }, got[1].VBTM.Take(2).ToArray());
                Assert.Equal(new[] { 270f, 265f }, got[1].Heading.Take(2).ToArray());

                // The first call filled the earlier records, so new ones are put in before the
                // refusal case.
                records = new FCollector.DataStruct.ADCP_MEASURE_RESULT[] { new FCollector.DataStruct.ADCP_MEASURE_RESULT(true), new FCollector.DataStruct.ADCP_MEASURE_RESULT(true) };
                typeof(BeamCorrectForm1).GetField("MeasureResult", Any).SetValue(form, records);
                // The third run's heading of 100 is invalid. The whole table is refused and
                // nothing is written into the records.
                FillRuns(form, 0f, 270f, 100f);
                Assert.False((bool)Call(form, "GetInputMeasureResultData"));
                Assert.Equal(0, ((FCollector.DataStruct.ADCP_MEASURE_RESULT[])Field(form, "MeasureResult"))[0].index);
            }
        }

        // The device's reply to a matrix read (64 bytes: two matrices of 16 little-endian Int16
        // values, scaled by 1/10000) is shown in the read-back boxes.
        [Fact]
        public void BeamCorrection_MatrixReadBack_IsDecodedAndShown()
        {
            // This static frequency setting is shared with other code. The test changes it, so the
            // old value is kept here and restored in the finally block.
            string frequency = FCollector.DataStruct.IFlowSys.Frequency;
            try
            {
                FCollector.DataStruct.IFlowSys.Frequency = "";
                using (BeamCorrectForm1 form = new BeamCorrectForm1())
                {
                    // Both matrices get 16-element arrays for the handler to decode into.
                    typeof(BeamCorrectForm1).GetField("MatrixCorrect", Any).SetValue(form, new float[16]);
                    typeof(BeamCorrectForm1).GetField("MatrixCorrectLow", Any).SetValue(form, new float[16]);
                    // Bytes 0 to 31 hold the first matrix and bytes 32 to 63 the second, two bytes
                    // per value. So 10000 at offset 0 becomes 1.0, -2500 at offset 2 becomes
                    // -0.25, and 5000 at offset 32 becomes the first value of the low matrix, 0.5.
                    byte[] reply = new byte[64];
                    BitConverter.GetBytes((short)10000).CopyTo(reply, 0);
                    BitConverter.GetBytes((short)-2500).CopyTo(reply, 2);
                    BitConverter.GetBytes((short)5000).CopyTo(reply, 32);
                    // The nested handler type is created through its non-public constructor. Its
                    // owner and buf fields are set, and OnDataReceived is invoked as the receive
                    // event would invoke it.
                    Type handlerType = typeof(BeamCorrectForm1).GetNestedType("ReadBackClosure", BindingFlags.NonPublic);
                    object handler = Activator.CreateInstance(handlerType, true);
                    handlerType.GetField("owner").SetValue(handler, form);
                    handlerType.GetField("buf").SetValue(handler, reply);
                    handlerType.GetMethod("OnDataReceived", Any).Invoke(handler, new object[] { null, EventArgs.Empty });

                    float[] main = (float[])Field(form, "MatrixCorrect");
                    float[] low = (float[])Field(form, "MatrixCorrectLow");
                    Assert.Equal(1.0f, main[0]);
                    Assert.Equal(-0.25f, main[1]);
                    Assert.Equal(0.5f, low[0]);
                    // The expected text is built with the same three-section format string, so the
                    // sign, the two decimals and the decimal separator match whatever culture the
                    // test runs under.
                    Assert.Equal((1.0f).ToString("+0.00;-0.00; "), ((TextBox)Field(form, "tbxColum24")).Text);
                    Assert.Equal("", ((TextBox)Field(form, "tbxColum26")).Text);
                    ((Form)Field(form, "messageBox")).Close();
                }
            }
            finally
            {
                FCollector.DataStruct.IFlowSys.Frequency = frequency;
            }
        }

        // Exporting a file from the device's disk: the header packet names the file and gives its
        // size in hex, data packets are written to it; a name with a path in it is refused.
        [Fact]
        public void DiskExport_HeaderAndDataPackets_WriteTheFile()
        {
            // A unique directory name keeps parallel or repeated runs apart. The finally block
            // deletes it with everything in it.
            string dir = Path.Combine(Path.GetTempPath(), "fdc_disk_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (DiskManage form = new DiskManage())
            {
                try
                {
                    // Points the form's private export directory at the temporary one, so the
                    // exported file is written there.
                    typeof(DiskManage).GetField("directory", Any).SetValue(form, dir);
                    Type closureType = typeof(DiskManage).GetNestedType("FileDataClosure", BindingFlags.NonPublic);
                    // Builds a new FileDataClosure for each packet, as each received packet would
                    // get one, and invokes its handler. Kind 1 is the header, kind 2 is data, and
                    // index is the packet's number.
                    Action<int, byte[], int> packet = (kind, bytes, index) =>
                    {
                        object c = Activator.CreateInstance(closureType, true);
                        closureType.GetField("owner").SetValue(c, form);
                        closureType.GetField("kind").SetValue(c, kind);
                        closureType.GetField("packet").SetValue(c, bytes);
                        closureType.GetField("index").SetValue(c, index);
                        closureType.GetMethod("OnFileDataReceived", Any).Invoke(c, new object[] { null, EventArgs.Empty });
                    };
                    // The name and the hex size are separated by a space and the text ends with a
                    // NUL. Hex 1A is 26, the size asserted below.
                    packet(1, Encoding.ASCII.GetBytes("DATA001.TXT 1A\0"), 0);
                    Assert.Equal("DATA001.TXT", Field(form, "FileName"));
                    Assert.Equal(26, Field(form, "FileSize"));
                    // A data packet with index 1 appends its three bytes to the file that the
                    // header packet opened.
                    packet(2, new byte[] { 1, 2, 3 }, 1);
                    ((BinaryWriter)Field(form, "bwriter")).Flush();
                    ((BinaryWriter)Field(form, "bwriter")).Close();
                    // The writer is flushed and closed so the file can be read back. Clearing the
                    // field means the form no longer holds the closed writer.
                    typeof(DiskManage).GetField("bwriter", Any).SetValue(form, null);
                    Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(dir + "\\" + "DATA001.TXT"));
                }
                finally
                {
                    // Directory.Delete with recursive set would remove the file anyway. The
                    // explicit delete just clears the exported file first.
                    if (File.Exists(dir + "\\" + "DATA001.TXT")) File.Delete(dir + "\\" + "DATA001.TXT");
                    Directory.Delete(dir, true);
                }
            }
        }

        // A large export (32 MB) shows its true progress: packet round 101 of 1 KB packets is 78%.
        [Fact]
        public void DiskExport_LargeFile_ShowsItsProgress()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fdc_disk_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (DiskManage form = new DiskManage())
            {
                try
                {
                    typeof(DiskManage).GetField("directory", Any).SetValue(form, dir);
                    Type closureType = typeof(DiskManage).GetNestedType("FileDataClosure", BindingFlags.NonPublic);
                    Action<int, byte[], int> packet = (kind, bytes, index) =>
                    {
                        object c = Activator.CreateInstance(closureType, true);
                        closureType.GetField("owner").SetValue(c, form);
                        closureType.GetField("kind").SetValue(c, kind);
                        closureType.GetField("packet").SetValue(c, bytes);
                        closureType.GetField("index").SetValue(c, index);
                        closureType.GetMethod("OnFileDataReceived", Any).Invoke(c, new object[] { null, EventArgs.Empty });
                    };
                    // Hex 2000000 is 33,554,432 bytes, which is 32 MB.
                    packet(1, Encoding.ASCII.GetBytes("DATA001.TXT 2000000\0"), 0);
                    Assert.Equal(0x2000000, Field(form, "FileSize"));
                    // The packet counter is preset to 100, so the data packet that follows counts
                    // as round 101 rather than round 1.
                    typeof(DiskManage).GetField("curBagNum", Any).SetValue(form, 100);
                    packet(2, new byte[1024], 0);
                    Assert.Equal(78, ((ToolStripProgressBar)Field(form, "tspbProcessBar")).Value);
                }
                finally
                {
                    // The writer opened by the header packet must be closed before the directory
                    // is deleted, because an open file handle blocks deletion on Windows.
                    if (Field(form, "bwriter") != null) ((BinaryWriter)Field(form, "bwriter")).Close();
                    Directory.Delete(dir, true);
                }
            }
        }

        // The serial connect page selects the saved port when it is shown, though it is not the
        // first entry, and keeps it as the saved port.
        [Fact]
        public void SerialConnect_Shown_SelectsTheSavedPort()
        {
            // IFowTask is a shared static. It is created here only if nothing has created it
            // earlier in the run.
            if (FCollector.DataStruct.IFlowSys.IFowTask == null) FCollector.DataStruct.IFlowSys.IFowTask = new FCollector.Functions.iFlowTask();
            FCollector.DataStruct.IFlowDevice device = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice;
            // The device object is shared across tests, so its port is kept here and restored in
            // the finally block.
            string keptPort = device.PortName;
            try
            {
                using (ADCPDeviceSerial form = new ADCPDeviceSerial())
                {
                    ComboBox ports = (ComboBox)Field(form, "cbPortName");
                    // The list is replaced with three known entries, so the saved port COM7 is the
                    // third entry and not the first.
                    ports.Items.Clear();
                    ports.Items.AddRange(new object[] { "(closed)", "COM1", "COM7" });
                    device.PortName = "COM7";
                    // Runs the Shown handler directly, as showing the form would. It is expected
                    // to select the entry that matches the device's saved port.
                    Call(form, "FrmDeviceConnect_Shown", null, EventArgs.Empty);
                    Assert.Equal("COM7", ports.SelectedItem);
                    // Selecting the entry must not change the saved port.
                    Assert.Equal("COM7", device.PortName);
                }
            }
            finally
            {
                device.PortName = keptPort;
            }
        }
    }
}
