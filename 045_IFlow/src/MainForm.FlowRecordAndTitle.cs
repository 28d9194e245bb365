using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FReport;
using FSurvey;
using FSurveyLib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Printing;
namespace IFlow
{
    public partial class MainForm : Form
    {
#if REPEAT_OF_FULLER_COPY // Export: the fuller copy in 010 MainForm.SamplingAndPrint.cs is built
        private void Export(object sender, EventArgs e)
        {
            GetViewData getViewData = new GetViewData();
            // Only these four table views export as PDF; any other active view exports the current
            // chart image as JPG.
            if (activeContent.Name == "SinglePingTable" || activeContent.Name == "GPSTable" || activeContent.Name == "SequentialTable" || activeContent.Name == "ProfileAvgTable")
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = LoadeRes.GetString("Export");
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = "pdf";
                saveFileDialog.Filter = "PDF(*.pdf)|*.pdf";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                if (activeContent.Name == "SinglePingTable")
                    ExportPDF(singlePingTableForm.dataViewer1, saveFileDialog.FileName);
                else if (activeContent.Name == "GPSTable")
                    ExportPDF(gpsTableForm.dataViewer1, saveFileDialog.FileName);
                else if (activeContent.Name == "SequentialTable")
                    ExportPDF(sequentialForm.dataViewer1, saveFileDialog.FileName);
                else if (activeContent.Name == "ProfileAvgTable")
                    ExportPDF(profileAverageForm.dataViewer1, saveFileDialog.FileName);
                ExtToolFunction.ShowMessage(LoadeRes.GetString("ExportSuccess"));
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = LoadeRes.GetString("Export");
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = "jpg";
                saveFileDialog.Filter = "图片文件(*.jpg)|*.jpg";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // printImage is set to null when a preview closes, so this Save depends on the
                // chart image having been produced again beforehand.
                printImage.Save(saveFileDialog.FileName);
                ExtToolFunction.ShowMessage(LoadeRes.GetString("ExportSuccess"));
            }
            
        }
#endif

