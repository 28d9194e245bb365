/*
 * Gives the form's setup code helpers that take controls, handlers and images typed as object,
 * cast each to its WinForms type, and then set one property, attach one handler, or return one
 * resource image or system color. A cast to the wrong type throws InvalidCastException instead of
 * being skipped. The nested state classes hold a value captured before their (sender, EventArgs)
 * method runs. That method later writes the value to the form's progress bar, info text box or
 * storage tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using solteRio.Properties;

namespace solteRio.TestSet
{
    public partial class DiskManage : Form
    {
        internal static void SetListViewMode(object listView, View view)
        {
            ((ListView)listView).View = view;
        }

        /// <summary>
        /// The handler must be a ColumnClickEventHandler or the cast throws. Because += adds rather
        /// than replaces, calling this twice makes the handler run twice per click.
        /// </summary>
        internal static void AddColumnClickHandler(object listView, object handler)
        {
            ((ListView)listView).ColumnClick += (ColumnClickEventHandler)handler;
        }

        internal static void AddDrawColumnHeaderHandler(object listView, object handler)
        {
            ((ListView)listView).DrawColumnHeader += (DrawListViewColumnHeaderEventHandler)handler;
        }

        internal static void AddDrawItemHandler(object listView, object handler)
        {
            ((ListView)listView).DrawItem += (DrawListViewItemEventHandler)handler;
        }

        internal static void AddDrawSubItemHandler(object listView, object handler)
        {
            ((ListView)listView).DrawSubItem += (DrawListViewSubItemEventHandler)handler;
        }

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static Color GetMenuBarColor()
        {
            return SystemColors.MenuBar;
        }

        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetToolStripItemBackColor(object item, Color color)
        {
            ((ToolStripItem)item).BackColor = color;
        }

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        internal static object GetDiskSearchLogo()
        {
            return Resources.DiskSearchLogo;
        }

        internal static void SetToolStripItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void AddToolStripItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static object GetOutputAllButtonLogo()
        {
            return Resources.OutputAllBtnLogo;
        }

        internal static object GetDiskCleanButtonLogo()
        {
            return Resources.DiskCleanBtnLogo;
        }

        internal static object GetCommandDownImage()
        {
            return Resources.CommandDown;
        }

        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        internal static void SetToolStripTextBoxBorderStyle(object textBox, BorderStyle style)
        {
            ((ToolStripTextBox)textBox).BorderStyle = style;
        }

        internal static object GetChooseButtonLogo()
        {
            return Resources.ChooseBtnLogo;
        }

        internal static void SetLabelBorderStyle(object label, BorderStyle style)
        {
            ((Label)label).BorderStyle = style;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// Returns the live Control.ControlCollection boxed as object, and AddChildControl expects
        /// exactly this object as its first argument.
        /// </summary>
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddChildControl(object controls, object child)
        {
            ((Control.ControlCollection)controls).Add((Control)child);
        }

        /// <summary>
        /// The cast is to DiskManage rather than Control because DoubleBuffered is protected on
        /// Control, so this class can set it only through a DiskManage reference.
        /// </summary>
        internal static void SetDoubleBuffered(object control, bool value)
        {
            ((DiskManage)control).DoubleBuffered = value;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetShowIcon(object form, bool value)
        {
            ((Form)form).ShowIcon = value;
        }

        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Same body as ResumeContainerLayout. When performLayout is true, layout requests held
        /// back since SuspendLayout run at once; when false, they wait for the next layout pass.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeContainerLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformContainerLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// ProgValue and owner are set before UpdateProgress runs, and the method reads ProgValue
        /// when it is invoked, not when the delegate is made.
        /// </summary>
        private sealed class ProgressBarState
        {
            public float ProgValue;
            public DiskManage owner;

            internal void UpdateProgress(object sender, EventArgs e)
            {
                // A negative value leaves both the bar and the label exactly as they were.
                if (ProgValue < 0f)
                {
                    return;
                }
                // The clamp is written back into the field. For example, 120.5 becomes 100, so
                // later calls without a new value also see 100.
                if (ProgValue >= 100f)
                {
                    ProgValue = 100f;
                }
                // The cast truncates toward zero, so 57.9 sets the bar to 57, while the label
                // below formats the unrounded float.
                owner.tspbProcessBar.Value = (int)ProgValue;
                // The label is the float formatted with a format string fetched from
                // ResourceAccess.ResourceLookup, followed by a second fetched string.
                owner.tsslProgInfo.Text = ProgValue.ToString(ResourceAccess.ResourceLookup.ol99ukmDA(314))
                    + ResourceAccess.ResourceLookup.ol99ukmDA(326);
            }
        }

        /// <summary>
        /// Holds the text to append so the append can run later as a handler taking (sender,
        /// EventArgs).
        /// </summary>
        private sealed class InfoWriter
        {
            public DiskManage owner;
            public string proInfo;

            internal void WriteProInfo(object sender, EventArgs e)
            {
                // AppendText adds no separator, so any line break has to be part of proInfo
                // already.
                owner.tbxProInfo.AppendText(proInfo);
            }
        }

        /// <summary>
        /// Captures a file name and a pass/fail flag so the tip text is built only when VerifyFile
        /// runs.
        /// </summary>
        private sealed class DataVerificationContext
        {
            public string fileName;
            public bool isTrue;
            public DiskManage owner;

            internal void VerifyFile(object sender, EventArgs e)
            {
                // The message is the file name, then a fetched separator string, then the OK or
                // error text chosen by isTrue.
                string message = fileName + ResourceAccess.ResourceLookup.ol99ukmDA(6562);
                if (isTrue)
                {
                    message += Resources.strDataVerificationOK;
                }
                else
                {
                    message += Resources.strDataVerificationErr;
                }
                // The message goes to ShowStorageProgressTip as a one-element array.
                owner.ShowStorageProgressTip(new string[] { message }, 0);
            }
        }

        private sealed partial class FileRecord
        {
            /// <summary>
            /// FileRecord's fields are only declared here, and nothing shown ties fileSize to the
            /// length of data.
            /// </summary>
            public string fileName;
            public DiskManage Owner;
            public int fileSize;
            public byte[] data;
        }
    }
}
