/*
 * A Windows Forms dialog that edits the station, survey-party and environment fields held in the
 * shared IFlowSys.IFowTask object. The parameterless constructor loads the project file named by
 * IFlowSys.CurProjectPath into that object and copies its values into the controls. The buttons
 * then move the data in one of several ways: Save copies the controls back and writes the project
 * file, Next copies the text fields and stores them in a fixed ini file under the startup folder,
 * and the two template buttons read or write a user-chosen ini file. Every ini file uses the
 * section "LastPara" with one key per field, and the key names must match between the writers and
 * the reader. Because all handlers work on the same static task object, whatever one handler
 * copies in is what the next one writes out.
 */
using ResourceLibrary.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using System.IO;
using FProjectTask.Properties;

namespace FProjectTask
{
    public class StationInfo : Form
    {
        /// <summary>
        /// Backing delegate for ProjectCreateCompleted. It is changed only through the lock-free
        /// add/remove accessors and is invoked by OutputFileOption_ProjectCreateCompleted.
        /// </summary>
        private Action projectCreateCompleted;

        /// <summary>
        /// Survey line manager passed to the second constructor. The parameterless constructor
        /// leaves it null.
        /// </summary>
        private FSurveyLib.FSurveyLineManager surveyLineManager;
        /// <summary>
        /// Project path captured when the form is built. Its extension decides which load and save
        /// methods run, so a later change to IFlowSys.CurProjectPath does not affect this form.
        /// </summary>
        private string fileFullName;

        /// <summary>
        /// Designer component container, released in Dispose when it is non-null.
        /// </summary>
        private IContainer components;
        private Label lblStationNamme;
        private TextBox textStationName;
        private Label lblStationNum;
        private TextBox textStationNum;
        private Label lblTestDate;
        private DateTimePicker dateTimePicker1;
        private Label lblRiverName;
        private TextBox textRiverName;
        private Label lblMeasureNum;
        private TextBox textMeasureNum;
        private GroupBox stationInfomationGroupBox;
        private GroupBox UnitInfomationGroupBox;
        private TextBox textUnit;
        private Label lblUnit;
        private Label lblCountry;
        private TextBox textCityOrZone;
        private Label lblCity;
        private TextBox textProvice;
        private Label lblProvice;
        private TextBox textCountry;
        private TextBox textUnit1;
        private Label label2;
        private TextBox textZone;
        private Label label1;
        private GroupBox measureInfomationGroupBox;
        private TextBox textWaterSystem;
        private Label lblWaterSystem;
        private TextBox textMeasureLocation;
        private Label lblMeasureLocation;
        private TextBox textMeasureBoatNum;
        private Label lblMeasureBoatNum;
        private ComboBox comboInstallationMethod;
        private Label lblInstallationMethod;
        private TextBox textOperate;
        private Label lblOperat;
        private TextBox textMeasureUnit;
        private Label lblMeasureUnit;
        private GroupBox noteGroupBox;
        private TextBox textNote;
        private Button btnNext;
        private Button btnInputModel;
        private Button btnClose;
        private Button btnOutputModel;
        private Button btnSave;
        private GroupBox EnvironmentInfomationGroupBox;
        private Label lblWind;
        private Label lblWeather;
        private Label lblEndWaterLevel;
        private Label lblStartWaterLevel;
        /// <summary>
        /// The two numeric boxes hold WaterLevel[0] and WaterLevel[1]. InitializeComponent gives
        /// them two decimals and a range of -9999 to 9999.
        /// </summary>
        private NumericUpDown numEndWaterLevel;
        private NumericUpDown numStartWaterLevel;
        private TextBox tbxWind;
        private TextBox tbxWeather;
        private Label lblWaterLevelUnit2;
        private Label lblWaterLevelUnit1;

        /// <summary>
        /// Custom accessors make subscribing and unsubscribing safe against concurrent changes
        /// without taking a lock.
        /// </summary>
        public event Action ProjectCreateCompleted 
        {
            add
            {
                Action action;
                // Read the current list once. Each pass then tries to publish the combined list
                // only if the field still holds the list that was read.
                Action action2 = projectCreateCompleted;
                do
                {
                    action = action2;
                    // Delegate.Combine returns a new invocation list and never changes the old
                    // one. If the field was null, the result is just the new handler.
                    Action value2 = (Action)Delegate.Combine(action, value);
                    // CompareExchange returns what the field held before the call. If another
                    // thread replaced the list in the meantime, that newer list is fed into the
                    // next pass, and the loop ends once the exchange succeeds.
                    action2 = Interlocked.CompareExchange(ref projectCreateCompleted, value2, action);
                }
                while ((object)action2 != action);
            }
            remove
            {
                Action action;
                Action action2 = projectCreateCompleted;
                do
                {
                    action = action2;
                    // Same retry loop as add. Removing a handler that is not in the list gives
                    // back the list unchanged, and removing the last handler leaves null.
                    Action value2 = (Action)Delegate.Remove(action, value);
                    action2 = Interlocked.CompareExchange(ref projectCreateCompleted, value2, action);
                }
                while ((object)action2 != action);
            }
        }