        /// <summary>
        /// 测验报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFlowRecord_Click1(object sender, EventArgs e)
        {
            if (surveyManager==null)
            {
                ExtToolFunction.ShowMessage(LoadeRes.GetString("PlanLineInfo_002"));
                return;
            }
            if (surveyManager.Lines.Length==0)
            {
                ExtToolFunction.ShowMessage(LoadeRes.GetString("PlanLineInfo_029"));
                return;
            }
            // The report form is disposed when this block ends, even though it is also kept in
            // winRiverIIReport for the print handlers to use.
            using (WinRiverIIReport flowRecord=new WinRiverIIReport(surveyManager))
            {
                // Survey data and section data are both loaded before the dialog is shown so the
                // report opens already filled.
                flowRecord.ReadSurveyData();
                flowRecord.ReadSectionManager();
                if (flowRecord.ShowDialog() == DialogResult.OK)
                {
                    this.winRiverIIReport = flowRecord;
                    try
                    {
                        //打印
                        recordPrintPreviewDialog = new PrintPreviewDialog();
                        // The preview reuses the form's shared printdocument, so its page handler
                        // is swapped from the general printout to the flow-summary report;
                        // removing first keeps the report handler from running alongside the
                        // general one.
                        printdocument.DefaultPageSettings = printer.PrinterSettings.DefaultPageSettings;
                        printdocument.PrintPage -= new PrintPageEventHandler(printDocumentForAll_PrintPage);
                        printdocument.PrintPage += new PrintPageEventHandler(printDocumentForFlowSummary_PrintPage1);
                        recordPrintPreviewDialog.Document = printdocument;
                        // The preview dialog's built-in tool strip is looked up by its control
                        // name; the first button is hidden and the export and page setup buttons
                        // take positions 0 and 1 in its place.
                        ToolStrip toolStrip = (ToolStrip)recordPrintPreviewDialog.Controls.Find("toolStrip1", true)[0];
                        toolStrip.Items[0].Visible = false;
                        ToolStripButton btnExcel = new ToolStripButton();
                        btnExcel.Image = Properties.Resources.ToExcel;
                        btnExcel.ToolTipText = LoadeRes.GetString("ExportExcel");
                        btnExcel.Click += new EventHandler(PrintResultReport);
                        toolStrip.Items.Insert(0, btnExcel);
                        ToolStripButton btnPrintTB = new ToolStripButton();
                        btnPrintTB.Image = Properties.Resources.printset;
                        btnPrintTB.ToolTipText = LoadeRes.GetString("PageSet");
                        recordPrintPreviewDialog.Document = printdocument;
                        btnPrintTB.Click += new EventHandler(tsmiPageSet_Click1);
                        toolStrip.Items.Insert(1, btnPrintTB);
                        recordPrintPreviewDialog.Text = LoadeRes.GetString("PrintPreview");
                        recordPrintPreviewDialog.Icon = this.Icon;
                        recordPrintPreviewDialog.ShowIcon = true;
                        //预览打印
                        //显示打印预览窗口
                        DialogResult dialogResult = recordPrintPreviewDialog.ShowDialog();
                        // This handler is attached only after ShowDialog returns, so it does not
                        // fire for the preview just shown; the Cancel branch below is what
                        // restores the general page handler for that closing.
                        recordPrintPreviewDialog.FormClosing += new FormClosingEventHandler(printPreviewDialog_FormClosing1);
                        // On Cancel the report handler is swapped back so later previews of charts
                        // or tables print through printDocumentForAll_PrintPage again.
                        if (dialogResult == DialogResult.Cancel)
                        {
                            printdocument.PrintPage -= new PrintPageEventHandler(printDocumentForFlowSummary_PrintPage1);
                            printdocument.PrintPage += new PrintPageEventHandler(printDocumentForAll_PrintPage);
                        }
                    }
                    catch(Exception ex)
                    {
                        ExtToolFunction.ShowMessage(LoadeRes.GetString("CreateLandmarkReportMsg"));
                        // The logged name joins namespace and full type name, so the namespace
                        // appears twice, for example "IFlow.IFlow.MainForm.tsmFlowRecord_Click1".
                        string namespacename = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                        string classname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                        string methodname = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        string msg = namespacename + "." + classname + "." + methodname;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(msg, ex);
                    }
                }
            }
           
        }

        /// <summary>
        /// 窗体关闭，则释放打印图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // printPreviewDialog_FormClosing, printPreviewDialog_FormClosing1, ExportPDF: the fuller copy in 010 MainForm.SamplingAndPrint.cs, 010 MainForm.PdfExportAndDragDrop.cs is built
        private void printPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            printImage = null;
        }

        private void printPreviewDialog_FormClosing1(object sender, FormClosingEventArgs e)
        {
            // Undoes the swap made for the flow report: the shared printdocument must end with
            // only the general page handler attached, and the printed image is released.
            printdocument.PrintPage -= new PrintPageEventHandler(printDocumentForFlowSummary_PrintPage1);
            printdocument.PrintPage += new PrintPageEventHandler(printDocumentForAll_PrintPage);
            printImage = null;
        }


        /// <summary>
        /// 导出PDF
        /// </summary>
        /// <param name="datagridView"></param>
        /// <param name="filepath"></param>
        private void ExportPDF(DataGridView datagridView, String filepath)
        {
            //１、实例化Document类，创建一个documnet,即内容区域
            Document document = new Document();
            //２、实例化PdfWrite()这个类,构建pdf类文件,载入具体文本
            PdfWriter.GetInstance(document, new FileStream(filepath, FileMode.Create));
            //3、打开document对象 ,创建表格 ，添加表头
            document.Open();
            //添加文本内容
            BaseFont bfChinese = BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", false);
            iTextSharp.text.Font Topfont = new iTextSharp.text.Font(bfChinese, 12, 0, new BaseColor(0, 0, 0));
            // Header and body are separate tables with the same column count, added in that order,
            // so the header appears once above all rows.
            PdfPTable HeadTable = new PdfPTable(datagridView.Columns.Count);
            PdfPTable BodyTable = new PdfPTable(datagridView.Columns.Count);
            // The header row is added only while i is 0, so a grid with no rows produces a PDF
            // with no header table either.
            for (int i = 0; i < datagridView.Rows.Count; i++)
            {
                for (int j = 0; j < datagridView.Columns.Count; j++)
                {
                    if (i == 0)
                        HeadTable.AddCell(new Phrase(datagridView.Columns[j].HeaderText, Topfont));
                    // Cell values are read with ToString, so every cell in the exported grid must
                    // hold a non-null value or this throws partway through writing the file.
                    BodyTable.AddCell(new Phrase(datagridView.Rows[i].Cells[j].Value.ToString(), Topfont));
                }
            }
            document.Add(HeadTable);
            document.Add(BodyTable);
            //关闭document对象，保存表格
            document.Close();
        }
