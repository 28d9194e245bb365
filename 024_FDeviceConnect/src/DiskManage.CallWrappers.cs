/*
 * Receives file-transfer packets for the form and writes them to disk, and also holds thin static
 * helpers that set WinForms properties and attach handlers through object-typed parameters. A kind
 * 1 packet gives a file name and a hexadecimal size, then opens a BinaryWriter in owner.directory
 * and resets the round counter. A kind 2 packet is appended to that writer while rounds are
 * counted and progress is shown. Both kinds share owner's bwriter, FileName, FileSize and
 * curBagNum, so a header must come before data, and data with no open writer is dropped. An
 * all-zero packet of kind 1 closes the writer and clears the file state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FDeviceConnect;

public partial class DiskManage : Form
{
	/// <summary>
	/// This handler deals with one received packet. kind selects the packet kind, where 1 is a
	/// header carrying the name and size and 2 is file data. packet holds the bytes, and index is the
	/// packet index within the current round.
	/// </summary>
	private sealed class FileDataClosure
	{
		/// <summary>
		/// Only 1 and 2 are acted on; any other value makes the handler return after setting the
		/// culture.
		/// </summary>
		public int kind;

		public byte[] packet;

		/// <summary>
		/// The handler reads and changes this form's writer, file fields, counters and controls
		/// directly, so it has to run on the thread that owns those controls.
		/// </summary>
		public DiskManage owner;

		/// <summary>
		/// Compared with 0 to detect a new round, and combined with owner.curBagNum for the packet
		/// number shown and for the progress.
		/// </summary>
		public int index;

		internal void OnFileDataReceived(object sender, EventArgs e)
		{
			try
			{
				// The culture is set on whatever thread runs the handler, so resource strings such
				// as strNullFile load in Chinese when CurrentLanguage is 0 and in English for any
				// other value.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo((IFlowSys.CurrentLanguage == 0) ? "zh-CN" : "en");
				string info = "";
				if (kind == 1)
				{
					List<byte> list = new List<byte>();
					int packetLength = packet.Length;
					// An empty packet is ignored and no state changes.
					if (packetLength <= 0)
					{
						return;
					}
					list.AddRange(packet);
					List<int> nameRange = new List<int>();
					// The loop stops three bytes before the end so i + 3 stays in range, and i >=
					// 7 keeps the start from going negative. The first match wins, and the name is
					// the 7 bytes before a fixed four-byte marker plus the marker itself. A match
					// at i = 9 gives the range 2..12, an 11-byte name.
					for (int i = 0; i < packetLength - 3; i++)
					{
						if (i >= 7 && list[i] == 46 && list[i + 1] == 84 && list[i + 2] == 88 && list[i + 3] == 84)
						{
							nameRange.Add(i - 7);
							nameRange.Add(i + 3);
							break;
						}
					}
					if (nameRange.Count >= 2 && nameRange[0] > nameRange[1])
					{
						MessageBox.Show(FDeviceConnect.Properties.Resources.strNullFile);
						return;
					}
					// With no marker, a packet holding any nonzero byte is dropped silently. An
					// all-zero packet ends the transfer: it shows 100 percent, closes the writer
					// and resets FileName, and it sets FileSize to -1, which later makes
					// data-packet progress 0.
					if (nameRange.Count < 2)
					{
						byte[] packetBytes = list.ToArray();
						for (int j = 0; j < packetBytes.Length; j++)
						{
							if (packetBytes[j] != 0)
							{
								return;
							}
						}
						info = "上次文件传输未结束,请继续通过DISK_READ_FILE_CMD的回复消息获取剩余文件数据,解发DiskMem24MBReceiveComplete事件以结束文件传输!";
						owner.ShowProgressBarStatus(100f);
						owner.tbxProInfo.AppendText(info);
						if (owner.bwriter != null)
						{
							owner.bwriter.Flush();
							owner.bwriter.Close();
							owner.bwriter.Dispose();
							owner.bwriter = null;
						}
						owner.FileName = string.Empty;
						owner.FileSize = -1;
						return;
					}
					int nameLength = nameRange[1] - nameRange[0] + 1;
					if (list.Count < nameRange[0] + nameLength)
					{
						return;
					}
					string name = Encoding.ASCII.GetString(list.GetRange(nameRange[0], nameLength).ToArray());
					// The name is rejected with the strNullFile message if it holds a character
					// not allowed in a file name or any directory part, so the file can only land
					// directly in owner.directory.
					if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name != Path.GetFileName(name))
					{
						MessageBox.Show(FDeviceConnect.Properties.Resources.strNullFile);
						return;
					}
					owner.FileName = name;
					// The size text starts two bytes past the name's last byte, which skips one
					// separator byte, and it runs to the next zero byte. It is parsed as
					// hexadecimal, so "1F40" gives 8000 bytes, shown as 7.81. If no zero byte
					// follows, IndexOf gives -1, the text stays empty and int.Parse throws. That
					// exception, like one from a packet too short for sizeStart, ends in the catch
					// below.
					int sizeStart = nameRange[1] + 2;
					int sizeLength = list.GetRange(sizeStart, list.Count - sizeStart).IndexOf(0);
					string sizeText = "";
					for (int k = sizeStart; k < sizeStart + sizeLength; k++)
					{
						sizeText += Encoding.ASCII.GetString(list.GetRange(k, 1).ToArray());
					}
					owner.FileSize = int.Parse(sizeText, NumberStyles.HexNumber);
					owner.tsslFileName.Text = owner.FileName;
					owner.tsslFileSize.Text = (owner.FileSize / 1024f).ToString("0.00");
					// The path is joined by plain concatenation with a backslash separator.
					string path = owner.directory + "\\" + owner.FileName;
					if (File.Exists(path))
					{
						DialogResult result = DialogResult.Yes;
						// result is fixed to Yes just above, so an existing file at the path is
						// deleted and the path is reused. The other branches count up to the first
						// free name of the form 1_NAME, 2_NAME.
						switch (result)
						{
						case DialogResult.No:
						{
							int copyNumber = 0;
							while (File.Exists(path))
							{
								copyNumber++;
								path = owner.directory + "\\" + copyNumber + "_" + owner.FileName;
							}
							break;
						}
						default:
						{
							int copyNumber = 0;
							while (File.Exists(path))
							{
								copyNumber++;
								path = owner.directory + "\\" + copyNumber + "_" + owner.FileName;
							}
							break;
						}
						case DialogResult.Yes:
							File.Delete(path);
							break;
						}
					}
					// A writer left from an earlier header is flushed and closed first, so its
					// buffered bytes reach disk and its handle is freed before the field is
					// replaced.
					if (owner.bwriter != null)
					{
						owner.bwriter.Flush();
						owner.bwriter.Close();
						owner.bwriter.Dispose();
						owner.bwriter = null;
					}
					// FileMode.Create makes a new file or truncates an existing one. The writer
					// stays in owner.bwriter until the next header or an all-zero packet closes
					// it.
					owner.bwriter = new BinaryWriter(File.Open(path, FileMode.Create));
					info = "发送大文件传输指令成功,正在进行文件读取校验获取文件名与文件大小,文件名:" + owner.FileName + ",文件大小:" + (owner.FileSize / 1024f).ToString("0.00") + "KB" + "!";
					// With the count reset to 0, the first data packet with index 0 moves it to 1.
					owner.curBagNum = 0;
					owner.tbxProInfo.AppendText(info);
				}
				else
				{
					// Data is written only after a header has opened a writer; otherwise the
					// packet is dropped.
					if (kind != 2 || owner.bwriter == null)
					{
						return;
					}
					// Packets are appended whole and in arrival order. Nothing here checks the
					// index sequence or trims the last packet to FileSize.
					owner.bwriter.Write(packet);
					// index returning to zero starts a new round. The packet number shown is index +
					// 256 × curBagNum; for example, index = 5 in round 2 shows as 517.
					if (index == 0)
					{
						owner.curBagNum++;
					}
					info = "读取" + (index + owner.curBagNum * 256) + "包数据" + ",数据长度" + (packet.Length / 1024f).ToString("0.00") + "KB" + "!";
					owner.tbxProInfo.AppendText(info);
					// The product is taken in long before dividing, so the result is a whole
					// percent. With FileSize 1,000,000, a 1024-byte packet, index 10 and curBagNum
					// 1, (10 + 255) × 1024 × 100 / 1,000,000 gives 27. A FileSize of 0 or -1 gives
					// 0.
					float percent = ((owner.FileSize > 0) ? (long)(index + owner.curBagNum * 255) * packet.Length * 100 / owner.FileSize : 0f);
					// Values strictly within one point of 100, on either side, are set to exactly
					// 100.
					if (100f - percent < 1f && 100f - percent > 0f)
					{
						percent = 100f;
					}
					else if (percent - 100f < 1f && percent - 100f > 0f)
					{
						percent = 100f;
					}
					owner.ShowProgressBarStatus(percent);
				}
			}
			catch (Exception ex)
			{
				// The error tag joins the namespace with the declaring type's full name, which
				// already begins with the namespace, for example
				// FDeviceConnect.FDeviceConnect.DiskManage+FileDataClosure.OnFileDataReceived. The
				// exception is passed on only when SendCurRunnningErrInfo is set; otherwise it is
				// dropped.
				string @namespace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string methodName = Convert.ToString(MethodBase.GetCurrentMethod().Name);
				string muid = @namespace + "." + fullName + "." + methodName;
				IFlowSys.SendCurRunnningErrInfo?.Invoke(muid, ex);
			}
		}
	}

	private sealed partial class ProgressClosure
	{
		/// <summary>
		/// Pairs a progress value with the form that value belongs to.
		/// </summary>
		public float ProgValue;

		public DiskManage owner;
	}

	/// <summary>
	/// This helper and the others below that take object arguments cast them to the concrete type.
	/// A wrong type throws InvalidCastException, and no further checks are made.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetMergeIndex(object item, int value)
	{
		((ToolStripItem)item).MergeIndex = value;
	}

	/// <summary>
	/// SystemColors.Window follows the user's current system color scheme at the time of the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Color GetWindowColor()
	{
		return SystemColors.Window;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBackColor(object control, Color value)
	{
		((Control)control).BackColor = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetReadOnly(object textBox, bool value)
	{
		((TextBoxBase)textBox).ReadOnly = value;
	}

	/// <summary>
	/// ResourceManager.GetString returns null for a name that is not in the resources, and the
	/// result is handed back typed as object.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetResourceString(object resources, object name)
	{
		return ((ResourceManager)resources).GetString((string)name);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetToolTip(object toolTip, object control, object text)
	{
		((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
	}

	/// <summary>
	/// Each call adds another subscription, so attaching the same handler twice makes it run twice
	/// per double-click.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddDoubleClickHandler(object control, object handler)
	{
		((Control)control).DoubleClick += (EventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetControls(object control)
	{
		return ((Control)control).Controls;
	}

	/// <summary>
	/// Adding a control that already has a parent moves it out of its old collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddControl(object controls, object control)
	{
		((Control.ControlCollection)controls).Add((Control)control);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSelectedIndex(object tabControl, int value)
	{
		((TabControl)tabControl).SelectedIndex = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Color GetControlColor()
	{
		return SystemColors.Control;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetListViewBorderStyle(object listView, BorderStyle value)
	{
		((ListView)listView).BorderStyle = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCheckBoxes(object listView, bool value)
	{
		((ListView)listView).CheckBoxes = value;
	}

	/// <summary>
	/// The argument must be a ColumnHeader[]. Its headers are appended after any existing columns,
	/// in array order.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddColumnHeaders(object columns, object headers)
	{
		((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFullRowSelect(object listView, bool value)
	{
		((ListView)listView).FullRowSelect = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetHideSelection(object listView, bool value)
	{
		((ListView)listView).HideSelection = value;
	}

	/// <summary>
	/// With OwnerDraw true, the list view raises DrawColumnHeader, DrawItem and DrawSubItem instead
	/// of painting itself. The three helpers below attach handlers to those events.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetOwnerDraw(object listView, bool value)
	{
		((ListView)listView).OwnerDraw = value;
	}

	/// <summary>
	/// Any value other than SortOrder.None makes the list view keep its items sorted by their text.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSorting(object listView, SortOrder value)
	{
		((ListView)listView).Sorting = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetUseCompatibleStateImageBehavior(object listView, bool value)
	{
		((ListView)listView).UseCompatibleStateImageBehavior = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetView(object listView, View value)
	{
		((ListView)listView).View = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddColumnClickHandler(object listView, object handler)
	{
		((ListView)listView).ColumnClick += (ColumnClickEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddDrawColumnHeaderHandler(object listView, object handler)
	{
		((ListView)listView).DrawColumnHeader += (DrawListViewColumnHeaderEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddDrawItemHandler(object listView, object handler)
	{
		((ListView)listView).DrawItem += (DrawListViewItemEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddDrawSubItemHandler(object listView, object handler)
	{
		((ListView)listView).DrawSubItem += (DrawListViewSubItemEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Color GetMenuBarColor()
	{
		return SystemColors.MenuBar;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetToolStripBackColor(object toolStrip, Color value)
	{
		((ToolStrip)toolStrip).BackColor = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Color GetTransparentColor()
	{
		return Color.Transparent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetItemBackColor(object item, Color value)
	{
		((ToolStripItem)item).BackColor = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDisplayStyle(object item, ToolStripItemDisplayStyle value)
	{
		((ToolStripItem)item).DisplayStyle = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDiskSearchLogo()
	{
		return FDeviceConnect.Properties.Resources.DiskSearchLogo;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetImage(object item, object value)
	{
		((ToolStripItem)item).Image = (Image)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddClickHandler(object item, object handler)
	{
		((ToolStripItem)item).Click += (EventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetOutputAllBtnLogo()
	{
		return FDeviceConnect.Properties.Resources.OutputAllBtnLogo;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDiskCleanBtnLogo()
	{
		return FDeviceConnect.Properties.Resources.DiskCleanBtnLogo;
	}

	/// <summary>
	/// The cast is to ToolStripTextBox, so passing a plain TextBox throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTextBoxBorderStyle(object textBox, BorderStyle value)
	{
		((ToolStripTextBox)textBox).BorderStyle = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetChooseBtnLogo()
	{
		return FDeviceConnect.Properties.Resources.ChooseBtnLogo;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetCommandDownImage()
	{
		return FDeviceConnect.Properties.Resources.CommandDown;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLabelBorderStyle(object label, BorderStyle value)
	{
		((Label)label).BorderStyle = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAutoScaleMode(object container, AutoScaleMode value)
	{
		((ContainerControl)container).AutoScaleMode = value;
	}

	/// <summary>
	/// Same body as GetControls. Both return the control's live ControlCollection, not a copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetFormControls(object control)
	{
		return ((Control)control).Controls;
	}

	/// <summary>
	/// The cast is to DiskManage because DoubleBuffered is protected on Control and can only be set
	/// through an instance of this derived class.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDoubleBuffered(object form, bool value)
	{
		((DiskManage)form).DoubleBuffered = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFormBorderStyle(object form, FormBorderStyle value)
	{
		((Form)form).FormBorderStyle = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetMaximizeBox(object form, bool value)
	{
		((Form)form).MaximizeBox = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetMinimizeBox(object form, bool value)
	{
		((Form)form).MinimizeBox = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetName(object control, object value)
	{
		((Control)control).Name = (string)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetShowIcon(object form, bool value)
	{
		((Form)form).ShowIcon = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddFormClosedHandler(object form, object handler)
	{
		((Form)form).FormClosed += (FormClosedEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddLoadHandler(object form, object handler)
	{
		((Form)form).Load += (EventHandler)handler;
	}

	/// <summary>
	/// Passing true also runs any layout requests held since SuspendLayout; false only lifts the
	/// suspension.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ResumeControlLayout(object control, bool performLayout)
	{
		((Control)control).ResumeLayout(performLayout);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void PerformControlLayout(object control)
	{
		((Control)control).PerformLayout();
	}

	/// <summary>
	/// Same body as ResumeControlLayout.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ResumeFormLayout(object control, bool performLayout)
	{
		((Control)control).ResumeLayout(performLayout);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void PerformFormLayout(object control)
	{
		((Control)control).PerformLayout();
	}
}