        /// <summary>
        /// Builds the full editing view. It loads the project parameters, fills every control from
        /// the task object, and then shows and moves the Save, template and Close buttons.
        /// </summary>
        public StationInfo()
        {
            InitializeComponent();
            fileFullName = IFlowSys.CurProjectPath;
            // The extension is lower-cased, so ".BCFT" and ".bcft" pick the same loader. For any
            // other extension, neither loader runs and the controls show whatever the task object
            // already held.
            string extension = Path.GetExtension(fileFullName).ToLowerInvariant();
            if (extension == ".bcft")
            {
                IFlowSys.IFowTask.LoadParam(fileFullName);
            }
            else if (extension == ".udbt")
            {
                IFlowSys.IFowTask.LoadParam1(fileFullName);
            }
            textStationName.Text = IFlowSys.IFowTask.measureSiteInfo.SiteName;
            textStationNum.Text = IFlowSys.IFowTask.measureSiteInfo.SiteNumber;
            try
            {
                // The picker parses this stored date string. A string it cannot parse throws, and
                // the catch reports the error and shows the current time instead.
                dateTimePicker1.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureDate;
            }
            catch (Exception ex)
            {
                // The reported name joins the namespace with the type's full name, which already
                // includes it. Here that gives "FProjectTask.FProjectTask.StationInfo..ctor".
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(methodName, ex);
                dateTimePicker1.Text = DateTime.Now.ToString();
            }
            textMeasureNum.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureNum;
            textUnit.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureParty;
            textCityOrZone.Text = IFlowSys.IFowTask.measureSiteInfo.City;
            textProvice.Text = IFlowSys.IFowTask.measureSiteInfo.Province;
            textZone.Text = IFlowSys.IFowTask.measureSiteInfo.Conty;
            textRiverName.Text = IFlowSys.IFowTask.measureSiteInfo.RiverName;
            textOperate.Text = IFlowSys.IFowTask.measureSiteInfo.StaffNum;
            // The combo box is a DropDownList, so only text matching one of its five resource
            // items can be selected.
            comboInstallationMethod.Text = IFlowSys.IFowTask.measureSiteInfo.InstallationMethod;
            textMeasureBoatNum.Text = IFlowSys.IFowTask.measureSiteInfo.BoatNum;
            textMeasureLocation.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureLocation;
            textWaterSystem.Text = IFlowSys.IFowTask.measureSiteInfo.WaterSystem;
            textNote.Text = IFlowSys.IFowTask.measureSiteInfo.Note;
            textMeasureUnit.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureUnit;
            textCountry.Text = IFlowSys.IFowTask.measureSiteInfo.Country;
            textUnit1.Text = IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit;
            tbxWeather.Text = IFlowSys.IFowTask.measureEnvironment.Weather;
            tbxWind.Text = IFlowSys.IFowTask.measureEnvironment.Wind;
            // The float is converted to decimal and must lie within the box's -9999 to 9999 range.
            // The WaterLevel array must have at least two entries.
            numStartWaterLevel.Value = (decimal)IFlowSys.IFowTask.measureEnvironment.WaterLevel[0];
            numEndWaterLevel.Value = (decimal)IFlowSys.IFowTask.measureEnvironment.WaterLevel[1];
            btnInputModel.Visible = true;
            btnOutputModel.Visible = true;
            btnClose.Visible = true;
            btnSave.Visible = true;
            // Buttons are moved in a chain: Save takes Export's old spot, and then Export takes
            // Next's spot. Save must read Export's position before Export moves, or both buttons
            // would end up at Next's position.
            Point location = new Point(btnOutputModel.Location.X, btnOutputModel.Location.Y);
            btnSave.Location = location;
            btnSave.BackColor = SystemColors.Window;
            location = new Point(btnNext.Location.X, btnNext.Location.Y);
            btnOutputModel.Location = location;
            btnOutputModel.BackColor = SystemColors.Window;
            // Close is given a copy of its own position, so only its back color changes.
            location = new Point(btnClose.Location.X, btnClose.Location.Y);
            btnClose.Location = location;
            btnClose.BackColor = SystemColors.Window;
            lblStartWaterLevel.Visible = true;
            lblWaterLevelUnit1.Visible = true;
            lblEndWaterLevel.Visible = true;
            lblWaterLevelUnit2.Visible = true;
            numStartWaterLevel.Visible = true;
            numEndWaterLevel.Visible = true;
        }

        /// <summary>
        /// Lighter constructor: it keeps the designer defaults in every control and does not load
        /// the project file. It stores the survey manager and the project path only.
        /// </summary>
        public StationInfo(FSurveyLib.FSurveyLineManager surveyManager)
        {
            InitializeComponent();
            fileFullName = IFlowSys.CurProjectPath;
            surveyLineManager = surveyManager;
        }

