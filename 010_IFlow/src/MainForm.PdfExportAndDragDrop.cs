namespace IFlow
{
  using FCollector;
  using FCollector.DataStruct;
  using FCollector.Functions;
  using FProjectTask;
  using FSurvey.Controls;
  using FSurveyLib;
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Printing;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using WareSetter.Controls;
  using WeifenLuo.WinFormsUI.Docking;

  public partial class MainForm : Form
  {
    /// <summary>
    /// Both PrintPage handlers are detached, so the next preview does not stack a second handler on
    /// the shared document; removing one that was never added is harmless.
    /// </summary>
    private void printPreviewDialog_FormClosing1(object sender, FormClosingEventArgs e)
    {
      this.printdocument.PrintPage -=
          new PrintPageEventHandler(this.printDocumentForFlowSummary_PrintPage1);
      this.printdocument.PrintPage -=
          new PrintPageEventHandler(this.printDocumentForAll_PrintPage);
      printImage = null;
    }

    /// <summary>
    /// Writes the grid as two PDF tables, a header table and a body table, each with one column per
    /// grid column.
    /// </summary>
    private void ExportPDF(DataGridView datagridView , string filepath)
    {
      int nCol=datagridView.Columns.Count;
      int nRow=datagridView.Rows.Count;
      iTextSharp.text.Document document = new iTextSharp.text.Document();
      iTextSharp.text.pdf.PdfPTable pdfHtable =
          new iTextSharp.text.pdf.PdfPTable(nCol);
      iTextSharp.text.pdf.PdfPTable pdfTable =
          new iTextSharp.text.pdf.PdfPTable(nCol);
      // Uses the second face of the SimSun collection with IDENTITY_H encoding so Chinese text
      // renders; the font is referenced from its file and not embedded.
      iTextSharp.text.Font Font = new iTextSharp.text.Font(
          iTextSharp.text.pdf.BaseFont.CreateFont(
              @"c:\Windows\Fonts\simsun.ttc,1" , 
              iTextSharp.text.pdf.BaseFont.IDENTITY_H , false) , 
          12 , iTextSharp.text.Font.NORMAL,
          new iTextSharp.text.BaseColor(0 , 0 , 0));
      iTextSharp.text.pdf.PdfWriter.GetInstance(document , new FileStream(filepath , FileMode.Create));
      document.Open();
      // Header cells are added only on the first row, so an empty grid produces an empty header
      // table as well as an empty body table.
      for (int i = 0; i < nRow; i++)
      {
        for (int j = 0; j < nCol; j++)
        {
          if (i == 0)
          {
            pdfHtable.AddCell(new iTextSharp.text.Phrase(datagridView.Columns[j].HeaderText , Font));
          }
          // Convert.ToString turns a null cell value into an empty string, so blank cells still
          // fill their slot and keep the rows aligned.
          pdfTable.AddCell(
              new iTextSharp.text.Phrase(
                  Convert.ToString(datagridView.Rows[i].Cells[j].Value) , Font));
        }
      }
      // The header table is added before the body table so the column titles print above the data.
      document.Add(pdfHtable);
      document.Add(pdfTable);
      document.Close();
    }

    /// <summary>
    /// The title shows the project path and stage only while a survey manager exists and the stage
    /// is not well setting; otherwise only the bare title is shown.
    /// </summary>
#if REPEAT_OF_FULLER_COPY // ShowProjectInfoInWindowsFormTittle: the fuller copy in 045 MainForm.FlowRecordAndTitle.cs is built
    private void ShowProjectInfoInWindowsFormTittle()
    {
      string end = "";
      switch (IFlowSys.IFowTask.Status)
      {
        case SurveyStatusType.SetParam:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusSetParam);
          break;
        case SurveyStatusType.StartSurvey:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusStartSurvey);
          break;
        case SurveyStatusType.Navigating:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusNavigating);
          break;
        case SurveyStatusType.SwitchLine:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusSwitchLine);
          break;
        case SurveyStatusType.Surveying:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusSurveying);
          break;
        case SurveyStatusType.WellSetting:
          end = ShareResourceManager.SE_GetString(SE_Flag.StatusWellSetting);
          break;
      }
      // An empty suffix means the status matched none of the cases, so the bare title is used.
      if (IFlowSys.IFowTask.Status == SurveyStatusType.WellSetting
          || (IFlowSys.IFowTask.Status == SurveyStatusType.SetParam && this.surveyManager == null)
          || end == "")
      {
        this.Text = ShareResourceManager.SE_GetString(SE_Flag.MainWindowTitle);
        return;
      }
      this.Text = string.Format("{0} - {1}",
          ShareResourceManager.SE_GetString(SE_Flag.MainWindowTitle) ,
          IFlowSys.CurProjectPath) + "-" + end;
    }
