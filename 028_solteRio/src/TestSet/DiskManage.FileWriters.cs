/*
 * Writes received byte chunks into a file in the owner form's directory through two event-handler
 * methods. FileRecord.HandleSave first checks the owner's file name against a bare name with its
 * extension removed. It then appends to an existing file that is still smaller than fileSize, or
 * else creates a new file under the first numbered name not yet on disk.
 * AppendFileWorker.HandleWrite needs an exact name match, appends or creates, and then drives the
 * owner's progress bar. Both add the chunk length to the shared Owner.curSize and pass any
 * exception to SendCurRunnningErrInfo when that callback is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using solteRio.Properties;

namespace solteRio.TestSet
{
    public partial class DiskManage : Form
    {
        private sealed partial class FileRecord
        {
            /// <summary>
            /// The sender and e arguments are not read. Every check runs before the try block, so a
            /// rejected name or a missing folder shows a message box and writes nothing.
            /// </summary>
            internal void HandleSave(object sender, EventArgs e)
            {
                // Cuts fileName at its last extension marker so the prefix check and numbered
                // names use the bare name; LastIndexOf returns -1 when the marker is absent, and
                // the name is then kept whole.
                int extensionIndex = fileName.LastIndexOf(LookupString(6568));
                if (extensionIndex >= 0)
                    fileName = fileName.Remove(extensionIndex);

                if (String.Empty == Owner.FileName)
                {
                    MessageBox.Show(Resources.strFileInfoError); return;
                }

                // The bare name "data" accepts "data.bin" and "database" but rejects "mydata".
                // Invalid file-name characters, which include path separators, are rejected, as
                // are "." and "..", so savePath names an entry directly inside Owner.directory.
                if (!Owner.FileName.StartsWith(fileName)
                    || Owner.FileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                    || Owner.FileName == "." || Owner.FileName == "..")
                {
                    MessageBox.Show(Resources.strFileInfoError);
                    return;
                }
                if (!Directory.Exists(Owner.directory))
                {
                    MessageBox.Show(Resources.strFileSavePathError);
                    return;
                }

                string msg = "";
                string savePath = Owner.directory + @"\" + Owner.FileName;//保存位置;
                try
                {
                    FileStream desFile = null;
                    // There are three cases. An existing file shorter than fileSize is resumed by
                    // appending, an existing file that is at least fileSize gets a numbered copy,
                    // and a missing file is created.
                    if (File.Exists(savePath))
                    {
                        // For example, an existing 2048-byte file with a fileSize of 4096 is
                        // opened for append.
                        if (new FileInfo(savePath).Length < fileSize)
                        {
                            desFile = new FileStream(savePath, FileMode.Append);
                        }
                        else
                        {
                            int copyIndex = 0;
                            // copyIndex counts up from 1 until savePath names no file, so if
                            // copies 1 and 2 already exist the loop stops at 3. Each pass rewrites
                            // Owner.FileName, so the owner keeps the name that was finally chosen.
                            while (File.Exists(savePath))
                            {
                                copyIndex++;
                                string suffix = LookupString(6616) + copyIndex.ToString() + LookupString(6622);
                                // The extension is rebuilt from the same lookup id that was used
                                // when the name was stripped.
                                Owner.FileName = fileName + suffix + LookupString(6568);
                                savePath = Owner.directory + @"\" + Owner.FileName;
                            }
                            desFile = File.Create(savePath);
                            msg = LookupString(6628) + Owner.FileName + LookupString(6658) + ((float)(Owner.FileSize / 1024)).ToString(LookupString(6688)) + @"KB";
                            Owner.ShowStorageProgressTip(new string[] { msg }, 1);
                        }
                    }
                    else
                    {
                        desFile = File.Create(savePath);
                        msg = LookupString(6586) + Owner.FileName;
                        Owner.ShowStorageProgressTip(new string[] { msg }, 1);
                    }
                    // The whole data array goes out in one call, and curSize grows by its length
                    // whichever branch opened the stream.
                    desFile.Write(data, 0, data.Length);
                    msg = LookupString(6706) + (data.Length / 1024f).ToString(LookupString(314)) + @"KB";
                    Owner.ShowStorageProgressTip(new string[] { msg }, 1);
                    // HandleSave only adds to curSize. It never resets curSize or updates the
                    // progress bar.
                    Owner.curSize += data.Length;
                    desFile.Flush();
                    desFile.Close();
                }
                catch (Exception ex)
                {
                    // Namespace is followed by FullName, which repeats it, giving a string like
                    // "solteRio.TestSet.solteRio.TestSet.DiskManage+FileRecord.HandleSave".
                    string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                    string funName = System.Reflection.MethodBase.GetCurrentMethod().Name;

                    string sErrInfo = className + "." + methodName + "." + funName;
                    // When no callback is set, the exception is dropped and the method returns
                    // normally.
                    FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(sErrInfo, ex);
                }
                return;
            }

            /// <summary>
            /// Forwards the id unchanged and returns whatever string the resource lookup gives
            /// back.
            /// </summary>
            private static string LookupString(int id)
            {
                return ResourceAccess.ResourceLookup.ol99ukmDA(id);
            }
        }

        /// <summary>
        /// Carries one chunk to write: the owner form, the file name the chunk belongs to, and the
        /// bytes themselves.
        /// </summary>
        private sealed class AppendFileWorker
        {
            public DiskManage Owner;
            public string fileName;
            public byte[] data;

            internal void HandleWrite(object sender, EventArgs e)
            {
                if (String.Empty == Owner.FileName)
                {
                    MessageBox.Show(Resources.strFileInfoError); return;
                }

                // Unlike HandleSave, the name must match exactly, so this worker writes only to
                // the file it was built for.
                if (fileName != Owner.FileName
                    || Owner.FileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                    || Owner.FileName == "." || Owner.FileName == "..")
                {
                    MessageBox.Show(Resources.strFileInfoError);
                    return;
                }
                if (!Directory.Exists(Owner.directory))
                {
                    MessageBox.Show(Resources.strFileSavePathError);
                    return;
                }

                string msg = "";
                string savePath = Owner.directory + @"\" + Owner.FileName;//保存位置;
                try
                {
                    FileStream desFile;
                    if (File.Exists(savePath))
                    {
                        // An existing file is always appended to, without the size check that
                        // HandleSave does.
                        desFile = new FileStream(savePath, FileMode.Append);
                    }
                    else
                    {
                        desFile = File.Create(savePath);
                        float totalSize = Owner.FileSize / 1024;
                        msg = LookupString(6586) + Owner.FileName + LookupString(6744) + totalSize.ToString(LookupString(314)) + @"KB";
                        Owner.ShowStorageProgressTip(new string[] { msg }, 1);
                    }
                    desFile.Write(data, 0, data.Length);
                    Owner.curSize += data.Length;
                    desFile.Flush();
                    desFile.Close();
                    // This message is shown only after the stream is closed, so it reports a
                    // completed write.
                    msg = LookupString(6776) + Owner.FileName + LookupString(6804) + (data.Length / 1024f).ToString(LookupString(314)) + @"KB";
                    Owner.ShowStorageProgressTip(new string[] { msg }, 1);
                    // curSize 3072 against FileSize 4096 shows 75. A FileSize of zero goes
                    // straight to the completion branch.
                    if (Owner.curSize < Owner.FileSize)
                    {
                        float progress = Owner.curSize * 100f / Owner.FileSize;
                        Owner.ShowProgressBarStatus(progress);
                    }
                    else
                    {
                        Owner.ShowProgressBarStatus(100);
                        // Both counters return to zero so that the next file's progress starts
                        // fresh.
                        Owner.curSize = 0;
                        Owner.FileSize = 0;
                        Owner.ShowStorageProgressTip(new string[] { Owner.FileName + LookupString(6562) + Resources.strFileWriteOver }, 1);
                    }
                }
                catch (Exception ex)
                {
                    string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                    string funName = System.Reflection.MethodBase.GetCurrentMethod().Name;

                    string sErrInfo = className + "." + methodName + "." + funName;
                    FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(sErrInfo, ex);
                }
                return;
            }

            private static string LookupString(int id)
            {
                return ResourceAccess.ResourceLookup.ol99ukmDA(id);
            }
        }

        private sealed partial class FileCheckErrorContext
        {
            public string obj;
            public DiskManage Owner;
        }
    }
}