        /// <summary>
        /// The window icon is replaced only when the application runs in the iFlowTypeDsg.测量建站
        /// mode. In other modes the icon stays as the designer set it.
        /// </summary>
        private void StationInfo_Load(object sender, EventArgs e)
        {
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.测量建站)
            {
                Icon = Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// Copies every text field and the date into the task object, then records them in the
        /// fixed ini file in the startup folder. The water levels are neither copied nor written
        /// here. It is public and also serves as the first step of btnOutputModel_Click.
        /// </summary>
        public void btnNext_Click(object sender, EventArgs e)
        {
            IFlowSys.IFowTask.measureSiteInfo.SiteName = textStationName.Text;
            IFlowSys.IFowTask.measureSiteInfo.SiteNumber = textStationNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = dateTimePicker1.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureNum = textMeasureNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureParty = textUnit.Text;
            IFlowSys.IFowTask.measureSiteInfo.City = textCityOrZone.Text;
            IFlowSys.IFowTask.measureSiteInfo.Province = textProvice.Text;
            IFlowSys.IFowTask.measureSiteInfo.Conty = textZone.Text;
            IFlowSys.IFowTask.measureSiteInfo.RiverName = textRiverName.Text;
            IFlowSys.IFowTask.measureSiteInfo.StaffNum = textOperate.Text;
            IFlowSys.IFowTask.measureSiteInfo.InstallationMethod = comboInstallationMethod.Text;
            IFlowSys.IFowTask.measureSiteInfo.BoatNum = textMeasureBoatNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureLocation = textMeasureLocation.Text;
            IFlowSys.IFowTask.measureSiteInfo.WaterSystem = textWaterSystem.Text;
            IFlowSys.IFowTask.measureSiteInfo.Note = textNote.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureUnit = textMeasureUnit.Text;
            IFlowSys.IFowTask.measureSiteInfo.Country = textCountry.Text;
            IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = textUnit1.Text;
            IFlowSys.IFowTask.measureEnvironment.Weather = tbxWeather.Text;
            IFlowSys.IFowTask.measureEnvironment.Wind = tbxWind.Text;
            // The ini file lives next to the executable and is overwritten key by key on each
            // click. Some key names differ from the property names (SiteNumber is stored as
            // "SiteID", Country as "GuojiaDiqu"), and btnModel_Click reads them back under the
            // same names.
            LastConfig lastConfig = new LastConfig(Application.StartupPath + "\\配置文件_测量建站.ini");
            lastConfig.INIWriteValue("LastPara", "SiteName", IFlowSys.IFowTask.measureSiteInfo.SiteName.ToString());
            lastConfig.INIWriteValue("LastPara", "SiteID", IFlowSys.IFowTask.measureSiteInfo.SiteNumber.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureDate", IFlowSys.IFowTask.measureSiteInfo.MeasureDate.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureID", IFlowSys.IFowTask.measureSiteInfo.MeasureNum.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureMasterUnit", IFlowSys.IFowTask.measureSiteInfo.MeasureParty.ToString());
            lastConfig.INIWriteValue("LastPara", "CityOrZone", IFlowSys.IFowTask.measureSiteInfo.City.ToString());
            lastConfig.INIWriteValue("LastPara", "Province", IFlowSys.IFowTask.measureSiteInfo.Province.ToString());
            lastConfig.INIWriteValue("LastPara", "CountyOrRegion", IFlowSys.IFowTask.measureSiteInfo.Conty.ToString());
            lastConfig.INIWriteValue("LastPara", "RiverName", IFlowSys.IFowTask.measureSiteInfo.RiverName.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureOperator", IFlowSys.IFowTask.measureSiteInfo.StaffNum.ToString());
            lastConfig.INIWriteValue("LastPara", "InstallationMethod", IFlowSys.IFowTask.measureSiteInfo.InstallationMethod.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureBoat", IFlowSys.IFowTask.measureSiteInfo.BoatNum.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureLocation", IFlowSys.IFowTask.measureSiteInfo.MeasureLocation.ToString());
            lastConfig.INIWriteValue("LastPara", "WaterSystem", IFlowSys.IFowTask.measureSiteInfo.WaterSystem.ToString());
            lastConfig.INIWriteValue("LastPara", "Note", IFlowSys.IFowTask.measureSiteInfo.Note.ToString());
            lastConfig.INIWriteValue("LastPara", "MeasureUnit", IFlowSys.IFowTask.measureSiteInfo.MeasureUnit.ToString());
            lastConfig.INIWriteValue("LastPara", "GuojiaDiqu", IFlowSys.IFowTask.measureSiteInfo.Country.ToString());
            lastConfig.INIWriteValue("LastPara", "SuoshuDanwei", IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit.ToString());
            lastConfig.INIWriteValue("LastPara", "Weather", IFlowSys.IFowTask.measureEnvironment.Weather.ToString());
            lastConfig.INIWriteValue("LastPara", "Wind", IFlowSys.IFowTask.measureEnvironment.Wind.ToString());
        }

        /// <summary>
        /// Raises ProjectCreateCompleted for every subscriber. Nothing happens when there are none.
        /// </summary>
        private void OutputFileOption_ProjectCreateCompleted()
        {
            if (this.projectCreateCompleted != null)
            {
                this.projectCreateCompleted();
            }
        }

        /// <summary>
        /// Imports a template: it loads every field from a chosen ini file into the task object and
        /// then refreshes the controls. Nothing is changed if the user cancels the dialog or if the
        /// file lacks the "LastPara" section.
        /// </summary>
        private void btnModel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.InitialDirectory = Application.StartupPath;
                openFileDialog.Filter = "InI(*.ini)|*.ini";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    LastConfig lastConfig = new LastConfig(openFileDialog.FileName);
                    // The section check runs before any assignment. A file without it shows the
                    // template error and leaves the task object and the form untouched.
                    if (!lastConfig.INIGetAllSectionNames(openFileDialog.FileName).Contains("LastPara"))
                    {
                        MessageBox.Show(Resources.strErrTemplate);
                        return;
                    }
                    // Each key is read with the names that btnOutputModel_Click writes. For
                    // example, "MeasureMasterUnit" fills MeasureParty and "CountyOrRegion" fills
                    // Conty.
                    IFlowSys.IFowTask.measureSiteInfo.SiteName = lastConfig.LoadLastPara(null, "LastPara", "SiteName");
                    IFlowSys.IFowTask.measureSiteInfo.SiteNumber = lastConfig.LoadLastPara(null, "LastPara", "SiteID");
                    IFlowSys.IFowTask.measureSiteInfo.MeasureDate = lastConfig.LoadLastPara(null, "LastPara", "MeasureDate");
                    IFlowSys.IFowTask.measureSiteInfo.MeasureNum = lastConfig.LoadLastPara(null, "LastPara", "MeasureID");
                    IFlowSys.IFowTask.measureSiteInfo.MeasureParty = lastConfig.LoadLastPara(null, "LastPara", "MeasureMasterUnit");
                    IFlowSys.IFowTask.measureSiteInfo.City = lastConfig.LoadLastPara(null, "LastPara", "CityOrZone");
                    IFlowSys.IFowTask.measureSiteInfo.Province = lastConfig.LoadLastPara(null, "LastPara", "Province");
                    IFlowSys.IFowTask.measureSiteInfo.Conty = lastConfig.LoadLastPara(null, "LastPara", "CountyOrRegion");
                    IFlowSys.IFowTask.measureSiteInfo.RiverName = lastConfig.LoadLastPara(null, "LastPara", "RiverName");
                    IFlowSys.IFowTask.measureSiteInfo.StaffNum = lastConfig.LoadLastPara(null, "LastPara", "MeasureOperator");
                    IFlowSys.IFowTask.measureSiteInfo.InstallationMethod = lastConfig.LoadLastPara(null, "LastPara", "InstallationMethod");
                    IFlowSys.IFowTask.measureSiteInfo.BoatNum = lastConfig.LoadLastPara(null, "LastPara", "MeasureBoat");
                    IFlowSys.IFowTask.measureSiteInfo.MeasureLocation = lastConfig.LoadLastPara(null, "LastPara", "MeasureLocation");
                    IFlowSys.IFowTask.measureSiteInfo.WaterSystem = lastConfig.LoadLastPara(null, "LastPara", "WaterSystem");
                    IFlowSys.IFowTask.measureSiteInfo.Note = lastConfig.LoadLastPara(null, "LastPara", "Note");
                    IFlowSys.IFowTask.measureSiteInfo.MeasureUnit = lastConfig.LoadLastPara(null, "LastPara", "MeasureUnit");
                    IFlowSys.IFowTask.measureSiteInfo.Country = lastConfig.LoadLastPara(null, "LastPara", "GuojiaDiqu");
                    IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = lastConfig.LoadLastPara(null, "LastPara", "SuoshuDanwei");
                    IFlowSys.IFowTask.measureEnvironment.Weather = lastConfig.LoadLastPara(null, "LastPara", "Weather");
                    IFlowSys.IFowTask.measureEnvironment.Wind = lastConfig.LoadLastPara(null, "LastPara", "Wind");
                    // Water levels are parsed with the current culture, matching the
                    // culture-dependent float.ToString used when exporting. A file written as
                    // "12.5" therefore reads back as 12.5 only where "." is the decimal separator.
                    IFlowSys.IFowTask.measureEnvironment.WaterLevel[0] = Convert.ToSingle(lastConfig.LoadLastPara(null, "LastPara", "StartWaterLevel"));
                    IFlowSys.IFowTask.measureEnvironment.WaterLevel[1] = Convert.ToSingle(lastConfig.LoadLastPara(null, "LastPara", "EndWaterLevel"));
                    // The text fields, the date and the two water-level boxes are pushed back to
                    // the controls.
                    textStationName.Text = IFlowSys.IFowTask.measureSiteInfo.SiteName;
                    textStationNum.Text = IFlowSys.IFowTask.measureSiteInfo.SiteNumber;
                    try
                    {
                        dateTimePicker1.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureDate;
                    }
                    catch (Exception ex)
                    {
                        // Here the reported name becomes
                        // "FProjectTask.FProjectTask.StationInfo.btnModel_Click". The picker again
                        // falls back to the current time.
                        string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(methodName, ex);
                        dateTimePicker1.Text = DateTime.Now.ToString();
                    }
                    textMeasureNum.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureNum;
                    textUnit.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureParty;
                    textCityOrZone.Text = IFlowSys.IFowTask.measureSiteInfo.City;
                    textProvice.Text = IFlowSys.IFowTask.measureSiteInfo.Province;
                    textZone.Text = IFlowSys.IFowTask.measureSiteInfo.Conty;
                    textRiverName.Text = IFlowSys.IFowTask.measureSiteInfo.RiverName;
                    textOperate.Text = IFlowSys.IFowTask.measureSiteInfo.StaffNum;
                    comboInstallationMethod.Text = IFlowSys.IFowTask.measureSiteInfo.InstallationMethod;
                    textMeasureBoatNum.Text = IFlowSys.IFowTask.measureSiteInfo.BoatNum;
                    textMeasureLocation.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureLocation;
                    textWaterSystem.Text = IFlowSys.IFowTask.measureSiteInfo.WaterSystem;
                    textNote.Text = IFlowSys.IFowTask.measureSiteInfo.Note;
                    textMeasureUnit.Text = IFlowSys.IFowTask.measureSiteInfo.MeasureUnit;
                    textCountry.Text = IFlowSys.IFowTask.measureSiteInfo.Country;
                    textUnit1.Text = IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit;
                    tbxWeather.Text = IFlowSys.IFowTask.measureEnvironment.Weather;
                    tbxWind.Text = IFlowSys.IFowTask.measureEnvironment.Wind;
                    // Same range rule as in the constructor: an imported level outside -9999 to
                    // 9999 cannot be placed in the box.
                    numStartWaterLevel.Value = (decimal)IFlowSys.IFowTask.measureEnvironment.WaterLevel[0];
                    numEndWaterLevel.Value = (decimal)IFlowSys.IFowTask.measureEnvironment.WaterLevel[1];
                }
            }
            finally
            {
                ((IDisposable)openFileDialog)?.Dispose();
            }
        }

