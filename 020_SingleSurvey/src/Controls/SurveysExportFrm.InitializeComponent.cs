using System.Drawing;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm
    {
        /// <summary>
        /// 导出格式项: 名称、格式号与列表中显示的文字
        /// </summary>
        private partial struct CustomFormat
        {
            public string Name;
            public int Code;

            /// <summary>
            /// A struct constructor must assign every field, including data and Separator; the
            /// separator starts as a comma.
            /// </summary>
            public CustomFormat(string name, int code, string displayText)
            {
                data = null;
                Separator = ',';
                Name = name;
                Code = code;
                DisplayText = displayText;
            }

            public string DisplayText { get; private set; }

            public override string ToString()
            {
                // The format list shows Name, not DisplayText.
                return Name;
            }
        }

        /// <summary>
        /// 窗体控件: 待导出文件、导出格式、自定义字段与分隔符、保存路径、进度
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.textBoxFiles = new TextBox();
            this.lblFormat = new Label();
            this.cbxFormmat = new ComboBox();
            this.groupBoxUser = new GroupBox();
            this.listBoxAttr = new ListBox();
            this.listBoxMode = new ListBox();
            this.buttonAdd = new Button();
            this.buttonRemove = new Button();
            this.buttonUp = new Button();
            this.buttonDown = new Button();
            this.label2 = new Label();
            this.comboBoxSeparator = new ComboBox();
            this.textBoxSeparator = new TextBox();
            this.label3 = new Label();
            this.textBoxSavePath = new TextBox();
            this.buttonBrowse = new Button();
            this.checkBoxOnlyMark = new CheckBox();
            this.cbxFileCombine = new CheckBox();
            this.progressBar1 = new ProgressBar();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxUser.SuspendLayout();
            this.SuspendLayout();

            this.label1.Text = "文件";
            this.label1.SetBounds(12, 15, 60, 20);
            this.textBoxFiles.SetBounds(78, 12, 380, 21);
            this.textBoxFiles.ReadOnly = true;
            this.lblFormat.Text = "格式";
            this.lblFormat.SetBounds(12, 44, 60, 20);
            this.cbxFormmat.SetBounds(78, 41, 160, 21);
            this.cbxFormmat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFormmat.SelectedIndexChanged += new System.EventHandler(this.cbxFormmat_SelectedIndexChanged);

            this.groupBoxUser.Text = "自定义格式";
            this.groupBoxUser.SetBounds(12, 70, 446, 230);
            this.listBoxAttr.SetBounds(10, 20, 160, 160);
            this.listBoxAttr.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxMode.SetBounds(276, 20, 160, 160);
            this.listBoxMode.SelectionMode = SelectionMode.MultiExtended;
            this.buttonAdd.Text = ">>";
            this.buttonAdd.SetBounds(184, 30, 78, 23);
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.buttonRemove.Text = "<<";
            this.buttonRemove.SetBounds(184, 62, 78, 23);
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            this.buttonUp.Text = "上移";
            this.buttonUp.SetBounds(184, 110, 78, 23);
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            this.buttonDown.Text = "下移";
            this.buttonDown.SetBounds(184, 142, 78, 23);
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            this.label2.Text = "分隔符";
            this.label2.SetBounds(10, 195, 60, 20);
            this.comboBoxSeparator.SetBounds(76, 192, 120, 21);
            this.comboBoxSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSeparator.SelectedIndexChanged += new System.EventHandler(this.comboBoxSeparator_SelectedIndexChanged);
            this.textBoxSeparator.SetBounds(204, 192, 40, 21);
            this.textBoxSeparator.Enabled = false;
            this.groupBoxUser.Controls.AddRange(new Control[] { this.listBoxAttr, this.listBoxMode, this.buttonAdd, this.buttonRemove,
                this.buttonUp, this.buttonDown, this.label2, this.comboBoxSeparator, this.textBoxSeparator });

            this.label3.Text = "保存路径";
            this.label3.SetBounds(12, 313, 60, 20);
            this.textBoxSavePath.SetBounds(78, 310, 300, 21);
            this.buttonBrowse.Text = "浏览";
            this.buttonBrowse.SetBounds(383, 309, 75, 23);
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.checkBoxOnlyMark.Text = "只导出打标点";
            this.checkBoxOnlyMark.SetBounds(12, 340, 150, 20);
            this.cbxFileCombine.Text = "合并文件";
            this.cbxFileCombine.SetBounds(170, 340, 150, 20);
            this.cbxFileCombine.CheckedChanged += new System.EventHandler(this.cbxFileCombine_CheckedChanged);
            this.progressBar1.SetBounds(12, 368, 446, 16);
            this.buttonOK.Text = "导出";
            this.buttonOK.SetBounds(302, 392, 75, 23);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.SetBounds(383, 392, 75, 23);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.ClientSize = new Size(470, 426);
            this.Controls.AddRange(new Control[] { this.label1, this.textBoxFiles, this.lblFormat, this.cbxFormmat, this.groupBoxUser,
                this.label3, this.textBoxSavePath, this.buttonBrowse, this.checkBoxOnlyMark, this.cbxFileCombine, this.progressBar1,
                this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "测线导出";
            this.Load += new System.EventHandler(this.SurveysExportFrm_Load);
            this.FormClosing += new FormClosingEventHandler(this.SurveysExportFrm_FormClosing);
            this.groupBoxUser.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
