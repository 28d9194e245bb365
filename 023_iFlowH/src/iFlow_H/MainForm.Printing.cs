/*
 * Handles the main window's print menu: showing a floating panel, print preview, printing, export
 * and page setup. A preview click copies the shared page settings onto printdocument and adds
 * print and export buttons to the preview toolbar. It then chooses activeContent, which decides
 * what is previewed, printed and exported. The PrintPage handler renders that content into
 * printImage, which Export saves and the preview's FormClosing handler clears. isInPageSetting,
 * set by page setup, makes the next preview keep the current activeContent instead of choosing it
 * again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 19项显示
        /// </summary>
        void tsmPD19_Click(object sender, EventArgs e)
        {
            // The menu check mark tracks visibility: a checked item hides the panel through
            // IsHidden, which keeps it in the dock panel, and an unchecked item shows it again as
            // a centered floating window.
            if (tsmPD19.Checked)
            {
                showPD19Data.IsHidden = true;
                tsmPD19.Checked = false;
            }
            else
            {
                FloatPanelShow(showPD19Data);
                tsmPD19.Checked = true;
            }
        }

        /// <summary>
        /// 面板显示在中间
        /// </summary>
        private void FloatPanelShow(DockContent dockForm)
        {
            Point location;
            location = new Point();
            // Centers the panel on the form's size, e.g. a 1200x800 form and a 400x300 panel give
            // (400, 250).
            location.X = (this.Width - dockForm.Size.Width) / 2;
            location.Y = (this.Height - dockForm.Size.Height) / 2;
            dockForm.Show(dockPanel1, new Rectangle(location, dockForm.Size));
            dockForm.DockState = DockState.Float;
        }
        /// <summary>
        /// 图表打印预览
        /// </summary>
        private void tsmiPrintPreview_Click(object sender, EventArgs e)
        {
            DockContent dockForm;
            PrintPreviewDialog pd;
            iHCollector.Functions.PrintService printsv;
            iHCollector.Functions.GetViewData rtu;
            string group;
            try
            {
                pd = new PrintPreviewDialog();
                pd.Document = printdocument;
                // Each preview copies margins, paper size and origin from the shared print
                // settings object, so page setup changes show up on the next preview, while
                // landscape is always forced.
                printdocument.DefaultPageSettings.Margins = ((iHCollector.Functions.PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.DefaultPageSettings.Margins;
                printdocument.DefaultPageSettings.Landscape = true;
                printdocument.DefaultPageSettings.PaperSize = ((iHCollector.Functions.PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.DefaultPageSettings.PaperSize;
                printdocument.OriginAtMargins = ((iHCollector.Functions.PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.OriginAtMargins;
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times the preview is opened; otherwise each page would be drawn once per
                // earlier opening.
                printdocument.PrintPage -= new PrintPageEventHandler(printDocumentForAll_PrintPage);
                printdocument.PrintPage += new PrintPageEventHandler(printDocumentForAll_PrintPage);

                // The preview's toolbar is found by its control name, the first built-in item is
                // hidden, and the custom print and export buttons take positions 0 and 1.
                ToolStrip item = (ToolStrip)pd.Controls.Find((string)GetResourceString(2648), true)[0];
                item.Items[0].Visible = false;
                ToolStripButton reportbtn = new ToolStripButton();
                reportbtn.Image = (Image)GetPrintIconResource();
                reportbtn.ToolTipText = GetPrintText();
                reportbtn.Click += new EventHandler(PrintResultReport);
                item.Items.Insert(0, reportbtn);
                ToolStripButton expbtn = new ToolStripButton();
                expbtn.Image = (Image)GetSaveFileIcon();
                expbtn.ToolTipText = GetExportTipText();
                expbtn.Click += new EventHandler(Export);
                item.Items.Insert(1, expbtn);

                pd.Text = GetReportPrintPreviewText();
                pd.ShowIcon = false;
                // During page setup the earlier activeContent is kept. Otherwise the loop runs
                // from the last content to the first: the first floating, focusable form wins and
                // ends the loop, and an activated form is taken but can be replaced by one met
                // later. If nothing matches, activeContent keeps its previous value.
                if (!isInPageSetting)
                {
                    for (int i = this.dockPanel1.Contents.Count - 1; i >= 0; i--)
                    {
                        if (!(this.dockPanel1.Contents[i] is DockContent))
                            continue;
                        dockForm = (DockContent)this.dockPanel1.Contents[i];
                        if (dockForm.DockState == DockState.Float && dockForm.CanFocus)
                        {
                            activeContent = dockForm;
                            break;
                        }
                        if (dockForm.DockHandler.IsActivated)
                        {
                            activeContent = dockForm;
                        }
                    }
                }
                pd.FormClosing += new FormClosingEventHandler(printPreviewDialog_FormClosing);
                if (activeContent != null)
                {
                    printsv = new iHCollector.Functions.PrintService();
                    rtu = new iHCollector.Functions.GetViewData();
                    // For the content with this name, the preview gets a document built from the
                    // profile table's grid data in place of printdocument, so
                    // printDocumentForAll_PrintPage is not used for it.
                    if (activeContent.Name == (string)GetResourceString(2672))
                    {
                        pd.Document = (PrintDocument)PrintDataTableContent(printsv, GetViewDataFromGrid(rtu, profileTableForm.dataViewer1));
                    }
                }
                // Any selected content except the two names handled below gets a maximized
                // preview; the checks after this run only when activeContent is null or has one of
                // those two names.
                if (activeContent != null
                    && activeContent.Name != (string)GetResourceString(2708)
                    && activeContent.Name != (string)GetResourceString(2738))
                {
                    MaximizePrintPreview(pd);
                    pd.ShowDialog();
                    return;
                }
                if (activeContent == null || activeContent.Name == "")
                {
                    MessageBox.Show((string)GetUnselectedPrintWindowsText());
                    return;
                }
                group = activeContent.Name;
                if (group == (string)GetResourceString(2708))
                {
                    MessageBox.Show((string)GetUnsupportedParamFormPrintText());
                }
                else if (group == (string)GetResourceString(2738))
                {
                    MessageBox.Show((string)GetUnsupportedProjectFormPrintText());
                }
            }
            catch (Exception ex)
            {
                // The error text joins namespace, type and method with a separator resource
                // string, and is sent to the global error callback only if one is set.
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string errInfo = string.Concat(new string[] { nameSpace, (string)GetResourceString(2764), typeName, (string)GetResourceString(2764), methodName });
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfo, ex);
            }
        }
        /// <summary>
        /// 打印组合预览
        /// </summary>
        private void printDocumentForAll_PrintPage(object sender, PrintPageEventArgs e)
        {
            Point location;
            Graphics g;
            iHCollector.Functions.PrintClass p;
            DockContent dockForm;

            location = new Point();
            g = e.Graphics;
            p = new iHCollector.Functions.PrintClass();
            dockForm = this.activeContent;
            // For the content with this name, each visible pane of the time-series form is
            // rendered at the margin size and drawn under the previous one. With pane heights 300
            // and 250, the second starts at Y=300. Every pane goes on one page, and printImage
            // ends up holding the last pane's image.
            if (activeContent.Name == (string)GetResourceString(2770))
            {
                location.X = 0;
                location.Y = 0;
                foreach (IDockContent paneContent in timeSeriesForm.dockPanel1.Contents)
                {
                    DockContent paneForm = (DockContent)paneContent;
                    if (paneForm.IsHidden)
                        continue;
                    this.printImage = (Bitmap)RenderDocumentImage(p, paneForm, new Size(e.MarginBounds.Width, e.MarginBounds.Height));
                    g.DrawImage(this.printImage, location);
                    location.Y += this.printImage.Height;
                }
                return;
            }
            this.Visible = false;
            // The render size equals the margin bounds, so the image fills the printable area from
            // the origin; the main form is hidden for the render.
            this.printImage = (Bitmap)RenderDocumentImage(p, dockForm, new Size(e.MarginBounds.Width, e.MarginBounds.Height));
            this.Visible = true;
            // Drawing is skipped when rendering gave no image, which leaves the page blank.
            if ((this.printImage != null))
            {
                location.X = 0;
                location.Y = 0;
                g.DrawImage(this.printImage, location);
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void PrintResultReport(object sender, EventArgs e)
        {
            PrintDialog pd;
            pd = new PrintDialog();
            // Printing uses the document shown in the preview, so the printed pages match what was
            // previewed.
            PrintDocument document = this.printdocument;
            // The clicked button's toolbar belongs to the preview dialog, whose Document may be
            // the table document and not printdocument.
            PrintPreviewDialog preview = ((ToolStripItem)sender).Owner.FindForm() as PrintPreviewDialog;
            if (preview != null && preview.Document != null)
            {
                document = preview.Document;
            }
            pd.Document = document;
            pd.UseEXDialog = true;
            // PrintDialog writes the chosen printer settings into the document it was given, so
            // Print uses that printer.
            if ((pd.ShowDialog() == DialogResult.OK))
            {
                document.Print();
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void Export(object sender, EventArgs e)
        {
            SaveFileDialog sfd;
            SaveFileDialog saveDialog;

            // Table content is exported as a PDF of the profile grid; any other content is saved
            // as the image last rendered for the preview.
            if (activeContent.Name == (string)GetResourceString(2672))
            {
                saveDialog = new SaveFileDialog();
                saveDialog.Title = GetSaveFileText();
                saveDialog.InitialDirectory = "";
                saveDialog.RestoreDirectory = true;
                saveDialog.Filter = (string)GetResourceString(2802);
                if ((saveDialog.ShowDialog() != DialogResult.OK))
                {
                    return;
                }
                if (activeContent.Name == (string)GetResourceString(2672))
                {
                    // The file extension comes from a resource string and is appended to the name
                    // the user chose.
                    ExportPDF(profileTableForm.dataViewer1, saveDialog.FileName + (string)GetResourceString(2832));
                }
                return;
            }
            sfd = new SaveFileDialog();
            sfd.Title = GetSaveFileText();
            sfd.InitialDirectory = "";
            sfd.RestoreDirectory = true;
            sfd.Filter = (string)GetResourceString(2844);
            if ((sfd.ShowDialog() != DialogResult.OK))
            {
                return;
            }
            // printImage is filled by the PrintPage handler while the preview renders and cleared
            // when the preview closes, so this depends on a rendered page existing.
            this.printImage.Save(sfd.FileName + (string)GetResourceString(2872));
        }
        /// <summary>
        /// 把表格内容导出到PDF中
        /// </summary>
        private void ExportPDF(DataGridView datagridView, string filepath)
        {
            iTextSharp.text.Document pdfdocument;
            iTextSharp.text.Font FontChinese;
            iTextSharp.text.pdf.PdfPTable datatable;
            iTextSharp.text.pdf.PdfPTable headertable;
            int colIndex;
            int rowIndex;

            pdfdocument = new iTextSharp.text.Document();
            // The writer must be bound to the document before Open; Close writes out the PDF.
            iTextSharp.text.pdf.PdfWriter.GetInstance(pdfdocument, new FileStream(filepath, FileMode.Create));
            pdfdocument.Open();
            // Every cell uses one 12-point black font created from resource-named font and
            // encoding strings.
            FontChinese = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont((string)GetResourceString(2884), (string)GetResourceString(2952), false), 12f, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
            // Both tables have one PDF column per grid column, so cells added in order wrap into
            // rows of that width.
            headertable = new iTextSharp.text.pdf.PdfPTable(datagridView.Columns.Count);
            datatable = new iTextSharp.text.pdf.PdfPTable(datagridView.Columns.Count);
            for (rowIndex = 0; rowIndex < datagridView.Rows.Count; rowIndex++)
            {
                for (colIndex = 0; colIndex < datagridView.Columns.Count; colIndex++)
                {
                    // Header cells are added only during the first row's pass, so a grid with no
                    // rows gives two empty tables.
                    if (rowIndex == 0)
                    {
                        headertable.AddCell(new iTextSharp.text.Phrase(datagridView.Columns[colIndex].HeaderText, FontChinese));
                    }
                    datatable.AddCell(new iTextSharp.text.Phrase(Convert.ToString(datagridView.Rows[rowIndex].Cells[colIndex].Value), FontChinese));
                }
            }
            // The header table is added before the data table, so the column titles appear above
            // the values.
            pdfdocument.Add(headertable);
            pdfdocument.Add(datatable);
            pdfdocument.Close();
        }

        private void printPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the image on close means an export after closing does not reuse a stale
            // render.
            this.printImage = null;
        }
        /// <summary>
        /// 页面设置
        /// </summary>
        void tsmiPageSet_Click(object sender, EventArgs e)
        {
            // The flag makes the next preview keep the current activeContent instead of picking
            // one again from the dock panel.
            isInPageSetting = true;
            ShowPageSetupDialog(GetPrinterSetting(printer));
        }
    }
}
