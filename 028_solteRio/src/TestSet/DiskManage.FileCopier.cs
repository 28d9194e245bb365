/*
 * Writes the bytes in Buffer to a .bin file in the owning form's directory and reports progress
 * through the owner. The save handler checks the file name and directory, then creates the file,
 * appends to it, or moves to a new numbered copy. It adds each write to the owner's curSize and
 * compares that with FileSize. When the two are equal, both counters reset to zero and a
 * completion tip is shown. Exceptions go to an optional error callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FCollector.DataStruct;
using solteRio.Properties;

namespace solteRio.TestSet
{
	public partial class DiskManage : Form
	{
		private sealed partial class FileCopier
		{
			internal void OnSaveClicked(object sender, EventArgs e)
			{
				// BaseName is cut at its last ".bin"; without it, LastIndexOf gives -1 and the name
				// is kept whole.
				int binIndex = this.BaseName.LastIndexOf(".bin");
				if (binIndex >= 0)
					this.BaseName = this.BaseName.Remove(binIndex);
				// The current file name must be non-empty and start with the trimmed base name, or
				// the save is refused.
				if (this.Owner.FileName == string.Empty || !this.Owner.FileName.StartsWith(this.BaseName))
				{
					MessageBox.Show(Resources.strFileInfoError);
					return;
				}
				if (!Directory.Exists(this.Owner.directory))
				{
					MessageBox.Show(Resources.strFileSavePathError);
					return;
				}
				string message = "";
				string path = this.Owner.directory + "\\" + this.Owner.FileName;
				try
				{
					// Adding the trailing separator stops a sibling folder from passing the check,
					// so "C:\data2\x" is not taken as inside "C:\data".
					string fullDir = Path.GetFullPath(this.Owner.directory).TrimEnd('\\') + "\\";
					if (!Path.GetFullPath(path).StartsWith(fullDir, StringComparison.OrdinalIgnoreCase))
					{
						MessageBox.Show(Resources.strFileInfoError);
						return;
					}
					byte[] data = this.Buffer;
					int dataLength = this.DataLength;
					FileStream fileStream;
					if (!File.Exists(path))
					{
						fileStream = File.Create(path);
						message = this.BuildStartMessage();
						this.Owner.ShowStorageProgressTip(new string[]
						{
							message
						}, 1);
					}
					else if (new FileInfo(path).Length + data.Length > dataLength)
					{
						// If the existing size plus the new bytes would exceed DataLength, this
						// picks the first free name: base(1).bin, then base(2).bin, and so on.
						int copyNumber = 0;
						while (File.Exists(path))
						{
							copyNumber++;
							string suffix = "(" + copyNumber.ToString() + ")";
							this.Owner.FileName = this.BaseName + suffix + ".bin";
							path = this.Owner.directory + "\\" + this.Owner.FileName;
						}
						fileStream = File.Create(path);
						message = this.BuildStartMessage();
						this.Owner.ShowStorageProgressTip(new string[]
						{
							message
						}, 1);
					}
					else
					{
						// While there is room, the buffer is appended to the existing file.
						fileStream = new FileStream(path, FileMode.Append);
					}
					fileStream.Write(data, 0, data.Length);
					this.Owner.curSize += data.Length;
					fileStream.Flush();
					fileStream.Close();
					message = string.Concat(new string[]
					{
						"继续写文件",
						this.Owner.FileName,
						",已写 ",
						(data.Length / 1024f).ToString("f1"),
						" KB"
					});
					this.Owner.ShowStorageProgressTip(new string[]
					{
						message
					}, 1);
					// Only an exact match ends the file, so if curSize goes past FileSize, neither
					// branch runs.
					if (this.Owner.curSize == this.Owner.FileSize)
					{
						this.Owner.ShowProgressBarStatus(100f);
						this.Owner.curSize = 0;
						this.Owner.FileSize = 0;
						this.Owner.ShowStorageProgressTip(new string[]
						{
							this.Owner.FileName + (string)GetResourceString(6562) + Resources.strFileWriteOver
						}, 1);
					}
					else if (this.Owner.curSize < this.Owner.FileSize)
					{
						// For example, a curSize of 512 with a FileSize of 2048 gives 25.
						this.Owner.ShowProgressBarStatus(Owner.curSize * 100f / Owner.FileSize);
					}
				}
				catch (Exception ex)
				{
					// The error callback gets an identifier made from the namespace, type name and
					// method name, and is only called if it is set.
					string @namespace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
					string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
					string name = MethodBase.GetCurrentMethod().Name;
					string methodId = @namespace + "." + fullName + "." + name;
					FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(methodId, ex);
				}
			}

			private string BuildStartMessage()
			{
				float sizeKb = this.Owner.FileSize / 1024;
				return string.Concat(new string[]
				{
					"开始写文件",
					this.Owner.FileName,
					",文件大小 ",
					sizeKb.ToString("f1"),
					" KB"
				});
			}

			/// <summary>
			/// Returns the looked-up resource as an object, which callers cast to string.
			/// </summary>
			internal static object GetResourceString(int id)
			{
				return ResourceAccess.ResourceLookup.ol99ukmDA(id);
			}
		}
	}
}
