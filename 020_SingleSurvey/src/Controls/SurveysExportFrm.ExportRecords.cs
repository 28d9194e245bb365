/*
 * Reads each selected survey file from the user data folder and writes its sounding and track
 * records as delimited text lines, either one output file per survey or a single combined file.
 * The export runs as a loop over the listed files, then over each file's records in order.
 * Heading, roll/pitch/heave and GPS records are not written as lines; they only fill a shared
 * attributes array that later sounding and track records read. Progress, completion and failure
 * are reported through ExportEvent and the per-file event objects, marshalled to the UI thread
 * with Invoke. The CancelExport and IsExporting members are shared with the rest of the form.
 */
using HCollector;
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.Controls;
using HCollector.FunctionClass;
using System.IO;

namespace SingleSurvey.Controls {
	public partial class SurveysExportFrm : SkinForm {
		/// <summary>
		/// Runs one whole export and expects to be called off the UI thread. Every progress
		/// notification is wrapped in InvokeRequired, so if it is called on the UI thread it still
		/// writes the files but raises none of the Begin, EachFile, End, Fatal or Finish events.
		/// </summary>
		void ExportRecords() {
			var exportEvent = new ExportEvent();
			exportEvent.Owner = this;
			// Clears any earlier cancel request and sets the busy flag before work starts;
			// IsExporting goes back to false only at the end of the method.
			CancelExport = false;
			IsExporting = true;
			// The file list is the string array stored in the text box's Tag, not its visible
			// text. Each entry is a bare survey name that is combined with a folder and suffixes
			// below.
			exportEvent.Files = (string[])textBoxFiles.Tag;
			exportEvent.OnlyMark = checkBoxOnlyMark.Checked;
			exportEvent.saveFile = textBoxSavePath.Text;
			if (InvokeRequired) {
				Invoke(new EventHandler(exportEvent.BeginEvent));
			}
			try {
				// Unchecked means one output file per survey; checked means every survey's lines
				// go into the single file at textBoxSavePath.Text.
				if (!cbxFileCombine.Checked) {
					FileEvent fileEvent = new FileEvent();
					fileEvent.Export = exportEvent;
					for (fileEvent.Index = 0; fileEvent.Index < exportEvent.Files.Length; fileEvent.Index++) {
						int i = fileEvent.Index;
						// In per-file mode the save path is used as a folder. For survey "A" and
						// format ".txt", the output is <save path>\A.txt, and the event's saveFile
						// follows each file in turn.
						exportEvent.saveFile = Path.Combine(textBoxSavePath.Text, exportEvent.Files[i] + format);
						// append is false, so an existing file of the same name is overwritten.
						// The using block closes the writer even when the loop breaks on cancel or
						// an exception is thrown.
						using (StreamWriter writer = new StreamWriter(exportEvent.saveFile, false, Encoding.Default)) {
							// Writes the header from the list box items, joined by headerSeparator
							// with no separator after the last item. For example, items Code,
							// North, East give "Code<sep>North<sep>East".
							for (int modeIndex = 0; modeIndex < listBoxMode.Items.Count; modeIndex++) {
								if (modeIndex < listBoxMode.Items.Count - 1) {
									writer.Write(listBoxMode.Items[modeIndex].ToString() + headerSeparator);
								} else {
									writer.Write(listBoxMode.Items[modeIndex].ToString());
								}
							}
							writer.WriteLine(string.Empty);
							// Cancel is checked only after the header is written, so a cancelled
							// export can leave a header-only file for the current survey.
							if (CancelExport) {
								break;
							}
							SurveyFile fileInfo = new SurveyFile();
							// The source is <UserDataPath>\HiSurvey\<name> followed by
							// Keywords.Survey and the file suffix. If Open fails, no records are
							// read, but the file still has its header and the per-file event still
							// fires.
							string filePath = Path.Combine(Path.Combine(SystemPath.UserDataPath, "HiSurvey"), exportEvent.Files[i] + Keywords.Survey + HCollector.Keywords.file.pf);
							if (fileInfo.Open(filePath, OpenMode.Read)) {
								var records = (Array)fileInfo.ReadRecords();
								// One slot per RecordAttr value, indexed by casting the enum.
								// Slots stay null until some record fills them, and a null slot
								// becomes an empty field in the output line.
								string[] attributes = new string[19];
								int startRecord = 1;
								attributes[0] = "";
								// The default DateTime acts as a "no previous point yet" marker
								// for the speed and heading logic below. All of this state is
								// reset for each survey file.
								DateTime lastTime = new DateTime();
								double lastE = 0;
								double lastN = 0;
								double lastAEH = 0;
								double lastAEL = 0;
								// Both sensor timestamps start at the default DateTime. Any real
								// record time is therefore far more than 2000 ms away from it, so
								// Heading and roll/pitch/heave are cleared after the first point
								// unless the matching sensor record came shortly before it.
								DateTime headingTime = new DateTime();
								DateTime rphTime = new DateTime();
								for (int j = 0; j < records.Length; j++) {
									Object onerecord = records.GetValue(j);
									if (CancelExport) {
										break;
									}
									// Record types are matched exactly with Type.Equals, so a
									// subclass of any listed type, and any other type, is skipped
									// without output.
									Type recordType = onerecord.GetType();
									TimeSpan span;

									if (recordType.Equals(typeof(SingleRecord))) {
										SingleRecord sr = (SingleRecord)onerecord;
										// The code column is a running count of written lines
										// starting at 1. It is not the position in the record
										// array, because sensor records and skipped unmarked
										// points do not advance it.
										attributes[(int)RecordAttr.code] = startRecord.ToString();
										attributes[(int)RecordAttr.North] = sr.SampleNorth.ToString(readerFormat);
										attributes[(int)RecordAttr.East] = sr.SampleEast.ToString(readerFormat);
										attributes[(int)RecordAttr.H] = sr.WaterHeight.ToString(readerFormat);
										attributes[(int)RecordAttr.B] = Units.ToFormatCoord(sr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
										attributes[(int)RecordAttr.L] = Units.ToFormatCoord(sr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
										attributes[(int)RecordAttr.Height] = sr.Height.ToString(readerFormat);
										attributes[(int)RecordAttr.DepthH] = sr.SampleDepthH.ToString(readerFormat);
										attributes[(int)RecordAttr.DepthL] = sr.SampleDepthL.ToString(readerFormat);
										attributes[(int)RecordAttr.Time] = sr.Time.ToString(dateTimeFormat);
										// For the first point there is no previous position, so
										// speed is written as zeroText. Heading gets zeroText too,
										// unless a HeadingInfo has already filled it.
										if (lastTime == default(DateTime)) {
											attributes[(int)RecordAttr.Speed] = zeroText;
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = zeroText;
											}
										} else {
											// Speed comes from the previous point's time and
											// east/north and the current ones. Heading is computed
											// from the previous and current B/L only when no
											// recent HeadingInfo value is held.
											attributes[(int)RecordAttr.Speed] = GetSpeed(lastTime, lastE, lastN, sr.Time, sr.SampleEast, sr.SampleNorth).ToString(readerFormat);
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = Azimuth(lastAEH, lastAEL, sr.SampleB, sr.SampleL).ToString(readerFormat);
											}
										}
										// The previous-point state is updated before the OnlyMark
										// filter. Speed and heading for the next written line are
										// therefore measured from the last point read, even if
										// that point was not written.
										lastTime = sr.Time;
										lastN = sr.SampleNorth;
										lastE = sr.SampleEast;
										lastAEH = sr.SampleB;
										lastAEL = sr.SampleL;
										// With only-marked export on, a sounding is written only
										// if its quality flags include the Mark bit.
										if (exportEvent.OnlyMark && ((sr.SampleQuality & SingleRecord.DepthQuality.Mark) == 0)) {
											continue;
										}
										string line = "";
										RecordAttr currentData;
										// Fields follow the order in currentFormat.data, and a
										// separator is appended after every field, including empty
										// ones, so the column count stays fixed. For data [code,
										// North, East] and ',' this builds "1,100.0,200.0,".
										for (int k = 0; k < currentFormat.data.Length; k++) {
											currentData = currentFormat.data[k];
											if (attributes[(int)currentData] != null) {
												line += attributes[(int)currentData];
											}
											line += currentFormat.Separator.ToString();
										}
										// The line is empty only when the format has no columns.
										// Remove then drops the last character, which is the
										// trailing separator when the separator is a single
										// character, giving "1,100.0,200.0".
										if (line != string.Empty) {
											line = line.Remove(line.Length - 1);
											writer.WriteLine(line);
										}
										startRecord++;
										// A heading value is reused while it is at most 2000 ms
										// away from this point. For example, with a HeadingInfo at
										// 10:00:00, points at 10:00:01 and 10:00:03 both print it.
										// After the 10:00:03 point the gap is 3000 ms, so the slot
										// is cleared and the next point falls back to Azimuth.
										span = sr.Time.Subtract(headingTime);
										if (Math.Abs(span.TotalMilliseconds) > 2000) {
											attributes[(int)RecordAttr.Heading] = null;
										}
										// Roll, pitch and heave use a 1000 ms window. Once
										// cleared, they print as empty fields until the next
										// RPHInfo arrives, because nothing recomputes them.
										span = sr.Time.Subtract(rphTime);
										if (Math.Abs(span.TotalMilliseconds) > 1000) {
											attributes[(int)RecordAttr.Roll] = null;
											attributes[(int)RecordAttr.Pitch] = null;
											attributes[(int)RecordAttr.Heave] = null;
										}
									} else if (recordType.Equals(typeof(TrackRecord))) {
										TrackRecord tr = (TrackRecord)onerecord;
										attributes[(int)RecordAttr.code] = startRecord.ToString();
										attributes[(int)RecordAttr.North] = tr.SampleNorth.ToString(readerFormat);
										attributes[(int)RecordAttr.East] = tr.SampleEast.ToString(readerFormat);
										attributes[(int)RecordAttr.H] = tr.WaterHeight.ToString(readerFormat);
										attributes[(int)RecordAttr.B] = Units.ToFormatCoord(tr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
										attributes[(int)RecordAttr.L] = Units.ToFormatCoord(tr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
										attributes[(int)RecordAttr.Height] = tr.Height.ToString(readerFormat);
										attributes[(int)RecordAttr.Time] = tr.Time.ToString(dateTimeFormat);
										if (lastTime == default(DateTime)) {
											attributes[(int)RecordAttr.Speed] = zeroText;
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = zeroText;
											}
										} else {
											attributes[(int)RecordAttr.Speed] = GetSpeed(lastTime, lastE, lastN, tr.Time, tr.SampleEast, tr.SampleNorth).ToString(readerFormat);
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = Azimuth(lastAEH, lastAEL, tr.SampleB, tr.SampleL).ToString(readerFormat);
											}
										}
										lastTime = tr.Time;
										lastN = tr.SampleNorth;
										lastE = tr.SampleEast;
										lastAEH = tr.SampleB;
										lastAEL = tr.SampleL;
										// Track points count as marked when MarkNumber is
										// non-zero. They have no depth values, so the depth
										// columns keep whatever the last sounding in this file
										// left there, or stay empty.
										if (exportEvent.OnlyMark && (tr.MarkNumber == 0)) {
											continue;
										}
										string line = "";
										RecordAttr currentData;
										for (int k = 0; k < currentFormat.data.Length; k++) {
											currentData = currentFormat.data[k];
											if (attributes[(int)currentData] != null) {
												line += attributes[(int)currentData];
											}
											line += currentFormat.Separator.ToString();
										}
										if (line != string.Empty) {
											line = line.Remove(line.Length - 1);
											writer.WriteLine(line);
										}
										startRecord++;
										span = tr.Time.Subtract(headingTime);
										if (Math.Abs(span.TotalMilliseconds) > 2000) {
											attributes[(int)RecordAttr.Heading] = null;
										}
										span = tr.Time.Subtract(rphTime);
										if (Math.Abs(span.TotalMilliseconds) > 1000) {
											attributes[(int)RecordAttr.Roll] = null;
											attributes[(int)RecordAttr.Pitch] = null;
											attributes[(int)RecordAttr.Heave] = null;
										}
									} else if (recordType.Equals(typeof(HeadingInfo))) {
										// Sensor records only update shared state. This heading is
										// printed by the following points for as long as the 2000
										// ms check above keeps it.
										HeadingInfo hi = (HeadingInfo)onerecord;
										attributes[(int)RecordAttr.Heading] = hi.Heading.ToString(angleFormat);
										headingTime = hi.Time;
									} else if (recordType.Equals(typeof(RPHInfo))) {
										// Roll, pitch and heave are formatted with angleFormat and
										// all three share one timestamp for the 1000 ms check.
										RPHInfo rphinfo = (RPHInfo)onerecord;
										attributes[(int)RecordAttr.Roll] = rphinfo.Roll.ToString(angleFormat);
										attributes[(int)RecordAttr.Pitch] = rphinfo.Pitch.ToString(angleFormat);
										attributes[(int)RecordAttr.Heave] = rphinfo.Heave.ToString(angleFormat);
										rphTime = rphinfo.Time;
									} else if (recordType.Equals(typeof(GPSInfo))) {
										// GPS fields are never cleared by a time check, so each
										// one keeps its value for every later point in the file
										// until the next GPSInfo replaces it.
										GPSInfo gi = (GPSInfo)onerecord;
										attributes[(int)RecordAttr.PDOP] = gi.PDOP.ToString(angleFormat);
										attributes[(int)RecordAttr.GpsNum] = gi.StarNum.ToString(zeroText);
										attributes[(int)RecordAttr.GpsStatus] = gi.Quality.ToString();
									}
								}
							}
							// Reported once per survey, after its records and still inside the
							// writer's using block, while Index still points at that survey.
							if (InvokeRequired) {
								Invoke(new EventHandler(fileEvent.EachFileEvent));
							}
						}
					}
				} else {
					// In combined mode the save path is the output file itself, and the header is
					// written once at the top.
					using (StreamWriter writer = new StreamWriter(exportEvent.saveFile, false, Encoding.Default)) {
						for (int modeIndex = 0; modeIndex < listBoxMode.Items.Count; modeIndex++) {
							if (modeIndex < listBoxMode.Items.Count - 1) {
								writer.Write(listBoxMode.Items[modeIndex].ToString() + headerSeparator);
							} else {
								writer.Write(listBoxMode.Items[modeIndex].ToString());
							}
						}
						writer.WriteLine(string.Empty);
						// A single writer stays open across all surveys, so lines from successive
						// files follow each other. Each survey's code numbering and previous-point
						// state still restart at its start.
						CombineFileEvent fileEvent = new CombineFileEvent();
						fileEvent.Export = exportEvent;
						for (fileEvent.Index = 0; fileEvent.Index < exportEvent.Files.Length; fileEvent.Index++) {
							// Cancel is checked before each survey is opened and again before each
							// record, so a cancel stops within the current file.
							if (CancelExport) {
								break;
							}
							SurveyFile fileInfo = new SurveyFile();
							string filePath = Path.Combine(Path.Combine(SystemPath.UserDataPath, "HiSurvey"), exportEvent.Files[fileEvent.Index] + Keywords.Survey + HCollector.Keywords.file.pf);
							if (fileInfo.Open(filePath, OpenMode.Read)) {
								var records = (Array)fileInfo.ReadRecords();
								string[] attributes = new string[20];
								int startRecord = 1;
								attributes[0] = "";
								DateTime lastTime = new DateTime();
								double lastE = 0;
								double lastN = 0;
								double lastAEH = 0;
								double lastAEL = 0;
								DateTime headingTime = new DateTime();
								DateTime rphTime = new DateTime();
								for (int j = 0; j < records.Length; j++) {
									Object onerecord = records.GetValue(j);
									if (CancelExport) {
										break;
									}
									Type recordType = onerecord.GetType();
									TimeSpan span;

									if (recordType.Equals(typeof(SingleRecord))) {
										SingleRecord sr = (SingleRecord)onerecord;
										attributes[(int)RecordAttr.code] = startRecord.ToString();
										attributes[(int)RecordAttr.North] = sr.SampleNorth.ToString(readerFormat);
										attributes[(int)RecordAttr.East] = sr.SampleEast.ToString(readerFormat);
										attributes[(int)RecordAttr.H] = sr.WaterHeight.ToString(readerFormat);
										attributes[(int)RecordAttr.B] = Units.ToFormatCoord(sr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
										attributes[(int)RecordAttr.L] = Units.ToFormatCoord(sr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
										attributes[(int)RecordAttr.Height] = sr.Height.ToString(readerFormat);
										attributes[(int)RecordAttr.DepthH] = sr.SampleDepthH.ToString(readerFormat);
										attributes[(int)RecordAttr.DepthL] = sr.SampleDepthL.ToString(readerFormat);
										// Only the combined branch fills DepthD, as DepthL minus
										// DepthH. For example, 12.40 and 12.10 give 0.30 under
										// readerFormat.
										attributes[(int)RecordAttr.DepthD] = (sr.SampleDepthL - sr.SampleDepthH).ToString(readerFormat);
										attributes[(int)RecordAttr.Time] = sr.Time.ToString(dateTimeFormat);
										if (lastTime == default(DateTime)) {
											attributes[(int)RecordAttr.Speed] = zeroText;
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = zeroText;
											}
										} else {
											attributes[(int)RecordAttr.Speed] = GetSpeed(lastTime, lastE, lastN, sr.Time, sr.SampleEast, sr.SampleNorth).ToString(readerFormat);
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = Azimuth(lastAEH, lastAEL, sr.SampleB, sr.SampleL).ToString(readerFormat);
											}
										}
										lastTime = sr.Time;
										lastN = sr.SampleNorth;
										lastE = sr.SampleEast;
										lastAEH = sr.SampleB;
										lastAEL = sr.SampleL;
										// The same Mark-bit filter as in per-file mode applies.
										// Filtered points still updated lastTime and the positions
										// above.
										if (exportEvent.OnlyMark && ((sr.SampleQuality & SingleRecord.DepthQuality.Mark) == 0)) {
											continue;
										}
										string line = "";
										RecordAttr currentData;
										for (int k = 0; k < currentFormat.data.Length; k++) {
											currentData = currentFormat.data[k];
											if (attributes[(int)currentData] != null) {
												line += attributes[(int)currentData];
											}
											line += currentFormat.Separator.ToString();
										}
										if (line != string.Empty) {
											line = line.Remove(line.Length - 1);
											writer.WriteLine(line);
										}
										startRecord++;
										span = sr.Time.Subtract(headingTime);
										if (Math.Abs(span.TotalMilliseconds) > 2000) {
											attributes[(int)RecordAttr.Heading] = null;
										}
										span = sr.Time.Subtract(rphTime);
										if (Math.Abs(span.TotalMilliseconds) > 1000) {
											attributes[(int)RecordAttr.Roll] = null;
											attributes[(int)RecordAttr.Pitch] = null;
											attributes[(int)RecordAttr.Heave] = null;
										}
									} else if (recordType.Equals(typeof(TrackRecord))) {
										TrackRecord tr = (TrackRecord)onerecord;
										attributes[(int)RecordAttr.code] = startRecord.ToString();
										attributes[(int)RecordAttr.North] = tr.SampleNorth.ToString(readerFormat);
										attributes[(int)RecordAttr.East] = tr.SampleEast.ToString(readerFormat);
										attributes[(int)RecordAttr.H] = tr.WaterHeight.ToString(readerFormat);
										attributes[(int)RecordAttr.B] = Units.ToFormatCoord(tr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
										attributes[(int)RecordAttr.L] = Units.ToFormatCoord(tr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
										attributes[(int)RecordAttr.Height] = tr.Height.ToString(readerFormat);
										attributes[(int)RecordAttr.Time] = tr.Time.ToString(dateTimeFormat);
										if (lastTime == default(DateTime)) {
											attributes[(int)RecordAttr.Speed] = zeroText;
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = zeroText;
											}
										} else {
											attributes[(int)RecordAttr.Speed] = GetSpeed(lastTime, lastE, lastN, tr.Time, tr.SampleEast, tr.SampleNorth).ToString(readerFormat);
											if (attributes[(int)RecordAttr.Heading] == null) {
												attributes[(int)RecordAttr.Heading] = Azimuth(lastAEH, lastAEL, tr.SampleB, tr.SampleL).ToString(readerFormat);
											}
										}
										lastTime = tr.Time;
										lastN = tr.SampleNorth;
										lastE = tr.SampleEast;
										lastAEH = tr.SampleB;
										lastAEL = tr.SampleL;
										if (exportEvent.OnlyMark && (tr.MarkNumber == 0)) {
											continue;
										}
										string line = "";
										RecordAttr currentData;
										for (int k = 0; k < currentFormat.data.Length; k++) {
											currentData = currentFormat.data[k];
											if (attributes[(int)currentData] != null) {
												line += attributes[(int)currentData];
											}
											line += currentFormat.Separator.ToString();
										}
										if (line != string.Empty) {
											line = line.Remove(line.Length - 1);
											writer.WriteLine(line);
										}
										startRecord++;
										span = tr.Time.Subtract(headingTime);
										if (Math.Abs(span.TotalMilliseconds) > 2000) {
											attributes[(int)RecordAttr.Heading] = null;
										}
										span = tr.Time.Subtract(rphTime);
										if (Math.Abs(span.TotalMilliseconds) > 1000) {
											attributes[(int)RecordAttr.Roll] = null;
											attributes[(int)RecordAttr.Pitch] = null;
											attributes[(int)RecordAttr.Heave] = null;
										}
									} else if (recordType.Equals(typeof(HeadingInfo))) {
										HeadingInfo hi = (HeadingInfo)onerecord;
										attributes[(int)RecordAttr.Heading] = hi.Heading.ToString(angleFormat);
										headingTime = hi.Time;
									} else if (recordType.Equals(typeof(RPHInfo))) {
										RPHInfo rphinfo = (RPHInfo)onerecord;
										attributes[(int)RecordAttr.Roll] = rphinfo.Roll.ToString(angleFormat);
										attributes[(int)RecordAttr.Pitch] = rphinfo.Pitch.ToString(angleFormat);
										attributes[(int)RecordAttr.Heave] = rphinfo.Heave.ToString(angleFormat);
										rphTime = rphinfo.Time;
									} else if (recordType.Equals(typeof(GPSInfo))) {
										GPSInfo gi = (GPSInfo)onerecord;
										attributes[(int)RecordAttr.PDOP] = gi.PDOP.ToString(angleFormat);
										attributes[(int)RecordAttr.GpsNum] = gi.StarNum.ToString(zeroText);
										attributes[(int)RecordAttr.GpsStatus] = gi.Quality.ToString();
									}
								}
							}
							// Fired after each survey's records are appended, including a survey
							// whose file could not be opened.
							if (InvokeRequired) {
								Invoke(new EventHandler(fileEvent.EachFileEvent));
							}
						}
					}
				}
				// Reached only when every file was processed without an exception. A cancel also
				// leaves the loops normally, so it reports End as well.
				if (InvokeRequired) {
					Invoke(new EventHandler(exportEvent.EndEvent));
				}
			} catch {
				// Any exception from file I/O or record formatting ends the whole export. The
				// writer is disposed by its using block and the UI receives the fatal event
				// instead of End.
				if (InvokeRequired) {
					Invoke(new EventHandler(exportEvent.FatalEvent));
				}
			}
			// Runs after both the success path and the failure path, so the UI always gets a final
			// notification when called off the UI thread.
			if (InvokeRequired) {
				Invoke(new EventHandler(exportEvent.FinishEvent));
			}
			// Cleared last, after the finish notification, so callers polling the flag see the
			// export as running until every event has been raised.
			IsExporting = false;
		}
	}
}
