/*
 * Edits a UserDefinedParams value that describes a sounder's data frame: header bytes, terminator
 * bytes, data type, unit, and error, begin and length indices for a high and a low channel. The
 * constructor stores the value passed in and applies theme colors. On Load, ShowParams fills every
 * combo box and field from that value. OK rebuilds the value from the controls through GetParams
 * and stores it, so callers read the result through UserParams. The selection handlers show or
 * hide the custom text boxes and enable the two group boxes, and GetParams depends on the Enabled
 * state they leave behind.
 */
using System;
using System.ComponentModel;
using HCollector;
using HCollector.DataSturct;
using HCollector.Controls;
using System.Text;
using DeviceConnect.Properties;
using DeviceDriver.SounderDriver;
using System.Windows.Forms;
namespace DeviceConnect
{
    public class SounderMoreForm : SkinForm
    {
		/// <summary>
		/// Mirrors che_SelfDefine's checked state; it changes only in that box's CheckedChanged
		/// handler.
		/// </summary>
		private bool selfDefine = false;
		/// <summary>
		/// Holds the value passed in until OK replaces it with the one GetParams builds; Cancel
		/// leaves it as passed in.
		/// </summary>
		private UserDefinedParams istr;
		private IContainer components = null;
		private Label label5;
		private Label label10;
		private Label label6;
		private Label label11;
		private ComboBox cmb_Custom;
		private Label label4;
		private Label label12;
		private ComboBox cmb_EndType;
		private GroupBox gbx_Normally;
		private Label label1;
		private ComboBox cmb_HexDatatype;
		private NumericUpDown num_HighBegin_Start;
		private NumericUpDown num_HighLenth_Start;
		private NumericUpDown num_HighBegin;
		private NumericUpDown num_HighError;
		private TextBox txt_UserCustom;
		private TextBox txt_EndOther;
		private Button btn_EditHelp;
		private Label label13;
		private TextBox txt_Name;
		private Button btn_OK;
		private GroupBox gbx_Test;
		private NumericUpDown num_LowLenth_Start;
		private NumericUpDown num_LowBegin;
		private NumericUpDown num_LowError;
		private NumericUpDown num_LowError_Start;
		private ComboBox cmb_UnitType;
		private Label label2;
		private CheckBox che_SelfDefine;
		private TextBox txt_HighError;
		private TextBox txt_LowError;
		private Label label9;
		private Label label7;
		private Label label8;
		private Label label3;
		
		public SounderMoreForm(UserDefinedParams pam)
		{
			// Must run first so the controls exist before the theming loops below touch them.
			this.InitializeComponent();
			istr = pam;
			this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
			// Only top-level controls are listed here; the group boxes' children are not, which is
			// why they get their own loops below.
			foreach (Control control in this.Controls)
			{
				if (control is Button)
				{
					control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
					control.BackColor = HiMaxSys.themestyle.Button_backcolor;
				}
				else
				{
					control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
					control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
				}
			}
			this.gbx_Test.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.gbx_Normally.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			foreach (Control control in this.gbx_Test.Controls)
			{
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
				control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
			}
			foreach (Control control in this.gbx_Normally.Controls)
			{
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
				control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
			}
		}

		public UserDefinedParams UserParams
		{
			get
			{
				return istr;
			}
		}

		/// <summary>
		/// The combo boxes are empty until this runs, because each Show method adds its items
		/// before it selects one.
		/// </summary>
		private void SounderMoreForm_Load(object sender, EventArgs e)
		{
			this.ShowParams(istr);
		}
		
		/// <summary>
		/// Wired to btn_EditHelp's Click in InitializeComponent; setting DialogResult closes the
		/// form when it is shown modally.
		/// </summary>
		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}
		
		private void che_SelfDefine_CheckedChanged(object sender, EventArgs e)
		{
			this.selfDefine = this.che_SelfDefine.Checked;
		}
		
		private void btn_OK_Click(object sender, EventArgs e)
		{
			istr = GetParams();
			base.DialogResult = DialogResult.OK;
		}

