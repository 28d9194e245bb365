/*
 * Writes a flow-measurement report as a PDF using iTextSharp. The constructor opens a document on
 * the given file. CreateNewPdfPage then fills that document with a fixed sequence of nested tables
 * and closes it. The tables draw on form text, the survey lines, the shared settings in IFowTask
 * and per-line statistic lists. AddLabel, AddBitmap and NewPage write into the same open document
 * that CreateNewPdfPage closes at its end. Numeric cells pass through rounding helpers that turn
 * numbers held as text into rounded text, and some pair values and means are computed by parsing
 * that rounded cell text back into floats.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FReport.Properties;
using FSurveyLib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FReport.Controls;
using Font = iTextSharp.text.Font;
using static FCollector.DataStruct.IFlowSys;

namespace FReport.Functions
{
    /// <summary>
    /// Each instance holds one open PDF document written to the single file named at construction.
    /// </summary>
    public class IHOReport
    {
        /// <summary>
        /// Every Add in this class goes to this document, and it must be opened before the first
        /// Add.
        /// </summary>
        private Document document;

        /// <summary>
        /// Binds the document to the output file stream; it is created together with the document
        /// and kept for the life of the instance.
        /// </summary>
        private PdfWriter writer;

        /// <summary>
        /// A 7-point black face built on bfChinese; every phrase in CreateNewPdfPage uses it.
        /// </summary>
        private Font fontChinese;

        /// <summary>
        /// An 8-point black face built on the same base font.
        /// </summary>
        private Font fontChinese1;

        /// <summary>
        /// Base font loaded from a TrueType file with Identity-H encoding, so text is written as
        /// Unicode glyph IDs and Chinese characters can be shown; AddLabel builds further fonts
        /// from it.
        /// </summary>
        private BaseFont bfChinese;

        private Dictionary<string, string> aa;

        private string saveFileName;//保存报告文件名

        /// <summary>
        /// The order inside the try matters: PdfWriter.GetInstance must attach the writer before
        /// document.Open, and Open must run before any Add. FileMode.Create replaces an existing
        /// file of the same name.
        /// </summary>
        public IHOReport(string fileName)
        {
            try
            {
                saveFileName = fileName;
                // The false argument asks iTextSharp not to embed the font in the PDF.
                bfChinese = BaseFont.CreateFont("C:\\Windows\\Fonts\\simfang.ttf", BaseFont.IDENTITY_H, false);
                fontChinese = new Font(bfChinese, 7f, Font.NORMAL, new BaseColor(0, 0, 0));
                fontChinese1 = new Font(bfChinese, 8f, Font.NORMAL, new BaseColor(0, 0, 0));
                document = new Document(new iTextSharp.text.Rectangle(540f, 720f)); // NOTE size (540 x 720 pt): the LGPL iTextSharp has no PageSize.NOTE
                writer = PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
                document.Open();
            }
            catch (Exception e)
            {
                // A failure above, whether reading the font or creating the output file, lands
                // here. The message is shown and printed, and the constructor returns before aa is
                // created, so every field not yet assigned stays null.
                MessageBox.Show(e.Message + "\n使用PDF报告功能可能需要许可");
                Console.WriteLine(e.Message);
                return;
            }
            // This runs only on the success path.
            aa = new Dictionary<string, string>();
        }

        /// <summary>
        /// Finishes the PDF and releases the output file. CreateNewPdfPage also closes the
        /// document, both on success and in its failure branch.
        /// </summary>
        public void Close()
        {
            document.Close();
        }

        /// <summary>
        /// Builds the whole report body and then closes the document. Lines, record lists and
        /// statistic lists are read by index. So it needs at least one survey line, a non-empty
        /// iFlowRecordList on each reported line, and an entry for each reported line in
        /// maxSpeedList, meanDepthList and maxDepthList. A missing item throws, and the outer catch
        /// turns that into the failure message and a false result.
        /// </summary>
        public bool CreateNewPdfPage(Bitmap bitmap, FSurveyLineManager fSurveyLineManager, Dictionary<string, string> textBoxDictionary, string computerName, List<float> maxSpeedList, List<float> meanDepthList, List<float> maxDepthList, MeanFlowData meanFlowData, List<float> flowAverageDataList)
        {
            // tip is declared outside the try so that the catch can close it if it was shown.
            Tip tip = null;
            try
            {
                // The window is kept on top while the report is built, and it is closed on both
                // exit paths.
                tip = new Tip();
                tip.TopMost = true;
                tip.Show();
                // Title row of two borderless cells. SetWidths sets relative proportions, so 40
                // and 80 give the first column a third of the table width.
                PdfPTable table0 = new PdfPTable(2);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 40, 80 });
                // If a key is missing from textBoxDictionary, FirstOrDefault returns a default
                // pair whose Value is null, and concatenating null leaves only the label text. The
                // same holds for every TextboxN lookup below.
                table0.AddCell(new PdfPCell(new Phrase(Resources.strProjectName + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox2").Value, fontChinese))
                {
                    // Border takes iTextSharp edge flags: 0 is none, 1 top, 2 bottom, 4 left and 8
                    // right.
                    Border = 0
                });
                table0.AddCell(new PdfPCell(new Phrase(Resources.strMeasurementPersonnel, fontChinese))
                {
                    Border = 0
                });
                document.Add(table0);
                // Three-column information grid. Each column is a one-column table (table1, table2
                // or table3) with bottom rules between its items and none under the last one,
                // nested as a single cell.
                table0 = new PdfPTable(3);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 40, 40, 40 });
                PdfPTable table1 = new PdfPTable(1);
                // The measurement date comes from the shared IFowTask.measureSiteInfo, not from
                // the survey records.
                table1.AddCell(new PdfPCell(new Phrase(Resources.strMeasurementDate + IFowTask.measureSiteInfo.MeasureDate, fontChinese))
                {
                    Border = 2
                });
                // The count shown is every line in Lines, while the line tables below stop at six.
                table1.AddCell(new PdfPCell(new Phrase(Resources.strMeasuredMarginCount + fSurveyLineManager.Lines.Length.ToString(), fontChinese))
                {
                    Border = 2
                });
                // The start time is the StartTime of the first record of the first line, read as
                // seconds since the Unix epoch. An empty Lines array or an empty record list
                // throws here and ends in the failure branch.
                table1.AddCell(new PdfPCell(new Phrase(Resources.strStartTime + SecondsToDateTime(fSurveyLineManager.Lines[0].iFlowRecordList[0].CurSingleData.StartTime).ToString(), fontChinese))
                {
                    Border = 2
                });
                table1.AddCell(new PdfPCell(new Phrase(Resources.startMeasurementPosition + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox1").Value, fontChinese))
                {
                    Border = 2
                });
                table1.AddCell(new PdfPCell(new Phrase(Resources.strEndMeasurementPosition + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox3").Value, fontChinese))
                {
                    Border = 0
                });
                PdfPTable table2 = new PdfPTable(1);
                table2.AddCell(new PdfPCell(new Phrase(Resources.strBankSlope + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox4").Value, fontChinese))
                {
                    Border = 2
                });
                table2.AddCell(new PdfPCell(new Phrase(Resources.strWeatherCondition + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox5").Value, fontChinese))
                {
                    Border = 2
                });
                // The end time is the CurTime of the last record of the last line, so start and
                // end together span the whole survey.
                table2.AddCell(new PdfPCell(new Phrase(Resources.strEndTime + SecondsToDateTime(fSurveyLineManager.Lines[fSurveyLineManager.Lines.Length - 1].iFlowRecordList[fSurveyLineManager.Lines[fSurveyLineManager.Lines.Length - 1].iFlowRecordList.Count - 1].CurSingleData.CurTime).ToString(), fontChinese))
                {
                    Border = 2
                });
                table2.AddCell(new PdfPCell(new Phrase(Resources.strBankCondition + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox6").Value, fontChinese))
                {
                    Border = 2
                });
                table2.AddCell(new PdfPCell(new Phrase(Resources.strVesselSpeed + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox7").Value, fontChinese))
                {
                    Border = 0
                });
                PdfPTable table3 = new PdfPTable(1);
                table3.AddCell(new PdfPCell(new Phrase(Resources.strGpsOption + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox8").Value, fontChinese))
                {
                    Border = 2
                });
                // The computerName parameter is appended directly after the device label.
                table3.AddCell(new PdfPCell(new Phrase(Resources.strMeasurementDevice + computerName, fontChinese))
                {
                    Border = 2
                });
                // strADCPVersion is printed as a label with nothing appended.
                table3.AddCell(new PdfPCell(new Phrase(Resources.strADCPVersion, fontChinese))
                {
                    Border = 2
                });
                table3.AddCell(new PdfPCell(new Phrase(Resources.strMoorConfiguration + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox11").Value, fontChinese))
                {
                    Border = 2
                });
                table3.AddCell(new PdfPCell(new Phrase(Resources.strMagCompensationType + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox12").Value, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table1);
                table0.AddCell(table2);
                table0.AddCell(table3);
                document.Add(table0);
                // Data path row: the full directory on the left and, on the right, a folder name
                // taken from that path.
                table0 = new PdfPTable(2);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 60, 60 });
                PdfPTable table4 = new PdfPTable(1);
                table4.AddCell(new PdfPCell(new Phrase(Resources.strDataFilePath + fSurveyLineManager.fileDirectory, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table4);
                PdfPTable table5 = new PdfPTable(1);
                // The folder shown is the second-to-last segment of a backslash split. Example:
                // @"D:\a\b\" splits into D:, a, b and an empty string, giving b, while @"D:\a\b"
                // gives a. A path with no backslash yields index -1, which throws into the failure
                // branch.
                string[] pathParts = fSurveyLineManager.fileDirectory.Split('\\');
                table5.AddCell(new PdfPCell(new Phrase(Resources.strMeasurementTime + pathParts[pathParts.Length - 2], fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table5);
                document.Add(table0);
                // Instrument configuration from the shared IFowTask.meaSystemConfig, split over
                // two columns of four stacked items.
                table0 = new PdfPTable(2);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 60, 60 });
                PdfPTable table6 = new PdfPTable(1);
                // ADCPDepth is followed by the metre unit string.
                table6.AddCell(new PdfPCell(new Phrase(Resources.strCorrectedDepth + IFowTask.meaSystemConfig.ADCPDepth + Resources.strMeter, fontChinese))
                {
                    Border = 2
                });
                table6.AddCell(new PdfPCell(new Phrase(Resources.strBlindZoneDistance + IFowTask.meaSystemConfig.BlindZoneDistance, fontChinese))
                {
                    Border = 2
                });
                table6.AddCell(new PdfPCell(new Phrase(Resources.strElementSizes + IFowTask.meaSystemConfig.CeilSize, fontChinese))
                {
                    Border = 2
                });
                table6.AddCell(new PdfPCell(new Phrase(Resources.strElementNumber + IFowTask.meaSystemConfig.CeilNum, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table6);
                PdfPTable table7 = new PdfPTable(1);
                table7.AddCell(new PdfPCell(new Phrase(Resources.strEffectiveSalinity + IFowTask.meaSystemConfig.Salinity, fontChinese))
                {
                    Border = 2
                });
                table7.AddCell(new PdfPCell(new Phrase(Resources.strEffectiveWaterPulses + IFowTask.meaSystemConfig.NumberOfWaterPulses, fontChinese))
                {
                    Border = 2
                });
                table7.AddCell(new PdfPCell(new Phrase(Resources.strEffectiveBottomRangePulses + IFowTask.meaSystemConfig.NumberOfGroundPulses, fontChinese))
                {
                    Border = 2
                });
                // This item carries only its label; no value is appended.
                table7.AddCell(new PdfPCell(new Phrase(Resources.strMaxDeep, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table7);
                document.Add(table0);
                // Header of the per-line table: a one-column wrapper around a seven-column row.
                table0 = new PdfPTable(1);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 120 });
                PdfPTable table8 = new PdfPTable(7);
                // The relative widths 16 + 16 + 20 * 4 + 8 add up to 120.
                table8.SetWidths(new int[] { 16, 16, 20, 20, 20, 20, 8 });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strNumber, fontChinese))
                {
                    Border = 8
                });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strShore, fontChinese))
                {
                    Border = 8
                });
                // The third header cell is itself a stack: table9 sits above table10, table10 is
                // split into two halves, and the cell wrapping table10 draws a top rule.
                PdfPTable table9 = new PdfPTable(1);
                table9.TotalWidth = 20;
                table9.SetWidths(new int[] { 20 });
                table9.AddCell(new PdfPCell(new Phrase(Resources.strStartPosition, fontChinese))
                {
                    Border = 0
                });
                PdfPTable table10 = new PdfPTable(2);
                table10.TotalWidth = 20;
                table10.SetWidths(new int[] { 10, 10 });
                table10.AddCell(new PdfPCell(new Phrase(Resources.strEndPosition, fontChinese))
                {
                    Border = 8
                });
                table10.AddCell(new PdfPCell(new Phrase(Resources.strInflowRiver, fontChinese))
                {
                    Border = 0
                });
                PdfPTable table11 = new PdfPTable(1);
                table11.TotalWidth = 20;
                table11.SetWidths(new int[] { 20 });
                table11.AddCell(new PdfPCell(table9)
                {
                    Border = 0
                });
                table11.AddCell(new PdfPCell(table10)
                {
                    Border = 1
                });
                table8.AddCell(new PdfPCell(table11)
                {
                    Border = 0
                });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strMeanDepth, fontChinese))
                {
                    Border = 4
                });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strMaxSpeed, fontChinese))
                {
                    Border = 4
                });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strFileName, fontChinese))
                {
                    Border = 4
                });
                table8.AddCell(new PdfPCell(new Phrase(Resources.strShiftFlow, fontChinese))
                {
                    Border = 4
                });
                table0.AddCell(table8);
                document.Add(table0);
                // Body of the per-line table, with four columns: the row index, the two stacked
                // line rows, the pair value and a last column. Their widths 16.4 + 76 + 20 + 8.2
                // add up to 120.6.
                table0 = new PdfPTable(4);
                table0.TotalWidth = 120;
                table0.SetWidths(new float[] { 16.4f, 76f, 20f, 8.2f });
                // At most six lines are reported, and lines are shown in pairs. pairRowCount is the number
                // of pair rows, rounded up. Example: 5 lines give pairRowCount = 3, and the third row
                // holds only line 5.
                int lineCount = fSurveyLineManager.Lines.Length;
                lineCount = ((lineCount >= 6) ? 6 : lineCount);
                // pairRowCount is also the column count of the statistics grid built further down.
                int pairRowCount = 0;
                if (lineCount % 2 == 0)
                {
                    pairRowCount = lineCount / 2;
                }
                if (lineCount % 2 != 0)
                {
                    pairRowCount = lineCount / 2 + 1;
                }
                // Row i covers the zero-based lines i*2-2 and i*2-1. Example: with lineCount 5,
                // row 1 takes indexes 0 and 1, row 2 takes 2 and 3, and row 3 takes only 4.
                for (int i = 1; i <= pairRowCount; i++)
                {
                    // Index column: the 1-based row number with a right rule.
                    PdfPTable table12 = new PdfPTable(1);
                    table12.AddCell(new PdfPCell(new Phrase(i.ToString(), fontChinese))
                    {
                        Border = 8
                    });
                    PdfPTable table13 = new PdfPTable(1);
                    // table13 stacks one five-cell row per line of the pair; the cell widths 16 +
                    // 10 + 10 + 20 + 20 match its total of 76.
                    table13.TotalWidth = 76;
                    table13.SetWidths(new int[] { 76 });
                    // The first line of a row always exists, because i never exceeds the
                    // rounded-up half of lineCount, which keeps i*2-2 at most lineCount-1.
                    FSurveyLine fSurveyLine = fSurveyLineManager.Lines[i * 2 - 2];
                    FSurveyLine fSurveyLine2 = null;
                    // This branch runs only when the pair is complete. The i * 2 > lineCount branch
                    // below handles the single trailing line of an odd count, and exactly one of
                    // the two runs per row.
                    if (i * 2 <= lineCount)
                    {
                        fSurveyLine2 = fSurveyLineManager.Lines[i * 2 - 1];
                        PdfPTable table14 = new PdfPTable(5);
                        table14.TotalWidth = 76;
                        table14.SetWidths(new int[] { 16, 10, 10, 20, 20 });
                        // The side cell shows strLeft when Leftstart is 1 and strRight otherwise.
                        table14.AddCell(new PdfPCell(new Phrase((fSurveyLine.BackPara.Leftstart == 1) ? Resources.strLeft : Resources.strRight, fontChinese))
                        {
                            Border = 4
                        });
                        // The two distance cells put the start-side distance first: Dist[0] then
                        // Dist[1] when Leftstart is 1, the reverse otherwise. Example: Dist =
                        // {3.2, 5.75} with Leftstart 2 shows 5.8 and then 3.20 after DepthProcess.
                        table14.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine.BackPara.Leftstart == 1) ? fSurveyLine.BackPara.Dist[0] : fSurveyLine.BackPara.Dist[1]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table14.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine.BackPara.Leftstart == 1) ? fSurveyLine.BackPara.Dist[1] : fSurveyLine.BackPara.Dist[0]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table14.AddCell(new PdfPCell(new Phrase(fSurveyLine.FileName, fontChinese))
                        {
                            Border = 4
                        });
                        // The discharge is QTotal of the line's last record, formatted to two
                        // decimals and then rounded by DischargeProcess. This cell keeps the
                        // default full border.
                        table14.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        PdfPTable table15 = new PdfPTable(5);
                        table15.TotalWidth = 76;
                        table15.SetWidths(new int[] { 16, 10, 10, 20, 20 });
                        table15.AddCell(new PdfPCell(new Phrase((fSurveyLine2.BackPara.Leftstart == 1) ? Resources.strLeft : Resources.strRight, fontChinese))
                        {
                            Border = 4
                        });
                        table15.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine2.BackPara.Leftstart == 1) ? fSurveyLine2.BackPara.Dist[0] : fSurveyLine2.BackPara.Dist[1]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table15.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine2.BackPara.Leftstart == 1) ? fSurveyLine2.BackPara.Dist[1] : fSurveyLine2.BackPara.Dist[0]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table15.AddCell(new PdfPCell(new Phrase(fSurveyLine2.FileName, fontChinese))
                        {
                            Border = 4
                        });
                        table15.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine2.iFlowRecordList[fSurveyLine2.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        // The first line's row gets a bottom rule to separate it from the second
                        // line's row.
                        table13.AddCell(new PdfPCell(table14)
                        {
                            Border = 2
                        });
                        table13.AddCell(new PdfPCell(table15)
                        {
                            Border = 0
                        });
                        PdfPTable table16 = new PdfPTable(1);
                        table16.TotalWidth = 20;
                        table16.SetWidths(new int[] { 20 });
                        // The pair value reads the discharge text back from cell 4 of each nested
                        // row and averages the absolute values. Example: 120 and -118 give (120 +
                        // 118) / 2 = 119. If DischargeProcess returned an empty string,
                        // float.Parse throws and the report ends in the failure branch.
                        float firstDischarge = float.Parse(table14.GetRow(0).GetCells()[4].Phrase[0].ToString());
                        float secondDischarge = float.Parse(table15.GetRow(0).GetCells()[4].Phrase[0].ToString());
                        string pairDischargeText = DischargeProcess(((Math.Abs(firstDischarge) + Math.Abs(secondDischarge)) / 2f).ToString());
                        table16.AddCell(new PdfPCell(new Phrase(pairDischargeText.ToString(), fontChinese))
                        {
                            Border = 4
                        });
                        PdfPTable table17 = new PdfPTable(1);
                        table17.TotalWidth = 8;
                        table17.SetWidths(new int[] { 8 });
                        // For a full pair the last column is left empty; a lone trailing line
                        // shows -- there instead.
                        table17.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 4
                        });
                        // The four cells go into table0 in column order, completing one row per
                        // pair.
                        table0.AddCell(new PdfPCell(table12));
                        table0.AddCell(new PdfPCell(table13)
                        {
                            Border = 1
                        });
                        table0.AddCell(new PdfPCell(table16)
                        {
                            Border = 2
                        });
                        table0.AddCell(new PdfPCell(table17));
                    }
                    if (i * 2 > lineCount)
                    {
                        // Lone last line of an odd count: its first row holds the same five cells
                        // as in a full pair, and five blank cells take the second row's place.
                        PdfPTable table18 = new PdfPTable(5);
                        table18.TotalWidth = 76;
                        table18.SetWidths(new int[] { 16, 10, 10, 20, 20 });
                        table18.AddCell(new PdfPCell(new Phrase((fSurveyLine.BackPara.Leftstart == 1) ? Resources.strLeft : Resources.strRight, fontChinese))
                        {
                            Border = 4
                        });
                        table18.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine.BackPara.Leftstart == 1) ? fSurveyLine.BackPara.Dist[0] : fSurveyLine.BackPara.Dist[1]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table18.AddCell(new PdfPCell(new Phrase(DepthProcess(((fSurveyLine.BackPara.Leftstart == 1) ? fSurveyLine.BackPara.Dist[1] : fSurveyLine.BackPara.Dist[0]).ToString("0.00")), fontChinese))
                        {
                            Border = 4
                        });
                        table18.AddCell(new PdfPCell(new Phrase(fSurveyLine.FileName, fontChinese))
                        {
                            Border = 4
                        });
                        table18.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        PdfPTable table19 = new PdfPTable(5);
                        table19.TotalWidth = 76;
                        table19.SetWidths(new int[] { 16, 10, 10, 20, 20 });
                        table19.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 4
                        });
                        table19.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 4
                        });
                        table19.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 4
                        });
                        table19.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 4
                        });
                        table19.AddCell(new PdfPCell(new Phrase("", fontChinese)));
                        table13.AddCell(new PdfPCell(table18)
                        {
                            Border = 2
                        });
                        table13.AddCell(new PdfPCell(table19)
                        {
                            Border = 0
                        });
                        PdfPTable table20 = new PdfPTable(1);
                        table20.TotalWidth = 20;
                        table20.SetWidths(new int[] { 20 });
                        // With no partner, the pair value is the absolute discharge of the one
                        // line, rounded again by DischargeProcess.
                        float singleDischarge = float.Parse(table18.GetRow(0).GetCells()[4].Phrase[0].ToString());
                        string singleDischargeText = DischargeProcess(Math.Abs(singleDischarge).ToString());
                        table20.AddCell(new PdfPCell(new Phrase(singleDischargeText, fontChinese))
                        {
                            Border = 4
                        });
                        PdfPTable table21 = new PdfPTable(1);
                        table21.TotalWidth = 8;
                        table21.SetWidths(new int[] { 8 });
                        table21.AddCell(new PdfPCell(new Phrase("--", fontChinese))
                        {
                            Border = 4
                        });
                        table0.AddCell(new PdfPCell(table12));
                        table0.AddCell(new PdfPCell(table13)
                        {
                            Border = 1
                        });
                        table0.AddCell(new PdfPCell(table20)
                        {
                            Border = 2
                        });
                        table0.AddCell(new PdfPCell(table21));
                    }
                }
                // All pair rows are added in one step after the loop.
                document.Add(table0);
                // Section caption row that comes before the statistics grid.
                table0 = new PdfPTable(1);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 120 });
                PdfPTable table22 = new PdfPTable(1);
                table22.AddCell(new PdfPCell(new Phrase(Resources.strMidCurLine, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(table22);
                document.Add(table0);
                // Statistics grid with a label column (relative width 25), the pair columns
                // sharing 80, and the means column (15).
                table0 = new PdfPTable(3);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 25, 80, 15 });
                // Label column: a header stack of strLine over --, then seven labels in the same
                // order as the rows of each pair's table33.
                PdfPTable table23 = new PdfPTable(1);
                PdfPTable table24 = new PdfPTable(1);
                table24.AddCell(new PdfPCell(new Phrase(Resources.strLine, fontChinese))
                {
                    Border = 0
                });
                table24.AddCell(new PdfPCell(new Phrase("--", fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(table24)
                {
                    Border = 0
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strDischarge, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strArea, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strAvgSpeed, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strBolthSpeed, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strAvgDepth, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strMaxDepth, fontChinese))
                {
                    Border = 2
                });
                table23.AddCell(new PdfPCell(new Phrase(Resources.strBreadth, fontChinese))
                {
                    Border = 0
                });
                // One column per pair, so its column count equals pairRowCount.
                PdfPTable table28 = new PdfPTable(pairRowCount);
                // Running totals over every reported line; each total is later divided by
                // lineCount for the means column.
                float maxVelocitySum = 0f;
                float meanDepthSum = 0f;
                float dischargeSum = 0f;
                float areaSum = 0f;
                float meanVelocitySum = 0f;
                float maxDepthSum = 0f;
                float widthSum = 0f;
                // Column j shows lines j*2-2 and j*2-1 side by side under the strForward and
                // strReverse headers, using the same pairing as the loop above.
                for (int j = 1; j <= pairRowCount; j++)
                {
                    PdfPTable table29 = new PdfPTable(1);
                    PdfPTable table30 = new PdfPTable(1);
                    PdfPTable table31 = new PdfPTable(1);
                    table31.AddCell(new PdfPCell(new Phrase(Resources.strNumber + j.ToString(), fontChinese))
                    {
                        Border = 8
                    });
                    PdfPTable table32 = new PdfPTable(2);
                    table32.AddCell(new PdfPCell(new Phrase(Resources.strForward, fontChinese)));
                    table32.AddCell(new PdfPCell(new Phrase(Resources.strReverse, fontChinese)));
                    table30.AddCell(new PdfPCell(table31)
                    {
                        Border = 0
                    });
                    table30.AddCell(new PdfPCell(table32)
                    {
                        Border = 0
                    });
                    // table33 has two columns, so its cells fill row by row. Each pair of AddCell
                    // calls is one statistic, first line then second line, giving seven rows.
                    PdfPTable table33 = new PdfPTable(2);
                    FSurveyLine fSurveyLine3 = fSurveyLineManager.Lines[j * 2 - 2];
                    FSurveyLine fSurveyLine4 = null;
                    if (j * 2 <= lineCount)
                    {
                        fSurveyLine4 = fSurveyLineManager.Lines[j * 2 - 1];
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine4.iFlowRecordList[fSurveyLine4.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.SArea.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine4.iFlowRecordList[fSurveyLine4.iFlowRecordList.Count - 1].CurSingleData.SArea.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.VelMean.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(fSurveyLine4.iFlowRecordList[fSurveyLine4.iFlowRecordList.Count - 1].CurSingleData.VelMean.ToString()), fontChinese)));
                        // The statistic lists are indexed by line position, in step with Lines; an
                        // index past the end of a list throws into the failure branch.
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(maxSpeedList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(maxSpeedList[j * 2 - 1].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(meanDepthList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(meanDepthList[j * 2 - 1].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(maxDepthList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(maxDepthList[j * 2 - 1].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(WidthProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.Wide.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(WidthProcess(fSurveyLine4.iFlowRecordList[fSurveyLine4.iFlowRecordList.Count - 1].CurSingleData.Wide.ToString()), fontChinese)));
                        table29.AddCell(new PdfPCell(table30)
                        {
                            Border = 0
                        });
                        table29.AddCell(new PdfPCell(table33)
                        {
                            Border = 0
                        });
                        table28.AddCell(new PdfPCell(table29)
                        {
                            Border = 0
                        });
                        // The sums are rebuilt by parsing the rounded text back from table33, with
                        // row r holding the r-th statistic, so each total adds displayed values
                        // rather than raw ones. Example: a discharge of 123.456 shows as 123, and
                        // 123 is what enters dischargeSum. Absolute values are taken, so opposite
                        // signs do not cancel.
                        dischargeSum = dischargeSum + Math.Abs(float.Parse(table33.GetRow(0).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(0).GetCells()[1].Phrase[0].ToString()));
                        areaSum = areaSum + Math.Abs(float.Parse(table33.GetRow(1).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(1).GetCells()[1].Phrase[0].ToString()));
                        meanVelocitySum = meanVelocitySum + Math.Abs(float.Parse(table33.GetRow(2).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(2).GetCells()[1].Phrase[0].ToString()));
                        maxVelocitySum = maxVelocitySum + Math.Abs(float.Parse(table33.GetRow(3).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(3).GetCells()[1].Phrase[0].ToString()));
                        meanDepthSum = meanDepthSum + Math.Abs(float.Parse(table33.GetRow(4).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(4).GetCells()[1].Phrase[0].ToString()));
                        maxDepthSum = maxDepthSum + Math.Abs(float.Parse(table33.GetRow(5).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(5).GetCells()[1].Phrase[0].ToString()));
                        widthSum = widthSum + Math.Abs(float.Parse(table33.GetRow(6).GetCells()[0].Phrase[0].ToString())) + Math.Abs(float.Parse(table33.GetRow(6).GetCells()[1].Phrase[0].ToString()));
                    }
                    if (j * 2 > lineCount)
                    {
                        // Lone trailing line: the second column holds placeholders, an empty cell
                        // and then --, so only column 0 of each row is read into the sums.
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.QTotal.ToString("0.00")), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("", fontChinese))
                        {
                            Border = 1
                        });
                        table33.AddCell(new PdfPCell(new Phrase(DischargeProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.SArea.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese))
                        {
                            Border = 1
                        });
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.VelMean.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(FlowSpeedProcess(maxSpeedList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(meanDepthList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(DepthProcess(maxDepthList[j * 2 - 2].ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase(WidthProcess(fSurveyLine3.iFlowRecordList[fSurveyLine3.iFlowRecordList.Count - 1].CurSingleData.Wide.ToString()), fontChinese)));
                        table33.AddCell(new PdfPCell(new Phrase("--", fontChinese)));
                        table29.AddCell(new PdfPCell(table30)
                        {
                            Border = 0
                        });
                        table29.AddCell(new PdfPCell(table33)
                        {
                            Border = 0
                        });
                        table28.AddCell(new PdfPCell(table29)
                        {
                            Border = 0
                        });
                        dischargeSum += Math.Abs(float.Parse(table33.GetRow(0).GetCells()[0].Phrase[0].ToString()));
                        areaSum += Math.Abs(float.Parse(table33.GetRow(1).GetCells()[0].Phrase[0].ToString()));
                        meanVelocitySum += Math.Abs(float.Parse(table33.GetRow(2).GetCells()[0].Phrase[0].ToString()));
                        maxVelocitySum += Math.Abs(float.Parse(table33.GetRow(3).GetCells()[0].Phrase[0].ToString()));
                        meanDepthSum += Math.Abs(float.Parse(table33.GetRow(4).GetCells()[0].Phrase[0].ToString()));
                        maxDepthSum += Math.Abs(float.Parse(table33.GetRow(5).GetCells()[0].Phrase[0].ToString()));
                        widthSum += float.Parse(table33.GetRow(6).GetCells()[0].Phrase[0].ToString());
                    }
                }
                // Means column: a header stack of strMean over --, then one cell per statistic in
                // the same seven-row order.
                PdfPTable table34 = new PdfPTable(1);
                PdfPTable pdfPTable = new PdfPTable(1);
                pdfPTable.AddCell(new PdfPCell(new Phrase(Resources.strMean, fontChinese))
                {
                    Border = 0
                });
                pdfPTable.AddCell(new PdfPCell(new Phrase("--", fontChinese))
                {
                    Border = 0
                });
                table34.AddCell(new PdfPCell(pdfPTable)
                {
                    Border = 8
                });
                // Each mean divides by lineCount, the number of lines reported, capped at 6. Example:
                // discharges 10, 12 and 11 from three lines give 33 / 3 = 11. Every line counts
                // once whether or not it was paired.
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((dischargeSum / lineCount).ToString()), fontChinese)));
                // Every mean except width is rounded with DischargeProcess, which keeps three
                // significant figures and at most two decimals; width uses WidthProcess.
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((areaSum / lineCount).ToString()), fontChinese)));
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((meanVelocitySum / lineCount).ToString()), fontChinese)));
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((maxVelocitySum / lineCount).ToString()), fontChinese)));
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((meanDepthSum / lineCount).ToString()), fontChinese)));
                table34.AddCell(new PdfPCell(new Phrase(DischargeProcess((maxDepthSum / lineCount).ToString()), fontChinese)));
                table34.AddCell(new PdfPCell(new Phrase(WidthProcess((widthSum / lineCount).ToString()), fontChinese)));
                // The three parts form one row: labels, pair columns, then means.
                table0.AddCell(new PdfPCell(table23));
                table0.AddCell(new PdfPCell(table28));
                table0.AddCell(new PdfPCell(table34));
                document.Add(table0);
                // Signature row: four equal columns filled from Textbox13 through Textbox16.
                table0 = new PdfPTable(4);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 30, 30, 30, 30 });
                table0.AddCell(new PdfPCell(new Phrase(Resources.strOperationPerson + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox13").Value, fontChinese)));
                table0.AddCell(new PdfPCell(new Phrase(Resources.strComputingPerson + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox14").Value, fontChinese)));
                table0.AddCell(new PdfPCell(new Phrase(Resources.strCheckingPerson + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox15").Value, fontChinese)));
                table0.AddCell(new PdfPCell(new Phrase(Resources.strApprovalPerson + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox16").Value, fontChinese)));
                document.Add(table0);
                table0 = new PdfPTable(1);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 120 });
                // Remarks row spanning the full width, filled from Textbox17.
                table0.AddCell(new PdfPCell(new Phrase(Resources.strRemarks + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox17").Value, fontChinese)));
                document.Add(table0);
                // Borderless footer of three equal columns filled from Textbox18 through
                // Textbox20.
                table0 = new PdfPTable(3);
                table0.TotalWidth = 120;
                table0.SetWidths(new int[] { 40, 40, 40 });
                table0.AddCell(new PdfPCell(new Phrase(Resources.strRunSoftware + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox18").Value, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(new PdfPCell(new Phrase(Resources.strRunSoftTime + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox19").Value, fontChinese))
                {
                    Border = 0
                });
                table0.AddCell(new PdfPCell(new Phrase(Resources.strMachineID + textBoxDictionary.FirstOrDefault((KeyValuePair<string, string> q) => q.Key == "Textbox20").Value, fontChinese))
                {
                    Border = 0
                });
                document.Add(table0);
                // The document is closed here, so the PDF is finished within this call.
                document.Close();
                document.NewPage();
                MessageBox.Show(Resources.strSavePdfSuccess);
                tip.Close();
                return true;
            }
            catch
            {
                // tip can still be null if creating it threw.
                if (tip != null)
                {
                    tip.Close();
                }
                // Closing can throw as well; that exception is swallowed so the failure message
                // still appears.
                try
                {
                    document.Close();
                }
                catch
                {
                }
                MessageBox.Show(Resources.strSavePdfFailed);
                return false;
            }
        }

        /// <summary>
        /// Starts a new page in the open document.
        /// </summary>
        public void NewPage()
        {
            document.NewPage();
        }

        /// <summary>
        /// Adds a two-column row: a 12-point bold label in the narrower left column (50 of 120) and
        /// 7-point content on the right. The fonts are rebuilt from bfChinese on every call.
        /// </summary>
        public void AddLabel(string label, string content)
        {
            Font font1 = new Font(bfChinese, 12f, Font.BOLD, new BaseColor(0, 0, 0));
            Font font = new Font(bfChinese, 7f, Font.NORMAL, new BaseColor(0, 0, 0));
            PdfPTable table = new PdfPTable(2);
            table.TotalWidth = 120;
            table.SetWidths(new float[2] { 50f, 70f });
            table.AddCell(new PdfPCell(new Phrase(label, font1))
            {
                Border = 0
            });
            table.AddCell(new PdfPCell(new Phrase(content, font))
            {
                Border = 0
            });
            table.AddCell(new PdfPCell(new Phrase("", font))
            {
                Border = 0
            });
            document.Add(table);
        }

        public void AddBitmap(Bitmap bitmap, int width, int height)
        {
            // A null bitmap adds nothing.
            if (bitmap != null)
            {
                MemoryStream png = new MemoryStream(); bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png); // the LGPL iTextSharp takes image bytes, not a Bitmap; PNG keeps the transparency
                iTextSharp.text.Image instance = iTextSharp.text.Image.GetInstance(png.ToArray());
                // ScaleToFit keeps the aspect ratio within width by height points. Example: an 800
                // x 600 image fitted into 400 x 400 becomes 400 x 300.
                instance.ScaleToFit(width, height);
                // 5 combines iTextSharp's ALIGN_CENTER (1) and TEXTWRAP (4).
                instance.Alignment = 5;
                document.Add(instance);
            }
        }

        /// <summary>
        /// Converts seconds since the Unix epoch to local time. The epoch value has Kind
        /// Unspecified, which ToLocalTime treats as UTC. Example: 3600 becomes one hour after the
        /// epoch, shifted by the machine's time-zone offset.
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dateTime.AddSeconds(second).ToLocalTime();
        }

        /// <summary>
        /// Rounds a discharge given as text to three significant figures, then to at most two
        /// decimals. Example: 12.345 becomes 12.3, 0.012345 becomes 0.0123 and then 0.01, and
        /// 1234.5 becomes 1230. Unparsable text, or a value FMath.IsValid rejects, gives an empty
        /// string.
        /// </summary>
        public string DischargeProcess(string str)
        {
            try
            {
                // Convert.ToDecimal throws on empty or non-numeric text, and the catch then
                // returns an empty string.
                decimal value = Convert.ToDecimal(str);
                double rounded;
                if (FMath.IsValid((float)value))
                {
                    rounded = SignificantFigure(double.Parse(value.ToString()), 3);
                }
                else
                {
                    return "";
                }
                // The double goes back to decimal through its text, so that AfterPoint counts only
                // the digits actually shown.
                decimal result = decimal.Parse(rounded.ToString());
                if (AfterPoint(result) > 2)
                {
                    result = Math.Round(result, 2);
                }
                return result.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Rounds d to n significant figures by first turning n into a count of decimal places. For
        /// |d| &gt; 1 the count is n - floor(log10|d|) - 1, and for |d| &lt;= 1 it is n +
        /// floor(log10(1/|d|)). Example: 12.345 with n = 3 gives 1 place, so 12.3; 0.01234 with n =
        /// 3 gives 3 + 1 = 4 places, so 0.0123.
        /// </summary>
        public double SignificantFigure(double d, int n)
        {
            // Zero returns early because the logarithm steps below need a nonzero value.
            if (d == 0.0)
            {
                return 0.0;
            }
            if (d > 1.0 || d < -1.0)
            {
                n = n - (int)Math.Log10(Math.Abs(d)) - 1;
            }
            else
            {
                n += (int)Math.Log10(1.0 / Math.Abs(d));
            }
            // A negative place count means digits left of the point must go: d is divided by
            // 10^-n, truncated toward zero by the int cast, and scaled back. Example: 1234.5 with
            // n = 3 gives n = -1, so (int)123.45 = 123, times 10 = 1230; -1234.5 gives -1230. This
            // step truncates rather than rounds.
            if (n < 0)
            {
                d = (int)(d / Math.Pow(10.0, 0 - n)) * Math.Pow(10.0, 0 - n);
                n = 0;
            }
            // Math.Round on a double rounds halves to even by default.
            return Math.Round(d, n);
        }

        /// <summary>
        /// Counts the characters after the last '.' in the decimal's text. Example: 12.30 gives 5 -
        /// 2 - 1 = 2. Text with no point gives its whole length, so 1230 gives 4 - (-1) - 1 = 4;
        /// the callers' Math.Round then leaves such a whole number unchanged.
        /// </summary>
        public int AfterPoint(decimal input)
        {
            string numberText = input.ToString();
            return numberText.Length - numberText.LastIndexOf(".") - 1;
        }

        /// <summary>
        /// Rounds a velocity given as text. Values of 1 or more keep three significant figures;
        /// smaller values keep two, with at most three decimals. Example: 1.2345 becomes 1.23 and
        /// 0.04567 becomes 0.046. A negative value always takes the smaller-than-one branch, so
        /// -2.345 keeps two figures and becomes -2.3.
        /// </summary>
        public string FlowSpeedProcess(string str)
        {
            try
            {
                decimal value = decimal.Parse(str);
                double rounded;
                if (FMath.IsValid((float)value))
                {
                    rounded = double.Parse(value.ToString());
                }
                else
                {
                    return "";
                }
                // The > 1 branch and the == 1 branch do the same thing, so the boundary value 1
                // keeps three significant figures.
                if (value > decimal.One)
                {
                    rounded = SignificantFigure(rounded, 3);
                }
                else if (value == decimal.One)
                {
                    rounded = SignificantFigure(rounded, 3);
                }
                else
                {
                    rounded = SignificantFigure(rounded, 2);
                    // Caps small values at three decimals after the two-figure rounding. Example:
                    // 0.00012345 first becomes 0.00012, which has five decimals, so it is rounded
                    // to 0.
                    if (AfterPoint(decimal.Parse(rounded.ToString())) > 3)
                    {
                        rounded = Math.Round(rounded, 3);
                    }
                }
                return rounded.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Rounds a depth or distance given as text by its size. Values of 100 or more are
        /// truncated to a whole number, values from 5 up to 100 keep one decimal, and values below
        /// 5 keep two. Example: 123.7 gives 123, 12.345 gives 12.3 and 3.14159 gives 3.14. Negative
        /// values fall in the below-5 branch.
        /// </summary>
        public string DepthProcess(string str)
        {
            try
            {
                decimal value = Convert.ToDecimal(str);
                int wholeValue;
                if (!FMath.IsValid((float)value))
                {
                    return "";
                }
                if (value > new decimal(100))
                {
                    // The int cast truncates toward zero rather than rounding, so 199.9 gives 199.
                    wholeValue = (int)value;
                    return wholeValue.ToString();
                }
                if (value == new decimal(100))
                {
                    wholeValue = (int)value;
                    return wholeValue.ToString();
                }
                if (value > new decimal(5))
                {
                    // Math.Round on a decimal rounds halves to even by default, so 5.75 gives 5.8
                    // and 5.85 also gives 5.8.
                    value = Math.Round(value, 1);
                }
                else if (value == new decimal(5))
                {
                    value = Math.Round(value, 1);
                }
                else
                {
                    value = Math.Round(value, 2);
                }
                // decimal keeps the scale of its input, so text such as 3.20 from a "0.00" format
                // comes back as 3.20 rather than 3.2.
                return value.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Rounds a width given as text to three significant figures, then to at most one decimal
        /// from 5 upward or at most two decimals below 5. Example: 7.891 becomes 7.89 and then 7.9,
        /// 0.1234 becomes 0.123 and then 0.12, and 123.456 becomes 123.
        /// </summary>
        public string WidthProcess(string str)
        {
            try
            {
                decimal value = Convert.ToDecimal(str);
                double rounded = 0.0;
                if (FMath.IsValid((float)value))
                {
                    rounded = Convert.ToDouble(value.ToString());
                    rounded = SignificantFigure(rounded, 3);
                    // Parsing the rounded double's text gives a decimal whose scale matches the
                    // digits shown, which AfterPoint then counts.
                    value = decimal.Parse(rounded.ToString());
                }
                else
                {
                    return "";
                }
                // The threshold of 5 applies after the significant-figure rounding, so 4.996 first
                // becomes 5 and then follows the one-decimal rule.
                if (value > new decimal(5) || value == new decimal(5))
                {
                    if (AfterPoint(value) > 1)
                    {
                        value = Math.Round(value, 1);
                    }
                }
                else if (AfterPoint(value) > 2)
                {
                    value = Math.Round(value, 2);
                }
                return value.ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
