using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FReport;
using FReport.Functions;
using FSurvey;
using FSurvey.Controls;
using FSurvey.Controls.SamplingDataForm;
using FSurveyLib;
using ParamManager;
using WeifenLuo.WinFormsUI.Docking;
using WareSetter;


namespace IFlow
{
    public partial class MainForm : Form
    {
        public int modeFlag;
#if REPEAT_OF_FULLER_COPY // singlePingTableForm, sequentialForm, gpsTableForm, profileAverageForm, proSampling, ver...: the fuller copy in 010 MainForm.ChildForms.cs is built
        private SinglePingTableForm singlePingTableForm;
        private SequentialForm sequentialForm;
        private GPSTableForm gpsTableForm;
        private ProfileAverageForm profileAverageForm;

        // 剖面降采样表单
        private ProfileDownSamplingForm proSampling;

        // 垂线流速降采样表单
        private VelSamplingForm verSampling;

        // 表面流速降采样表单
        private SurSamplingForm surSampling;
        private WinRiverIIReport winRiverIIReport;

        // 打印预览控件
        private PrintPreviewDialog recordPrintPreviewDialog;
#endif
        // 当前打印页面图片
        private Bitmap printImage;

        // 当前主体面板
        private DockContent activeContent;

        private DockPanel InfomationdockPanel;
        private PrintDocument printdocument;
        private FSurveyLineManager surveyManager;
        private FSurveyLine surveyLine;

        private PrintFunction printer;
        // MenuitemForm(Dictionary): Key(ToolStripMenuItem)-Value(DockContent)
        private Dictionary<ToolStripMenuItem, DockContent> MenuitemForm;

        // 剖面流速降采样
        private void tsmProSample_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = null;

            // When modeFlag is 0 the existing form is reused and shown as an owned window, so
            // proSampling must already exist in this mode or this throws.
            if (modeFlag == 0)
            {
                proSampling.Owner = this;
                proSampling.Show();
                return;
            }

            // FormtoMenu returning true ends the handler before a new form is created.
            if (FormtoMenu(sender)) return;

            proSampling = new ProfileDownSamplingForm(this.surveyLine);
            proSampling.ChangeMenuView = SetfFormView;
            proSampling.Show();

            toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                // The menu check state toggles and the item is mapped to the new form so the menu
                // can later find and manage it.
                toolStripMenuItem.Checked = !toolStripMenuItem.Checked;
                MenuitemForm[toolStripMenuItem] = proSampling;
            }
            else
            {
                return;
            }
        }

        private void tsmVelSample_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = null;

            // Same reuse rule as profile sampling: in mode 0 verSampling must already be created.
            if (modeFlag == 0)
            {
                verSampling.Owner = this;
                verSampling.Show();
                return;
            }

            if (FormtoMenu(sender)) return;

            verSampling = new VelSamplingForm(this.surveyLine);
            verSampling.ChangeMenuView = SetfFormView;
            verSampling.Show();

            toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                toolStripMenuItem.Checked = !toolStripMenuItem.Checked;
                MenuitemForm[toolStripMenuItem] = verSampling;
            }
            else
            {
                return;
            }
        }

        private void tsmSurSample_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = null;

            // Same reuse rule as profile sampling: in mode 0 surSampling must already be created.
            if (modeFlag == 0)
            {
                surSampling.Owner = this;
                surSampling.Show();
                return;
            }

            if (FormtoMenu(sender)) return;

            surSampling = new SurSamplingForm(this.surveyLine);
            surSampling.ChangeMenuView = SetfFormView;
            surSampling.Show();

            toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                toolStripMenuItem.Checked = !toolStripMenuItem.Checked;
                MenuitemForm[toolStripMenuItem] = surSampling;
            }
            else
            {
                return;
            }
        }

        // 流量文件导出
#if REPEAT_OF_FULLER_COPY // tsmiDefineOut_Click: the fuller copy in 045 MainForm.DataOutputAndReport.cs is built
        private void tsmiDefineOut_Click(object sender, System.EventArgs e)
        {
            SurveysExportForm surveysExportForm = new SurveysExportForm(surveyLine);
            surveysExportForm.StartPosition = FormStartPosition.CenterScreen;
            surveysExportForm.Show();
        }