		private void ShowParams(UserDefinedParams userParams)
		{
			// The name starts from the passed-in value, or from the resource default when it has none.
			this.txt_Name.Text = string.IsNullOrEmpty(userParams.Name) ? Resources.UserDefinedName : userParams.Name;
			// These calls must run only once per form, since each one appends items to its combo
			// box and a second run would duplicate them.
			this.ShowDataHead(userParams);
			this.ShowDataEnd(userParams);
			this.ShowDataType(userParams);
			this.ShowDataUnit(userParams);
			this.ShowErrorParams(userParams);
		}
		
		/// <summary>
		/// A length mismatch returns false before any element is compared, e.g. {13,10} against
		/// {13}. A null argument throws, so callers check for null first.
		/// </summary>
		private bool BytesEqual(byte[] A, byte[] B)
		{
			if (A.Length != B.Length)
			{
				return false;
			}
			int i = 0;
			while (i < A.Length)
			{
				if (A[i] != B[i])
				{
					return false;
				}
				i++;
			}
			return true;
		}

		private void ShowDataHead(UserDefinedParams userParams)
		{
			this.cmb_Custom.Items.Add("Head1");
			this.cmb_Custom.Items.Add("Head2");
			this.cmb_Custom.Items.Add("Head3");
			this.cmb_Custom.Items.Add("Head4");
			this.cmb_Custom.Items.Add("Head5");
			this.cmb_Custom.Items.Add(Resources.Custom);
			// With no header at all, the first preset ("Head1") is selected.
			if (userParams._dataHead == null)
			{
				this.cmb_Custom.SelectedIndex = 0;
				return;
			}
			string headText = "";
			if (userParams._dataHead.Length != 0)
			{
				headText = Encoding.ASCII.GetString(userParams._dataHead);
			}
			// An exact text match selects that preset; for example, header bytes spelling "Head3"
			// select index 2. An empty array yields "", matches nothing and falls to Custom with a
			// blank text box.
			int itemIndex = this.cmb_Custom.Items.IndexOf(headText);
			if (itemIndex != -1)
			{
				this.cmb_Custom.SelectedIndex = itemIndex;
			}
			else
			{
				// The selection is set before the text, so the handler has already enabled the
				// custom box and does not clear the text written next.
				this.cmb_Custom.SelectedIndex = this.cmb_Custom.Items.Count - 1;
				this.txt_UserCustom.Text = headText;
			}
		}

		private void ShowDataEnd(UserDefinedParams userParams)
		{
			this.cmb_EndType.Items.Add(Resources.EndCRLF);
			this.cmb_EndType.Items.Add(Resources.EndCR);
			this.cmb_EndType.Items.Add(Resources.EndLF);
			this.cmb_EndType.Items.Add(Resources.Custom);
			if (userParams._dataEnd == null)
			{
				this.cmb_EndType.SelectedIndex = 0;
				return;
			}
			// These checks map CR LF, CR and LF to indices 0, 1 and 2, matching the order in which
			// the items were added above.
			if (this.BytesEqual(userParams._dataEnd, new byte[]
			{
				13,
				10
			}))
			{
				this.cmb_EndType.SelectedIndex = 0;
				return;
			}
			if (this.BytesEqual(userParams._dataEnd, new byte[]
			{
				13
			}))
			{
				this.cmb_EndType.SelectedIndex = 1;
				return;
			}
			if (this.BytesEqual(userParams._dataEnd, new byte[]
			{
				10
			}))
			{
				this.cmb_EndType.SelectedIndex = 2;
				return;
			}
			// Any other sequence, including an empty array, selects Custom; only a non-empty one
			// is written into the text box.
			this.cmb_EndType.SelectedIndex = this.cmb_EndType.Items.Count - 1;
			if (userParams._dataEnd.Length != 0)
			{
				this.txt_EndOther.Text = Encoding.ASCII.GetString(userParams._dataEnd);
			}
		}
		
