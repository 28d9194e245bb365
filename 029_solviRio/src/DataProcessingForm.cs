/*
 * Builds an Excel workbook of per-record velocity and layer data from survey records, taken either
 * from hex text in a spreadsheet or from raw binary files. btScan_Click reads an .hbf file as an
 * xlsx workbook, and DataRead decodes the hex in column 2 of each row into pd0Datalist.
 * btnPd0Import_Click appends whole binary files to importPd0DataList. btOutput_Click runs
 * ProcessDataSynchronously on a worker thread, which fills DataTemplate.xlsx with
 * AssignmentValueImportPd0 when any binary file was imported, and otherwise with
 * AssignmentValueNew. The filler leaves the row count in totalRow, which decides whether the sheet
 * is saved directly or split into 200-row temporary parts that MergeExcelFiles joins.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using System.Threading.Tasks;
using iHCollector.Controls;
using System.Diagnostics;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using FCollector.Functions;
using FCollector.DataStruct;
using solviRio.Properties;

namespace solviRio
{
	public class DataProcessingForm :System.Windows.Forms.Form
	{

		
		public DataProcessingForm()
		{
	
			InitializeComponent();
			// Export stays disabled until btScan_Click or btnPd0Import_Click has loaded a source.
			btOutput.Enabled = false;
		}


		/// <summary>
		/// One decoded byte array per readable spreadsheet row, in row order; AssignmentValueNew
		/// treats each entry as one candidate record.
		/// </summary>
		List<byte[]> pd0Datalist = new List<byte[]>();
        /// <summary>
        /// Date from column 0 combined with time from column 1, added by DataRead for each row that
        /// reads fully.
        /// </summary>
        List<DateTime> timeList = new List<DateTime>();
		/// <summary>
		/// Replaced with a new instance at the start of each spreadsheet import.
		/// </summary>
		private iHCollector.Controls.HSurveyLine line = new iHCollector.Controls.HSurveyLine();
		/// <summary>
		/// The full bytes of each imported binary file, one entry per file; it is not cleared here,
		/// so later imports add to earlier ones, and once it is non-empty the export always takes
		/// this path instead of the spreadsheet data.
		/// </summary>
		private List<byte[]> importPd0DataList = new List<byte[]>();
		/// <summary>
		/// Intensity cells of the record being processed; each filler rebuilds or clears it for
		/// every record.
		/// </summary>
		private List<DepthCellStruct> cellArray;
		/// <summary>
		/// Rows used in the filled sheet, including the two header rows at 0 and 1; each filler
		/// sets it, and ProcessDataSynchronously compares it against 200 to choose between a direct
		/// save or a split.
		/// </summary>
		private int totalRow = 2;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtInputPath;
		private System.Windows.Forms.Button btScan;
		private System.Windows.Forms.Button btOutput;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnPd0Import;


		/// <summary>
		/// Any exception while opening or reading the file shows strFailOpen and leaves export
		/// disabled, so a failed scan cannot be exported.
		/// </summary>
		private void btScan_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.InitialDirectory = Application.StartupPath;
				dlg.Filter = "hBinary (*.hbf)|*.hbf";
				dlg.RestoreDirectory = true;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						btOutput.Enabled = false;
						line = new HSurveyLine();
						// The .hbf file is parsed as an xlsx package, so content in another format
						// throws here and reaches the catch.
						XSSFWorkbook xssfWorkbook = new XSSFWorkbook(new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read), false);
						ISheet sheet = xssfWorkbook.GetSheet("Sheet1");

						// DataRead replaces pd0Datalist, and export is re-enabled only after it
						// returns without an exception.
						DataRead(xssfWorkbook, sheet);

						btOutput.Enabled = true;
						txtInputPath.Text = dlg.FileName;
					}
					catch
					{
						MessageBox.Show(Resources.strFailOpen);
					}
				}
			}
		}
		/// <summary>
		/// 数据读取IHSFLOW采集文件里面的数据
		/// </summary>
		/// <param name="xssfWorkbook"></param>
		/// <param name="sheet"></param>
		private void DataRead(XSSFWorkbook xssfWorkbook, ISheet sheet)
		{
			// LastRowNum is zero-based, so one is added to get the row count; row 0 is a header,
			// so the loop starts at 1.
			int rowCount = sheet.LastRowNum + 1;
			pd0Datalist.Clear();
			timeList.Clear();
			// These hold the last numeric date and time seen, so a row whose date or time cell is
			// not numeric reuses the values from an earlier row, or the default DateTime if none
			// came before.
			DateTime? dateTime1 = new DateTime?(default(DateTime));
			DateTime? dateTime2 = new DateTime?(default(DateTime));
			for (int i = 1; i < rowCount; i++)
			{
				string pd0Hstr;
				
				IRow row = sheet.GetRow(i);
				
				try
				{
					// Each row overwrites the shared Param.Ibank, so the last row that reaches
					// this line sets the value that later appears in export column 1.
					iHCollector.DataStruct.iHFlowSys.Param.Ibank = int.Parse(row.GetCell(3).ToString());

					pd0Hstr = row.GetCell(2).ToString();
					// Once the hex column decodes, the bytes are kept even if the date cells of
					// the same row then fail, so pd0Datalist and timeList can end up with
					// different lengths.
					pd0Datalist.Add(GroupByTwo(pd0Hstr).ToArray());

					ICell cell = row.GetCell(0);
					if (cell.CellType == CellType.Numeric)
					{
						dateTime1 = cell.DateCellValue;
					}
					cell = row.GetCell(1);
					if (cell.CellType == CellType.Numeric)
					{
						dateTime2 = cell.DateCellValue;
					}

					// Year, month and day come from column 0; hour, minute and second come from
					// column 1.
					DateTime dateTime = new DateTime(dateTime1.Value.Year, dateTime1.Value.Month, dateTime1.Value.Day, dateTime2.Value.Hour, dateTime2.Value.Minute, dateTime2.Value.Second);
					timeList.Add(dateTime);
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Splits the text into two-character chunks and parses each chunk as a hexadecimal byte,
		/// so "7F7F1A" gives 0x7F, 0x7F, 0x1A. With odd-length text the last single character is
		/// parsed alone: "7F7" gives 0x7F, 0x07. Null or empty text gives an empty list. Non-hex
		/// characters throw a FormatException, which DataRead catches to skip the row.
		/// </summary>
		private List<byte> GroupByTwo(string input)
		{
			List<byte> bytes = new List<byte>();
			if (input == null || input.Length == 0)
			{
				return bytes;
			}
			for (int i = 0; i < input.Length; i += 2)
			{
				string s = input.Substring(i, Math.Min(2, input.Length - i));
				if (!s.Equals(""))
				{
					bytes.Add(Convert.ToByte(s, 16));
				}
			}
			return bytes;
		}

		/// <summary>
		/// The form is disabled while the export runs on the thread pool. On success it reports,
		/// opens the file and closes the form. On failure the exception message is shown and the
		/// form is re-enabled.
		/// </summary>
		private async void btOutput_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Excel (*.xlsx)|*.xlsx";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.Enabled = false;
					// Any exception thrown inside ProcessDataSynchronously is rethrown at this
					// await and handled by the catch below.
					await Task.Run(() => ProcessDataSynchronously(dlg));
					System.Windows.Forms.MessageBox.Show(Resources.strExportSuccess);
					if (File.Exists(dlg.FileName))
					{
						// Opening a file path through Process.Start uses the program that the
						// shell associates with .xlsx.
						Process.Start(dlg.FileName);
					}
					this.Close();
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
				this.Enabled = true;
			}
		}

		/// <summary>
		/// Needs DataTemplate.xlsx with a sheet named "Sheet1" in the application base directory.
		/// The filled template is written whole when it has at most 200 rows. Otherwise its rows
		/// are copied into separate part files, merged into the chosen output and then deleted.
		/// </summary>
		private void ProcessDataSynchronously(SaveFileDialog dlg)
		{

			XSSFWorkbook xssfWorkbook = new XSSFWorkbook(new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataTemplate.xlsx"), FileMode.Open, FileAccess.Read), false);
			ISheet sheet = xssfWorkbook.GetSheet("Sheet1");
			this.Enabled = false;

			// Imported binary files take priority, so spreadsheet data loaded in the same session
			// is ignored once any binary file exists.
			if (importPd0DataList.Count > 0)
            {
				sheet = AssignmentValueImportPd0(xssfWorkbook, sheet);
            }
			else
            {
				sheet = AssignmentValueNew(xssfWorkbook, sheet);
			}

			if (totalRow <= 200)
			{
				using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create))
				{
					xssfWorkbook.Write(stream, false);
				}
				return;
			}

			int rowsPerPart = 200;
			// For example, a totalRow of 450 gives three parts covering rows 0–199, 200–399 and
			// 400–449.
			int partCount = (int)Math.Ceiling((double)totalRow / rowsPerPart);
			List<string> list = new List<string>();
			for (int i = 0; i < partCount; i++)
			{
				int firstRow = i * rowsPerPart;
				int endRow = Math.Min((i + 1) * rowsPerPart, totalRow);

				XSSFWorkbook workbook = new XSSFWorkbook();
				ISheet sheet2 = workbook.CreateSheet("Sheet1");
				ISheet sheet3 = xssfWorkbook.GetSheetAt(0);
				for (int j = firstRow; j < endRow; j++)
				{
					IRow row = sheet3.GetRow(j);
					if (row != null)
					{
						// Each part starts writing at row 1, so row 0 of every part is empty.
						// MergeExcelFiles skips null rows, so the header skip there never removes
						// data. Only cell values, row height, alignment and wrapping are carried
						// over; merged regions are not.
						IRow row2 = sheet2.CreateRow(j - firstRow + 1);
						CopyRowSimple(row, row2);
					}
				}

				// The part files go in a per-user folder, and a GUID is added to each name so that
				// leftover or parallel files do not share a name.
				string tempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "solviRio", "iHFlowTempFiles");
				Directory.CreateDirectory(tempFilePath);
				string tempFilePath2 = Path.Combine(tempFilePath, $"iHFlow_Part_{i + 1}_{Guid.NewGuid()}.xlsx");

                using (FileStream stream = new FileStream(tempFilePath2, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					workbook.Write(stream, false);
				}
				list.Add(tempFilePath2);
				workbook.Dispose();
			}
			// The parts are deleted only after the merge returns; if the merge throws, they remain
			// in the temp folder.
			MergeExcelFiles(list, dlg.FileName);
			foreach (string tempFile in list)
			{
				File.Delete(tempFile);
			}
		}

		/// <summary>
		/// Copies the row height and each cell's value and alignment. The parameters are typed as
		/// object and cast, so passing anything other than an NPOI row throws an
		/// InvalidCastException.
		/// </summary>
		static void CopyRowSimple(object sourceRow, object targetRow)
		{
			((IRow)targetRow).Height = ((IRow)sourceRow).Height;
			foreach (object sourceCell in (System.Collections.Generic.IEnumerable<ICell>)sourceRow)
			{
				object targetCell = ((IRow)targetRow).CreateCell(((ICell)sourceCell).ColumnIndex);

				// 复制单元格值
				CopyCellValue(sourceCell, targetCell);

				// 只复制对齐方式（不复制字体和其他样式）
				var sourceStyle = ((ICell)sourceCell).CellStyle;
				var targetStyle = ((ICell)targetCell).CellStyle;

				targetStyle.Alignment = sourceStyle.Alignment;
				targetStyle.VerticalAlignment = sourceStyle.VerticalAlignment;
				targetStyle.WrapText = sourceStyle.WrapText;
			}
		}
		/// <summary>
		/// Copies a cell by its type. A formula is copied as formula text, not as its result, and
		/// error cells and any other types leave the target cell empty.
		/// </summary>
		static void CopyCellValue(object sourceCell, object targetCell)
		{
			var cellType = ((ICell)sourceCell).CellType;

			switch (cellType)
			{
				case CellType.String:
					((ICell)targetCell).SetCellValue(((ICell)sourceCell).StringCellValue);
					break;

				case CellType.Numeric:
					((ICell)targetCell).SetCellValue(((ICell)sourceCell).NumericCellValue);
					break;

				case CellType.Boolean:
					((ICell)targetCell).SetCellValue(((ICell)sourceCell).BooleanCellValue);
					break;

				case CellType.Formula:
					((ICell)targetCell).SetCellFormula(((ICell)sourceCell).CellFormula);
					break;

				case CellType.Blank:
					((ICell)targetCell).SetCellType(CellType.Blank);
					break;

				default:
					break;
			}
		}
		/// <summary>
		/// Appends the rows of each part file, in list order, to one sheet of a streaming workbook
		/// that keeps up to 100 rows in memory. Output rows are numbered consecutively from 0
		/// across all files.
		/// </summary>
		static void MergeExcelFiles(List<string> filePaths, object outputPath)
		{
			using (var workbook = new NPOI.XSSF.Streaming.SXSSFWorkbook(100))
			{
				var outputSheet = workbook.CreateSheet("Sheet1");

				int globalRow = 0;
				// Set after the first file that has at least one row; after that, row 0 of each
				// later file is treated as a repeated header and dropped.
				bool headerAdded = false;

				foreach (string filePath in filePaths)
				{
					using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
					using (var inputWorkbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs, false))
					{
						var inputSheet = inputWorkbook.GetSheetAt(0);

						int lastRow = inputSheet.LastRowNum;

						for (int i = 0; i <= lastRow; i++)
						{
							var row = inputSheet.GetRow(i);
							if (row == null) continue;

							// 跳过表头
							if (i == 0 && headerAdded)
								continue;

							// globalRow advances only for rows that are actually copied, so null
							// source rows leave no gap in the output.
							var targetRow = outputSheet.CreateRow(globalRow++);

							targetRow.Height = row.Height;

							foreach (NPOI.SS.UserModel.ICell cell in row)
							{
								var newCell = targetRow.CreateCell(cell.ColumnIndex);
								CopyCellValueSimple(cell, newCell);

								// Only alignment and wrapping are copied onto the new cell's
								// style; fonts, borders and fills are not.
								newCell.CellStyle.Alignment = cell.CellStyle.Alignment;
								newCell.CellStyle.VerticalAlignment = cell.CellStyle.VerticalAlignment;
								newCell.CellStyle.WrapText = cell.CellStyle.WrapText;
							}

							// 定期刷新内存
							if (globalRow % 100 == 0)
							{
								((NPOI.XSSF.Streaming.SXSSFSheet)outputSheet).FlushRows();

								// 强制垃圾回收
								GC.Collect(GC.MaxGeneration, GCCollectionMode.Optimized, false, true);
							}
						}

						if (!headerAdded && lastRow >= 0)
						{
							headerAdded = true;
						}
					}

					// 强制释放文件句柄和缓存
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}

				// 写入文件
				using (var fs = new System.IO.FileStream((string)outputPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
				{
					workbook.Write(fs, false);
				}

				workbook.Dispose();
			}
		}

		// 简单复制单元格值（不复制样式）
		static void CopyCellValueSimple(object sourceCell, object targetCell)
		{
			if (sourceCell == null) return;
			var source = (NPOI.SS.UserModel.ICell)sourceCell;
			var target = (NPOI.SS.UserModel.ICell)targetCell;
			switch (source.CellType)
			{
				case NPOI.SS.UserModel.CellType.String:
					target.SetCellValue(source.StringCellValue ?? "");
					break;

				case NPOI.SS.UserModel.CellType.Numeric:
					target.SetCellValue(source.NumericCellValue);
					break;

				case NPOI.SS.UserModel.CellType.Boolean:
					target.SetCellValue(source.BooleanCellValue);
					break;

				case NPOI.SS.UserModel.CellType.Formula:
					try
					{
						// 尝试计算公式结果
						var evaluator = NPOI.SS.UserModel.WorkbookFactory.CreateFormulaEvaluator(source.Sheet.Workbook);
						var cellValue = evaluator.Evaluate(source);

						switch (cellValue.CellType)
						{
							case NPOI.SS.UserModel.CellType.String:
								target.SetCellValue(cellValue.StringValue);
								break;
							case NPOI.SS.UserModel.CellType.Numeric:
								target.SetCellValue(cellValue.NumberValue);
								break;
							case NPOI.SS.UserModel.CellType.Boolean:
								target.SetCellValue(cellValue.BooleanValue);
								break;
							default:
								target.SetCellValue(source.ToString());
								break;
						}
					}
					catch
					{
						target.SetCellValue(source.ToString());
					}
					break;

				case NPOI.SS.UserModel.CellType.Blank:
					target.SetCellType(NPOI.SS.UserModel.CellType.Blank);
					break;

				case NPOI.SS.UserModel.CellType.Error:
					target.SetCellErrorValue(source.ErrorCellValue);
					break;

				default:
					target.SetCellValue(source.ToString() ?? "");
					break;
			}
		}

		/// <summary>
		/// Treats each pd0Datalist entry as one record and writes one row per record that HFlowInfo
		/// accepts, starting at row 2. Columns 0–9 hold time and setup values, 10–12 hold
		/// velocities, 13–132 hold per-layer Vx and 133–252 per-layer Vy. Columns 253–372 and
		/// 373–492 hold the two intensity values per layer. Velocities are multiplied by 1000 and
		/// rounded to match the "mm/s" headers, so 0.1234 becomes 123.
		/// </summary>
		private ISheet AssignmentValueNew(XSSFWorkbook xssfWorkbook, ISheet sheet)
		{
			try
			{
				int pingNumber = 0;
				// Reset so that a repeated export starts again below the two header rows.
				totalRow = 2;
				bool isFirstOutput = false;
				List<float> listVelX = new List<float>();
				List<float> listVelY = new List<float>();
				List<float> listaverage = new List<float>();
				for (int i = 0; i < pd0Datalist.Count; i++)
				{
					byte[] tempBuff = pd0Datalist[i];

					// Entries that do not start with two 0x7F bytes are skipped without a row.
					if (tempBuff[0] == 0x7F && tempBuff[1] == 0x7F)
					{
						// The record length comes from bytes 2–3 plus 2; a stored value of 1000
						// keeps the first 1002 bytes of the entry.
						int segLength = BitConverter.ToInt16(tempBuff, 0x02) + 0x02;
						byte[] RecDataBuff = FMath.SplitByteArray(tempBuff, 0, segLength);

						if (RecDataBuff.Length != 0)
						{
							try
							{
								iHCollector.DataStruct.HPD0Info hPD0Info = new iHCollector.DataStruct.HPD0Info();
								int velocityColumn = 12;
								// The per-layer headers are written only when the first entry
								// parses. If entry 0 fails to parse, the sheet gets no Vx, Vy or
								// layer headers even though later rows are filled.
								if (hPD0Info.Analysis(RecDataBuff) && i == 0)
								{
									IRow row0 = sheet.GetRow(0) ?? sheet.CreateRow(0);
									IRow row1 = sheet.GetRow(1) ?? sheet.CreateRow(1);
									ICellStyle cellStyle = xssfWorkbook.CreateCellStyle();
									cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
									cellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
									for (int k = 1; k <= 120; k++)
									{
										row0.CreateCell(velocityColumn + k).SetCellValue("Vx" + k.ToString());
										row1.CreateCell(velocityColumn + k).SetCellValue("mm/s");
										row0.CreateCell(velocityColumn + 120 + k).SetCellValue("Vy" + k.ToString());
										row1.CreateCell(velocityColumn + 120 + k).SetCellValue("mm/s");
									}
									if (!isFirstOutput)
									{
										int firstCol1 = velocityColumn + 240 + 1;
										int lastCol1 = velocityColumn + 240 + 120;
										int firstCol2 = velocityColumn + 360 + 1;
										int lastCol2 = velocityColumn + 360 + 120;
										sheet.AddMergedRegion(new CellRangeAddress(0, 0, firstCol1, lastCol1));
										ICell cell = row0.GetCell(firstCol1) ?? row0.CreateCell(firstCol1);
										cell.SetCellValue("断距");
										cell.CellStyle = cellStyle;
										sheet.AddMergedRegion(new CellRangeAddress(0, 0, firstCol2, lastCol2));
										cell = row0.GetCell(firstCol2) ?? row0.CreateCell(firstCol2);
										cell.SetCellValue("纵距");
										cell.CellStyle = cellStyle;
										for (int k = 1; k <= 120; k++)
										{
											row1.CreateCell(velocityColumn + 240 + k).SetCellValue("第" + k.ToString() + "层");
											row1.CreateCell(velocityColumn + 360 + k).SetCellValue("第" + k.ToString() + "层");
										}
										isFirstOutput = true;
									}
								}
								iHCollector.DataStruct.HFlowInfo hFlowInfo = new iHCollector.DataStruct.HFlowInfo(hPD0Info);
								// pingNumber counts accepted records and is passed as the record
								// index, so rejected records do not advance it.
								if (hFlowInfo.GetIHFlowData(pingNumber, iHCollector.DataStruct.iHFlowSys.Param))
								{
									IRow row = sheet.CreateRow(totalRow);
									row.CreateCell(0).SetCellValue(hFlowInfo.CurHResultData.CurTime.ToString());
									row.CreateCell(1).SetCellValue(iHCollector.DataStruct.iHFlowSys.Param.Ibank.ToString());
									row.CreateCell(2).SetCellValue(hFlowInfo.CurHResultData.Time);
									row.CreateCell(3).SetCellValue(hPD0Info.FixedLeader.WaterLayerThickness.ToString());
									row.CreateCell(4).SetCellValue(hPD0Info.FixedLeader.FirstLayerDistance.ToString("#0.0#"));
									row.CreateCell(5).SetCellValue(hPD0Info.FixedLeader.PingCount.ToString());
									row.CreateCell(6).SetCellValue(hPD0Info.PD0VariableLeader.Pitch.ToString("#0.0#"));
									row.CreateCell(7).SetCellValue(hPD0Info.PD0VariableLeader.Roll.ToString("#0.0#"));
									row.CreateCell(8).SetCellValue((hPD0Info.PD0VariableLeader.TransducerDraft + iHCollector.DataStruct.iHFlowSys.Param.ZADCP).ToString("#0.0#"));
									row.CreateCell(9).SetCellValue((hPD0Info.SurfaceTrackStatus.CorrectedDepth + iHCollector.DataStruct.iHFlowSys.Param.ZADCP).ToString("#0.0#"));

									row.CreateCell(10).SetCellValue(Math.Round(hFlowInfo.CurHResultData.VelX * 1000f));
									listVelX.Add(hFlowInfo.CurHResultData.VelX);
									row.CreateCell(11).SetCellValue(Math.Round(hFlowInfo.CurHResultData.VelY * 1000f));
									listVelY.Add(hFlowInfo.CurHResultData.VelY);
									row.CreateCell(12).SetCellValue(Math.Round(hFlowInfo.CurHResultData.CurAverageVel * 1000f));
									listaverage.Add(hFlowInfo.CurHResultData.CurAverageVel);
									// Layer tt goes to column 13+tt for Vx and 133+tt for Vy, and
									// values that FMath.IsValid rejects are written as the text
									// "N".
									for (int tt = 0; tt < hFlowInfo.CurHResultData.AllVelData.Length; tt++)
									{
										if (FMath.IsValid(hFlowInfo.CurHResultData.AllVelData[tt].VelX))
										{
											row.CreateCell(tt + 12 + 1).SetCellValue(Math.Round(hFlowInfo.CurHResultData.AllVelData[tt].VelX * 1000f));
										}
										else
										{
											row.CreateCell(tt + 12 + 1).SetCellValue("N");
										}

										if (FMath.IsValid(hFlowInfo.CurHResultData.AllVelData[tt].VelY))
										{
											row.CreateCell(tt + 132 + 1).SetCellValue(Math.Round(hFlowInfo.CurHResultData.AllVelData[tt].VelY * 1000f));
										}
										else
										{
											row.CreateCell(tt + 132 + 1).SetCellValue("N");
										}
									}

									cellArray = new List<DepthCellStruct>();
									cellArray.AddRange(hPD0Info.EchoIntensity.Intensity);
									if (cellArray.Count < hPD0Info.FixedLeader.WaterLayerCount)
									{
										// A record with fewer intensity cells than layers skips
										// the rest, so pingNumber and totalRow are not advanced for it.
										continue;
									}
									// Invalid intensity values leave their cell blank, unlike
									// velocities, which get "N".
									for (int k = 0; k < hPD0Info.FixedLeader.WaterLayerCount; k++)
									{
										if (FMath.IsValid(cellArray[k].Cell1))
										{
											row.CreateCell(252 + k + 1).SetCellValue(Math.Round(cellArray[k].Cell1));
										}
										if (FMath.IsValid(cellArray[k].Cell2))
										{
											row.CreateCell(372 + k + 1).SetCellValue(Math.Round(cellArray[k].Cell2));
										}
									}
									pingNumber++;
									totalRow++;
								}
							}
							catch (System.Exception ex)
							{
								Console.WriteLine(ex.Message);
							}
						}
					}
				}
				// Skipped when no record was accepted, since Enumerable.Average throws on an empty
				// list.
				if (listVelX.Count > 0)
				{
					// The averages over all records go in columns 10-12 of the row after the
					// last data row, which is then counted in totalRow.
					sheet.CreateRow(totalRow).CreateCell(10).SetCellValue(Math.Round(Enumerable.Average(listVelX) * 1000f));
					sheet.GetRow(totalRow).CreateCell(11).SetCellValue(Math.Round(Enumerable.Average(listVelY) * 1000f));
					sheet.GetRow(totalRow).CreateCell(12).SetCellValue(Math.Round(Enumerable.Average(listaverage) * 1000f));
					totalRow++;
				}
			}
			catch (System.Exception ex)
			{
				// An exception outside the per-record catch stops the loop, but the rows written
				// so far and the totalRow reached so far are kept and returned.
				Console.WriteLine(ex.Message);
			}

			return sheet;
		}

		private void btClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Each selected file is read fully into memory as one entry. Any failure, including a
        /// cancelled read of a later file, shows the message, but files added before the failure
        /// remain in the list.
        /// </summary>
        private void btnPd0Import_Click(object sender, EventArgs e)
        {
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = true;
				openFileDialog.Filter = "PD0 (*.pd0)|*.pd0|All files (*.*)|*.*";
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					string[] filePath = openFileDialog.FileNames;
					for (int t = 0; t < filePath.Length; t++)
                    {
						FileStream stream = new FileStream(filePath[t], FileMode.Open, FileAccess.Read);
						byte[] byte1 = new byte[stream.Length];
						stream.Read(byte1, 0, byte1.Length);
						importPd0DataList.Add(byte1);
						stream.Close();
					}
					// Export is enabled even without a spreadsheet scan, because these bytes alone
					// are enough to fill the sheet.
					btOutput.Enabled = true;
					MessageBox.Show("PD0数据导入完成");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Scans each imported file byte by byte for two 0x7F bytes, checks the record's checksum,
		/// then parses and writes it with the same column layout as AssignmentValueNew. Unlike that
		/// method, a record with too few intensity cells still gets its row. An averages row always
		/// follows each file, with 0 when the file had no accepted record. Header rows are written
		/// only from records of the first file.
		/// </summary>
		private ISheet AssignmentValueImportPd0(XSSFWorkbook xssfWorkbook, ISheet sheet)
		{
			try
			{
				// rowIndex continues across files, so all files share one sheet. For example,
				// files with 3 and 2 accepted records give data in rows 2–4, averages in row 5,
				// data in rows 6–7, averages in row 8, and a totalRow of 9.
				int rowIndex = 2;
				bool isFirstOutput = false;
				ICellStyle cellStyle = null;
				IRow curRow1 = null;
				IRow curRow2 = null;
                if (cellArray == null)
                {
					cellArray = new List<DepthCellStruct>();
				}
				// One shared parameter object is used for every record of every file.
				iHDataProcess.VelParam pParam = iHCollector.DataStruct.iHFlowSys.Param;
  
				for (int p = 0; p < importPd0DataList.Count; p++)
				{
					byte[] pData = importPd0DataList[p];
					int curPos = 0;
					int recordLength = 0;
					int ensembleLength = 0;
					int ensembleIndex = 0;
					double totalCurAverageVel = 0;
					double totalCurRawQVelY = 0;
					double totalCurRawQVelX = 0;
					int totalNum = 0;
					while (pData.Length > curPos)
					{
						// At least four bytes must remain from curPos to read the two marker bytes
						// and the length field.
						if (curPos + 3 >= pData.Length)
						{
							break;
						}
						if (pData[curPos] == 0x7f && pData[curPos + 1] == 0x7f)
						{
							// ensembleLength is the length without checksum; recordLength adds the 2
							// checksum bytes.
							ensembleLength = BitConverter.ToInt16(pData, 2 + curPos);
							recordLength = ensembleLength + 2;
							// A record that would run past the end of the buffer ends the scan of
							// this file.
							if (curPos + ensembleLength >= pData.Length)
							{
								break;
							}
							try
							{
								// The stored checksum sits directly after the ensembleLength bytes. A
								// mismatch advances one byte and searches again, so a stray 0x7F
								// 0x7F inside data is passed over.
								if (FMath.rdiExamine(pData, curPos, curPos + ensembleLength) != BitConverter.ToUInt16(pData, curPos + ensembleLength))
								{
									curPos++;
									continue;
								}
							}
							catch
							{
								curPos++;
								continue;
							}
							// With curPos 0 and an ensembleLength of 1000, bytes 0–1001 are copied
							// and the search resumes at 1002.
							byte[] RecDataBuff = FMath.SplitByteArray(pData, curPos, recordLength);
							if (RecDataBuff == null || RecDataBuff.Length == 0)
							{
								break;
							}
							curPos += recordLength;
							try
							{
								iHCollector.DataStruct.HPD0Info pd0Info = new iHCollector.DataStruct.HPD0Info();
								int returnleftbank = 12;
								//首次写入表头
								if (pd0Info.Analysis(RecDataBuff) && p == 0)
								{
									// Because the first file's records all satisfy p == 0, the
									// null check keeps the Vx and Vy headers from being rewritten
									// for every record.
									if (cellStyle == null)
									{
										curRow1 = sheet.GetRow(0) ?? sheet.CreateRow(0);
										curRow2 = sheet.GetRow(1) ?? sheet.CreateRow(1);
										cellStyle = xssfWorkbook.CreateCellStyle();
										cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
										cellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
										for (int j = 1; j <= 120; j++)
										{
											curRow1.CreateCell(returnleftbank + j).SetCellValue("Vx" + j.ToString());
											curRow2.CreateCell(returnleftbank + j).SetCellValue("mm/s");
											curRow1.CreateCell(returnleftbank + 120 + j).SetCellValue("Vy" + j.ToString());
											curRow2.CreateCell(returnleftbank + 120 + j).SetCellValue("mm/s");
										}
									}
									if (!isFirstOutput)
									{
										int firstCol1 = returnleftbank + 240 + 1;
										int lastCol1 = returnleftbank + 240 + 120;
										int firstCol2 = returnleftbank + 360 + 1;
										int lastCol2 = returnleftbank + 360 + 120;
										sheet.AddMergedRegion(new CellRangeAddress(0, 0, firstCol1, lastCol1));
										ICell cell = curRow1.GetCell(firstCol1) ?? curRow1.CreateCell(firstCol1);
										cell.SetCellValue("断距");
										cell.CellStyle = cellStyle;
										sheet.AddMergedRegion(new CellRangeAddress(0, 0, firstCol2, lastCol2));
										cell = curRow1.GetCell(firstCol2) ?? curRow1.CreateCell(firstCol2);
										cell.SetCellValue("纵距");
										cell.CellStyle = cellStyle;
										for (int j = 1; j <= 120; j++)
										{
											curRow2.CreateCell(returnleftbank + 240 + j).SetCellValue("第" + j.ToString() + "层");
											curRow2.CreateCell(returnleftbank + 360 + j).SetCellValue("第" + j.ToString() + "层");
										}
										isFirstOutput = true;
									}
								}
								iHCollector.DataStruct.HFlowInfo curFlowInfo = new iHCollector.DataStruct.HFlowInfo(pd0Info);
								// curPos has already moved past the rejected record, while
								// ensembleIndex and rowIndex stay unchanged, so no row is written
								// for it.
								if (!curFlowInfo.GetIHFlowData(ensembleIndex, pParam))
								{
									continue;
								}

								IRow curRow = sheet.CreateRow(rowIndex);
								
								//写入日期时间
								curRow.CreateCell(0).SetCellValue(curFlowInfo.CurHResultData.CurTime.ToString());
								curRow.CreateCell(1).SetCellValue(pParam.Ibank.ToString());
								curRow.CreateCell(2).SetCellValue(curFlowInfo.CurHResultData.Time);
								curRow.CreateCell(3).SetCellValue(pd0Info.FixedLeader.WaterLayerThickness.ToString());
								curRow.CreateCell(4).SetCellValue(pd0Info.FixedLeader.FirstLayerDistance.ToString("#0.0#"));
								curRow.CreateCell(5).SetCellValue(pd0Info.FixedLeader.PingCount.ToString());
								curRow.CreateCell(6).SetCellValue(pd0Info.PD0VariableLeader.Pitch.ToString("#0.0#"));
								curRow.CreateCell(7).SetCellValue(pd0Info.PD0VariableLeader.Roll.ToString("#0.0#"));
								curRow.CreateCell(8).SetCellValue((pd0Info.PD0VariableLeader.TransducerDraft + pParam.ZADCP).ToString("#0.0#"));
								curRow.CreateCell(9).SetCellValue((pd0Info.SurfaceTrackStatus.CorrectedDepth + pParam.ZADCP).ToString("#0.0#"));

								double velX = Math.Round(curFlowInfo.CurHResultData.VelX * 1000f);
								double velY = Math.Round(curFlowInfo.CurHResultData.VelY * 1000f);
								double velAverage = Math.Round(curFlowInfo.CurHResultData.CurAverageVel * 1000f);
								curRow.CreateCell(10).SetCellValue(velX);
								curRow.CreateCell(11).SetCellValue(velY);
								curRow.CreateCell(12).SetCellValue(velAverage);
								// The raw values, not the rounded ones, are summed, so the
								// averages row is computed at full precision and scaled only at
								// the end.
								totalCurRawQVelX += curFlowInfo.CurHResultData.VelX;
								totalCurRawQVelY += curFlowInfo.CurHResultData.VelY;
								totalCurAverageVel += curFlowInfo.CurHResultData.CurAverageVel;
								totalNum++;

								var allVelData = curFlowInfo.CurHResultData.AllVelData;
								int counter = allVelData.Length;

								for (int i = 0; i < counter; i++)
								{
									if (FMath.IsValid(allVelData[i].VelX))
									{
										curRow.CreateCell(returnleftbank + 1 + i).SetCellValue(Math.Round(allVelData[i].VelX * 1000f));
									}
									else
									{
										curRow.CreateCell(returnleftbank + 1 + i).SetCellValue("N");
									}
									if (FMath.IsValid(allVelData[i].VelY))
									{
										curRow.CreateCell(returnleftbank + 120 + 1 + i).SetCellValue(Math.Round(allVelData[i].VelY * 1000f));
									}
									else
									{
										curRow.CreateCell(returnleftbank + 120 + 1 + i).SetCellValue("N");
									}
								}

								//获取断距纵距数据
								cellArray.Clear();
								if (pd0Info.EchoIntensity != null && pd0Info.EchoIntensity.Intensity != null)
								{
									cellArray.AddRange(pd0Info.EchoIntensity.Intensity);
								}
								int layerCount = pd0Info.FixedLeader.WaterLayerCount;
								// When there are fewer intensity cells than layers, only the
								// intensity columns stay empty, and the row still counts.
								if (cellArray.Count >= layerCount)
								{
									for (int j = 0; j < layerCount; j++)
									{
										DepthCellStruct depthCell = cellArray[j];
										if (FMath.IsValid(depthCell.Cell1))
										{
											curRow.CreateCell(returnleftbank + 240 + j + 1).SetCellValue(Math.Round(depthCell.Cell1));
										}
										if (FMath.IsValid(depthCell.Cell2))
										{
											curRow.CreateCell(returnleftbank + 360 + j + 1).SetCellValue(Math.Round(depthCell.Cell2));
										}
									}
								}
								ensembleIndex++;
								rowIndex++;
							}
							catch(Exception ex)
							{
								Console.WriteLine(ex.Message);
								// The record has already been consumed, and rowIndex is not
								// advanced, so the next accepted record is written at the same row
								// index as the partly written one.
								continue;
							}
						}
						else
						{
							curPos++;
						}
					}
					// Every file ends with an averages row in columns 10–12, even when it produced
					// no data rows.
					IRow curRow4 = sheet.CreateRow(rowIndex);
					if (totalNum > 0)
					{
						curRow4.CreateCell(10).SetCellValue(Math.Round(totalCurRawQVelX / totalNum * 1000.0));
						curRow4.CreateCell(11).SetCellValue(Math.Round(totalCurRawQVelY / totalNum * 1000.0));
						curRow4.CreateCell(12).SetCellValue(Math.Round(totalCurAverageVel / totalNum * 1000.0));
					}
					else
					{
						curRow4.CreateCell(10).SetCellValue(0d);
						curRow4.CreateCell(11).SetCellValue(0d);
						curRow4.CreateCell(12).SetCellValue(0d);
					}
					rowIndex++;
				}
				// The sheet's final row count, including headers, per-file data and averages rows,
				// goes to totalRow for ProcessDataSynchronously.
				totalRow = rowIndex;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			return sheet;
		}

		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container's components only on an explicit dispose, then lets
			// the base form release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtInputPath = new System.Windows.Forms.TextBox();
			this.btScan = new System.Windows.Forms.Button();
			this.btOutput = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnPd0Import = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "数据路径";
			this.txtInputPath.Location = new System.Drawing.Point(69, 20);
			this.txtInputPath.Name = "txtInputPath";
			this.txtInputPath.Size = new System.Drawing.Size(195, 21);
			this.txtInputPath.TabIndex = 1;
			this.btScan.Location = new System.Drawing.Point(279, 20);
			this.btScan.Name = "btScan";
			this.btScan.Size = new System.Drawing.Size(103, 23);
			this.btScan.TabIndex = 2;
			this.btScan.Text = "导入IHSFLOW";
			this.btScan.UseVisualStyleBackColor = true;
			this.btScan.Click += new System.EventHandler(this.btScan_Click);
			this.btOutput.Location = new System.Drawing.Point(279, 57);
			this.btOutput.Name = "btOutput";
			this.btOutput.Size = new System.Drawing.Size(103, 23);
			this.btOutput.TabIndex = 5;
			this.btOutput.Text = "导出EXCEL";
			this.btOutput.UseVisualStyleBackColor = true;
			this.btOutput.Click += new System.EventHandler(this.btOutput_Click);
			this.progressBar1.Location = new System.Drawing.Point(14, 57);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(144, 23);
			this.progressBar1.TabIndex = 7;
			this.btnPd0Import.Location = new System.Drawing.Point(182, 57);
			this.btnPd0Import.Name = "btnPd0Import";
			this.btnPd0Import.Size = new System.Drawing.Size(82, 23);
			this.btnPd0Import.TabIndex = 8;
			this.btnPd0Import.Text = "导入PD0";
			this.btnPd0Import.UseVisualStyleBackColor = true;
			this.btnPd0Import.Click += new System.EventHandler(this.btnPd0Import_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(391, 101);
			base.Controls.Add(this.btnPd0Import);
			base.Controls.Add(this.progressBar1);
			base.Controls.Add(this.btOutput);
			base.Controls.Add(this.btScan);
			base.Controls.Add(this.txtInputPath);
			base.Controls.Add(this.label1);
			base.Name = "DataProcessingForm";
			this.ShowIcon = false;
			this.Text = "数据分析";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		#endregion


	}

}
