/*
 * Builds print previews, printouts and exports for whichever docked view is active in the main
 * form. The preview menu handler copies the shared page settings onto printdocument, adds Print
 * and PDF buttons to the preview toolbar and picks activeContent from dockPanel1. Four table views
 * then get a preview document generated from their grid. Other views are drawn by
 * printDocumentForAll_PrintPage as captured images, which it keeps in printImage. The Print and
 * PDF buttons act on the state that preview left behind: activeContent chooses the export path,
 * and printImage is what the image export saves. Closing the preview clears printImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using iPAssistTools.Functions;
using iPCollector.DataStruct;
using iPCollector.Functions;


using iPDataProcess.Controls;

using iPrint = System.Drawing.Printing;

using iText = iTextSharp.text;
using iTextPdf = iTextSharp.text.pdf;
using System.IO;
using iPDataProcess.Controls.SystemSet;
using System.Security.Policy;

namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        #region event

        /// <summary>
        /// Shows a preview for the active docked view; result and chart views get a message
        /// instead. Any exception is passed to SendRunnningErrInfo rather than rethrown.
        /// </summary>
        private void tsmiPrintReview_Click(object sender, EventArgs e)
        {
            try
            {
                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                printPreviewDialog.Document = printdocument;

                // Paper size, margins and printer come from the shared PrintSettings document,
                // while orientation is always forced to landscape.
                printdocument.DefaultPageSettings.PaperSize = PrintSettings.Instance.PrintDocumentForAll.DefaultPageSettings.PaperSize;
                printdocument.DefaultPageSettings.Landscape = true;
                printdocument.DefaultPageSettings.Margins = PrintSettings.Instance.PrintDocumentForAll.DefaultPageSettings.Margins;
                printdocument.PrinterSettings = PrintSettings.Instance.PrintDocumentForAll.PrinterSettings;
                // Removing the handler before adding it keeps a single subscription even though
                // this runs on every click; removing a handler that is not attached does nothing.
                printdocument.PrintPage -= new iPrint.PrintPageEventHandler(printDocumentForAll_PrintPage);
                printdocument.PrintPage += new iPrint.PrintPageEventHandler(printDocumentForAll_PrintPage);

                // Searches the dialog's child controls for the name returned by the M_Clear string
                // and takes the first match. If nothing matches, indexing throws and the catch
                // block reports it.
                ToolStrip toolStrip = (ToolStrip)printPreviewDialog.Controls.Find(StringOp.GetStringFromID("M_Clear"), true)[0];
                toolStrip.Items[0].Visible = false;

                // The Print button goes in at index 0, ahead of the built-in first item hidden
                // just above.
                ToolStripButton tsbPrint = new ToolStripButton();
                tsbPrint.Image = Properties.Resources.PrintPrint;
                tsbPrint.Text = StringOp.GetStringFromID("M_Print");
                tsbPrint.Click += new EventHandler(PrintResultReport);
                toolStrip.Items.Insert(0, tsbPrint);

                // The PDF button sits at index 1, right after the Print button.
                ToolStripButton tsbExport = new ToolStripButton();
                tsbExport.Image = Properties.Resources.PDF;
                tsbExport.Text = StringOp.GetStringFromID("M_PDF");
                tsbExport.Click += new EventHandler(Export);
                toolStrip.Items.Insert(1, tsbExport);

                printPreviewDialog.Text = StringOp.GetStringFromID("M_PrintPreview");
                printPreviewDialog.ShowIcon = false;

                // Once the page-setting menu has set isInPageSetting, no rescan happens, so the
                // activeContent chosen earlier is kept.
                if (isInPageSetting == false)
                {
                    // Walks the contents from last to first. An activated floating content wins at
                    // once through break. Otherwise the last match visited in the active document
                    // pane, which is the lowest index, is kept. Example: indexes 3 and 1 both in
                    // that pane gives index 1. If nothing matches, activeContent keeps its
                    // previous value.
                    for (int i = dockPanel1.Contents.Count - 1; i >= 0; i--)
                    {
                        if (dockPanel1.Contents[i] is DockContent)
                        {
                            DockContent dc = (DockContent)dockPanel1.Contents[i];
                            if (dc.DockState == DockState.Float && dc.IsActivated)
                            {
                                activeContent = dc;
                                break;
                            }
                            if (dc.Pane.IsActiveDocumentPane)
                            {
                                activeContent = dc;
                            }
                        }
                    }
                }

                printPreviewDialog.FormClosing += new FormClosingEventHandler(printPreviewDialog_FormClosing);

                // The four table titles replace the preview document with one built from their
                // grid. Every other view keeps printdocument, which draws through
                // printDocumentForAll_PrintPage.
                if (activeContent != null)
                {
                    string ctext = activeContent.Text;
                    if (ctext.Equals(StringOp.GetStringFromID("M_Profile")))
                    {
                        iHCollector.Functions.PrintService printService = new iHCollector.Functions.PrintService();
                        GetViewData getProfileData = new GetViewData();

                        printPreviewDialog.Document = printService.PrintDataTable(getProfileData.ViewData(profileTableForm.dataGridView1));
                    }
                    else if (ctext.Equals(StringOp.GetStringFromID("M_Average")))
                    {
                        iHCollector.Functions.PrintService printService = new iHCollector.Functions.PrintService();
                        GetViewData getAverageData = new GetViewData();

                        printPreviewDialog.Document = printService.PrintDataTable(getAverageData.ViewData(dataAvgTable.dataGridView1));
                    }
                    else if (ctext.Equals(StringOp.GetStringFromID("M_Fluctuate")))
                    {
                        iHCollector.Functions.PrintService printService = new iHCollector.Functions.PrintService();
                        GetViewData getFluctData = new GetViewData();

                        printPreviewDialog.Document = printService.PrintDataTable(getFluctData.ViewData(velocityTableForm.dataGridView1));
                    }
                    else if (ctext.Equals(StringOp.GetStringFromID("M_DataList")))
                    {
                        iHCollector.Functions.PrintService printService = new iHCollector.Functions.PrintService();
                        GetViewData getDataList = new GetViewData();

                        printPreviewDialog.Document = printService.PrintDataTable(getDataList.ViewData(timeSeriesTable.dataGridView1));
                    }
                }

                // Result and chart views never open the preview, even though a document was
                // prepared above.
                if (activeContent != null
                    && !activeContent.Text.Equals(StringOp.GetStringFromID("M_Result"))
                    && !activeContent.Text.Equals(StringOp.GetStringFromID("M_Chart")))
                {
                    printPreviewDialog.BringToFront();
                    printPreviewDialog.ShowDialog();
                }
                else if (activeContent == null || activeContent.Text.Equals(""))
                {
                    MessageBox.Show(StringOp.GetStringFromID("M_NoPrintContent"));
                }
                else if (activeContent.Text.Equals(StringOp.GetStringFromID("M_Result")))
                {
                    MessageBox.Show(StringOp.GetStringFromID("M_ResultNotPrint"));
                }
                else if (activeContent.Text.Equals(StringOp.GetStringFromID("M_Chart")))
                {
                    MessageBox.Show(StringOp.GetStringFromID("M_ChartNotPrint"));
                }
            }
            catch (Exception ex)
            {
                // Builds a "namespace，type，method" text for the error callback, separated by
                // full-width commas.
                System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
                string msg = method.DeclaringType.Namespace + "，" + method.DeclaringType.FullName + "，"
                    + method.Name;
                SendRunnningErrInfo?.Invoke(msg, ex);
            }

        }

        /// <summary>
        /// Draws one page, since HasMorePages is never set. For the time-series view, each visible
        /// pane's image is stacked downward from the top-left. Example: panes 300 and 250 high land
        /// at Y=0 and Y=300. Any other view draws a single image at the origin.
        /// </summary>
        private void printDocumentForAll_PrintPage(object sender, iPrint.PrintPageEventArgs e)
        {
            Point p = new Point();
            Graphics g = e.Graphics;
            PrintClass printClass = new PrintClass();

            if (activeContent.Text.Equals(StringOp.GetStringFromID("M_TimeSeries")))
            {
                p.X = 0;
                p.Y = 0;

                foreach (DockContent dc in timeSeriesForm.dockPanel1.Contents)
                {
                    if (!dc.IsHidden)
                    {
                        // printImage is overwritten per pane, so after the loop it holds only the
                        // last visible pane's image.
                        printImage = printClass.GetMessagePrintImage(dc, new Size(e.PageBounds.Width, e.PageBounds.Height));
                        g.DrawImage(printImage, p);
                        p.Y += printImage.Height;
                    }
                }
            }
            else
            {
                // The form is disabled only while the active content is captured, then enabled
                // again.
                Enabled = false;
                printImage = printClass.GetMessagePrintImage(activeContent, new Size(e.PageBounds.Width, e.PageBounds.Height));
                Enabled = true;

                // A null capture leaves the page blank.
                if (printImage != null)
                {
                    p.X = 0;
                    p.Y = 0;
                    g.DrawImage(printImage, p);
                }
            }
        }

        /// <summary>
        /// 打印结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintResultReport(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            // The document shown in the preview is printed, so table views print their grid.
            iPrint.PrintDocument document = printdocument;
            // The button's toolbar is hosted in the preview form. If that form or its document is
            // missing, the field printdocument is printed instead.
            PrintPreviewDialog preview = ((ToolStripItem)sender).Owner.FindForm() as PrintPreviewDialog;
            if (preview != null && preview.Document != null)
            {
                document = preview.Document;
            }
            // The dialog only gathers choices here; printing uses the document's own
            // PrinterSettings.
            printDialog.AllowSomePages = true;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                document.Print();
            }
        }

        /// <summary>
        /// The four table titles export their grid as PDF. Every other view saves the image last
        /// rendered into printImage as PNG.
        /// </summary>
        private void Export(object sender, EventArgs e)
        {
            SaveFileDialog sfile;

            string ctext = activeContent.Text;
            if (ctext.Equals(StringOp.GetStringFromID("M_DataList"))
                || ctext.Equals(StringOp.GetStringFromID("M_Average"))
                || ctext.Equals(StringOp.GetStringFromID("M_Profile"))
                || ctext.Equals(StringOp.GetStringFromID("M_Fluctuate")))
            {
                sfile = new SaveFileDialog();
                sfile.InitialDirectory = Application.StartupPath;
                sfile.FileName = "";
                sfile.RestoreDirectory = true;
                sfile.Filter = StringOp.GetStringFromID("M_PDF_Files");
                // Cancelling the dialog writes nothing.
                if (sfile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (ctext.Equals(StringOp.GetStringFromID("M_DataList")))
                {
                    // The extension is appended to the chosen name, whatever extension that name
                    // already has.
                    ExportPDF(timeSeriesTable.dataGridView1, sfile.FileName + brateZaFileSys.PDFExt);
                }
                if (ctext.Equals(StringOp.GetStringFromID("M_Average")))
                {
                    ExportPDF(dataAvgTable.dataGridView1, sfile.FileName + brateZaFileSys.PDFExt);
                }
                if (ctext.Equals(StringOp.GetStringFromID("M_Profile")))
                {
                    ExportPDF(profileTableForm.dataGridView1, sfile.FileName + brateZaFileSys.PDFExt);
                }
                if (ctext.Equals(StringOp.GetStringFromID("M_Fluctuate")))
                {
                    ExportPDF(velocityTableForm.dataGridView1, sfile.FileName + brateZaFileSys.PDFExt);
                }
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Application.StartupPath;
                saveFileDialog.FileName = "";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Filter = StringOp.GetStringFromID("M_Image_Files");
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // printImage is only set once the preview has rendered a page, and the
                    // form-closing handler clears it again.
                    printImage.Save(saveFileDialog.FileName + @".png");
                }
            }
        }

        /// <summary>
        /// Writes the grid's column headers as one PDF table, then its cell values as a second
        /// table with the same column count.
        /// </summary>
        private void ExportPDF(DataGridView datagridView, string filepath)
        {
            iText.Document document = new iText.Document();
            iText.Font font;
            iTextPdf.PdfPTable table;
            iTextPdf.PdfPTable title;
            int i;
            int j = 0;

            // FileMode.Create overwrites an existing file at that path.
            iTextPdf.PdfWriter.GetInstance(document, new FileStream(filepath, FileMode.Create));
            document.Open();
            // Font name and encoding come from localized strings; the text is 12-point, normal
            // weight and black.
            font = new iText.Font(iTextPdf.BaseFont.CreateFont(StringOp.GetStringFromID("M_Simsun"), StringOp.GetStringFromID("M_Identity-H"), false), 12, iText.Font.NORMAL, new iText.BaseColor(0, 0, 0));

            title = new iTextPdf.PdfPTable(datagridView.ColumnCount);
            table = new iTextPdf.PdfPTable(datagridView.ColumnCount);
            for (i = 0; i < datagridView.RowCount; i++)
            {
                for (j = 0; j < datagridView.ColumnCount; j++)
                {
                    // Headers are added during the first row's pass, so a grid with no rows leaves
                    // the header table empty too. Example: 3 columns and 2 rows give 3 header
                    // cells and 6 data cells.
                    if (i == 0)
                    {
                        title.AddCell(new iText.Phrase(datagridView.Columns[j].HeaderText, font));
                    }
                    // Cells are read by column j and row i, and each value is turned into text
                    // with ToString.
                    table.AddCell(new iText.Phrase(datagridView[j, i].Value.ToString(), font));
                }
            }
            document.Add(title);
            document.Add(table);
            document.Close();
        }

        /// <summary>
        /// Drops the captured image once the preview closes.
        /// </summary>
        private void printPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            printImage = null;
        }

        private void tsmiPaperSetting_Click(object sender, EventArgs e)
        {
            // From now on, previews keep the current activeContent instead of scanning the dock
            // panel again.
            isInPageSetting = true;
            printer.PrinterSetting.ShowPageSetting();
        }

        private void tsmiWareSetting_Click(object sender, EventArgs e)
        {
            // Opens the software settings form modally.
            solviRio.SystemSet.SoftwareSetForm softwareSetForm = new solviRio.SystemSet.SoftwareSetForm();
            softwareSetForm.ShowDialog();
        }
        #endregion

    }
}
