/*
 * Builds the manager's list of survey lines from files on disk and writes line records back out as
 * binary files. Each loader reads its source into FSurveyLine objects, fills in file metadata, and
 * adds them to m_Lines under surveyDataLock. The sources are matching files in fileDirectory, .mea
 * files paired with transects from the project's MEA data, or PD0 files listed by the project's
 * MMT data. At the end, each loader makes the last line CurrentLine. The MEA and MMT loaders clear
 * m_Lines first, report progress through OnLoadingFile, and report files that produced no line
 * through OnLoadingFileErr. Loader exceptions go to IFlowSys.SendCurRunnningErrInfo, while the
 * save methods let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
namespace FSurveyLib
{
	public partial class FSurveyLineManager
	{
		/// <summary>
		/// filename is a search pattern for GetFiles in fileDirectory, so wildcards load every
		/// match. Existing lines in m_Lines are kept and new ones are appended. Files whose Open
		/// returns false are skipped, and an exception ends the loop with the lines added so far
		/// still in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadSurveyFiles(string filename)
		{
			try
			{
				FileInfo[] files = new DirectoryInfo(fileDirectory).GetFiles(filename);
				foreach (FileInfo fileInfo in files)
				{
					FSurveyFile fSurveyFile = new FSurveyFile();
					if (fSurveyFile.Open(fileInfo.FullName, OpenMode.OpenExisting))
					{
						FSurveyLine fSurveyLine = fSurveyFile.ReadSurveyFile();
						fSurveyLine.FilePath = fileInfo.FullName;
						fSurveyLine.FileName = fileInfo.Name;
						// FileSize is whole mebibytes, truncated: a 3,500,000-byte file gives
						// 3500000 / 1048576 = 3.
						fSurveyLine.FileSize = (int)(fileInfo.Length / 1048576);
						fSurveyLine.LineName = fSurveyFile.RunlineName;
						fSurveyLine.IsShow = true;
						if (fSurveyLine.iFlowRecordList.Count != 0)
						{
							// A line's current record is the last entry of iFlowRecordList; an
							// empty list leaves CurIflowInfo as ReadSurveyFile produced it.
							fSurveyLine.CurIflowInfo = fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1];
						}
						// m_Lines is shared state guarded by surveyDataLock; each addition takes
						// the lock on its own, so another thread can see a partly loaded set.
						lock (surveyDataLock)
						{
							m_Lines.Add(fSurveyLine);
						}
					}
					// Close is called for every FSurveyFile, including those whose Open returned
					// false.
					fSurveyFile.Close();
				}
				// The last line becomes current, but it points at its first record rather than
				// its last.
				if (Lines.Length != 0)
				{
					CurrentLine = Lines[Lines.Length - 1];
					if (CurrentLine.iFlowRecordList.Count > 0)
					{
						CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[0];
					}
				}
			}
			catch (Exception ex)
			{
				// The null-conditional call does nothing when no handler is attached, and the
				// exception goes no further.
				string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string name = MethodBase.GetCurrentMethod().Name;
				string methodPath = namespaceName + "." + fullName + "." + name;
				IFlowSys.SendCurRunnningErrInfo?.Invoke(methodPath, ex);
			}
		}

		/// <summary>
		/// Looks for .mea files in fileDirectory with its last five characters removed. Each file
		/// is paired with the MEA transect whose FileName equals the file's name, and files without
		/// such a transect are skipped. m_Lines is cleared first, so this replaces the loaded lines
		/// rather than extending them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadMeaFiles()
		{
			try
			{
				FileInfo[] list = new DirectoryInfo(fileDirectory.Substring(0, fileDirectory.Length - 5)).GetFiles("*.mea");
				MeaStruct meaStruct = new MeaParse().GetMeaParse(IFlowSys.CurProjectPath);
				string fileName = "";
				string filename = "";
				lock (surveyDataLock)
				{
					m_Lines.Clear();
				}
				foreach (FileInfo fileInfo in list)
				{
					FSurveyFile fSurveyFile = new FSurveyFile();
					fileName = fileInfo.Name;
					// Each source gets a backup path under the project's BackUp\Lines folder, for
					// example a.mea becomes a.mea.back there.
					filename = string.Concat(IFlowSys.CurProjectPath + "\\BackUp\\Lines\\", fileName, ".back");
					int transectIndex = meaStruct.transect.FindIndex((MEATransect p) => p.FileName.Equals(fileName));
					if (transectIndex == -1)
					{
						// Skipping here also skips the OnLoadingFile call below, so progress is
						// reported only for paired files.
						continue;
					}
					if (File.Exists(fileInfo.FullName))
					{
						// If creating the backup with CreateNew fails, the user is asked with
						// strSameFileNameTip whether to replace it.
						if (!fSurveyFile.Open(filename, OpenMode.CreateNew))
						{
							DialogResult dialogResult = MessageBox.Show(Properties.Resources.strSameFileNameTip, Properties.Resources.strTips, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
							if (dialogResult == DialogResult.Yes)
							{
								File.Delete(filename);
							}
							if (dialogResult == DialogResult.No)
							{
								// No keeps the existing backup and builds names from fileName, the
								// COPY resource string, a counter and .back, raising the counter
								// 1, 2, ... until no file has that name.
								int copyIndex = 0;
								while (File.Exists(filename))
								{
									copyIndex++;
									filename = IFlowSys.CurProjectPath + "\\BackUp\\Lines\\" + fileName + Properties.Resources.ResourceManager.GetString("COPY") + copyIndex + ".back";
								}
							}
							// After either answer the backup is opened again with CreateNew before
							// the source is read.
							fSurveyFile.Open(filename, OpenMode.CreateNew);
						}
						// The line is read from the .mea source itself using its matched transect;
						// FileName keeps the .mea name, not the backup's.
						FSurveyLine fSurveyLine = fSurveyFile.ReadADPFile(fileInfo.FullName, meaStruct.transect[transectIndex]);
						fSurveyLine.FilePath = fileInfo.FullName;
						fSurveyLine.FileName = fileName;
						fSurveyLine.FileSize = (int)(fileInfo.Length / 1048576);
						fSurveyLine.LineName = fSurveyFile.RunlineName;
						fSurveyLine.IsShow = true;
						if (fSurveyLine.iFlowRecordList.Count != 0)
						{
							fSurveyLine.CurIflowInfo = fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1];
						}
						lock (surveyDataLock)
						{
							m_Lines.Add(fSurveyLine);
						}
						// Once at least two lines exist, OtherLineDataClear gets the newest line's
						// name; here the call is outside the lock.
						if (m_Lines.Count >= 2)
						{
							OtherLineDataClear(m_Lines[m_Lines.Count - 1].LineName);
						}
					}
					// Reports lines loaded so far against the number of .mea files found.
					OnLoadingFile?.Invoke(m_Lines.Count, list.Length);
					fSurveyFile.Close();
				}
				// When fewer lines than files were loaded, each file whose base name matches no
				// line is reported. For example, a.mea has base name a, and a line with FileName
				// a.mea also yields a, so that file counts as found.
				if (Lines.Length < list.Length)
				{
					List<string> missingFiles = new List<string>();
					foreach (FileInfo fileInfo2 in list)
					{
						bool found = false;
						string baseName = fileInfo2.Name.Substring(0, fileInfo2.Name.LastIndexOf("."));
						FSurveyLine[] lines = Lines;
						foreach (FSurveyLine fSurveyLine2 in lines)
						{
							if (baseName.Equals(fSurveyLine2.FileName.Substring(0, fSurveyLine2.FileName.IndexOf("."))))
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							missingFiles.Add(fileInfo2.Name);
						}
					}
					if (missingFiles.Count > 0)
					{
						OnLoadingFileErr?.Invoke(missingFiles);
					}
				}
				if (Lines.Length != 0)
				{
					// The newest line becomes current, and the task parameters are replaced by a
					// clone of its BackPara. Its current record is set to index DataCount - 1.
					CurrentLine = Lines[Lines.Length - 1];
					IFlowSys.IFowTask.ParaSet = (ParaSet)CurrentLine.BackPara.Clone();
					if (CurrentLine.iFlowRecordList.Count > 0)
					{
						CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[CurrentLine.DataCount - 1];
					}
				}
			}
			catch (Exception ex)
			{
				string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string name = MethodBase.GetCurrentMethod().Name;
				string methodPath = namespaceName + "." + fullName + "." + name;
				IFlowSys.SendCurRunnningErrInfo?.Invoke(methodPath, ex);
			}
		}

		/// <summary>
		/// Loads PD0 files listed as transects in the project's MMT data, keeping only transects
		/// with TransectTime above zero whose file exists. m_Lines is cleared first, and lineId
		/// numbers the loaded lines from 1 in load order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadMMTFiles()
		{
			try
			{
				List<MMTTransect> list = (from x in new MMTDataParse().GetMeaParse(IFlowSys.CurProjectPath).transect
										  where x.TransectTime > 0L && File.Exists(x.FilePath)
										  select x).ToList();
				string fileName = "";
				lock (surveyDataLock)
				{
					m_Lines.Clear();
				}
				int loadedCount = 0;
				foreach (MMTTransect item in list)
				{
					FSurveyFile fSurveyFile = new FSurveyFile();
					// fileName is the part of FilePath after the last backslash, so dir\r1.PD0
					// gives r1.PD0.
					fileName = item.FilePath.Substring(item.FilePath.LastIndexOf("\\") + 1);
					if (File.Exists(item.FilePath))
					{
						FileInfo fileInfo = new FileInfo(item.FilePath);
						loadedCount++;
						FSurveyLine fSurveyLine = fSurveyFile.ReadPD0File(item.FilePath, item);
						fSurveyLine.lineId = loadedCount;
						fSurveyLine.FilePath = item.FilePath;
						fSurveyLine.FileName = fileName;
						fSurveyLine.FileSize = (int)(fileInfo.Length / 1048576);
						fSurveyLine.LineName = fSurveyFile.RunlineName;
						// ParaSet and CurRefer are replaced from each line in turn, so after the
						// loop they hold the last loaded line's values. CurRefer is
						// ParaSet.Reference cast to ReferType.
						IFlowSys.IFowTask.ParaSet = (ParaSet)fSurveyLine.BackPara.Clone();
						IFlowSys.IFowTask.CurRefer = (ReferType)IFlowSys.IFowTask.ParaSet.Reference;
						if (fSurveyLine.iFlowRecordList.Count > 0)
						{
							int recordIndex = 0;
							// Each record is processed with its list position as the first
							// argument; the summary is then updated from the last record.
							foreach (iFlowInfo item2 in fSurveyLine.iFlowRecordList)
							{
								item2.GetIFlowData(recordIndex, 0, 0);
								recordIndex++;
							}
							fSurveyLine.UpdateSummaryResult(fSurveyLine.iFlowRecordList.Last(), false);
							fSurveyLine.CurIflowInfo = fSurveyLine.iFlowRecordList[0];
						}
						fSurveyLine.IsShow = true;
						// This runs after the block above, so a non-empty line ends with its last
						// record current.
						if (fSurveyLine.iFlowRecordList.Count != 0)
						{
							fSurveyLine.CurIflowInfo = fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1];
						}
						// Here the add and the OtherLineDataClear call share one lock.
						lock (surveyDataLock)
						{
							m_Lines.Add(fSurveyLine);
							if (m_Lines.Count >= 2)
							{
								OtherLineDataClear(m_Lines[m_Lines.Count - 1].LineName);
							}
						}
					}
					OnLoadingFile?.Invoke(m_Lines.Count, list.Count);
					fSurveyFile.Close();
				}
				if (Lines.Length < list.Count)
				{
					List<string> missingFiles = new List<string>();
					foreach (MMTTransect item2 in list)
					{
						bool found = false;
						string baseName = Path.GetFileNameWithoutExtension(item2.FilePath);
						FSurveyLine[] lines = Lines;
						foreach (FSurveyLine fSurveyLine2 in lines)
						{
							if (!baseName.Equals(fSurveyLine2.FileName.Substring(0, fSurveyLine2.FileName.IndexOf(".back"))))
							{
								continue;
							}
							found = true;
							break;
						}
						if (!found)
						{
							missingFiles.Add(Path.GetFileName(item2.FilePath));
						}
					}
					if (missingFiles.Count > 0)
					{
						OnLoadingFileErr?.Invoke(missingFiles);
					}
				}
				if (Lines.Length != 0)
				{
					CurrentLine = Lines[Lines.Length - 1];
					IFlowSys.IFowTask.ParaSet = (ParaSet)CurrentLine.BackPara.Clone();
					if (CurrentLine.iFlowRecordList.Count > 0)
					{
						CurrentLine.CurIflowInfo = CurrentLine.iFlowRecordList[CurrentLine.DataCount - 1];
					}
				}
			}
			catch (Exception ex)
			{
				string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string fullName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string name = MethodBase.GetCurrentMethod().Name;
				string methodPath = namespaceName + "." + fullName + "." + name;
				IFlowSys.SendCurRunnningErrInfo?.Invoke(methodPath, ex);
			}
		}

		/// <summary>
		/// Writes the arrays back to back, with no lengths or separators, replacing any existing
		/// file. Paths of four characters or fewer are ignored. Other paths must contain a
		/// backslash, since the folder is everything before the last one and is created if absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveByteFile(List<byte[]> arr, string filepath)
		{
			if (filepath.Length <= 4)
			{
				return;
			}
			string path = filepath.Substring(0, filepath.LastIndexOf("\\"));
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			FileStream output = new FileStream(filepath, FileMode.Create, FileAccess.Write);
			BinaryWriter binaryWriter = new BinaryWriter(output);
			for (int i = 0; i < arr.Count; i++)
			{
				binaryWriter.Write(arr[i]);
			}
			binaryWriter.Flush();
			binaryWriter.Close();
			output.Close();
		}

		/// <summary>
		/// Returns false for a null or empty list, a path of four characters or fewer, or when no
		/// record is written. Records that are null, empty or rejected by ADPInfo.Analysis are
		/// skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveBytePD0File(List<iFlowInfo> iFlowList, string filepath)
		{
			if (iFlowList == null || iFlowList.Count == 0)
			{
				return false;
			}
			// list[i] and iFlowList[i] stay aligned because list is built from iFlowList in order
			// and skipped records keep their slot.
			List<byte[]> list = (from x in iFlowList
								 select x.OriADPData.OriData).ToList();
			ADPInfo aDPInfo = new ADPInfo();
			int headpos = 0;
			int fixedpos = 0;
			int varpos = 0;
			int bit_pos = 0;
			if (filepath.Length <= 4)
			{
				return false;
			}
			string directoryPath = filepath.Substring(0, filepath.LastIndexOf("\\"));
			if (!Directory.Exists(directoryPath))
			{
				Directory.CreateDirectory(directoryPath);
			}
			// The temporary name is the target path plus a 32-digit GUID and .tmp, so filepath is
			// touched only after all records are written.
			string tempPath = filepath + "." + Guid.NewGuid().ToString("N") + ".tmp";
			int writtenCount = 0;
			FileStream output = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
			BinaryWriter binaryWriter = new BinaryWriter(output);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == null || list[i].Length == 0)
				{
					continue;
				}
				// Offsets from one record must not carry into the next, so the parser and all four
				// positions are reset per record.
				aDPInfo = new ADPInfo();
				headpos = 0;
				fixedpos = 0;
				varpos = 0;
				bit_pos = 0;
				if (!aDPInfo.Analysis(list[i]))
				{
					continue;
				}
				// Each header section is identified by the 16-bit value at its offset; when
				// several share a value, the last one wins. headpos is 25 bytes past the section
				// whose value is 0.
				for (int j = 0; j < aDPInfo.Header.Sections.Length; j++)
				{
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j]) == 0)
					{
						headpos = aDPInfo.Header.Sections[j] + 25;
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j]) == 256)
					{
						fixedpos = aDPInfo.Header.Sections[j];
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j]) == 128)
					{
						bit_pos = aDPInfo.Header.Sections[j];
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j]) == 1536)
					{
						varpos = aDPInfo.Header.Sections[j];
					}
					// For sections with value 8226, the 16-bit value two bytes in is rewritten:
					// 107 becomes 207, 104 becomes 204 and 105 becomes 205, low byte first.
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j]) != 8226)
					{
						continue;
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j] + 2) == 107)
					{
						byte[] bytes = BitConverter.GetBytes(207);
						list[i][aDPInfo.Header.Sections[j] + 2] = bytes[0];
						list[i][aDPInfo.Header.Sections[j] + 3] = bytes[1];
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j] + 2) == 104)
					{
						byte[] bytes2 = BitConverter.GetBytes(204);
						list[i][aDPInfo.Header.Sections[j] + 2] = bytes2[0];
						list[i][aDPInfo.Header.Sections[j] + 3] = bytes2[1];
					}
					if (BitConverter.ToInt16(list[i], aDPInfo.Header.Sections[j] + 2) == 105)
					{
						byte[] bytes3 = BitConverter.GetBytes(205);
						list[i][aDPInfo.Header.Sections[j] + 2] = bytes3[0];
						list[i][aDPInfo.Header.Sections[j] + 3] = bytes3[1];
					}
				}
				// Heading is patched only when a section with value 128 exists and the record has
				// an external heading source with a valid value.
				if (bit_pos > 0)
				{
					HeadingType headingMode = iFlowList[i].OriADPData.VariableLeader.HeadingMode;
					if (HasExternalHeadingSource(iFlowList[i]))
					{
						float exportHeading = GetHeadingForExport(iFlowList[i]);
						if (FMath.IsValid(exportHeading))
						{
							// The heading is wrapped into [0, 360) and stored as hundredths in two
							// bytes at offset 54. For example, -10 becomes 350, then 35000, giving
							// bytes 0xB8 0x88.
							while (exportHeading < 0f)
							{
								exportHeading += 360f;
							}
							while (exportHeading >= 360f)
							{
								exportHeading -= 360f;
							}
							byte[] bytes4 = BitConverter.GetBytes((ushort)Math.Round(exportHeading * 100f));
							list[i][bit_pos + 54] = bytes4[0];
							list[i][bit_pos + 55] = bytes4[1];
							// Byte 56 is set to 3 only when the record's own heading mode is
							// neither Magnetic nor True.
							if (headingMode != HeadingType.Magnetic && headingMode != HeadingType.True)
							{
								list[i][bit_pos + 56] = 3;
							}
						}
					}
				}
				list[i] = ReplaceExportHeadingSections(list[i], aDPInfo, iFlowList[i]);
				// In Earth coordinates, the byte at headpos becomes 31 and each layer's velocities
				// come from the processed data. For layer k, ReVflow[4k+1] goes to fixedpos+2+8k
				// and ReVflow[4k] to fixedpos+4+8k, each negated and times 1000, or -32768 when
				// invalid. For example, 0.5 gives -500, bytes 0x0C 0xFE.
				if (aDPInfo.FixedLeader.CoorTrans == CoordinateTrans.Earth)
				{
					BitConverter.ToInt16(list[i], list[i].Length - 2);
					_ = list[i][headpos];
					list[i][headpos] = 31;
					for (int k = 0; k < aDPInfo.FixedLeader.WaterLayerCount; k++)
					{
						byte[] bytes5 = new byte[2];
						bytes5 = BitConverter.GetBytes((int)((!FMath.IsValid(iFlowList[i].CurSingleData.ReVflow[4 * k])) ? (-32768f) : ((0f - iFlowList[i].CurSingleData.ReVflow[4 * k]) * 1000f)));
						byte[] bytes6 = new byte[2];
						bytes6 = BitConverter.GetBytes((int)((!FMath.IsValid(iFlowList[i].CurSingleData.ReVflow[4 * k + 1])) ? (-32768f) : ((0f - iFlowList[i].CurSingleData.ReVflow[4 * k + 1]) * 1000f)));
						list[i][fixedpos + 2 + k * 8] = bytes6[0];
						list[i][fixedpos + 3 + k * 8] = bytes6[1];
						list[i][fixedpos + 4 + k * 8] = bytes5[0];
						list[i][fixedpos + 5 + k * 8] = bytes5[1];
					}
					byte[] bytes7 = new byte[2];
					// Vearth[1] and Vearth[0] are negated, scaled by 1000 and truncated to int,
					// keeping only the low two bytes. They are written at varpos+24 and varpos+26
					// only if a section with value 1536 was found.
					byte[] bytes8 = BitConverter.GetBytes(0 - (int)(iFlowList[i].CurSingleData.Vearth[1] * 1000f));
					byte[] bytes9 = BitConverter.GetBytes(0 - (int)(iFlowList[i].CurSingleData.Vearth[0] * 1000f));
					bytes7 = new byte[2] { bytes9[0], bytes9[1] };
					if (varpos > 0)
					{
						list[i][varpos + 24] = bytes8[0];
						list[i][varpos + 25] = bytes8[1];
						list[i][varpos + 26] = bytes7[0];
						list[i][varpos + 27] = bytes7[1];
					}
				}
				list[i] = EnsureExportGnssSections(list[i], aDPInfo, iFlowList[i]);
				// The check value covers every byte but the last two, where it is stored, so it
				// must be computed after all edits.
				byte[] bytes10 = BitConverter.GetBytes(FMath.rdiExamine(list[i], 0, list[i].Length - 2));
				list[i][list[i].Length - 2] = bytes10[0];
				list[i][list[i].Length - 1] = bytes10[1];
				binaryWriter.Write(list[i]);
				writtenCount++;
			}
			binaryWriter.Flush();
			binaryWriter.Close();
			output.Close();
			// writtenCount counts records actually written; if none survived the checks, the temporary file
			// is removed and the target stays as it was.
			if (writtenCount <= 0)
			{
				if (File.Exists(tempPath))
				{
					File.Delete(tempPath);
				}
				return false;
			}
			// The target is deleted first because File.Move throws when the destination exists.
			if (File.Exists(filepath))
			{
				File.Delete(filepath);
			}
			File.Move(tempPath, filepath);
			return true;
		}
	}
}
