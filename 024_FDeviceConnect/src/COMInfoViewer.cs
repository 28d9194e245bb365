/*
 * Shows the raw serial traffic from a GNSS receiver and a compass in a rich text box. Each data
 * handler decodes the received bytes as ASCII and uses Invoke to hand the text to the UI thread,
 * which appends it and scrolls to the end. The GNSS handler also splits out sentences running from
 * '$G' or '$H' up to '*'. If any of them is a GNGGA, GPGGA, GNRMC or GPRMC sentence, it sets the
 * static FCollector SendCMD fields GT and QC. Closing the form detaches both handlers from devices
 * whose port is open.
 */
using DeviceDriver;
using System;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace FDeviceConnect
{
    public class COMInfoViewer : Form
    {
       
        private DeviceDriver.GpsDriver.QuadatiaGpsEx gnssDevice;
        private DeviceDriver.QuadatiaCompass mruDevice;
        public COMInfoViewer()
        {
            InitializeComponent();
            this.FormClosing += CMOInfoViewer_FormClosing;
        }

        private void GnssDevice_OnData(DeviceDriver.GpsDriver.GpsDataEx m, byte[] commData)
        {
            string receiveData = Encoding.ASCII.GetString(commData);
            // Invoke needs a window handle. Data that arrives before the handle exists, or after
            // it is gone, is dropped rather than throwing.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate
                {
                    int startindex = -1;
                    startindex = receiveData.IndexOf('$');
                    List<string> listResult = new List<string>();
                    string[] strArrRecieve;
                    while (startindex!=-1)
                    {
                        // A '$' as the last character has no type letter to inspect, so scanning
                        // stops there.
                        if (startindex + 1 >= receiveData.Length)
                        {
                            break;
                        }
                        if (receiveData[startindex + 1] == 'G')
                        {
                            // IndexOf returns -1 when no '*' follows, which gives endindex =
                            // startindex - 1. The check below then stops scanning, so a sentence
                            // cut off at the end of this chunk is not kept.
                            int endindex = receiveData.Substring(startindex).IndexOf('*') + startindex;
                            if (endindex <= startindex)
                            {
                                break;
                            }
                            // Example: for "$GPGGA,1,2*4F\r\n$Q*", the kept sentence is
                            // "$GPGGA,1,2*". Scanning resumes in "4F\r\n$Q*", and the '$' there is
                            // skipped because the next character is 'Q'.
                            listResult.Add(receiveData.Substring(startindex, endindex - startindex + 1));
                            receiveData = receiveData.Substring(endindex + 1);
                            startindex = receiveData.IndexOf('$');
                        }
                        else if (receiveData[startindex + 1] == 'H')
                        {
                            int endindex = receiveData.Substring(startindex).IndexOf('*') + startindex;
                            if (endindex <= startindex)
                            {
                                break;
                            }
                            listResult.Add(receiveData.Substring(startindex, endindex - startindex + 1));
                            receiveData = receiveData.Substring(endindex + 1);
                            startindex = receiveData.IndexOf('$');
                        }
                        else
                        {
                            // Only the '$' is dropped, so a following '$G' or '$H' in the same
                            // text is still found.
                            receiveData = receiveData.Substring(startindex + 1);
                            startindex = receiveData.IndexOf('$');
                        }
                    }
                    
                    for(int i=0;i< listResult.Count();i++)
                    {
                        // Turning '*' into ',' before splitting makes field 0 the sentence header,
                        // for example "$GPRMC".
                        strArrRecieve = listResult[i].Replace('*', ',').Split(',');
                        if (strArrRecieve[0] == "$GNGGA"
                            || strArrRecieve[0] == "$GPGGA"
                            || strArrRecieve[0] == "$GNRMC"
                            || strArrRecieve[0] == "$GPRMC")
                        {
                            FCollector.DataStruct.IFlowSys.SendCMD.GT = "RMC";
                            FCollector.DataStruct.IFlowSys.SendCMD.QC = "KC";
                        }
                    }
                    // The whole received chunk is displayed, not just the extracted sentences.
                    txtbDataDisPlay.AppendText(Encoding.ASCII.GetString(commData));
                    // Moving the caret to the end and scrolling keeps the newest text in view.
                    txtbDataDisPlay.SelectionStart = txtbDataDisPlay.Text.Length;
                    txtbDataDisPlay.ScrollToCaret();

                }));
            }
        }
        private void MruDevice_OnData(HCollector.DataSturct.CompassInfo m, byte[] commData)
        {
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(delegate
                    {
                        txtbDataDisPlay.AppendText(Encoding.ASCII.GetString(commData));
                        txtbDataDisPlay.SelectionStart = txtbDataDisPlay.Text.Length;
                        txtbDataDisPlay.ScrollToCaret();
                    }
                    ));
                }
        }
        private void CMOInfoViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A handler is detached only while that device's port is open; otherwise it stays
            // attached.
            if (gnssDevice != null && gnssDevice.Comm.IsOpen)
            {
                gnssDevice.OnData -= GnssDevice_OnData;
            }
            if (mruDevice != null && mruDevice.Comm.IsOpen)
            {
                mruDevice.OnData -= MruDevice_OnData;
            }
        }
        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COMInfoViewer));
            this.txtbDataDisPlay = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtbDataDisPlay
            // 
            resources.ApplyResources(this.txtbDataDisPlay, "txtbDataDisPlay");
            this.txtbDataDisPlay.Name = "txtbDataDisPlay";
            // 
            // COMInfoViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtbDataDisPlay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "COMInfoViewer";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private RichTextBox txtbDataDisPlay;
    }
}
