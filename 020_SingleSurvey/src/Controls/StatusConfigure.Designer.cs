using System.ComponentModel;
using System.Windows.Forms;
using SingleSurvey.Properties;

namespace SingleSurvey.Controls
{
    partial class StatusConfigure
    {
        private IContainer components;
        private GroupBox groupBoxUser;
        private Button buttonDown;
        private Button buttonUp;
        private Button buttonRemove;
        private Button buttonAdd;
        private ListBox listBoxMode;
        private ListBox listBoxAttr;
        private Button buttonCancel;
        private Button buttonOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(StatusConfigure));
            groupBoxUser = new GroupBox();
            buttonDown = new Button();
            buttonUp = new Button();
            buttonRemove = new Button();
            buttonAdd = new Button();
            listBoxMode = new ListBox();
            listBoxAttr = new ListBox();
            buttonCancel = new Button();
            buttonOK = new Button();
            groupBoxUser.SuspendLayout();
            SuspendLayout();
            //
            // groupBoxUser
            //
            resources.ApplyResources(groupBoxUser, "groupBoxUser");
            groupBoxUser.Controls.Add(buttonDown);
            groupBoxUser.Controls.Add(buttonUp);
            groupBoxUser.Controls.Add(buttonRemove);
            groupBoxUser.Controls.Add(buttonAdd);
            groupBoxUser.Controls.Add(listBoxMode);
            groupBoxUser.Controls.Add(listBoxAttr);
            groupBoxUser.Name = "groupBoxUser";
            groupBoxUser.TabStop = false;
            //
            // buttonDown
            //
            resources.ApplyResources(buttonDown, "buttonDown");
            buttonDown.ImageKey = Resources.StringWindows;
            buttonDown.Name = "buttonDown";
            buttonDown.UseVisualStyleBackColor = true;
            buttonDown.Click += buttonDown_Click;
            //
            // buttonUp
            //
            resources.ApplyResources(buttonUp, "buttonUp");
            buttonUp.ImageKey = Resources.StringWindows;
            buttonUp.Name = "buttonUp";
            buttonUp.UseVisualStyleBackColor = true;
            buttonUp.Click += buttonUp_Click;
            //
            // buttonRemove
            //
            resources.ApplyResources(buttonRemove, "buttonRemove");
            buttonRemove.ImageKey = Resources.StringWindows;
            buttonRemove.Name = "buttonRemove";
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += buttonRemove_Click;
            //
            // buttonAdd
            //
            resources.ApplyResources(buttonAdd, "buttonAdd");
            buttonAdd.ImageKey = Resources.StringWindows;
            buttonAdd.Name = "buttonAdd";
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;
            //
            // listBoxMode
            //
            resources.ApplyResources(listBoxMode, "listBoxMode");
            listBoxMode.FormattingEnabled = true;
            listBoxMode.Name = "listBoxMode";
            listBoxMode.SelectionMode = SelectionMode.MultiExtended;
            //
            // listBoxAttr
            //
            resources.ApplyResources(listBoxAttr, "listBoxAttr");
            listBoxAttr.FormattingEnabled = true;
            listBoxAttr.Name = "listBoxAttr";
            listBoxAttr.SelectionMode = SelectionMode.MultiExtended;
            //
            // buttonCancel
            //
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.ImageKey = Resources.StringWindows;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            //
            // buttonOK
            //
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.ImageKey = Resources.StringWindows;
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            //
            // StatusConfigure
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(groupBoxUser);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StatusConfigure";
            ShowIcon = false;
            Load += StatusConfigure_Load;
            groupBoxUser.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
