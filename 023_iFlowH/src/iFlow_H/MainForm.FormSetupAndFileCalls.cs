/*
 * Static helpers that take object-typed arguments, cast them to the concrete WinForms, file-system
 * or application type, and do one thing each: set a property, subscribe an event handler, resume
 * or perform layout, or return a lookup result as object. A direct cast throws
 * InvalidCastException when the argument has another type. Because results come back as object,
 * callers must cast them again before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using System.Timers;
using System.IO.Ports;

using System.IO;
using System.Xml.Serialization;

using iFlowH;
using FCollector.DataStruct;
using FCollector.Functions;


using iHCollector.DataStruct;
using FCollector;
using iHCollector.Controls;
using iHCollector;
using solteRioDriver;
using iHDataProcess;
using FCollector.Controls;

using solviRio;
using System.ComponentModel.Design.Serialization;

namespace iFlow_H
{
    /// <summary>
    /// iFlow-H 平台主窗体1
    /// </summary>
    public partial class MainForm : Form
    {

        #region 委托

        /// <summary>
        /// 输出串口数据委托
        /// </summary>
        /// <param name="data"></param>
        public delegate void SendSerialPortDatas(byte[] data);

        #endregion

        #region 辅助方法

        internal static void SetMainMenuStrip(object form, object menuStrip)
        {
            ((Form)form).MainMenuStrip = (MenuStrip)menuStrip;
        }

        internal static void SetControlName2(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetWindowState(object form, FormWindowState state)
        {
            ((Form)form).WindowState = state;
        }

        /// <summary>
        /// Each call adds one more subscription, so calling any Add…Handler twice with the same
        /// handler makes it run twice per event.
        /// </summary>
        internal static void AddActivatedHandler(object form, object handler)
        {
            ((Form)form).Activated += (EventHandler)handler;
        }

        internal static void AddDeactivateHandler(object form, object handler)
        {
            ((Form)form).Deactivate += (EventHandler)handler;
        }

        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        internal static void AddDragDropHandler(object control, object handler)
        {
            ((Control)control).DragDrop += (DragEventHandler)handler;
        }

        internal static void AddDragEnterHandler(object control, object handler)
        {
            ((Control)control).DragEnter += (DragEventHandler)handler;
        }

        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// The component must implement ISupportInitialize, or the cast throws before EndInit runs.
        /// </summary>
        internal static void EndInit2(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Has the same body as ResumeControlLayout; a Form is accepted because Form derives from
        /// Control.
        /// </summary>
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformFormLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void SetPortName(object output, object portName)
        {
            ((QuadatiaHIFlow_Output)output).PortName = (string)portName;
        }

        /// <summary>
        /// The value goes unchanged into the output's BoundRate property; no range check is made
        /// here, so zero or negative values pass through.
        /// </summary>
        internal static void SetBaudRate(object output, int baudRate)
        {
            ((QuadatiaHIFlow_Output)output).BoundRate = baudRate;
        }

        internal static object GetDirectoryName(object path)
        {
            // Path.GetDirectoryName gives "C:\a" for "C:\a\b.txt", and null for null input or a
            // root such as "C:\".
            return Path.GetDirectoryName((string)path);
        }

        internal static object GetFileSuffix(object fileName)
        {
            return FMath.GetFileSuffix((string)fileName);
        }

        internal static object GetInvalidFileNameChars()
        {
            return Path.GetInvalidFileNameChars();
        }

        internal static int IndexOfAnyInvalidChar(object text, object chars)
        {
            // Returns the index of the first character found in chars, or -1 if none is found; for
            // example "a/b" with '/' in chars gives 1, and empty text gives -1.
            return ((string)text).IndexOfAny((char[])chars);
        }

        internal static object GetInvalidSymbolString()
        {
            return iFlowH.Properties.Resources.strInvaildSymbol;
        }

        internal static void SetCustomCommand(object sendCmd, object commands)
        {
            ((iFlowSendCMD)sendCmd).CustomCMD = (string[])commands;
        }

        internal static bool LoadTaskParam(object task, object fileName)
        {
            // The bool is whatever iFlowTask.LoadParam reports for the given file name.
            return ((iFlowTask)task).LoadParam((string)fileName);
        }

        internal static void SetCurrentProjectPath(object path)
        {
            // Writes a static property, so every later reader of IFlowSys.CurrentProjectPath sees
            // the new path.
            IFlowSys.CurrentProjectPath = (string)path;
        }

        internal static int GetVelParamCount(object lines)
        {
            // The argument must be exactly a Dictionary<string, VelParam>; any other dictionary
            // type fails the cast.
            return ((Dictionary<string, VelParam>)lines).Count;
        }

        internal static object GetFiles2(object directory, object searchPattern)
        {
            // A pattern such as "*.xml" yields an empty FileInfo array when nothing matches, and
            // DirectoryInfo.GetFiles throws if the directory does not exist.
            return ((DirectoryInfo)directory).GetFiles((string)searchPattern);
        }

        internal static object GetNoFileString()
        {
            return iFlowH.Properties.Resources.strNoFile;
        }

        internal static object GetFullName(object fileInfo)
        {
            // FileSystemInfo.FullName gives the absolute path, so a FileInfo from GetFiles2 can be
            // turned into a full path here.
            return ((FileSystemInfo)fileInfo).FullName;
        }

        #endregion
    }
}
