/*
 * Receives a file from the device in pieces and saves it into the owner form's directory, sharing
 * the name, declared size, running byte count and saved path through fields on the owner
 * DiskManage. The header closure has to run first: it records the name and size, and each later
 * chunk is checked against that name before it is written. Each chunk either appends to an
 * unfinished file or goes to a new file with a free numbered name. Progress is measured as bytes
 * written against the declared size, and the counters reset when the file is complete. OpenDisk
 * hooks up the display handler and asks the device to open its disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FDeviceDriver;
using FDeviceConnect.Properties;
using System.IO;
using HCollector.FunctionClass;
using FCollector.DataStruct;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace FDeviceConnect
{
    public partial class DiskManage : Form
    {
		private sealed partial class FileHeaderClosure
		{
			/// <summary>
			/// Stores the announced name and size on the owner so the following chunks can be
			/// matched against them, then resets the progress bar to zero.
			/// </summary>
			internal void ShowFileInfo(object sender, System.EventArgs e)
			{
				owner.FileName = fileName;
				owner.FileSize = fileSize;
				owner.tsslFileName.Text = owner.FileName;
				owner.tsslFileSize.Text = ((float)(owner.FileSize / 1024)).ToString("kB");
				owner.ShowProgressBarStatus(0f);
			}
		}

		/// <summary>
		/// Holds one received chunk together with the name and declared size that arrived with it.
		/// </summary>
		private sealed class FileDataWriter
		{
			public string fileName;

			public DiskManage owner;

			public int fileSize;

			public byte[] data;

			internal void WriteFileData(object sender, System.EventArgs e)
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo((IFlowSys.CurrentLanguage == 0) ? "" : "");
				// The chunk's name is cut at the last separator so that it can be compared as a
				// prefix with the name recorded from the header; a chunk that arrives before any
				// header is rejected.
				int i = fileName.LastIndexOf("");
				fileName = fileName.Remove(i);
				if (owner.FileName == string.Empty || !owner.FileName.StartsWith(fileName))
				{
					MessageBox.Show(Resources.strFileInfoError);
					return;
				}
				if (!Directory.Exists(owner.directory))
				{
					MessageBox.Show(Resources.strFileSavePathError);
					return;
				}
				string message = "";
				string path = owner.directory + "" + owner.FileName;
				// Rejects a combined path that resolves outside the save directory.
				if (!IsInsideDirectory(owner.directory, path))
				{
					MessageBox.Show(Resources.strFileInfoError);
					return;
				}
				try
				{
					FileStream stream = null;
					float sizeKb;
					if (File.Exists(path))
					{
						// An existing file shorter than fileSize is treated as an unfinished file and
						// appended to. Otherwise the data goes to a new file under a numbered
						// name, so the existing file is never overwritten.
						if (new FileInfo(path).Length < fileSize)
						{
							stream = new FileStream(path, FileMode.Append);
						}
						else
						{
							// The counter starts at 1 and rises until the name is free: if the
							// numbered names for 1 and 2 already exist, the file is saved under 3.
							int index = 0;
							while (File.Exists(path))
							{
								index++;
								string suffix = "" + index.ToString() + "";
								owner.FileName = fileName + suffix + "";
								path = owner.directory + "" + owner.FileName;
							}
							// The name has changed, so the containment check runs again.
							if (!IsInsideDirectory(owner.directory, path))
							{
								MessageBox.Show(Resources.strFileInfoError);
								return;
							}
							stream = File.Create(path);
							sizeKb = owner.FileSize / 1024;
							message = "" + owner.FileName + "" + sizeKb.ToString("kB") + "";
							owner.ShowStorageProgressTip(new string[] { message }, 1);
						}
					}
					else
					{
						stream = File.Create(path);
						sizeKb = owner.FileSize / 1024;
						message = "" + owner.FileName + "" + sizeKb.ToString("kB") + "";
						owner.ShowStorageProgressTip(new string[] { message }, 1);
					}
					stream.Write(data, 0, data.Length);
					// curSize adds up across chunks until it reaches the size from the header.
					owner.curSize = owner.curSize + data.Length;
					stream.Flush();
					stream.Close();
					owner.filePath = path;
					sizeKb = data.Length / 1024f;
					message = "" + owner.FileName + "" + sizeKb.ToString("") + "";
					owner.ShowStorageProgressTip(new string[] { message }, 1);
					if (owner.curSize < owner.FileSize)
					{
						// For example, 2048 bytes written out of 8192 gives 25 percent.
						float percent = owner.curSize * 100f / owner.FileSize;
						owner.ShowProgressBarStatus(percent);
					}
					else
					{
						owner.ShowProgressBarStatus(100f);
						// Clearing both counters lets the next file start from zero.
						owner.curSize = 0;
						owner.FileSize = 0;
						owner.ShowStorageProgressTip(new string[] { owner.FileName + "" + Resources.strFileWriteOver }, 1);
					}
				}
				catch (Exception ex)
				{
					// The error is passed on with its namespace, type and method to the optional
					// error callback; if no callback is set, nothing is reported.
					MethodBase method = MethodBase.GetCurrentMethod();
					string info = method.DeclaringType.Namespace + "" + method.DeclaringType.FullName + "" + method.Name;
					IFlowSys.SendCurRunnningErrInfo?.Invoke(info, ex);
				}
			}

			/// <summary>
			/// Both paths are made absolute, and the root gets a trailing separator so that a
			/// sibling folder whose name only starts with the root's name does not match. The
			/// comparison ignores case, and any failure to resolve a path counts as outside.
			/// </summary>
			private static bool IsInsideDirectory(string baseDir, string path)
			{
				try
				{
					string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
					if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
					{
						root += Path.DirectorySeparatorChar;
					}
					return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Returns silently when there is no device or analyzer, and does nothing unless the port
		/// is open.
		/// </summary>
		private async void OpenDisk()
		{
			if (adcpDevice == null)
			{
				return;
			}
			ReceiveEx<ProtocolIFlow, ADPInfo> receiver = adcpDevice;
			if (receiver.DataAnalyzer == null)
			{
				return;
			}
			if (receiver.Comm.IsOpen)
			{
				DisConnectTextShow();
				receiver.DataAnalyzer.OnOpenDiskDisplay += OpenDiskDisplay;
				receiver.DataAnalyzer.SendOpenDisk(receiver.Comm);
			}
		}
	}
}