        private void btnOutputModel_Click(object sender, EventArgs e)
        {
            // Running Next first copies the current text fields into the task object, so the
            // template holds what is on screen. It also rewrites the startup ini file even if the
            // save dialog is then cancelled.
            this.btnNext_Click(sender, e);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            try
            {
                saveFileDialog.DefaultExt = "ini";
                saveFileDialog.Filter = "InI(*.ini)|*.ini";
                string baseFileName;
                // The suggested file name is the site name, or the fixed default when the site
                // name is empty. With a site name of "A1", the dialog proposes "A1.ini".
                if (IFlowSys.IFowTask.measureSiteInfo.SiteName != "")
                {
                    baseFileName = IFlowSys.IFowTask.measureSiteInfo.SiteName;
                }
                else
                {
                    baseFileName = "配置文件_测量建站";
                }
                saveFileDialog.FileName = baseFileName + ".ini";
                saveFileDialog.OverwritePrompt = true;
                // The title is the save text, the base name and the template text joined by
                // backslashes.
                saveFileDialog.Title = Resources.strSave + "\\" + baseFileName + "\\" + Resources.strTemplate;
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Writes the same keys that btnModel_Click reads, plus the two water levels, all
                // into section "LastPara" of the chosen file.
                LastConfig lastConfig = new LastConfig(saveFileDialog.FileName);
                lastConfig.INIWriteValue("LastPara", "SiteName", IFlowSys.IFowTask.measureSiteInfo.SiteName.ToString());
                lastConfig.INIWriteValue("LastPara", "SiteID", IFlowSys.IFowTask.measureSiteInfo.SiteNumber.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureDate", IFlowSys.IFowTask.measureSiteInfo.MeasureDate.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureID", IFlowSys.IFowTask.measureSiteInfo.MeasureNum.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureMasterUnit", IFlowSys.IFowTask.measureSiteInfo.MeasureParty.ToString());
                lastConfig.INIWriteValue("LastPara", "CityOrZone", IFlowSys.IFowTask.measureSiteInfo.City.ToString());
                lastConfig.INIWriteValue("LastPara", "Province", IFlowSys.IFowTask.measureSiteInfo.Province.ToString());
                lastConfig.INIWriteValue("LastPara", "CountyOrRegion", IFlowSys.IFowTask.measureSiteInfo.Conty.ToString());
                lastConfig.INIWriteValue("LastPara", "RiverName", IFlowSys.IFowTask.measureSiteInfo.RiverName.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureOperator", IFlowSys.IFowTask.measureSiteInfo.StaffNum.ToString());
                lastConfig.INIWriteValue("LastPara", "InstallationMethod", IFlowSys.IFowTask.measureSiteInfo.InstallationMethod.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureBoat", IFlowSys.IFowTask.measureSiteInfo.BoatNum.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureLocation", IFlowSys.IFowTask.measureSiteInfo.MeasureLocation.ToString());
                lastConfig.INIWriteValue("LastPara", "WaterSystem", IFlowSys.IFowTask.measureSiteInfo.WaterSystem.ToString());
                lastConfig.INIWriteValue("LastPara", "Note", IFlowSys.IFowTask.measureSiteInfo.Note.ToString());
                lastConfig.INIWriteValue("LastPara", "MeasureUnit", IFlowSys.IFowTask.measureSiteInfo.MeasureUnit.ToString());
                lastConfig.INIWriteValue("LastPara", "GuojiaDiqu", IFlowSys.IFowTask.measureSiteInfo.Country.ToString());
                lastConfig.INIWriteValue("LastPara", "SuoshuDanwei", IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit.ToString());
                lastConfig.INIWriteValue("LastPara", "Weather", IFlowSys.IFowTask.measureEnvironment.Weather.ToString());
                lastConfig.INIWriteValue("LastPara", "Wind", IFlowSys.IFowTask.measureEnvironment.Wind.ToString());
                // These levels come from the task object, not from the numeric boxes, because
                // btnNext_Click does not copy them. They hold the values from the last load,
                // import or Save.
                lastConfig.INIWriteValue("LastPara", "StartWaterLevel", IFlowSys.IFowTask.measureEnvironment.WaterLevel[0].ToString());
                lastConfig.INIWriteValue("LastPara", "EndWaterLevel", IFlowSys.IFowTask.measureEnvironment.WaterLevel[1].ToString());
                MessageBox.Show(Resources.strFileSaveSuccess);
            }
            finally
            {
                ((IDisposable)saveFileDialog)?.Dispose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies every control, including both water levels, into the task object. It then writes
        /// the project file in the format chosen by the extension of fileFullName.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            IFlowSys.IFowTask.measureSiteInfo.SiteName = textStationName.Text;
            IFlowSys.IFowTask.measureSiteInfo.SiteNumber = textStationNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = dateTimePicker1.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureNum = textMeasureNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureParty = textUnit.Text;
            IFlowSys.IFowTask.measureSiteInfo.City = textCityOrZone.Text;
            IFlowSys.IFowTask.measureSiteInfo.Province = textProvice.Text;
            IFlowSys.IFowTask.measureSiteInfo.Conty = textZone.Text;
            IFlowSys.IFowTask.measureSiteInfo.RiverName = textRiverName.Text;
            IFlowSys.IFowTask.measureSiteInfo.StaffNum = textOperate.Text;
            IFlowSys.IFowTask.measureSiteInfo.InstallationMethod = comboInstallationMethod.Text;
            IFlowSys.IFowTask.measureSiteInfo.BoatNum = textMeasureBoatNum.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureLocation = textMeasureLocation.Text;
            IFlowSys.IFowTask.measureSiteInfo.WaterSystem = textWaterSystem.Text;
            IFlowSys.IFowTask.measureSiteInfo.Note = textNote.Text;
            IFlowSys.IFowTask.measureSiteInfo.MeasureUnit = textMeasureUnit.Text;
            IFlowSys.IFowTask.measureSiteInfo.Country = textCountry.Text;
            IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = textUnit1.Text;
            IFlowSys.IFowTask.measureEnvironment.Weather = tbxWeather.Text;
            IFlowSys.IFowTask.measureEnvironment.Wind = tbxWind.Text;
            // decimal to float narrows the value. A two-decimal entry such as 12.34 is stored as
            // the nearest float.
            IFlowSys.IFowTask.measureEnvironment.WaterLevel[0] = (float)numStartWaterLevel.Value;
            IFlowSys.IFowTask.measureEnvironment.WaterLevel[1] = (float)numEndWaterLevel.Value;
            try
            {
                // The format is chosen the same way as when loading, so a ".udbt" project is saved
                // with SaveParam1 just as it was read with LoadParam1.
                string extension = Path.GetExtension(fileFullName).ToLowerInvariant();
                if (extension == ".bcft")
                {
                    IFlowSys.IFowTask.SaveParam(fileFullName);
                }
                else if (extension == ".udbt")
                {
                    IFlowSys.IFowTask.SaveParam1(fileFullName);
                }
                // Shown only if the save call returned without throwing. On an exception, the
                // catch reports it through SendCurRunnningErrInfo and no message box appears.
                MessageBox.Show(Resources.strSaveSuccessful, Resources.StringTip);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(methodName, ex);
            }
        }

        /// <summary>
        /// Standard form disposal: the designer container is released only during explicit
        /// disposal, and then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts, positions and sizes come from the form's resources, and the five
        /// combo items come from resource strings. Each numeric box gets a range built from decimal
        /// bits: the int.MinValue flag word sets the sign bit, so the minimum is -9999. The Click
        /// handlers and the Load handler are wired here, so renaming a handler means updating its
        /// line in this method.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StationInfo));
            this.lblStationNamme = new Label();
            this.textStationName = new TextBox();
            this.lblStationNum = new Label();
            this.textStationNum = new TextBox();
            this.lblTestDate = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.lblRiverName = new Label();
            this.textRiverName = new TextBox();
            this.lblMeasureNum = new Label();
            this.textMeasureNum = new TextBox();
            this.stationInfomationGroupBox = new GroupBox();
            this.UnitInfomationGroupBox = new GroupBox();
            this.textUnit1 = new TextBox();
            this.label2 = new Label();
            this.textZone = new TextBox();
            this.label1 = new Label();
            this.textCityOrZone = new TextBox();
            this.lblCity = new Label();
            this.textProvice = new TextBox();
            this.lblProvice = new Label();
            this.textCountry = new TextBox();
            this.lblCountry = new Label();
            this.textUnit = new TextBox();
            this.lblUnit = new Label();
            this.measureInfomationGroupBox = new GroupBox();
            this.textWaterSystem = new TextBox();
            this.lblWaterSystem = new Label();
            this.textMeasureLocation = new TextBox();
            this.lblMeasureLocation = new Label();
            this.textMeasureBoatNum = new TextBox();
            this.lblMeasureBoatNum = new Label();
            this.comboInstallationMethod = new ComboBox();
            this.lblInstallationMethod = new Label();
            this.textOperate = new TextBox();
            this.lblOperat = new Label();
            this.textMeasureUnit = new TextBox();
            this.lblMeasureUnit = new Label();
            this.noteGroupBox = new GroupBox();
            this.textNote = new TextBox();
            this.btnNext = new Button();
            this.btnInputModel = new Button();
            this.btnOutputModel = new Button();
            this.btnClose = new Button();
            this.btnSave = new Button();
            this.EnvironmentInfomationGroupBox = new GroupBox();
            this.lblWaterLevelUnit2 = new Label();
            this.lblWaterLevelUnit1 = new Label();
            this.numEndWaterLevel = new NumericUpDown();
            this.numStartWaterLevel = new NumericUpDown();
            this.tbxWind = new TextBox();
            this.tbxWeather = new TextBox();
            this.lblEndWaterLevel = new Label();
            this.lblStartWaterLevel = new Label();
            this.lblWind = new Label();
            this.lblWeather = new Label();
            this.stationInfomationGroupBox.SuspendLayout();
            this.UnitInfomationGroupBox.SuspendLayout();
            this.measureInfomationGroupBox.SuspendLayout();
            this.noteGroupBox.SuspendLayout();
            this.EnvironmentInfomationGroupBox.SuspendLayout();
            ((ISupportInitialize)this.numEndWaterLevel).BeginInit();
            ((ISupportInitialize)this.numStartWaterLevel).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lblStationNamme, "lblStationNamme");
            this.lblStationNamme.Name = "lblStationNamme";
            resources.ApplyResources(this.textStationName, "textStationName");
            this.textStationName.Name = "textStationName";
            resources.ApplyResources(this.lblStationNum, "lblStationNum");
            this.lblStationNum.Name = "lblStationNum";
            resources.ApplyResources(this.textStationNum, "textStationNum");
            this.textStationNum.Name = "textStationNum";
            resources.ApplyResources(this.lblTestDate, "lblTestDate");
            this.lblTestDate.Name = "lblTestDate";
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.dateTimePicker1.Name = "dateTimePicker1";
            resources.ApplyResources(this.lblRiverName, "lblRiverName");
            this.lblRiverName.Name = "lblRiverName";
            resources.ApplyResources(this.textRiverName, "textRiverName");
            this.textRiverName.Name = "textRiverName";
            resources.ApplyResources(this.lblMeasureNum, "lblMeasureNum");
            this.lblMeasureNum.Name = "lblMeasureNum";
            resources.ApplyResources(this.textMeasureNum, "textMeasureNum");
            this.textMeasureNum.Name = "textMeasureNum";
            resources.ApplyResources(this.stationInfomationGroupBox, "stationInfomationGroupBox");
            this.stationInfomationGroupBox.Controls.Add(this.lblTestDate);
            this.stationInfomationGroupBox.Controls.Add(this.textMeasureNum);
            this.stationInfomationGroupBox.Controls.Add(this.lblStationNamme);
            this.stationInfomationGroupBox.Controls.Add(this.lblMeasureNum);
            this.stationInfomationGroupBox.Controls.Add(this.textStationName);
            this.stationInfomationGroupBox.Controls.Add(this.textRiverName);
            this.stationInfomationGroupBox.Controls.Add(this.lblStationNum);
            this.stationInfomationGroupBox.Controls.Add(this.lblRiverName);
            this.stationInfomationGroupBox.Controls.Add(this.textStationNum);
            this.stationInfomationGroupBox.Controls.Add(this.dateTimePicker1);
            this.stationInfomationGroupBox.Name = "stationInfomationGroupBox";
            this.stationInfomationGroupBox.TabStop = false;
            resources.ApplyResources(this.UnitInfomationGroupBox, "UnitInfomationGroupBox");
            this.UnitInfomationGroupBox.Controls.Add(this.textUnit1);
            this.UnitInfomationGroupBox.Controls.Add(this.label2);
            this.UnitInfomationGroupBox.Controls.Add(this.textZone);
            this.UnitInfomationGroupBox.Controls.Add(this.label1);
            this.UnitInfomationGroupBox.Controls.Add(this.textCityOrZone);
            this.UnitInfomationGroupBox.Controls.Add(this.lblCity);
            this.UnitInfomationGroupBox.Controls.Add(this.textProvice);
            this.UnitInfomationGroupBox.Controls.Add(this.lblProvice);
            this.UnitInfomationGroupBox.Controls.Add(this.textCountry);
            this.UnitInfomationGroupBox.Controls.Add(this.lblCountry);
            this.UnitInfomationGroupBox.Controls.Add(this.textUnit);
            this.UnitInfomationGroupBox.Controls.Add(this.lblUnit);
            this.UnitInfomationGroupBox.Name = "UnitInfomationGroupBox";
            this.UnitInfomationGroupBox.TabStop = false;
            resources.ApplyResources(this.textUnit1, "textUnit1");
            this.textUnit1.Name = "textUnit1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.textZone, "textZone");
            this.textZone.Name = "textZone";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.textCityOrZone, "textCityOrZone");
            this.textCityOrZone.Name = "textCityOrZone";
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            resources.ApplyResources(this.textProvice, "textProvice");
            this.textProvice.Name = "textProvice";
            resources.ApplyResources(this.lblProvice, "lblProvice");
            this.lblProvice.Name = "lblProvice";
            resources.ApplyResources(this.textCountry, "textCountry");
            this.textCountry.Name = "textCountry";
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            resources.ApplyResources(this.textUnit, "textUnit");
            this.textUnit.Name = "textUnit";
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            resources.ApplyResources(this.measureInfomationGroupBox, "measureInfomationGroupBox");
            this.measureInfomationGroupBox.Controls.Add(this.textWaterSystem);
            this.measureInfomationGroupBox.Controls.Add(this.lblWaterSystem);
            this.measureInfomationGroupBox.Controls.Add(this.textMeasureLocation);
            this.measureInfomationGroupBox.Controls.Add(this.lblMeasureLocation);
            this.measureInfomationGroupBox.Controls.Add(this.textMeasureBoatNum);
            this.measureInfomationGroupBox.Controls.Add(this.lblMeasureBoatNum);
            this.measureInfomationGroupBox.Controls.Add(this.comboInstallationMethod);
            this.measureInfomationGroupBox.Controls.Add(this.lblInstallationMethod);
            this.measureInfomationGroupBox.Controls.Add(this.textOperate);
            this.measureInfomationGroupBox.Controls.Add(this.lblOperat);
            this.measureInfomationGroupBox.Controls.Add(this.textMeasureUnit);
            this.measureInfomationGroupBox.Controls.Add(this.lblMeasureUnit);
            this.measureInfomationGroupBox.Name = "measureInfomationGroupBox";
            this.measureInfomationGroupBox.TabStop = false;
            resources.ApplyResources(this.textWaterSystem, "textWaterSystem");
            this.textWaterSystem.Name = "textWaterSystem";
            resources.ApplyResources(this.lblWaterSystem, "lblWaterSystem");
            this.lblWaterSystem.Name = "lblWaterSystem";
            resources.ApplyResources(this.textMeasureLocation, "textMeasureLocation");
            this.textMeasureLocation.Name = "textMeasureLocation";
            resources.ApplyResources(this.lblMeasureLocation, "lblMeasureLocation");
            this.lblMeasureLocation.Name = "lblMeasureLocation";
            resources.ApplyResources(this.textMeasureBoatNum, "textMeasureBoatNum");
            this.textMeasureBoatNum.Name = "textMeasureBoatNum";
            resources.ApplyResources(this.lblMeasureBoatNum, "lblMeasureBoatNum");
            this.lblMeasureBoatNum.Name = "lblMeasureBoatNum";
            resources.ApplyResources(this.comboInstallationMethod, "comboInstallationMethod");
            this.comboInstallationMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboInstallationMethod.FormattingEnabled = true;
            this.comboInstallationMethod.Items.AddRange(new object[] {
                resources.GetString("comboInstallationMethod.Items"),
                resources.GetString("comboInstallationMethod.Items1"),
                resources.GetString("comboInstallationMethod.Items2"),
                resources.GetString("comboInstallationMethod.Items3"),
                resources.GetString("comboInstallationMethod.Items4")});
            this.comboInstallationMethod.Name = "comboInstallationMethod";
            resources.ApplyResources(this.lblInstallationMethod, "lblInstallationMethod");
            this.lblInstallationMethod.Name = "lblInstallationMethod";
            resources.ApplyResources(this.textOperate, "textOperate");
            this.textOperate.Name = "textOperate";
            resources.ApplyResources(this.lblOperat, "lblOperat");
            this.lblOperat.Name = "lblOperat";
            resources.ApplyResources(this.textMeasureUnit, "textMeasureUnit");
            this.textMeasureUnit.Name = "textMeasureUnit";
            resources.ApplyResources(this.lblMeasureUnit, "lblMeasureUnit");
            this.lblMeasureUnit.Name = "lblMeasureUnit";
            resources.ApplyResources(this.noteGroupBox, "noteGroupBox");
            this.noteGroupBox.Controls.Add(this.textNote);
            this.noteGroupBox.Name = "noteGroupBox";
            this.noteGroupBox.TabStop = false;
            resources.ApplyResources(this.textNote, "textNote");
            this.textNote.Name = "textNote";
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            resources.ApplyResources(this.btnInputModel, "btnInputModel");
            this.btnInputModel.Name = "btnInputModel";
            this.btnInputModel.UseVisualStyleBackColor = true;
            this.btnInputModel.Click += new EventHandler(this.btnModel_Click);
            resources.ApplyResources(this.btnOutputModel, "btnOutputModel");
            this.btnOutputModel.Name = "btnOutputModel";
            this.btnOutputModel.UseVisualStyleBackColor = true;
            this.btnOutputModel.Click += new EventHandler(this.btnOutputModel_Click);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            resources.ApplyResources(this.EnvironmentInfomationGroupBox, "EnvironmentInfomationGroupBox");
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblWaterLevelUnit2);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblWaterLevelUnit1);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.numEndWaterLevel);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.numStartWaterLevel);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.tbxWind);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.tbxWeather);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblEndWaterLevel);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblStartWaterLevel);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblWind);
            this.EnvironmentInfomationGroupBox.Controls.Add(this.lblWeather);
            this.EnvironmentInfomationGroupBox.Name = "EnvironmentInfomationGroupBox";
            this.EnvironmentInfomationGroupBox.TabStop = false;
            resources.ApplyResources(this.lblWaterLevelUnit2, "lblWaterLevelUnit2");
            this.lblWaterLevelUnit2.Name = "lblWaterLevelUnit2";
            resources.ApplyResources(this.lblWaterLevelUnit1, "lblWaterLevelUnit1");
            this.lblWaterLevelUnit1.Name = "lblWaterLevelUnit1";
            resources.ApplyResources(this.numEndWaterLevel, "numEndWaterLevel");
            this.numEndWaterLevel.DecimalPlaces = 2;
            this.numEndWaterLevel.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numEndWaterLevel.Minimum = new decimal(new int[] { 9999, 0, 0, int.MinValue });
            this.numEndWaterLevel.Name = "numEndWaterLevel";
            resources.ApplyResources(this.numStartWaterLevel, "numStartWaterLevel");
            this.numStartWaterLevel.DecimalPlaces = 2;
            this.numStartWaterLevel.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numStartWaterLevel.Minimum = new decimal(new int[] { 9999, 0, 0, int.MinValue });
            this.numStartWaterLevel.Name = "numStartWaterLevel";
            resources.ApplyResources(this.tbxWind, "tbxWind");
            this.tbxWind.Name = "tbxWind";
            resources.ApplyResources(this.tbxWeather, "tbxWeather");
            this.tbxWeather.Name = "tbxWeather";
            resources.ApplyResources(this.lblEndWaterLevel, "lblEndWaterLevel");
            this.lblEndWaterLevel.Name = "lblEndWaterLevel";
            resources.ApplyResources(this.lblStartWaterLevel, "lblStartWaterLevel");
            this.lblStartWaterLevel.Name = "lblStartWaterLevel";
            resources.ApplyResources(this.lblWind, "lblWind");
            this.lblWind.Name = "lblWind";
            resources.ApplyResources(this.lblWeather, "lblWeather");
            this.lblWeather.Name = "lblWeather";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.UnitInfomationGroupBox);
            this.Controls.Add(this.EnvironmentInfomationGroupBox);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOutputModel);
            this.Controls.Add(this.btnInputModel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.noteGroupBox);
            this.Controls.Add(this.measureInfomationGroupBox);
            this.Controls.Add(this.stationInfomationGroupBox);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StationInfo";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.StationInfo_Load);
            this.stationInfomationGroupBox.ResumeLayout(false);
            this.stationInfomationGroupBox.PerformLayout();
            this.UnitInfomationGroupBox.ResumeLayout(false);
            this.UnitInfomationGroupBox.PerformLayout();
            this.measureInfomationGroupBox.ResumeLayout(false);
            this.measureInfomationGroupBox.PerformLayout();
            this.noteGroupBox.ResumeLayout(false);
            this.noteGroupBox.PerformLayout();
            this.EnvironmentInfomationGroupBox.ResumeLayout(false);
            this.EnvironmentInfomationGroupBox.PerformLayout();
            ((ISupportInitialize)this.numEndWaterLevel).EndInit();
            ((ISupportInitialize)this.numStartWaterLevel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
