/*
 * A Windows Forms dialog that collects settings for a new measurement project, such as the save
 * folder, file name, start and end edge values and the velocity option. The constructor picks
 * which controls are shown and where they sit from the software type passed in, the language and
 * frequency held in the shared IFlowSys state, and writes a processing mode into
 * IFlowSys.IFowTask. On Load the form reads last-used values from init.ini beside the executable,
 * takes the shared command object from IFlowSys, fills the path box and hidden frequency and
 * serial fields, and starts an asynchronous task without awaiting it. Callers subscribe to
 * ProjectCreateCompleted, whose handler list is updated with compare-and-swap rather than a lock.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using FSurvey;

namespace FProjectTask
{
    public partial class QuickProject : Form
    {
        private string iFlowProjectName = "";
        private int measureNum;
        private string spacer = "";
        private string filePath = "";
        private string FileName = "";
        /// <summary>
        /// Public and built from the startup folder each time a form is created, so it points to
        /// History.ini beside the executable.
        /// </summary>
        public string historyFilePath = Application.StartupPath + @"\History.ini";
        /// <summary>
        /// Null until QuickProject_Load copies IFlowSys.SendCMD into it, so code that runs before
        /// Load must not use it.
        /// </summary>
        private iFlowSendCMD iflowSendCMD;
        /// <summary>
        /// Backing delegate for ProjectCreateCompleted; it holds every subscribed handler combined
        /// into one multicast delegate.
        /// </summary>
        private Action projectCreateHandler;
        private bool pbOpenFlag = true;
        /// <summary>
        /// Starts at -1 before EnsureNextMsNumAsync, which Load starts without awaiting, has run.
        /// </summary>
        private int _nextMsNum = -1;
        /// <summary>
        /// Set from the constructor argument; 0 and 1 select two control layouts, and any other
        /// value leaves the designer layout as it is.
        /// </summary>
        private int iFlowSoftType;
        private IContainer components;
        private Label label2;
        private Label lblAWDUnit;
        private Label label1;
        private CheckBox chkTransducerDepthFromSensor;
        private NumericUpDown nudTransducerDepthSet;
        private Button btnBrowse;
        private TextBox tbxFilePath;
        private Label lblFilePath;
        private Button btnOK;
        private Button btnCancel;
        private Label label6;
        private TextBox tbxProjectFileName;
        private Label lblFileName;
        private TextBox tbxFileScan;
        private Button btNewProject;
        private PictureBox picStatus;
        private Label lblFileScan;
        private RadioButton rbtnSmallVel;
        private RadioButton rbtnBigVel;
        private GroupBox gbPath;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private TextBox tbxFrequency;
        private Label label5;
        private TextBox tbxSerialNumber;
        private PictureBox pbOpen;
        private Label label3;
        private GroupBox groupBox1;
        private Label lblNum;
        private Label label7;
        private ComboBox cmbStartEdge;
        private TextBox txtNum;
        private NumericUpDown numStartWaterLevel;
        private Label lblStartWaterLevel;
        private NumericUpDown numStartDist;
        private Label lblStartDist;
        private NumericUpDown numEndWaterLevel;
        private Label lblEndWaterLevel;
        private NumericUpDown numEndDist;
        private Label lblEndDist;
        private RadioButton rbtnIntellegentVel;
        private NumericUpDown numEndDepth;
        private NumericUpDown numStartDepth;
        private Label lblEndDepth;
        private Label lblEndType;
        private Label lblStartType;
        private Label lblStartDepth;
        private NumericUpDown numEndType;
        private NumericUpDown numStartType;
        private Label lblFlowCaculate;
        private ComboBox cbFlowCaculate;
        private GroupBox gbSectionSet;
        private Button btImportSection;
        private RadioButton rbFixedSection;
        private RadioButton rbFreeSection;
        private RadioButton rbtnShallowHighPrecision;
        private PictureBox pictureBox1;
        private ToolTip toolTip1;

        /// <summary>
        /// Custom accessors so that subscribing and unsubscribing from several threads at once
        /// cannot lose a handler.
        /// </summary>
        public event Action ProjectCreateCompleted
        {
            add
            {
                Action action = projectCreateHandler;
                Action action2;
                do
                {
                    action2 = action;
                    // Delegate.Combine returns a new delegate and leaves action2 untouched, so a
                    // failed swap can simply retry from the latest value.
                    Action value2 = (Action)Delegate.Combine(action2, value);
                    // The swap succeeds only if the field still holds action2; otherwise it
                    // returns the newer value, and the loop repeats with it until no other thread
                    // has changed the field in between.
                    action = System.Threading.Interlocked.CompareExchange(ref projectCreateHandler, value2, action2);
                }
                while ((object)action != action2);
            }
            remove
            {
                Action action = projectCreateHandler;
                Action action2;
                do
                {
                    action2 = action;
                    // Same retry loop as add; removing a handler that was never added leaves the
                    // list unchanged.
                    Action value2 = (Action)Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange(ref projectCreateHandler, value2, action2);
                }
                while ((object)action != action2);
            }
        }

        /// <summary>
        /// The constructor only arranges the form; it throws if IFlowSys.Frequency is neither "600"
        /// nor "5898".
        /// </summary>
        public QuickProject(int type)
        {
            InitializeComponent();
            iFlowSoftType = type;
            // Cleared on every new dialog so that no section table from an earlier project is
            // still held in shared state.
            IFlowSys.dataTableSection = null;
            pictureBox1.Image = Properties.Resources.开关;
            pictureBox1.Cursor = Cursors.Hand;
            // The help picture handles both click and hover with the same handler, so pointing at
            // it is enough.
            pictureBox1.Click += new EventHandler(picHelp_Click);
            pictureBox1.MouseHover += new EventHandler(picHelp_Click);
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.ToolTipTitle = Properties.Resources.strToolTipTitle;
            // Type 0 shows the number field and hides the flow calculation, depth, type and
            // section controls.
            if (iFlowSoftType == 0)
            {
                lblNum.Visible = true;
                txtNum.Visible = true;
                lblFlowCaculate.Visible = false;
                cbFlowCaculate.Visible = false;
                lblStartDepth.Visible = false;
                numStartDepth.Visible = false;
                lblEndDepth.Visible = false;
                numEndDepth.Visible = false;
                lblStartType.Visible = false;
                numStartType.Visible = false;
                lblEndType.Visible = false;
                numEndType.Visible = false;
                gbSectionSet.Visible = false;
                if (IFlowSys.CurrentLanguage == 0)
                {
                    // Worked numbers for language 0: the group box loses 70 pixels, the form loses
                    // 70 + 46 = 116, and the six controls below move up 126, so the lower part
                    // moves into the space left by the hidden rows.
                    groupBox1.Height -= 70;
                    Height -= 70;
                    Height -= 46;
                    pbOpen.Location = new Point(pbOpen.Location.X, pbOpen.Location.Y - 126);
                    label3.Location = new Point(label3.Location.X, label3.Location.Y - 126);
                    gbPath.Location = new Point(gbPath.Location.X, gbPath.Location.Y - 126);
                    btNewProject.Location = new Point(btNewProject.Location.X, btNewProject.Location.Y - 126);
                    btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - 126);
                    btnOK.Location = new Point(btnOK.Location.X, btnOK.Location.Y - 126);
                }
                else if (IFlowSys.CurrentLanguage == 1)
                {
                    // Language 1 uses larger steps: the group box shrinks 164, the form 164 + 46 =
                    // 210, and the controls move up 220; any other language value keeps the
                    // original layout.
                    groupBox1.Height -= 164;
                    Height -= 164;
                    Height -= 46;
                    pbOpen.Location = new Point(pbOpen.Location.X, pbOpen.Location.Y - 220);
                    label3.Location = new Point(label3.Location.X, label3.Location.Y - 220);
                    gbPath.Location = new Point(gbPath.Location.X, gbPath.Location.Y - 220);
                    btNewProject.Location = new Point(btNewProject.Location.X, btNewProject.Location.Y - 220);
                    btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - 220);
                    btnOK.Location = new Point(btnOK.Location.X, btnOK.Location.Y - 220);
                }
            }
            else if (iFlowSoftType == 1)
            {
                lblStartDist.Text = Properties.Resources.strStartDist;
                lblEndDist.Text = Properties.Resources.strEndDist;
                lblNum.Visible = false;
                txtNum.Visible = false;
                lblFlowCaculate.Visible = true;
                cbFlowCaculate.Visible = true;
                lblStartDepth.Visible = true;
                numStartDepth.Visible = true;
                lblEndDepth.Visible = true;
                numEndDepth.Visible = true;
                lblStartType.Visible = true;
                numStartType.Visible = true;
                lblEndType.Visible = true;
                numEndType.Visible = true;
                gbSectionSet.Visible = true;
                rbFreeSection.Checked = true;
                // These handlers are attached here and only for type 1, after rbFreeSection is
                // checked, so setting that default does not fire rbFreeSection_CheckedChanged.
                rbFreeSection.CheckedChanged += new EventHandler(rbFreeSection_CheckedChanged);
                btImportSection.Click += new EventHandler(btImportSection_Click);
            }
            //设置温度选择种类
            if (IFlowSys.Frequency == "600")
            {
                pictureBox1.Visible = true;
                rbtnSmallVel.Visible = false;
                rbtnBigVel.Visible = false;
                rbtnShallowHighPrecision.Visible = true;
                rbtnIntellegentVel.Visible = true;
                rbtnIntellegentVel.Checked = true;
                if (Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31)
                {
                    if (iFlowWareSetting.DeveloperMode)
                    {
                        // Process becomes 1 only with frequency "600", a DSP version of at least
                        // 5.31 and developer mode on; every other path in this constructor sets it
                        // to 0.
                        IFlowSys.IFowTask.extra.Process = 1;
                    }
                    else
                    {
                        IFlowSys.IFowTask.extra.Process = 0;
                    }
                }
                else
                {
                    IFlowSys.IFowTask.extra.Process = 0;
                }
            }
            else if (IFlowSys.Frequency == "5898")
            {
                // With "5898" the help picture and the two options shown for "600" are hidden, and
                // the small velocity option is preselected.
                pictureBox1.Visible = false;
                rbtnShallowHighPrecision.Visible = false;
                rbtnIntellegentVel.Visible = false;
                rbtnSmallVel.Visible = true;
                rbtnBigVel.Visible = true;
                rbtnSmallVel.Checked = true;
                IFlowSys.IFowTask.extra.Process = 0;
            }
            else
            {
                throw new Exception("On 声速选择Load的意料外错误:" + IFlowSys.Frequency);
            }
        }

        /// <summary>
        /// Runs after the constructor, once the form is about to be shown, so settings loaded here
        /// override designer defaults.
        /// </summary>
        private void QuickProject_Load(object sender, EventArgs e)
        {
            LastConfig ln = new LastConfig(Application.StartupPath + @"\init.ini");
            iflowSendCMD = IFlowSys.SendCMD;
            // The previous file path is stored into the shared command object first and then read
            // back from it to fill the output parameters.
            iflowSendCMD.SetCaptionText(ln.LoadLastPara(null, "Text", "PreviousFilePath"));
            EZToDataOutParams(iflowSendCMD.GetCaptionText());
            tbxFrequency.Visible = false;
            tbxFrequency.Text = IFlowSys.Frequency;
            tbxSerialNumber.Visible = false;
            tbxSerialNumber.Text = IFlowSys.SerialNum;
            InitStartEdgeSet();
            IFlowSys.FileHistoryPath = ln.LoadLastPara(null, "Text", "FileHistoryPath");
            // A saved history folder replaces the empty default; if none is stored, the path box
            // stays empty and no folder is created.
            if (IFlowSys.FileHistoryPath != "")
            {
                filePath = IFlowSys.FileHistoryPath;
            }
            // A non-empty folder is created before it is shown, so the path text box and file
            // preview point to an existing directory.
            if (filePath != "" && !Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            tbxFilePath.Text = filePath;
            UpdateFilePreviewInfo();
            // Only device states 5 and 0 change the status picture; any other state keeps the
            // image set in the designer.
            switch (IFlowSys.DeviceState)
            {
                case 5:
                    picStatus.Image = Properties.Resources.停;
                    break;
                case 0:
                    picStatus.Image = Properties.Resources.断开;
                    break;
                default:
                    break;
            }
            // Reset each time the dialog loads, since the flag lives in shared IFlowSys state that
            // outlives this form.
            IFlowSys.QuickProjectFlag = 0;
            // The returned task is discarded, so Load finishes and the form appears without
            // waiting for it.
            _ = EnsureNextMsNumAsync();
        }
    }
}