#endif

        /// <summary>
        /// 显示项目信息
        /// </summary>
        private void ShowProjectInfoInWindowsFormTittle()
        {

            string strProjectTypeInfo = "";
            switch (IFlowSys.IFowTask.SurveyStatus)
            {
                case SurveyStatusType.CreateProject:
                    strProjectTypeInfo = LoadeRes.GetString("CreateProject");
                    break;
                case SurveyStatusType.OpenProject:
                    strProjectTypeInfo = LoadeRes.GetString("OpenProject");
                    break;
                case SurveyStatusType.ImportData:
                    strProjectTypeInfo = LoadeRes.GetString("LoadDataFile");
                    break;
                case SurveyStatusType.Survey:
                    strProjectTypeInfo = LoadeRes.GetString("Survey");
                    break;
                case SurveyStatusType.FinishSurvey:
                    strProjectTypeInfo = LoadeRes.GetString("FinishSurvey");
                    break;
                case SurveyStatusType.Unknow:
                    strProjectTypeInfo = LoadeRes.GetString("Unknow");
                    break;
                default:
                    strProjectTypeInfo = "";
                    break;
            }
            // Unknow state, a new project not yet created, or a state without text shows only the
            // application name, without a project path.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Unknow)
            {
                this.Text = LoadeRes.GetString("HydrolgicFlowMonitoring");
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.CreateProject && surveyManager == null)
            {
                this.Text = LoadeRes.GetString("HydrolgicFlowMonitoring");
                return;
            }
            if (strProjectTypeInfo == "")
            {
                this.Text = LoadeRes.GetString("HydrolgicFlowMonitoring");
                return;
            }
            // For example the title reads "<app name> - [<project path> - <state text>]".
            this.Text = LoadeRes.GetString("HydrolgicFlowMonitoring") + " - [" + IFlowSys.CurProjectPath + " - " + strProjectTypeInfo + "]";
        }

#if REPEAT_OF_FULLER_COPY // MainForm_DragDrop: the fuller copy in 010 MainForm.PdfExportAndDragDrop.cs is built
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is handled; any further files in the same drop are
            // ignored.
            string pathName = (((System.Array)e.Data.GetData(DataFormats.FileDrop, true)).GetValue(0)).ToString();
            string strMsaeg = Path.GetExtension(pathName).ToUpper();
            // Survey line data files are matched case-insensitively by upper-casing the extension
            // and are added to the current survey.
            if (strMsaeg == ".GPKG" || strMsaeg == ".DAT" || strMsaeg == ".PD0")
            {
                DragDropAddLineFile(pathName);
                return;
            }
            strMsaeg = Path.GetExtension(pathName).ToLower();
            if (strMsaeg == ".cpkg" || strMsaeg == ".qpkg" || strMsaeg == ".xml" || strMsaeg == ".ttl")
            {
                // Project files cannot be opened while a finished survey is being played back, or
                // while a project is already open or data has been imported.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.FinishSurvey)
                {
                    ExtToolFunction.ShowMessage(GetPlayingbackText());
                    return;
                }
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.OpenProject || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.ImportData)
                {
                    ExtToolFunction.ShowMessage(LoadeRes.GetString("MsgShow_32"));
                    return;
                }
                this.projectInfo.OpenProject(pathName);
            }
            else
            {
                ExtToolFunction.ShowMessage(LoadeRes.GetString("NotSupportedTypeofFileMsg"));
                return;
            }            
        }
#endif
    }
}