#endif

    /// <summary>
    /// Only the first dropped file is handled; any others are ignored.
    /// </summary>
    private void MainForm_DragDrop(object sender , DragEventArgs e)
    {
      string filePath = ((Array)e.Data.GetData(DataFormats.FileDrop , true)).GetValue(0).ToString();
      string fileName = Path.GetFileName(filePath).ToLower();
      // Plan and line files go to the line-file path, which has its own status checks.
      if (fileName.Equals("planinfo.ezf") || Path.GetExtension(fileName).Equals(".rcd"))
      {
        DragDropAddLineFile(filePath);
        return;
      }
      string extension = Path.GetExtension(filePath).ToLower();
      // The extension is lower-cased, so ".RAW" and ".raw" are treated the same.
      if (!(extension.Equals(".raw") || extension.Equals(".rowfile")))
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.UnsupportedFileType));
        return;
      }
      // Loading data is refused while surveying or while a survey is starting or navigating.
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.OpenDataFileDeniedWhenSurveying));
        return;
      }
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.StartSurvey
          || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Navigating)
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.PreOpenDataFileDenied));
        return;
      }
      this.projectInfo.FileOpen(filePath);
    }

    /// <summary>
    /// With no survey manager, a project is created first, in a folder named from Unix seconds,
    /// e.g. "Project_1700000000".
    /// </summary>
#if REPEAT_OF_FULLER_COPY // DragDropAddLineFile, InitProject, MainForm_DragEnter: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
    private void DragDropAddLineFile(string filePath)
    {
      if (this.surveyManager == null)
      {
        this.InitProject();
        // Whole seconds are used, so two drops within the same second resolve to the same folder.
        TimeSpan SpanTime = DateTime.UtcNow - new DateTime(1970 , 1 , 1 , 0 , 0 , 0 , 0);
        string newDir = HCollector.DataSturct.HiMaxSys.ProjectsDirectoy + @"\" + "Project_" + Convert.ToInt64(SpanTime.TotalSeconds).ToString();
        HCollector.DataSturct.HiMaxSys.CurrentProjectDirectory = newDir;
        if (!Directory.Exists(HCollector.DataSturct.HiMaxSys.CurrentProjectDirectory))
        {
          Directory.CreateDirectory(HCollector.DataSturct.HiMaxSys.CurrentProjectDirectory);
        }
      }
      else if (IFlowSys.IFowTask.Status == SurveyStatusType.Surveying)
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.OpenDataFileDeniedWhenSurveying));
        return;
      }
      else if (IFlowSys.IFowTask.Status == SurveyStatusType.StartSurvey
          || IFlowSys.IFowTask.Status == SurveyStatusType.Navigating)
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.PreOpenDataFileDenied));
        return;
      }

      // The file is copied only if the user confirms a selection in the dialog.
      using (PD0FromSelect frm = new PD0FromSelect())
      {
        if (frm.ShowDialog() == DialogResult.OK)
        {
          this.projectInfo.CreateNewProjectAndCopyPD0File(filePath , frm.SelectedIndex);
        }
      }
    }

    private void InitProject()
    {
      InitSurveyManager();
      this.projectInfo.SetSurveyManager(this.surveyManager);
    }


    /// <summary>
    /// Link is offered only for the same names and extensions that DragDrop accepts.
    /// </summary>
    private void MainForm_DragEnter(object sender , DragEventArgs e)
    {
      bool accept = false;
      if (e.Data.GetDataPresent(DataFormats.FileDrop , true))
      {
        string filePath = ((Array)e.Data.GetData(DataFormats.FileDrop , true)).GetValue(0).ToString();
        string fileName = Path.GetFileName(filePath).ToLower();
        string extension = Path.GetExtension(filePath).ToLower();

        if ((extension.Equals(".raw") || extension.Equals(".rowfile") || extension.Equals(".rcd") || fileName.Equals("planinfo.ezf")))
        {
          accept = true;
        }
      }

      if (accept)
      {
        e.Effect = DragDropEffects.Link;
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }
#endif


    /// <summary>
    /// With existing lines, the file is preloaded into the current project; otherwise a new project
    /// is created.
    /// </summary>
    private void tsmiOpenLineData_Click(object sender , EventArgs e)
    {
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
      {
        MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.OpenLineDataDenied));
        return;
      }
      int index = -1;
      string pd0FilePath = this.projectInfo.SelectPD0FileDialog(out index);
      if (string.IsNullOrEmpty(pd0FilePath))
        return;
      // This status check runs again because the file dialog may have stayed open while the status
      // changed.
      if (this.surveyManager != null && this.surveyManager.Lines.Count<FSurveyLine>() > 0)
      {
        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
        {
          MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.OpenDataFileDeniedWhenSurveying));
          return;
        }
        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.StartSurvey
            || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Navigating)
        {
          MessageBox.Show(ShareResourceManager.SE_GetString(SE_Flag.PreOpenDataFileDenied));
          return;
        }
        this.projectInfo.OpenLinesFile(pd0FilePath , index);
        return;
      }
      this.InitProject();
      this.projectInfo.AddLinesFile(pd0FilePath , index);
    }

    /// <summary>
    /// The selected value is compared with the current language: 0 switches to Chinese, 1 to
    /// English, and any other value is ignored.
    /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmSetting_Click: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
    private void tsmSetting_Click(object sender , EventArgs e)
    {
      using (GeneralSettingForm generalSettingForm = new GeneralSettingForm())
      {
        generalSettingForm.ShowDialog();
        if (generalSettingForm.DialogResult != DialogResult.OK)
          return;
        if (generalSettingForm.LanguageIdx == IFlowSys.CurrentLanguage)
          return;
        int languageIndex = generalSettingForm.LanguageIdx;
        if (languageIndex == 0)
        {
          this.tsmChinese_Click(sender , e);
        }
        else
        {
          if (languageIndex != 1)
            return;
          this.tsmEnglish_Click(sender , e);
        }
      }
    }
#endif
  }
}