#endif

        /// <summary>
        /// 全部信息打印
        /// </summary>
        private void printDocumentForAll_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graphics = null;
            float scaleX = 0, scaleY = 0;

            graphics = e.Graphics;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            scaleX = graphics.DpiX;
            scaleY = graphics.DpiY;

            Rectangle rect = e.MarginBounds;

            // Margin bounds arrive in hundredths of an inch; dividing by 100 and multiplying by
            // the device DPI gives pixels, e.g. a 100 margin at 600 DPI becomes 600 px.
            var left = (int)Math.Round(rect.Left / 100f * scaleX);
            var top = (int)Math.Round(rect.Top / 100f * scaleY);
            // Width and height are clamped to at least 1 so the Bitmap constructor never receives
            // zero from a tiny or empty margin area.
            var width = Math.Max(1, (int)Math.Round(rect.Width / 100f * scaleX));
            var height = Math.Max(1, (int)Math.Round(rect.Height / 100f * scaleY));

            PrintClass printClass = new PrintClass();

            // The dock panel is resized to the page width less 100 and the full page height before
            // the active view is captured.
            this.InfomationdockPanel.Size = new Size(e.PageBounds.Width - 100,
                e.PageBounds.Height);

            DockContent content = this.activeContent;
            // The form is disabled while the view is captured so user input cannot change the
            // content mid-render; the finally block always re-enables it.
            this.Enabled = false;

            try
            {
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    bitmap.SetResolution(scaleX, scaleY);

                    using (Graphics bgraphics = Graphics.FromImage(bitmap))
                    {
                        bgraphics.Clear(Color.White);
                        bgraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        bgraphics.SmoothingMode = SmoothingMode.HighQuality;
                        bgraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        bgraphics.CompositingQuality = CompositingQuality.HighQuality;

                        // 先生成数据视图图片
                        Bitmap dataImage = null;
                        try
                        {
                            // PrintWindow may return null; the fallback below renders the form
                            // with DrawToBitmap and stretches it to the page area instead.
                            dataImage = printClass.DocumentImage(content, new Size(width, height));
                            if (dataImage != null)
                            {
                                bgraphics.DrawImage(dataImage, new Rectangle(0, 0, width, height));
                            }
                            else
                            {
                                // 退化方案：直接把控件画到当前图上
                                try
                                {
                                    Form form = content;
                                    if (form != null)
                                    {
                                        using (var formBitmap = new Bitmap(form.Width, form.Height))
                                        {
                                            form.DrawToBitmap(formBitmap, new Rectangle(0, 0, formBitmap.Width, formBitmap.Height));
                                            bgraphics.DrawImage(formBitmap, new Rectangle(0, 0, width, height));
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        finally
                        {
                            // 资源释放
                            if (dataImage != null) dataImage.Dispose();
                        }
                    }

                    // The previous page image is disposed before being replaced; a clone is kept
                    // because the local bitmap is disposed when the using block ends, and Export
                    // saves printImage later.
                    if (printImage != null) printImage.Dispose();
                    printImage = (Bitmap)bitmap.Clone();

                    // 绘制打印内容
                    var gunit = graphics.PageUnit;
                    try
                    {
                        // The bitmap size was computed in device pixels, so the page unit is
                        // switched to Pixel for the draw and restored afterwards so later drawing
                        // on this page keeps its original unit.
                        graphics.PageUnit = GraphicsUnit.Pixel;
                        graphics.DrawImage(bitmap, left, top, width, height);
                    }
                    finally
                    {
                        graphics.PageUnit = gunit;
                    }
                }
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// 仅打印流量统计信息
        /// </summary>
#if REPEAT_OF_FULLER_COPY // PrintResultReport, printDocumentForFlowSummary_PrintPage1: the fuller copy in 045 MainForm.DataOutputAndReport.cs is built
        private void PrintResultReport(object sender, EventArgs e)
        {
            PrintDialog printDlg = new PrintDialog();
            printDlg.Document = printdocument;
            printDlg.UseEXDialog = true;
            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                printdocument.Print();
            }
        }

        /// <summary>
        /// 当前报表打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocumentForFlowSummary_PrintPage1(object sender, PrintPageEventArgs e)
        {
            new FlowSummaryPrintHelper().PrintPage(sender, e, this.winRiverIIReport);
        }
#endif

        // 导出
        private void Export(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = null, saveFileDialog1 = null;
            GetViewData getViewData = new GetViewData();

            // The window title decides the export type; these four table views go to PDF and every
            // other view is saved as the last printed page image.
            if (activeContent.Text.Contains("原始信息表") || activeContent.Text.Contains("断面地形")
                || activeContent.Text.Contains("流速统计") || activeContent.Text.Contains("剖面平均流速"))
            {
                saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Constant.ExportDirectory;
                saveFileDialog.FileName = "";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = Constant.PdfFileExtension;
                saveFileDialog.Filter = Constant.GetExportFileType();

                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                // Checks are independent ifs, so a title containing more than one key would export
                // several grids to the same file.
                if (activeContent.Text.Contains("原始信息表"))
                {
                    ExportPDF(singlePingTableForm.dataViewer1, saveFileDialog.FileName);
                }
                if (activeContent.Text.Contains("断面地形"))
                {
                    ExportPDF(gpsTableForm.dataViewer1, saveFileDialog.FileName);
                }
                if (activeContent.Text.Contains("流速统计"))
                {
                    ExportPDF(sequentialForm.dataViewer1, saveFileDialog.FileName);
                }
                if (activeContent.Text.Contains("剖面平均流速"))
                {
                    ExportPDF(profileAverageForm.dataViewer1, saveFileDialog.FileName);
                }

                MessageBox.Show(Constant.ExportSucceeded);
            }
            else
            {
                saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.InitialDirectory = Constant.ExportDirectory;
                saveFileDialog1.FileName = "";
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.DefaultExt = Constant.ImageFileExtension;
                saveFileDialog1.Filter = Constant.GetExportImageType();

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // printImage is only set by the full-view print handler; without it the
                    // active view is rendered directly for the image export.
                    if (printImage != null)
                    {
                        printImage.Save(saveFileDialog1.FileName);
                    }
                    else
                    {
                        using (var image = new Bitmap(activeContent.Width, activeContent.Height))
                        {
                            activeContent.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
                            image.Save(saveFileDialog1.FileName);
                        }
                    }
                    MessageBox.Show(Constant.ExportSucceeded);
                }
            }
        }

#if REPEAT_OF_FULLER_COPY // tsmFlowRecord_Click1: the fuller copy in 045 MainForm.FlowRecordAndTitle.cs is built
        private void tsmFlowRecord_Click1(object sender, EventArgs e)
        {
            WinRiverIIReport dialogReport;

            if (surveyManager == null)
            {
                MessageBox.Show(Constant.SurveyManagerIsNull);
                return;
            }

            // A report needs at least one survey record; an empty array stops here with a message.
            if (surveyManager.GetSurveyData().Length == 0)
            {
                MessageBox.Show(Constant.NoSurveyData);
                return;
            }

            dialogReport = new WinRiverIIReport(surveyManager);
            try
            {
                dialogReport.ChangeViewChine();
                dialogReport.FormRefresh();
                if (dialogReport.ShowDialog() == DialogResult.OK)
                {
                    winRiverIIReport = dialogReport;
                    try
                    {
                        recordPrintPreviewDialog = new PrintPreviewDialog();
                        // The preview uses the page settings chosen in the shared page setup
                        // dialog.
                        printdocument.DefaultPageSettings = printer.PageSetupDialog.PageSettings;
                        // The handler is swapped so the preview renders the flow summary instead
                        // of the whole-view image; detaching first prevents both handlers running
                        // on each page.
                        printdocument.PrintPage -= printDocumentForAll_PrintPage;
                        printdocument.PrintPage += printDocumentForFlowSummary_PrintPage1;
                        recordPrintPreviewDialog.Document = printdocument;
                        // The preview dialog's internal toolbar is looked up by name; its first
                        // built-in button is hidden and the two report buttons take the first two
                        // slots.
                        ToolStrip toolStrip = (ToolStrip)recordPrintPreviewDialog.Controls.Find("toolStrip1", true)[0];
                        ((ToolStripButton)toolStrip.Items[0]).Visible = false;
                        //增加"打印结果"报表
                        ToolStripButton tsbPrintFlow = new ToolStripButton();
                        tsbPrintFlow.Text = Constant.FlowResultReportName;
                        tsbPrintFlow.Image = Properties.Resources.FlowResultReport;
                        tsbPrintFlow.Click += PrintResultReport;
                        toolStrip.Items.Insert(0, tsbPrintFlow);

                        var tsbtPrintAll = new ToolStripButton();
                        tsbtPrintAll.Text = Constant.RecordReportName;
                        tsbtPrintAll.Image = Properties.Resources.RecordReport;
                        recordPrintPreviewDialog.Document = printdocument;
                        tsbtPrintAll.Click += tsmiPageSet_Click1;
                        toolStrip.Items.Insert(1, tsbtPrintAll);

                        recordPrintPreviewDialog.Icon = Properties.Resources.PrintPreview;
                        recordPrintPreviewDialog.Text = Constant.RecordPreviewTitle;
                        recordPrintPreviewDialog.UseAntiAlias = true;

                        DialogResult result = recordPrintPreviewDialog.ShowDialog();
                        // The handler is attached after ShowDialog returns, so it does not run for
                        // this preview's closing.
                        recordPrintPreviewDialog.FormClosing += printPreviewDialog_FormClosing1;
                        // On Cancel the whole-view handler is restored so later prints of
                        // printdocument output the full view again.
                        if (result == DialogResult.Cancel)
                        {
                            printdocument.PrintPage -= printDocumentForFlowSummary_PrintPage1;
                            printdocument.PrintPage += printDocumentForAll_PrintPage;
                        }
                    }
                    catch (System.Exception c)
                    {
                        MessageBox.Show(Constant.PrintPreviewFailed);
                        string FormName =
                            MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName + "." +
                            MethodBase.GetCurrentMethod().Name;
                        // The error is reported with the namespace, type and method name of this
                        // handler.
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(FormName, c);
                    }
                }
            }
            finally
            {
                // The report dialog is disposed even when it was kept in winRiverIIReport, so
                // later use of that field sees a disposed form.
                if (dialogReport != null) dialogReport.Dispose();
            }
        }
#endif

        private void printPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing printImage here means an image export after closing the preview has no page
            // image to save.
            this.printImage = null;
        }
    }
}