		private void ShowDataType(UserDefinedParams userParams)
		{
			this.cmb_HexDatatype.Items.Add(Resources.DataType1);
			this.cmb_HexDatatype.Items.Add(Resources.DataType2);
			this.cmb_HexDatatype.Items.Add(Resources.DataType3);
			// The enum value is one above the list index, so value 1 selects index 0. A value that
			// maps to -1 clears the selection, and the check below then falls back to 0. GetParams
			// adds the 1 back.
			this.cmb_HexDatatype.SelectedIndex = (int)userParams._dataType - 1;
			if (this.cmb_HexDatatype.SelectedIndex < 0)
			{
				this.cmb_HexDatatype.SelectedIndex = 0;
			}
		}

		private void ShowDataUnit(UserDefinedParams userParams)
		{
			this.cmb_UnitType.Items.Add(Resources.Unit1);
			this.cmb_UnitType.Items.Add(Resources.Unit2);
			this.cmb_UnitType.Items.Add(Resources.Unit3);
			// The stored unit is the list index itself; GetParams writes the index straight back.
			this.cmb_UnitType.SelectedIndex = userParams._dataUnit;
		}

		private void ShowErrorParams(UserDefinedParams userParams)
		{
			this.num_HighBegin_Start.Value = userParams._indexHighError;
			// The value 255 stands for "no character" and is shown as an empty box; any other byte
			// is shown as a single character.
			if (userParams._highError == 255)
			{
				this.txt_HighError.Text = "";
			}
			else
			{
				this.txt_HighError.Text = ((char)userParams._highError).ToString();
			}
			this.num_HighBegin.Value = userParams._indexHighBegin;
			this.num_HighLenth_Start.Value = userParams._indexHighLenth;
			this.num_LowError_Start.Value = userParams._indexLowError;
			if (userParams._lowError == 255)
			{
				this.txt_LowError.Text = "";
			}
			else
			{
				this.txt_LowError.Text = ((char)userParams._lowError).ToString();
			}
			this.num_LowBegin.Value = userParams._indexLowBegin;
			this.num_LowLenth_Start.Value = userParams._indexLowLenth;
		}

		/// <summary>
		/// The result starts from default(UserDefinedParams), so any field that no branch sets
		/// keeps its default. For example, _dataEnd stays null if the end combo is on no preset
		/// index and the custom box is disabled.
		/// </summary>
		private UserDefinedParams GetParams()
		{
			UserDefinedParams userDefinedParams = default(UserDefinedParams);
			userDefinedParams.Name = this.txt_Name.Text;
			// This reads the text box's Enabled state rather than the combo index, so it relies on
			// cmb_Custom_SelectedIndexChanged having run.
			if (this.txt_UserCustom.Enabled)
			{
				userDefinedParams._dataHead = Encoding.ASCII.GetBytes(this.txt_UserCustom.Text);
			}
			else
			{
				userDefinedParams._dataHead = Encoding.ASCII.GetBytes((string)this.cmb_Custom.SelectedItem);
			}
			if (this.txt_EndOther.Enabled)
			{
				userDefinedParams._dataEnd = Encoding.ASCII.GetBytes(this.txt_EndOther.Text);
			}
			else if (this.cmb_EndType.SelectedIndex == 0)
			{
				userDefinedParams._dataEnd = new byte[]
				{
					13,
					10
				};
			}
			else if (this.cmb_EndType.SelectedIndex == 1)
			{
				userDefinedParams._dataEnd = new byte[]
				{
					13
				};
			}
			else if (this.cmb_EndType.SelectedIndex == 2)
			{
				userDefinedParams._dataEnd = new byte[]
				{
					10
				};
			}
			// This reverses the minus one in ShowDataType: index 0 becomes enum value 1.
			userDefinedParams._dataType = (SounderInfo.SounderDataType)(this.cmb_HexDatatype.SelectedIndex + 1);
			userDefinedParams._dataUnit = (byte)this.cmb_UnitType.SelectedIndex;
			userDefinedParams._indexHighError = (byte)this.num_HighBegin_Start.Value;
			// An empty box maps back to 255, the same marker ShowErrorParams turns into an empty
			// box, so the value survives a round trip.
			if (this.txt_HighError.Text == "")
			{
				userDefinedParams._highError = byte.MaxValue;
			}
			else
			{
				// Only the first character is kept; "E" gives 69, and non-ASCII characters encode
				// as '?' (63) under Encoding.ASCII.
				userDefinedParams._highError = Encoding.ASCII.GetBytes(this.txt_HighError.Text)[0];
			}
			userDefinedParams._indexHighBegin = (byte)this.num_HighBegin.Value;
			userDefinedParams._indexHighLenth = (byte)this.num_HighLenth_Start.Value;
			userDefinedParams._indexLowError = (byte)this.num_LowError_Start.Value;
			if (this.txt_LowError.Text == "")
			{
				userDefinedParams._lowError = byte.MaxValue;
			}
			else
			{
				userDefinedParams._lowError = Encoding.ASCII.GetBytes(this.txt_LowError.Text)[0];
			}
			userDefinedParams._indexLowBegin = (byte)this.num_LowBegin.Value;
			userDefinedParams._indexLowLenth = (byte)this.num_LowLenth_Start.Value;
			return userDefinedParams;
		}

