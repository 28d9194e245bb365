using FCollector.DataStruct;
using Survey.Flow;
using SurveyLib.Cor.QCClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.QUADATIACollector;
using SurveyLib.Common;
using SurveyLib.Cor;
using SurveyLib.Survey;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {
        private FSurveyLine surveyLine;
        /// <summary>
        /// Public delegate field that a caller can assign.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private IContainer components;
        /// <summary>
        /// The tabs that hold the decoded fields, grouped by record.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPD3;
        private TabPage tabPD4;
        private TabPage tabPD6;
        private TabPage tabPD22;
        private Label label1;
        private TextBox txtPD3ID;
        private Label label2;
        private Label lblPD3BtmSpeedUnit;
        private TextBox txtPD3BtmVelUp;
        private TextBox txtPD3BtmVelEast;
        private TextBox txtPD3BtmVelNorth;
        private TextBox txtPD3WtmVelUp;
        private TextBox txtPD3WtmVelEast;
        private TextBox txtPD3WtmVelNorth;
        private Label lblPD3WtmSpeedUnit;
        private Label label4;
        private TextBox txtPD3DepthAvg;
        private TextBox txtPD3Depth4;
        private TextBox txtPD3Depth3;
        private TextBox txtPD3Depth2;
        private TextBox txtPD3Depth1;
        private Label lblPD3BeamDeepUnit;
        private Label label6;
        private Label label8;
        private TextBox txtPD3Time;
        private TextBox txtPD3Temperature;
        private TextBox txtPD3Heading;
        private Label label10;
        private Label label9;
        private TextBox txtPD3Roll;
        private TextBox txtPD3Pitch;
        private Label label3;
        private Label label5;
        private TextBox txtPD4Depth4;
        private TextBox txtPD4Depth3;
        private TextBox txtPD4WtmVelUp;
        private TextBox txtPD4BtmVelUp;
        private TextBox txtPD4Depth2;
        private TextBox txtPD4WtmVelEast;
        private TextBox txtPD4BtmVelEast;
        private TextBox txtPD5Roll;
        private TextBox txtPD5Pitch;
        private TextBox txtPD5Heading;
        private TextBox txtPD4Time;
        private TextBox txtPD4Depth1;
        private TextBox txtPD4WtmVelNorth;
        private TextBox txtPD4BtmVelNorth;
        private Label label11;
        private Label lblPD4BeamDeepUnit;
        private Label lblPD4WtmSpeedUnit;
        private Label lblPD4BtmSpeedUnit;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox txtPD4ID;
        private Label label19;
        private Label label20;
        private Label label21;
        private TextBox txtPD4EVelBtm;
        private TextBox txtPD4Bytes;
        private Label label22;
        private TextBox txtPD4EVelWtm;
        private TextBox txtPD4RefLayEnd;
        private TextBox txtPD4RefLayStart;
        private Label lblPD4RefLayUnit;
        private Label label23;
        private TextBox txtPD5DMGWtmVelUp;
        private TextBox txtPD5DMGEVelWtm;
        private TextBox txtPD5DMGEVelBtm;
        private TextBox txtPD5DMGBtmVelUp;
        private TextBox txtPD5DMGWtmVelEast;
        private TextBox txtPD5DMGBtmVelEast;
        private TextBox txtPD5DMGWtmVelNorth;
        private TextBox txtPD5DMGBtmVelNorth;
        private Label lblPD5DMGWtmUnit;
        private Label lblPD5DMGBtmUnit;
        private Label label27;
        private Label label26;
        private TextBox txtPD10DepthStdDev;
        private TextBox txtPD10Depth;
        private Label lblPD10DepthUnit;
        private Label label24;
        /// <summary>
        /// Shows the raw record text next to the decoded tabs.
        /// </summary>
        private RichTextBox rtPDData;
        private Label lblPD3Text;
        private Label lblPD4Text;
        private TextBox txtPD5Depth;
        private TextBox txtPD5Salinity;
        private TextBox txtPD4SpeedOfSound;
        private TextBox txtPD4Temperature;
        private Label lblPD5DepthUnit;
        private Label label14;
        private Label lblPD4SoundSpeedUnit;
        private Label label7;
        private Label label13;
        private Label label12;
        private Label label25;
        private Label label18;
        private TextBox txtPD22BeamEVel;
        private TextBox txtPD22EarthEVel;
        private TextBox txtPD22Depth3;
        private TextBox txtPD22EarthVelUp;
        private TextBox txtPD22BeamVelUp;
        private TextBox txtPD22Depth2;
        private TextBox txtPD22EarthVelEast;
        private TextBox txtPD22BeamVelEast;
        private TextBox txtPD22Depth4;
        private TextBox txtPD22EarthDir;
        private TextBox txtPD22EarthVel;
        private TextBox txtPD22Pitch;
        private TextBox txtPD22Heading;
        private TextBox txtPD22Time;
        private TextBox txtPD22Depth1;
        private TextBox txtPD22EarthVelNorth;
        private TextBox txtPD22BeamVelNorth;
        private Label label43;
        private Label lblPD22SpeedUnit;
        private Label label31;
        private Label lblPD22BeamDeepUnit;
        private Label lblPD22EarthSpeedUnit;
        private Label lblPD22BeamSpeedUnit;
        private Label label35;
        private Label label36;
        private Label label37;
        private TextBox txtPD22ID;
        private Label label28;
        private Label label38;
        private Label label40;
        private Label label41;
        private Label label42;
        private TextBox txtPD22PressDepth;
        private TextBox txtPD22Salinity;
        private TextBox txtPD22SpeedOfSound;
        private TextBox txtPD22Temperature;
        private Label lblPD22DepthUnit;
        private Label label45;
        private Label lblPD22SoundSpeedUnit;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private Label label51;
        private TextBox txtPD22EnsCount;
        private Label label30;
        private TextBox txtPD22Roll;
        private ToolStrip toolStrip1;
        private ToolStripLabel tsnOpenFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PDDataForm()
        {
            // InitializeComponent must come first: it creates the unit labels that
            // ChangeUnitLabelInfos updates, and it assigns the designer font that the FS branch
            // below overrides.
            InitializeComponent();
            // Each new form instance adds one more handler to the shared IFlowSys.IFowTask list;
            // this constructor never removes it, so creating the form twice registers
            // ChangeUnitLabelInfos twice.
            IFlowSys.IFowTask.Add(new Action(ChangeUnitLabelInfos));
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.FS)
            {
                // Font is an ambient property in Windows Forms, so child controls without their
                // own font inherit this system default. Only the FS design type does this; every
                // other type keeps the font from InitializeComponent.
                this.Font = SystemFonts.DefaultFont;
            }
        }
    }
}
