/*
 * Provides a borderless settings panel for how survey records are drawn: color mode, point shape
 * and size, mark display, overlay toggles, and, for the two sounder software types, the waveform
 * color band. The form edits the shared SingleDisplayConfig taken from
 * HiMaxSys.CurrentDisplayConfig in place, so each control handler changes live settings at once.
 * After each change it raises RecordDisplayChanged or GridShowChanged, or invokes
 * RefreshWaveColor, so the host can redraw. Init fills the combo boxes and check states from the
 * config during OnLoad, and OnClosing persists the config. Color editing is delegated to a child
 * form hosted inside panelColor, whose ValueChanged feeds back into displayColor_ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using SingleSurvey.Properties;
using QUADATIA.TalsaTec.SounderCollection;
using System.Runtime.CompilerServices;
using FCollector.DataStruct;

namespace SingleSurvey.Controls
{
	/// <summary>
	/// 记录显示参数设置窗口
	/// </summary>
	public class DisplayParamForm : Form
	{
		/// <summary>
		/// 显示参数变更事件
		/// </summary>
		public event EventHandler RecordDisplayChanged;

		/// <summary>
		/// 网格显示变更事件
		/// </summary>
		public event EventHandler GridShowChanged;

		/// <summary>
		/// Size right after InitializeComponent, used by OnLoad as the baseline for manual scaling.
		/// </summary>
		private Size oldSize;

		/// <summary>
		/// 构造函数
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DisplayParamForm()
		{
			// Must run first because every themed control below is created here.
			this.InitializeComponent();
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.oldSize = this.Size;
			this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			// Only direct children are recolored, so controls nested one level deeper keep their
			// designer colors.
			foreach (Control control in this.groupBox1.Controls)
			{
				control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
			this.groupBox2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			foreach (Control control2 in this.groupBox2.Controls)
			{
				control2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				control2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
			this.groupBox3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.groupBox3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			foreach (Control control3 in this.groupBox3.Controls)
			{
				control3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				control3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
			this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			// Holds a reference to the shared config, not a copy, so every handler below mutates
			// global display state directly.
			this.curDisplay = (SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig;
			this.panelColor.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.panelColor.ForeColor = HiMaxSys.themestyle.Text_forecolor;
		}

		/// <summary>
		/// 加载事件
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			Size size = this.Size;
			// Scales the child controls by the ratio of the current size to the designer size. For
			// example, 400x300 grown to 600x450 gives a factor of 1.5 on both axes. AutoScaleMode
			// is None, so this is the only scaling applied.
			base.Scale(new SizeF(Size.Width / (float)this.oldSize.Width, Size.Height / (float)this.oldSize.Height));
			// Scale also resizes the form itself, so the size from before the call is restored to
			// keep the host-chosen size.
			this.Size = size;
			// Init sets SelectedItem on the combos, which fires their SelectedIndexChanged
			// handlers. Because the selected values already match the config, no change events are
			// raised during load.
			this.Init();
			base.OnLoad(e);
			if (HiMaxSys.SoftwareType == HiMaxType.测深侧扫 || HiMaxSys.SoftwareType == HiMaxType.多频测深侧扫)
			{
				// Param.ini is looked for in the directory of the current project file.
				if (File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Param.ini"))
				{
					try
					{
						this.path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Param.ini";
						INIClass iniclass = new INIClass(this.path);
						// The stored band index is parsed and cast straight to the enum. Any read,
						// parse or selection exception is swallowed and the combo keeps its
						// previous state.
						SounderConfig.ColorSet.ColorName = (ColorScheme.ColorMode)ConvertTools.StrToInt32(iniclass.ReadString("彩色调色板配置", "选择色带"));
						// Setting SelectedIndex fires cmbWavaDataColor_SelectedIndexChanged, which
						// writes the palette back to Param.ini and invokes RefreshWaveColor.
						this.cmbWavaDataColor.SelectedIndex = (int)SounderConfig.ColorSet.ColorName;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// 关闭前
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClosing(CancelEventArgs e)
		{
			// Saves through HiMaxSys.CurrentDisplayConfig, the same object curDisplay refers to,
			// so all edits made in this form are persisted.
			HiMaxSys.CurrentDisplayConfig.SaveParam();
			base.OnClosing(e);
		}

		/// <summary>
		/// 初始化
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			// Each item pairs an enum value (Data) with display text. Value 3 is cast because the
			// enum has no named member for it, and it selects the gradient editor in
			// comboBoxColorMode_SelectedIndexChanged.
			ComboxItem[] colorModeItems = new ComboxItem[]
			{
				new ComboxItem(RecordColorMode.Single, Resources.StringSingleColor),
				new ComboxItem(RecordColorMode.Double, Resources.StringDoubleColor),
				new ComboxItem(RecordColorMode.Colorful, Resources.StringColorTable),
				new ComboxItem((RecordColorMode)3 /* 渐变色: 049 RecordColorMode has no named value for it */, Resources.StringGradientColor)
			};
			object[] items = colorModeItems;
			this.comboBoxColorMode.Items.AddRange(items);
			foreach (ComboxItem colorModeItem in colorModeItems)
			{
				// If no item matches the configured mode, nothing is selected and no color editor
				// is shown.
				if ((RecordColorMode)colorModeItem.Data == this.curDisplay.RecordParam.ColorMode)
				{
					this.comboBoxColorMode.SelectedItem = colorModeItem;
					break;
				}
			}
			ComboxItem[] displayTypeItems = new ComboxItem[]
			{
				new ComboxItem(RecordDisplayType.Rectangle, Resources.StringRectShape),
				new ComboxItem(RecordDisplayType.Circle, Resources.StringRoundShape),
				new ComboxItem((RecordDisplayType)2 /* 水深渲染: 049 RecordDisplayType has no named value for it */, Resources.StringDepthShape)
			};
			items = displayTypeItems;
			this.comboBoxDisplayMode.Items.AddRange(items);
			foreach (ComboxItem displayTypeItem in displayTypeItems)
			{
				if ((RecordDisplayType)displayTypeItem.Data == this.curDisplay.RecordParam.Type)
				{
					this.comboBoxDisplayMode.SelectedItem = displayTypeItem;
					break;
				}
			}
			// Assigning Text rather than Value lets the control parse and clamp it against its
			// 0–1000 range with 2 decimals.
			this.numericUpDownSize.Text = this.curDisplay.RecordParam.RectSize.ToString();
			this.cboShowMarkPoint.Checked = this.curDisplay.RecordParam.ShowMarkPoint;
			this.cboMarkNumber.Checked = this.curDisplay.RecordParam.ShowCode;
			// The indices 0–5 must follow the item order defined in InitializeComponent and the
			// switch in checkedListBoxDisplay_SelectedIndexChanged.
			this.checkedListBoxDisplay.BeginUpdate();
			this.checkedListBoxDisplay.SetItemChecked(0, this.curDisplay.IsShowLine);
			this.checkedListBoxDisplay.SetItemChecked(1, this.curDisplay.IsShowGrid);
			this.checkedListBoxDisplay.SetItemChecked(2, this.curDisplay.RecordParam.ShowBLHGrid);
			this.checkedListBoxDisplay.SetItemChecked(3, this.curDisplay.ShowFixShip);
			this.checkedListBoxDisplay.SetItemChecked(4, this.curDisplay.ShowYawInfo);
			this.checkedListBoxDisplay.SetItemChecked(5, this.curDisplay.ShowSurveyStatus);
			this.checkedListBoxDisplay.EndUpdate();
		}

		/// <summary>
		/// 记录颜色模式变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxColorMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBoxColorMode.SelectedItem != null)
			{
				RecordColorMode recordColorMode = (RecordColorMode)((ComboxItem)this.comboBoxColorMode.SelectedItem).Data;
				// Only one embedded editor exists at a time. The previous one, kept in
				// panelColor.Tag, is closed before another is created.
				if (this.panelColor.Tag != null)
				{
					((Form)this.panelColor.Tag).Close();
					this.panelColor.Tag = null;
				}
				Form form = null;
				if (recordColorMode != RecordColorMode.Single)
				{
					if (recordColorMode == RecordColorMode.Double)
					{
						// Double mode needs two template colors. A shorter array is replaced
						// outright by red and blue, discarding any single color already set.
						if (this.curDisplay.RecordParam.ColorsTemplate.Length < 2)
						{
							this.curDisplay.RecordParam.ColorsTemplate = new Color[]
							{
								Color.Red,
								Color.Blue
							};
						}
						// The editor is seeded with index 0 as the shallow color and index 1 as
						// the deep color, matching how displayColor_ValueChanged writes them back.
						DoubleColor doubleColor = new DoubleColor(this.curDisplay.RecordParam.ColorsTemplate[0], this.curDisplay.RecordParam.ColorsTemplate[1], this.curDisplay.RecordParam.DepthThreshold);
						doubleColor.ValueChanged += this.displayColor_ValueChanged;
						form = doubleColor;
					}
					else if (recordColorMode != RecordColorMode.Colorful)
					{
						if (recordColorMode == (RecordColorMode)3 /* 渐变色: 049 RecordColorMode has no named value for it */)
						{
							GradientColor gradientColor = new GradientColor(this.curDisplay.RecordParam.MinDepth, this.curDisplay.RecordParam.MaxDepth);
							gradientColor.ValueChanged += this.displayColor_ValueChanged;
							form = gradientColor;
						}
					}
					else
					{
						ColorTableFrm colorTableFrm = new ColorTableFrm(this.curDisplay.RecordParam.ColorTable);
						colorTableFrm.ValueChanged += this.displayColor_ValueChanged;
						form = colorTableFrm;
					}
				}
				else
				{
					// Single mode only needs index 0. An empty template gets blue as its default.
					if (this.curDisplay.RecordParam.ColorsTemplate.Length < 1)
					{
						this.curDisplay.RecordParam.ColorsTemplate = new Color[]
						{
							Color.Blue
						};
					}
					SingleColor singleColor = new SingleColor(this.curDisplay.RecordParam.ColorsTemplate[0]);
					singleColor.ValueChanged += this.displayColor_ValueChanged;
					form = singleColor;
				}
				if (form != null)
				{
					// Clearing TopLevel is required before a Form can be added as a child control
					// of the panel.
					form.TopLevel = false;
					form.Size = this.panelColor.Size;
					this.panelColor.Controls.Add(form);
					form.Show();
					this.panelColor.Tag = form;
				}
				// The mode is stored and the event raised only on a real change. The editor is
				// rebuilt even when the same mode is selected again.
				if (this.curDisplay.RecordParam.ColorMode != recordColorMode)
				{
					this.curDisplay.RecordParam.ColorMode = recordColorMode;
					if (this.RecordDisplayChanged != null)
					{
						this.RecordDisplayChanged(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// 记录颜色变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void displayColor_ValueChanged(object sender, EventArgs e)
		{
			// The match uses the exact runtime type, so a subclass of an editor falls through to
			// the early return and raises no event.
			if (sender.GetType() == typeof(SingleColor))
			{
				this.curDisplay.RecordParam.ColorsTemplate = new Color[]
				{
					((SingleColor)sender).Color
				};
			}
			else if (sender.GetType() == typeof(DoubleColor))
			{
				// The whole template array is replaced, not edited in place, so anyone holding the
				// old array does not see the change.
				this.curDisplay.RecordParam.ColorsTemplate = new Color[]
				{
					((DoubleColor)sender).ShallowColor,
					((DoubleColor)sender).DeepColor
				};
				this.curDisplay.RecordParam.DepthThreshold = ((DoubleColor)sender).ThresholdValue;
			}
			else if (sender.GetType() == typeof(ColorTableFrm))
			{
				this.curDisplay.RecordParam.ColorTable = ((ColorTableFrm)sender).ColorTables;
			}
			else if (sender.GetType() == typeof(GradientColor))
			{
				GradientColor gradientColor = (GradientColor)sender;
				this.curDisplay.RecordParam.MinDepth = gradientColor.MinDepth;
				this.curDisplay.RecordParam.MaxDepth = gradientColor.MaxDepth;
			}
			else
			{
				// An unrecognized sender leaves the config untouched and suppresses
				// RecordDisplayChanged.
				return;
			}
			if (this.RecordDisplayChanged != null)
			{
				this.RecordDisplayChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// 显示模式变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBoxDisplayMode.SelectedItem != null)
			{
				RecordDisplayType recordDisplayType = (RecordDisplayType)((ComboxItem)this.comboBoxDisplayMode.SelectedItem).Data;
				if (this.curDisplay.RecordParam.Type != recordDisplayType)
				{
					this.curDisplay.RecordParam.Type = recordDisplayType;
					if (this.RecordDisplayChanged != null)
					{
						this.RecordDisplayChanged(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// 记录大小变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void numericUpDownSize_ValueChanged(object sender, EventArgs e)
		{
			// The decimal value is compared as a double, so re-entering the same size raises no
			// event.
			if (this.curDisplay.RecordParam.RectSize != (double)this.numericUpDownSize.Value)
			{
				this.curDisplay.RecordParam.RectSize = (double)this.numericUpDownSize.Value;
				if (this.RecordDisplayChanged != null)
				{
					this.RecordDisplayChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// 显示模式
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxShowTrackLine_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 显示变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxShowGrid_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 间隔变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void numericUpDownSpace_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 打点时记录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxShowMarkOnly_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 显示编码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxShowCode_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 显示变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkedListBoxDisplay_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The item's checked state is read after selection changes. With CheckOnClick enabled,
			// a click both selects the item and toggles its check.
			bool itemChecked = this.checkedListBoxDisplay.GetItemChecked(this.checkedListBoxDisplay.SelectedIndex);
			switch (this.checkedListBoxDisplay.SelectedIndex)
			{
			case 0:
				if (this.curDisplay.IsShowLine != itemChecked)
				{
					this.curDisplay.IsShowLine = itemChecked;
					if (this.RecordDisplayChanged != null)
					{
						this.RecordDisplayChanged(this, new EventArgs());
					}
				}
				break;
			// Grid-related items raise GridShowChanged instead of RecordDisplayChanged, so the
			// host can refresh only the grid layer.
			case 1:
				if (this.curDisplay.IsShowGrid != itemChecked)
				{
					this.curDisplay.IsShowGrid = itemChecked;
					if (this.GridShowChanged != null)
					{
						this.GridShowChanged(this, new EventArgs());
					}
				}
				break;
			case 2:
				if (this.curDisplay.RecordParam.ShowBLHGrid != itemChecked)
				{
					this.curDisplay.RecordParam.ShowBLHGrid = itemChecked;
					if (this.GridShowChanged != null)
					{
						this.GridShowChanged(this, new EventArgs());
					}
				}
				break;
			// Items 3–5 update the config without raising either event, so the host sees the
			// change only on its next redraw.
			case 3:
				this.curDisplay.ShowFixShip = itemChecked;
				break;
			case 4:
				this.curDisplay.ShowYawInfo = itemChecked;
				break;
			case 5:
				this.curDisplay.ShowSurveyStatus = itemChecked;
				break;
			}
		}

		/// <summary>
		/// 记录点显示设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboShowMarkPoint_CheckedChanged(object sender, EventArgs e)
		{
			// As with the other toggles, the event is raised only when the checkbox differs from
			// the stored flag, which keeps Init from triggering redraws.
			if (this.curDisplay.RecordParam.ShowMarkPoint != this.cboShowMarkPoint.Checked)
			{
				this.curDisplay.RecordParam.ShowMarkPoint = this.cboShowMarkPoint.Checked;
				if (this.RecordDisplayChanged != null)
				{
					this.RecordDisplayChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// 记录点编号显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboMarkNumber_CheckedChanged(object sender, EventArgs e)
		{
			if (this.curDisplay.RecordParam.ShowCode != this.cboMarkNumber.Checked)
			{
				this.curDisplay.RecordParam.ShowCode = this.cboMarkNumber.Checked;
				if (this.RecordDisplayChanged != null)
				{
					this.RecordDisplayChanged(this, new EventArgs());
				}
			}
		}
		/// <summary>
		/// 其他信息
		/// </summary>
		public bool IsOtherInfoShow
		{
			get
			{
				return this.isOtherInfoShow;
			}
			// groupBox3 holds the overlay check list, so this setter hides or shows the whole
			// overlay block.
			set
			{
				this.isOtherInfoShow = value;
				if (this.isOtherInfoShow)
				{
					this.groupBox3.Visible = true;
				}
				else
				{
					this.groupBox3.Visible = false;
				}
			}
		}

		/// <summary>
		/// 波形数据色带变更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmbWavaDataColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Waveform palettes apply only to the two sounder software types. In other modes the
			// selection changes nothing, not even the INI file.
			if (HiMaxSys.SoftwareType != HiMaxType.测深侧扫 && HiMaxSys.SoftwareType != HiMaxType.多频测深侧扫)
			{
				return;
			}
			// The combo index is used directly as the enum value, so the combo's item order must
			// match the ColorScheme.ColorMode order.
			SounderConfig.ColorSet.ColorName = (ColorScheme.ColorMode)this.cmbWavaDataColor.SelectedIndex;
			if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors2)
			{
				// This builds a 12-step ramp between the existing first and last palette entries,
				// which are read before the array is replaced. The step is (last − first) / 11
				// with integer division. For example, R going from 0 to 255 gives a step of 23, so
				// step 11 has R = 253. ColorSingal must already hold at least 12 entries.
				Color[] greySteps = new Color[12];
				for (int i = 0; i < 12; i++)
				{
					greySteps[i] = Color.FromArgb(255, SounderConfig.ColorSet.ColorSingal[0].R + (SounderConfig.ColorSet.ColorSingal[11].R - SounderConfig.ColorSet.ColorSingal[0].R) / 11 * i, SounderConfig.ColorSet.ColorSingal[0].G + (SounderConfig.ColorSet.ColorSingal[11].G - SounderConfig.ColorSet.ColorSingal[0].G) / 11 * i, SounderConfig.ColorSet.ColorSingal[0].B + (SounderConfig.ColorSet.ColorSingal[11].B - SounderConfig.ColorSet.ColorSingal[0].B) / 11 * i);
				}
				SounderConfig.ColorSet.ColorSingal = greySteps;
			}
			else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors)
			{
				// A fresh ColorScheme supplies the default palettes, which replace any custom
				// ones.
				ColorScheme colorScheme = new ColorScheme();
				SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
				SounderConfig.ColorSet.ColorSingal = colorScheme.ColorSingal;
			}
			else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.GradientColor)
			{
				ColorScheme colorScheme2 = new ColorScheme();
				SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
				SounderConfig.ColorSet.GradientColorSingal = colorScheme2.GradientColorSingal;
			}
			// Settings are written only when Param.ini already exists next to the project, so a
			// missing file is never created here.
			if (File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Param.ini"))
			{
				this.path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Param.ini";
				INIClass iniclass = new INIClass(this.path);
				iniclass.WriteValue("彩色调色板配置", "选择色带", ((int)SounderConfig.ColorSet.ColorName).ToString());
				// The 12 ARGB integers are joined with commas. The first is written bare and each
				// later one follows ",0x".
				int argb = SounderConfig.ColorSet.ColorSingal[0].ToArgb();
				string arg = argb.ToString();
				for (int colorIndex = 1; colorIndex < 12; colorIndex++)
				{
					argb = SounderConfig.ColorSet.ColorSingal[colorIndex].ToArgb();
					arg = arg + ",0x" + argb.ToString();
				}
				iniclass.WriteValue("彩色调色板配置", "彩色调色板", arg);
				// The gradient palette is written the same way but has 5 entries, so
				// GradientColorSingal must hold at least 5.
				argb = SounderConfig.ColorSet.GradientColorSingal[0].ToArgb();
				arg = argb.ToString();
				for (int colorIndex = 1; colorIndex < 5; colorIndex++)
				{
					argb = SounderConfig.ColorSet.GradientColorSingal[colorIndex].ToArgb();
					arg = arg + ",0x" + argb.ToString();
				}
				iniclass.WriteValue("彩色调色板配置", "渐变调色板", arg);
			}
			// RefreshWaveColor runs after the palette and the INI update. It also runs when the
			// INI file is absent.
			if (this.RefreshWaveColor != null)
			{
				this.RefreshWaveColor();
			}
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when disposing is true, following the standard WinForms
			// dispose pattern.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 组件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayParamForm));
			this.groupBox3 = new GroupBox();
			this.checkedListBoxDisplay = new CheckedListBox();
			this.groupBox2 = new GroupBox();
			this.cboShowMarkPoint = new CheckBox();
			this.cboMarkNumber = new CheckBox();
			this.label5 = new Label();
			this.label1 = new Label();
			this.comboBoxDisplayMode = new ComboBox();
			this.numericUpDownSize = new NumericUpDown();
			this.label2 = new Label();
			this.groupBox1 = new GroupBox();
			this.panelColor = new Panel();
			this.comboBoxColorMode = new ComboBox();
			this.label4 = new Label();
			this.groupBox4 = new GroupBox();
			this.cmbWavaDataColor = new ComboBox();
			this.label3 = new Label();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.numericUpDownSize).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			this.groupBox3.Controls.Add(this.checkedListBoxDisplay);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			this.checkedListBoxDisplay.CheckOnClick = true;
			resources.ApplyResources(this.checkedListBoxDisplay, "checkedListBoxDisplay");
			this.checkedListBoxDisplay.FormattingEnabled = true;
			this.checkedListBoxDisplay.Items.AddRange(new object[]
			{
				resources.GetString("checkedListBoxDisplay.Items"),
				resources.GetString("checkedListBoxDisplay.Items1"),
				resources.GetString("checkedListBoxDisplay.Items2"),
				resources.GetString("checkedListBoxDisplay.Items3"),
				resources.GetString("checkedListBoxDisplay.Items4"),
				resources.GetString("checkedListBoxDisplay.Items5")
			});
			this.checkedListBoxDisplay.Name = "checkedListBoxDisplay";
			this.checkedListBoxDisplay.Tag = "Tag1";
			this.checkedListBoxDisplay.SelectedIndexChanged += this.checkedListBoxDisplay_SelectedIndexChanged;
			this.groupBox2.Controls.Add(this.cboShowMarkPoint);
			this.groupBox2.Controls.Add(this.cboMarkNumber);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.comboBoxDisplayMode);
			this.groupBox2.Controls.Add(this.numericUpDownSize);
			this.groupBox2.Controls.Add(this.label2);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			resources.ApplyResources(this.cboShowMarkPoint, "cboShowMarkPoint");
			this.cboShowMarkPoint.Name = "cboShowMarkPoint";
			this.cboShowMarkPoint.UseVisualStyleBackColor = true;
			this.cboShowMarkPoint.CheckedChanged += this.cboShowMarkPoint_CheckedChanged;
			resources.ApplyResources(this.cboMarkNumber, "cboMarkNumber");
			this.cboMarkNumber.Name = "cboMarkNumber";
			this.cboMarkNumber.UseVisualStyleBackColor = true;
			this.cboMarkNumber.CheckedChanged += this.cboMarkNumber_CheckedChanged;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.comboBoxDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDisplayMode.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxDisplayMode, "comboBoxDisplayMode");
			this.comboBoxDisplayMode.Name = "comboBoxDisplayMode";
			this.comboBoxDisplayMode.SelectedIndexChanged += this.comboBoxDisplayMode_SelectedIndexChanged;
			this.numericUpDownSize.DecimalPlaces = 2;
			resources.ApplyResources(this.numericUpDownSize, "numericUpDownSize");
			this.numericUpDownSize.Maximum = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.numericUpDownSize.Name = "numericUpDownSize";
			this.numericUpDownSize.ValueChanged += this.numericUpDownSize_ValueChanged;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.groupBox1.Controls.Add(this.panelColor);
			this.groupBox1.Controls.Add(this.comboBoxColorMode);
			this.groupBox1.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.panelColor, "panelColor");
			this.panelColor.Name = "panelColor";
			this.comboBoxColorMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxColorMode.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxColorMode, "comboBoxColorMode");
			this.comboBoxColorMode.Name = "comboBoxColorMode";
			this.comboBoxColorMode.SelectedIndexChanged += this.comboBoxColorMode_SelectedIndexChanged;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.groupBox4.Controls.Add(this.cmbWavaDataColor);
			this.groupBox4.Controls.Add(this.label3);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			this.cmbWavaDataColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbWavaDataColor.FormattingEnabled = true;
			this.cmbWavaDataColor.Items.AddRange(new object[]
			{
				resources.GetString("cmbWavaDataColor.Items"),
				resources.GetString("cmbWavaDataColor.Items1"),
				resources.GetString("cmbWavaDataColor.Items2")
			});
			resources.ApplyResources(this.cmbWavaDataColor, "cmbWavaDataColor");
			this.cmbWavaDataColor.Name = "cmbWavaDataColor";
			this.cmbWavaDataColor.SelectedIndexChanged += this.cmbWavaDataColor_SelectedIndexChanged;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.Control;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "DisplayParamForm";
			base.ShowInTaskbar = false;
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.numericUpDownSize).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Starts at true to match groupBox3 being visible by default.
		/// </summary>
		private bool isOtherInfoShow = true;
		/// <summary>
		/// Public hook invoked after a waveform palette change; it may be left null.
		/// </summary>
		public Action RefreshWaveColor;
		private IContainer components;
		/// <summary>
		/// Shared, live display settings, assigned once in the constructor.
		/// </summary>
		private SingleDisplayConfig curDisplay;
		private GroupBox groupBox1;
		private ComboBox comboBoxDisplayMode;
		private Label label1;
		private Label label2;
		private Label label4;
		private NumericUpDown numericUpDownSize;
		private ComboBox comboBoxColorMode;
		private Panel panelColor;
		private GroupBox groupBox2;
		private Label label5;
		private CheckedListBox checkedListBoxDisplay;
		private CheckBox cboShowMarkPoint;
		private CheckBox cboMarkNumber;
		private GroupBox groupBox4;
		private ComboBox cmbWavaDataColor;
		private Label label3;
		/// <summary>
		/// Public so a host can reach the overlay block directly; IsOtherInfoShow also toggles its
		/// visibility.
		/// </summary>
		public GroupBox groupBox3;
		/// <summary>
		/// Path of the last Param.ini read or written, rebuilt from the project path before each
		/// use.
		/// </summary>
		private string path;
	}
}
