using FCollector.DataStruct;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PDDataForm()
        {
            // InitializeComponent must come first: it creates the unit labels that
            // ChangeUnitLabelInfos updates, and it assigns the designer font that the FS branch
            // below overrides.
            InitializeComponent();
            // Each new form instance adds one more handler to the shared IFlowSys.IFowTask unit-change event;
            // this constructor never removes it, so creating the form twice registers
            // ChangeUnitLabelInfos twice.
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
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
