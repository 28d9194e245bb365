/*
 * Lets the user choose how velocity values are extracted and which columns are exported, and
 * stores the choices in the shared manager's extractSet. The calculate button copies the radio
 * buttons, numeric boxes, combo box and hour check box into extractSet, then asks the manager to
 * refresh its lines and charts. The export button turns the checked list items into a map from
 * column index to header text and passes it, with the manager, to DataFunction.DataOutPut. Both
 * buttons return at once while the manager holds no lines. Export headers follow the CacuType last
 * stored in extractSet, not the radio buttons' current state, so a changed layer choice reaches
 * the export only after calculate is clicked.
 */
#pragma warning disable
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace iPDataProcess.Controls.SystemSet
{
    /// <summary>
    /// 抽取参数设置窗体
    /// </summary>
    public class VelExtractForm : Form
    {
        /// <summary>
        /// 数据集合
        /// </summary>
        private brateZaManager manager;
        /// <summary>
        /// 历史记录文件夹
        /// </summary>
        private iPCollector.Functions.HistoryDirectory historyDirectory;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// rbThree, rbFive and rbSix map to CacuType 0, 1 and 2 in both directions (ExtractSetInit
        /// and btCaculate_Click), so their meaning must stay aligned with those two methods.
        /// </summary>
        private RadioButton rbThree;
        private RadioButton rbSix;
        private GroupBox groupBox2;
        private Label label2;
        private Label label1;
        private GroupBox groupBox3;
        private NumericUpDown numPing;
        /// <summary>
        /// The position of each of the 11 items is the case number HeadTextStatus switches on, so
        /// reordering, inserting or removing items in the designer changes which columns get
        /// exported.
        /// </summary>
        private CheckedListBox ckBox;
        private Button btAll;
        private Button btCancel;
        private RadioButton rbFive;
        private Button btOutPut;
        private RadioButton rbGroupId;
        private GroupBox groupBox4;
        private ComboBox cbxStyle;
        private CheckBox cbHour;
        private RadioButton rbTime;
        private NumericUpDown numTime;
        private Label label4;
        private Button btCaculate;

        /// <summary>
        /// 构造器
        /// </summary>
        public VelExtractForm(brateZaManager manager) : this()
        {
            // Runs after the parameterless constructor has finished, so nothing called from that
            // constructor can use manager.
            this.manager = manager;
        }

        /// <summary>
        /// Builds the controls and then checks every export column. Used on its own, it leaves
        /// manager null.
        /// </summary>
        public VelExtractForm()
        {
            this.historyDirectory = new HistoryDirectory();
            InitializeComponent();
            // Must follow InitializeComponent, because ckBox only exists after it. The handler
            // ignores its arguments, so nulls are fine, and it overrides the designer's unchecked
            // default.
            this.btAll_Click(null, null);
        }

        #region 初始化界面
        /// <summary>
        /// 初始化
        /// </summary>
        void ExtractSetInit()
        {
            // Reverses the mapping in btCaculate_Click: 0 selects rbThree, 1 selects rbFive, and
            // any other value selects rbSix.
            if (manager.extractSet.CacuType == 0)
                this.rbThree.Checked = true;
            else if (manager.extractSet.CacuType == 1)
                this.rbFive.Checked = true;
            else
                this.rbSix.Checked = true;
            if (manager.extractSet.AvgStyle == 0)
                this.rbGroupId.Checked = true;
            else
                this.rbTime.Checked = true;
            // NumericUpDown rejects values outside its range (0 to 10000 per the designer) with
            // ArgumentOutOfRangeException, so stored values outside that range make this throw.
            this.numPing.Value = manager.extractSet.PingNum;
            this.numTime.Value = (decimal)manager.extractSet.TimeNum;
            // SelectedIndex accepts only -1 to 2 for the three designer items, so any other stored
            // TimeStyle throws.
            this.cbxStyle.SelectedIndex = manager.extractSet.TimeStyle;
            this.cbHour.Checked = this.manager.extractSet.IsCheckHour;
        }
        #endregion

        #region 确定点击事件
        /// <summary>
        /// 确定点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCaculate_Click(object sender, EventArgs e)
        {
            // With no lines loaded, the settings are not written either; the whole click is
            // ignored.
            if (!(this.manager.Lines.Count() > 0))
                return;
            // Nested choice: rbThree gives 0, otherwise rbFive gives 1, otherwise 2, which covers
            // rbSix.
            this.manager.extractSet.CacuType = !this.rbThree.Checked ? (!this.rbFive.Checked ? 2 : 1) : 0;
            this.manager.extractSet.AvgStyle = !this.rbGroupId.Checked ? 1 : 0;
            this.manager.extractSet.PingNum = (int)this.numPing.Value;
            this.manager.extractSet.TimeNum = Math.Abs((double)this.numTime.Value);
            this.manager.extractSet.TimeStyle = this.cbxStyle.SelectedIndex;
            this.manager.extractSet.IsCheckHour = this.cbHour.Checked;
            // Marks the settings as user-chosen before the refresh reads them. The original sender
            // and event args are forwarded to the manager.
            this.manager.extractSet.isDefault = false;
            this.manager.RefreshLineAndChartInfo(sender, e);
        }
        #endregion

        #region 数据导出方法
        /// <summary>
        /// 数据导出方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOutPut_Click(object sender, EventArgs e)
        {
            if (!(this.manager.Lines.Count() > 0))
                return;
            // The dialog opens in the directory remembered by historyDirectory. That directory is
            // updated only when the chosen file is not reported as open.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resources.strSaveFile;
            saveFileDialog.Filter = "Excel(*.xlsx)|*.xlsx";
            saveFileDialog.InitialDirectory = this.historyDirectory.GetHistoryFilePath();
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            // If the target file is reported as open, only a message is shown and nothing is
            // written or remembered.
            if (FileFunction.FileIsOpen(saveFileDialog.FileName))
                MessageBox.Show(Resources.strFileOpen);
            else
            {
                this.historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(saveFileDialog.FileName));
                // A new, empty dictionary per export, because HeadTextStatus uses Add, which
                // throws on a duplicate key.
                Dictionary<int, string> HeadText = new Dictionary<int, string>();
                this.HeadTextStatus(HeadText);
                DataFunction.DataOutPut(HeadText, saveFileDialog.FileName, this.manager);
                // Shown once DataOutPut returns; a throw from it skips this message.
                MessageBox.Show(Resources.strDataOutPut);
            }
        }
        #endregion
        #region 全选取消方法
        /// <summary>
        /// 全选取消方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAll_Click(object sender, EventArgs e)
        {
            // Same loop as btCancel_Click, but setting true; each SetItemChecked call changes one
            // row.
            for (int index = 0; index < this.ckBox.Items.Count; ++index)
                this.ckBox.SetItemChecked(index, true);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < this.ckBox.Items.Count; ++index)
                this.ckBox.SetItemChecked(index, false);
        }
        #endregion

        #region 数据抬头转换
        /// <summary>
        /// 数据抬头转换
        /// </summary>
        /// <param name="HeadText"></param>
        private void HeadTextStatus(Dictionary<int, string> HeadText)
        {
            // Builds column keys 0 to 38. Velocity items use a base key (X 3, Y 2, magnitude 4,
            // direction 5) plus 4 times a slot. Slots 0, 6 and 7 are always added. The CacuType
            // chooses the layer slots: 0 adds slot 3; 1 adds slots 1, 4 and 5; 2 adds slots 1, 2,
            // 4 and 5. For example, X with CacuType 1 adds 3, 27, 31, 7, 19 and 23. Each key
            // belongs to one case only, so a fresh dictionary never gets a duplicate.
            for (int index = 0; index < this.ckBox.Items.Count; ++index)
            {
                if (this.ckBox.GetItemChecked(index))
                {
                    switch (index)
                    {
                        case 0:
                            HeadText.Add(0, Resources.strDataGroupId);
                            continue;
                        case 1:
                            HeadText.Add(1, Resources.strObserveTime);
                            continue;
                        case 2:
                            HeadText.Add(3, Resources.strVelX0);
                            HeadText.Add(27, Resources.strVelX);
                            HeadText.Add(31, Resources.strPingAvgVelX);
                            // Reads the stored CacuType rather than the radio buttons, so the
                            // headers match the last calculation.
                            if (this.manager.extractSet.CacuType == 0)
                            {
                                HeadText.Add(15, Resources.strVelX0_5);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType == 1)
                            {
                                HeadText.Add(7, Resources.strVelX0_2);
                                HeadText.Add(19, Resources.strVelX0_6);
                                HeadText.Add(23, Resources.strVelX0_8);
                                continue;
                            }
                            // A CacuType outside 0 to 2 leaves only the three fixed keys for this
                            // item.
                            if (this.manager.extractSet.CacuType != 2)
                                continue;
                            HeadText.Add(7, Resources.strVelX0_2);
                            HeadText.Add(11, Resources.strVelX0_4);
                            HeadText.Add(19, Resources.strVelX0_6);
                            HeadText.Add(23, Resources.strVelX0_8);
                            continue;
                        case 3:
                            HeadText.Add(2, Resources.strVelY0);
                            HeadText.Add(26, Resources.strVelY);
                            HeadText.Add(30, Resources.strPingAvgVelY);
                            if (this.manager.extractSet.CacuType == 0)
                            {
                                HeadText.Add(14, Resources.strVelY0_5);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType == 1)
                            {
                                HeadText.Add(6, Resources.strVelY0_2);
                                HeadText.Add(18, Resources.strVelY0_6);
                                HeadText.Add(22, Resources.strVelY0_8);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType != 2)
                                continue;
                            HeadText.Add(6, Resources.strVelY0_2);
                            HeadText.Add(10, Resources.strVelY0_4);
                            HeadText.Add(18, Resources.strVelY0_6);
                            HeadText.Add(22, Resources.strVelY0_8);
                            continue;
                        case 4:
                            HeadText.Add(4, Resources.strVel0);
                            HeadText.Add(28, Resources.strVel);
                            HeadText.Add(32, Resources.strPingAvgVel);
                            if (this.manager.extractSet.CacuType == 0)
                            {
                                HeadText.Add(16, Resources.strVel0_5);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType == 1)
                            {
                                HeadText.Add(8, Resources.strVel0_2);
                                HeadText.Add(20, Resources.strVel0_6);
                                HeadText.Add(24, Resources.strVel0_8);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType != 2)
                                continue;
                            HeadText.Add(8, Resources.strVel0_2);
                            HeadText.Add(12, Resources.strVel0_4);
                            HeadText.Add(20, Resources.strVel0_6);
                            HeadText.Add(24, Resources.strVel0_8);
                            continue;
                        case 5:
                            HeadText.Add(5, Resources.strDir0);
                            HeadText.Add(29, Resources.strDir);
                            HeadText.Add(33, Resources.strPingAvgDir);
                            if (this.manager.extractSet.CacuType == 0)
                            {
                                HeadText.Add(17, Resources.strDir0_5);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType == 1)
                            {
                                HeadText.Add(9, Resources.strDir0_2);
                                HeadText.Add(21, Resources.strDir0_6);
                                HeadText.Add(25, Resources.strDir0_8);
                                continue;
                            }
                            if (this.manager.extractSet.CacuType != 2)
                                continue;
                            HeadText.Add(9, Resources.strDir0_2);
                            HeadText.Add(13, Resources.strDir0_4);
                            HeadText.Add(21, Resources.strDir0_6);
                            HeadText.Add(25, Resources.strDir0_8);
                            continue;
                        // Items 6 to 10 each add one fixed key, 34 to 38, after all the velocity
                        // slots.
                        case 6:
                            HeadText.Add(34, Resources.strWaterDepth);
                            continue;
                        case 7:
                            HeadText.Add(35, Resources.strLatitude);
                            continue;
                        case 8:
                            HeadText.Add(36, Resources.strLongitude);
                            continue;
                        case 9:
                            HeadText.Add(37, Resources.strShipVel);
                            continue;
                        case 10:
                            HeadText.Add(38, Resources.strShipDir);
                            continue;
                        // Only reached if ckBox ever holds more than 11 items; extra items add no
                        // column.
                        default:
                            continue;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// rbGroupId and rbTime sit in different group boxes (groupBox2 and groupBox4), so WinForms
        /// does not make them exclusive; these two handlers do it by hand.
        /// </summary>
        private void rbGroupId_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.rbGroupId.Checked)
                return;
            // This raises rbTime_CheckedChanged, which returns at once because rbTime is now
            // unchecked, so the two handlers never loop.
            this.rbTime.Checked = false;
        }

        private void rbTime_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.rbTime.Checked)
                return;
            this.rbGroupId.Checked = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from the finalizer path. The
            // base call always runs, which releases the window handle.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VelExtractForm));
            this.groupBox1 = new GroupBox();
            this.rbFive = new RadioButton();
            this.rbSix = new RadioButton();
            this.rbThree = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.rbGroupId = new RadioButton();
            this.numPing = new NumericUpDown();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox3 = new GroupBox();
            this.ckBox = new CheckedListBox();
            this.btCancel = new Button();
            this.btAll = new Button();
            this.btOutPut = new Button();
            this.groupBox4 = new GroupBox();
            this.cbxStyle = new ComboBox();
            this.cbHour = new CheckBox();
            this.rbTime = new RadioButton();
            this.numTime = new NumericUpDown();
            this.label4 = new Label();
            this.btCaculate = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.numPing).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)this.numTime).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbFive);
            this.groupBox1.Controls.Add(this.rbSix);
            this.groupBox1.Controls.Add(this.rbThree);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbFive
            // 
            resources.ApplyResources(this.rbFive, "rbFive");
            this.rbFive.Name = "rbFive";
            this.rbFive.UseVisualStyleBackColor = true;
            // 
            // rbSix
            // 
            resources.ApplyResources(this.rbSix, "rbSix");
            this.rbSix.Name = "rbSix";
            this.rbSix.UseVisualStyleBackColor = true;
            // 
            // rbThree
            // 
            resources.ApplyResources(this.rbThree, "rbThree");
            this.rbThree.Checked = true;
            this.rbThree.Name = "rbThree";
            this.rbThree.TabStop = true;
            this.rbThree.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.rbGroupId);
            this.groupBox2.Controls.Add(this.numPing);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbGroupId
            // 
            resources.ApplyResources(this.rbGroupId, "rbGroupId");
            this.rbGroupId.Checked = true;
            this.rbGroupId.Name = "rbGroupId";
            this.rbGroupId.TabStop = true;
            this.rbGroupId.UseVisualStyleBackColor = true;
            this.rbGroupId.CheckedChanged += new EventHandler(this.rbGroupId_CheckedChanged);
            // 
            // numPing
            // 
            resources.ApplyResources(this.numPing, "numPing");
            this.numPing.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numPing.Name = "numPing";
            this.numPing.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.ckBox);
            this.groupBox3.Controls.Add(this.btCancel);
            this.groupBox3.Controls.Add(this.btAll);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // ckBox
            // 
            resources.ApplyResources(this.ckBox, "ckBox");
            this.ckBox.CheckOnClick = true;
            this.ckBox.FormattingEnabled = true;
            this.ckBox.Items.AddRange(new object[] {
                resources.GetString("ckBox.Items"),
                resources.GetString("ckBox.Items1"),
                resources.GetString("ckBox.Items2"),
                resources.GetString("ckBox.Items3"),
                resources.GetString("ckBox.Items4"),
                resources.GetString("ckBox.Items5"),
                resources.GetString("ckBox.Items6"),
                resources.GetString("ckBox.Items7"),
                resources.GetString("ckBox.Items8"),
                resources.GetString("ckBox.Items9"),
                resources.GetString("ckBox.Items10")});
            this.ckBox.Name = "ckBox";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // btAll
            // 
            resources.ApplyResources(this.btAll, "btAll");
            this.btAll.Name = "btAll";
            this.btAll.UseVisualStyleBackColor = true;
            this.btAll.Click += new EventHandler(this.btAll_Click);
            // 
            // btOutPut
            // 
            resources.ApplyResources(this.btOutPut, "btOutPut");
            this.btOutPut.Name = "btOutPut";
            this.btOutPut.UseVisualStyleBackColor = true;
            this.btOutPut.Click += new EventHandler(this.btOutPut_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.cbxStyle);
            this.groupBox4.Controls.Add(this.cbHour);
            this.groupBox4.Controls.Add(this.rbTime);
            this.groupBox4.Controls.Add(this.numTime);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // cbxStyle
            // 
            resources.ApplyResources(this.cbxStyle, "cbxStyle");
            this.cbxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxStyle.FormattingEnabled = true;
            this.cbxStyle.Items.AddRange(new object[] {
                resources.GetString("cbxStyle.Items"),
                resources.GetString("cbxStyle.Items1"),
                resources.GetString("cbxStyle.Items2")});
            this.cbxStyle.Name = "cbxStyle";
            // 
            // cbHour
            // 
            resources.ApplyResources(this.cbHour, "cbHour");
            this.cbHour.Name = "cbHour";
            this.cbHour.UseVisualStyleBackColor = true;
            // 
            // rbTime
            // 
            resources.ApplyResources(this.rbTime, "rbTime");
            this.rbTime.Name = "rbTime";
            this.rbTime.TabStop = true;
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new EventHandler(this.rbTime_CheckedChanged);
            // 
            // numTime
            // 
            resources.ApplyResources(this.numTime, "numTime");
            this.numTime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numTime.Name = "numTime";
            this.numTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btCaculate
            // 
            resources.ApplyResources(this.btCaculate, "btCaculate");
            this.btCaculate.Name = "btCaculate";
            this.btCaculate.UseVisualStyleBackColor = true;
            this.btCaculate.Click += new EventHandler(this.btCaculate_Click);
            // 
            // VelExtractForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.btCaculate);
            this.Controls.Add(this.btOutPut);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "VelExtractForm";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.numPing).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize)this.numTime).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