		/// <summary>
		/// Index 0 enables only the normal group, 1 only the test group, and 2 both. Because
		/// ShowDataType sets SelectedIndex, this also runs on Load.
		/// </summary>
		private void cmb_HexDatatype_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selectedIndex = this.cmb_HexDatatype.SelectedIndex;
			switch (selectedIndex)
			{
			case 0:
				this.gbx_Normally.Enabled = true;
				this.gbx_Test.Enabled = false;
				break;
			case 1:
				this.gbx_Normally.Enabled = false;
				this.gbx_Test.Enabled = true;
				break;
			case 2:
				this.gbx_Normally.Enabled = true;
				this.gbx_Test.Enabled = true;
				break;
			}
		}
		
		private void cmb_Custom_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The last item is Resources.Custom.
			if (this.cmb_Custom.SelectedIndex == this.cmb_Custom.Items.Count - 1)
			{
				this.txt_UserCustom.Enabled = true;
				this.txt_UserCustom.Visible = true;
			}
			else
			{
				this.txt_UserCustom.Enabled = false;
				this.txt_UserCustom.Visible = false;
				// Choosing a preset clears and hides any custom text, so GetParams falls back to
				// the preset's text.
				this.txt_UserCustom.Text = "";
			}
		}
		
		private void cmb_EndType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmb_EndType.SelectedIndex == this.cmb_EndType.Items.Count - 1)
			{
				this.txt_EndOther.Enabled = true;
				this.txt_EndOther.Visible = true;
			}
			else
			{
				this.txt_EndOther.Enabled = false;
				this.txt_EndOther.Visible = false;
				// The end box is cleared the same way, so GetParams uses the bytes of the chosen
				// preset terminator.
				this.txt_EndOther.Text = "";
			}
		}
		
		/// <summary>
		/// Releases the designer component container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Sizes, positions and captions come from the form's resources through ApplyResources. The
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout pairs keep the numeric boxes and the
		/// layout from updating while they are being set up. The combo items are not added here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SounderMoreForm));
			this.label5 = new Label();
			this.label10 = new Label();
			this.label6 = new Label();
			this.label11 = new Label();
			this.cmb_Custom = new ComboBox();
			this.label4 = new Label();
			this.label12 = new Label();
			this.cmb_EndType = new ComboBox();
			this.gbx_Normally = new GroupBox();
			this.txt_HighError = new TextBox();
			this.num_HighLenth_Start = new NumericUpDown();
			this.num_HighBegin = new NumericUpDown();
			this.num_HighError = new NumericUpDown();
			this.num_HighBegin_Start = new NumericUpDown();
			this.label1 = new Label();
			this.cmb_HexDatatype = new ComboBox();
			this.txt_UserCustom = new TextBox();
			this.txt_EndOther = new TextBox();
			this.btn_EditHelp = new Button();
			this.label13 = new Label();
			this.txt_Name = new TextBox();
			this.btn_OK = new Button();
			this.gbx_Test = new GroupBox();
			this.label9 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label3 = new Label();
			this.txt_LowError = new TextBox();
			this.num_LowLenth_Start = new NumericUpDown();
			this.num_LowBegin = new NumericUpDown();
			this.num_LowError = new NumericUpDown();
			this.num_LowError_Start = new NumericUpDown();
			this.cmb_UnitType = new ComboBox();
			this.label2 = new Label();
			this.che_SelfDefine = new CheckBox();
			this.gbx_Normally.SuspendLayout();
			((ISupportInitialize)this.num_HighLenth_Start).BeginInit();
			((ISupportInitialize)this.num_HighBegin).BeginInit();
			((ISupportInitialize)this.num_HighError).BeginInit();
			((ISupportInitialize)this.num_HighBegin_Start).BeginInit();
			this.gbx_Test.SuspendLayout();
			((ISupportInitialize)this.num_LowLenth_Start).BeginInit();
			((ISupportInitialize)this.num_LowBegin).BeginInit();
			((ISupportInitialize)this.num_LowError).BeginInit();
			((ISupportInitialize)this.num_LowError_Start).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			componentResourceManager.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			componentResourceManager.ApplyResources(this.cmb_Custom, "cmb_Custom");
			this.cmb_Custom.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_Custom.FormattingEnabled = true;
			this.cmb_Custom.Name = "cmb_Custom";
			this.cmb_Custom.SelectedIndexChanged += this.cmb_Custom_SelectedIndexChanged;
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			componentResourceManager.ApplyResources(this.cmb_EndType, "cmb_EndType");
			this.cmb_EndType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_EndType.FormattingEnabled = true;
			this.cmb_EndType.Name = "cmb_EndType";
			this.cmb_EndType.SelectedIndexChanged += this.cmb_EndType_SelectedIndexChanged;
			componentResourceManager.ApplyResources(this.gbx_Normally, "gbx_Normally");
			this.gbx_Normally.Controls.Add(this.txt_HighError);
			this.gbx_Normally.Controls.Add(this.num_HighLenth_Start);
			this.gbx_Normally.Controls.Add(this.num_HighBegin);
			this.gbx_Normally.Controls.Add(this.num_HighError);
			this.gbx_Normally.Controls.Add(this.num_HighBegin_Start);
			this.gbx_Normally.Controls.Add(this.label11);
			this.gbx_Normally.Controls.Add(this.label6);
			this.gbx_Normally.Controls.Add(this.label12);
			this.gbx_Normally.Controls.Add(this.label4);
			this.gbx_Normally.Name = "gbx_Normally";
			this.gbx_Normally.TabStop = false;
			componentResourceManager.ApplyResources(this.txt_HighError, "txt_HighError");
			this.txt_HighError.Name = "txt_HighError";
			componentResourceManager.ApplyResources(this.num_HighLenth_Start, "num_HighLenth_Start");
			this.num_HighLenth_Start.Name = "num_HighLenth_Start";
			componentResourceManager.ApplyResources(this.num_HighBegin, "num_HighBegin");
			this.num_HighBegin.Name = "num_HighBegin";
			componentResourceManager.ApplyResources(this.num_HighError, "num_HighError");
			this.num_HighError.Name = "num_HighError";
			componentResourceManager.ApplyResources(this.num_HighBegin_Start, "num_HighBegin_Start");
			this.num_HighBegin_Start.Name = "num_HighBegin_Start";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.cmb_HexDatatype, "cmb_HexDatatype");
			this.cmb_HexDatatype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_HexDatatype.FormattingEnabled = true;
			this.cmb_HexDatatype.Name = "cmb_HexDatatype";
			this.cmb_HexDatatype.SelectedIndexChanged += this.cmb_HexDatatype_SelectedIndexChanged;
			componentResourceManager.ApplyResources(this.txt_UserCustom, "txt_UserCustom");
			this.txt_UserCustom.Name = "txt_UserCustom";
			componentResourceManager.ApplyResources(this.txt_EndOther, "txt_EndOther");
			this.txt_EndOther.Name = "txt_EndOther";
			componentResourceManager.ApplyResources(this.btn_EditHelp, "btn_EditHelp");
			this.btn_EditHelp.Name = "btn_EditHelp";
			this.btn_EditHelp.UseVisualStyleBackColor = true;
			this.btn_EditHelp.Click += this.btn_Cancel_Click;
			componentResourceManager.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			componentResourceManager.ApplyResources(this.txt_Name, "txt_Name");
			this.txt_Name.Name = "txt_Name";
			componentResourceManager.ApplyResources(this.btn_OK, "btn_OK");
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += this.btn_OK_Click;
			componentResourceManager.ApplyResources(this.gbx_Test, "gbx_Test");
			this.gbx_Test.Controls.Add(this.label9);
			this.gbx_Test.Controls.Add(this.label7);
			this.gbx_Test.Controls.Add(this.label8);
			this.gbx_Test.Controls.Add(this.label3);
			this.gbx_Test.Controls.Add(this.txt_LowError);
			this.gbx_Test.Controls.Add(this.num_LowLenth_Start);
			this.gbx_Test.Controls.Add(this.num_LowBegin);
			this.gbx_Test.Controls.Add(this.num_LowError);
			this.gbx_Test.Controls.Add(this.num_LowError_Start);
			this.gbx_Test.Name = "gbx_Test";
			this.gbx_Test.TabStop = false;
			componentResourceManager.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			componentResourceManager.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			componentResourceManager.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			componentResourceManager.ApplyResources(this.txt_LowError, "txt_LowError");
			this.txt_LowError.Name = "txt_LowError";
			componentResourceManager.ApplyResources(this.num_LowLenth_Start, "num_LowLenth_Start");
			this.num_LowLenth_Start.Name = "num_LowLenth_Start";
			componentResourceManager.ApplyResources(this.num_LowBegin, "num_LowBegin");
			this.num_LowBegin.Name = "num_LowBegin";
			componentResourceManager.ApplyResources(this.num_LowError, "num_LowError");
			this.num_LowError.Name = "num_LowError";
			componentResourceManager.ApplyResources(this.num_LowError_Start, "num_LowError_Start");
			this.num_LowError_Start.Name = "num_LowError_Start";
			componentResourceManager.ApplyResources(this.cmb_UnitType, "cmb_UnitType");
			this.cmb_UnitType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_UnitType.FormattingEnabled = true;
			this.cmb_UnitType.Name = "cmb_UnitType";
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this.che_SelfDefine, "che_SelfDefine");
			this.che_SelfDefine.Name = "che_SelfDefine";
			this.che_SelfDefine.UseVisualStyleBackColor = true;
			this.che_SelfDefine.CheckedChanged += this.che_SelfDefine_CheckedChanged;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.che_SelfDefine);
			base.Controls.Add(this.cmb_UnitType);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.gbx_Test);
			base.Controls.Add(this.btn_OK);
			base.Controls.Add(this.txt_Name);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.btn_EditHelp);
			base.Controls.Add(this.txt_EndOther);
			base.Controls.Add(this.txt_UserCustom);
			base.Controls.Add(this.cmb_HexDatatype);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.gbx_Normally);
			base.Controls.Add(this.cmb_EndType);
			base.Controls.Add(this.cmb_Custom);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.label5);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "SounderMore";
			base.ShowInTaskbar = false;
			base.Load += this.SounderMoreForm_Load;
			this.gbx_Normally.ResumeLayout(false);
			this.gbx_Normally.PerformLayout();
			((ISupportInitialize)this.num_HighLenth_Start).EndInit();
			((ISupportInitialize)this.num_HighBegin).EndInit();
			((ISupportInitialize)this.num_HighError).EndInit();
			((ISupportInitialize)this.num_HighBegin_Start).EndInit();
			this.gbx_Test.ResumeLayout(false);
			this.gbx_Test.PerformLayout();
			((ISupportInitialize)this.num_LowLenth_Start).EndInit();
			((ISupportInitialize)this.num_LowBegin).EndInit();
			((ISupportInitialize)this.num_LowError).EndInit();
			((ISupportInitialize)this.num_LowError_Start).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
    }
}
