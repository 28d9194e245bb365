/*
 * Lets the user arrange record attributes for a survey export, and prepares the coordinate
 * settings that go with it. The FSurveyLine constructor builds folders beside the parent of the
 * startup directory and loads coordinate parameters from the first JSON file in a Coord folder. If
 * that folder does not exist yet, it is created and seeded with a JSON file from the parent
 * directory. On load, the attribute list box is filled from the fixed dataList. Any entry whose
 * text already appears in listBoxMode is then dropped, so an attribute is never shown in both
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        private FSurveyLine fSurveyLine;

        /// <summary>
        /// Only builds the controls: the file names are not kept, and fSurveyLine stays null with
        /// this constructor.
        /// </summary>
        public SurveysExportForm(string[] fileNames)
        {
            InitializeComponent();
        }
        public SurveysExportForm(FSurveyLine fsurveyline)
        {
            InitializeComponent();
            fSurveyLine = fsurveyline;
            // Everything is placed under the parent of the startup folder. For a startup folder
            // ...\Proj\bin, projectName is "Proj" and the data folder becomes
            // ...\Proj\User\Proj\Data; CreateDirectory makes any missing intermediate folders and
            // does nothing if they already exist.
            var dir = new DirectoryInfo(Application.StartupPath);
            var projectName = dir.Parent.Name;
            Directory.CreateDirectory(dir.Parent.FullName + "\\User\\" + projectName + "\\Data");
            var path = dir.Parent.FullName + "\\Coord";
            // Seeding only happens the first time, when Coord is missing; an existing but empty
            // Coord folder is left empty.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                var defaultFiles = new DirectoryInfo(dir.Parent.FullName)
                        .GetFiles("*.json");
                // When the parent holds several JSON files, only the first one GetFiles returns is
                // copied, and that order depends on the file system.
                if (defaultFiles.Length != 0)
                {
                    var target = path + "\\" + defaultFiles[0].Name;
                    // The copy cannot collide with an existing file, because the target folder was
                    // created just above.
                    File.Copy(defaultFiles[0].FullName, target);
                }
            }
            var files = new DirectoryInfo(path)
                    .GetFiles("*.json");
            // With no JSON file in Coord, CurrentCoord keeps whatever parameters it already had.
            if (files.Length != 0)
            {
                HCollector.DataSturct.HiMaxSys.CurrentCoord.LoadParam(files[0].FullName);
            }
        }
        private bool IsExporting = false;    // 导出flag
        private bool CancelExport = false;   // 导出取消flag
        private string userRecordFile;
        /// <summary>
        /// 在Form1_Load事件中对combox进行赋值
        /// </summary>           
        private void CSurveysExportFrm_Load(object sender, EventArgs e)
        {
            // Copies every attribute, including those later removed from listBoxAttr, so
            // myComboxItem always holds the full dataList.
            myComboxItem = dataList.ToList();
            #region 从左到右,将属性和label对应起来.
            listBoxAttr.Items.AddRange(dataList);
            // Walks both lists from the end so that removing item i does not shift the indices
            // still to be visited.
            for (int i = listBoxAttr.Items.Count - 1; i >= 0; i--)
            {
                for (int j = listBoxMode.Items.Count - 1; j >= 0; j--)
                {
                    // Matches by display text, not by RecordAttr, so two items with the same label
                    // are treated as the same attribute.
                    if (listBoxAttr.Items[i].ToString()
                        == listBoxMode.Items[j].ToString())
                    {
                        listBoxAttr.Items.Remove(listBoxAttr.Items[i]);
                        // Stops the inner loop because item i is gone; comparing it again would
                        // read a different item.
                        break;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Each entry pairs a RecordAttr value with its display text. The array order is the order
        /// the attributes first appear in listBoxAttr.
        /// </summary>
        private ComboxItem[] dataList = new ComboxItem[] {
                new ComboxItem(RecordAttr.Year,"Year(3 Letter)"),
                new ComboxItem(RecordAttr.Month,"Month(2 Digit)"),
                new ComboxItem(RecordAttr.Day,"Day(2 Digit)"),
                new ComboxItem(RecordAttr.Hour,"Hour"),
                new ComboxItem(RecordAttr.Minute,"Minute"),
                new ComboxItem(RecordAttr.Second,"Second"),
                new ComboxItem(RecordAttr.PingNum,"PingNum"),
                new ComboxItem(RecordAttr.Pitch,"Pitch"),
                new ComboxItem(RecordAttr.Roll,"Roll"),
                new ComboxItem(RecordAttr.Course ,"Course"),
                new ComboxItem(RecordAttr.Temperature,"Temperature"),
                new ComboxItem(RecordAttr.Vearth1,"Vearth1"),
                new ComboxItem(RecordAttr.Vearth0,"Vearth0"),
                new ComboxItem(RecordAttr.Vearth2,"Vearth2"),
                new ComboxItem(RecordAttr.Vearth3,"Vearth3"),
                new ComboxItem(RecordAttr.Beam1,"Beam1"),
                new ComboxItem(RecordAttr.Beam2,"Beam2"),
                new ComboxItem(RecordAttr.Beam3,"Beam3"),
                new ComboxItem(RecordAttr.Beam4,"Beam4"),
                new ComboxItem(RecordAttr.Distrack,"Distrack"),
                new ComboxItem(RecordAttr.Time,"BottomPosTrack"),
                new ComboxItem(RecordAttr.BottomPosTrack0,"BottomPosTrack0"),
                new ComboxItem(RecordAttr.BottomPosTrack1,"BottomPosTrack1"),
                new ComboxItem(RecordAttr.Disline0,"Disline0"),
                new ComboxItem(RecordAttr.Latitude,"Latitude"),
                new ComboxItem(RecordAttr.Longitude,"Longitude"),
                new ComboxItem(RecordAttr.Vgps1,"Vgps1"),
                new ComboxItem(RecordAttr.Vgps2,"Vgps2"),
                new ComboxItem(RecordAttr.Disline1,"Disline1"),
                new ComboxItem(RecordAttr.QReal,"QReal"),
                new ComboxItem(RecordAttr.QTop,"QTop"),
                new ComboxItem(RecordAttr.QBottom,"QBottom"),
                new ComboxItem(RecordAttr.QStart,"QStart"),
                new ComboxItem(RecordAttr.Dist0,"Dist0"),
                new ComboxItem(RecordAttr.QEnd,"QEnd"),
                new ComboxItem(RecordAttr.Dist1,"Dist1"),
                new ComboxItem(RecordAttr.Dtop,"Dtop"),
                new ComboxItem(RecordAttr.Dbottom,"Dbottom"),
                new ComboxItem(RecordAttr.CellNumHv,"CellNumHv"),
                new ComboxItem(RecordAttr.Reference,"Reference"),
                new ComboxItem(RecordAttr.DtopWaterLayerThickness,"DtopWaterLayerThickness"),
                new ComboxItem(RecordAttr.Vcell0,"Vcell0"),
                new ComboxItem(RecordAttr.Vcell1,"Vcell1"),
                new ComboxItem(RecordAttr.Ecell0,"Ecell0"),
                new ComboxItem(RecordAttr.Ecell1,"Ecell1"),
                new ComboxItem(RecordAttr.Ecell2,"Ecell2"),
                new ComboxItem(RecordAttr.Ecell3,"Ecell3"),
                new ComboxItem(RecordAttr.IntensityEcell0,"IntensityEcell0"),
                new ComboxItem(RecordAttr.IntensityEcell1,"IntensityEcell1"),
                new ComboxItem(RecordAttr.IntensityEcell2,"IntensityEcell2"),
                new ComboxItem(RecordAttr.IntensityEcell3,"IntensityEcell3"),
                new ComboxItem(RecordAttr.RelevancesCell,"RelevancesCell"),
                new ComboxItem(RecordAttr.QCell,"QCell"),
                new ComboxItem(RecordAttr.EastCoor,"EastCoor"),
                new ComboxItem(RecordAttr.NorthCoor,"NorthCoor"),
                new ComboxItem(RecordAttr.Waterlevel,"Waterlevel"),
                new ComboxItem(RecordAttr.Antennaheight,"Antennaheight"),
                new ComboxItem(RecordAttr.Depth,"Depth"),
                new ComboxItem(RecordAttr.BtmElevation,"BtmElevation"),};
        private List<int> myDeleteList = new List<int>();
        /// <summary>
        /// Filled at load time from dataList and never trimmed by the duplicate filter.
        /// </summary>
        private List<ComboxItem> myComboxItem = new List<ComboxItem>();

        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxUser;
        private Button buttonDown;
        private Button buttonUp;
        private Button buttonRemove;
        private Button buttonAdd;
        /// <summary>
        /// Entries present here at load time are removed from listBoxAttr, so the two boxes start
        /// out disjoint.
        /// </summary>
        private ListBox listBoxMode;
        private ListBox listBoxAttr;
        private Label label3;
        private TextBox textBoxSavePath;
        private Button buttonBrowse;
        private ProgressBar progressBar1;
        private Button buttonOK;
        private Button buttonCancel;
        private Button btSave;
        private Button btInput;
    }
}
