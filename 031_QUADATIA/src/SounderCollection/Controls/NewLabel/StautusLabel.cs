/*
 * A WinForms user control that pairs a clickable caption label with a digital meter readout and
 * up/down buttons. It holds a double value clamped into the range minValue to maxValue, and an
 * auto/manual flag. Clicking the caption or the meter toggles IsAuto, and SetContolValue then
 * restyles the child controls. The buttons step Value by one. Each accepted change to Value or
 * IsAuto raises the parameterless ValueChanged event before the display catches up.
 * EnableStatusLabel greys out and disables the caption and meter, and re-enabling reapplies the
 * styling for the current mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Drawing;

namespace SounderCollection.Controls.NewLabel
{
    public class StautusLabel : UserControl
    {
        public delegate void ValueChangedHandler();
        /// <summary>
        /// Backing multicast delegate for ValueChanged; it is null while nothing is subscribed.
        /// </summary>
        private ValueChangedHandler valueChanged;
        public event ValueChangedHandler ValueChanged
        {
            // Lock-free subscribe: combine the handler with a snapshot of the field, and swap the
            // result in only if the field still holds that snapshot. If another thread changed the
            // field in between, the loop retries with the newer value, so no concurrent
            // subscription is lost.
            add
            {
                ValueChangedHandler handler;
                ValueChangedHandler handler2 = this.valueChanged;
                ValueChangedHandler handler3;
                do
                {
                    handler3 = handler2;
                    handler = (ValueChangedHandler) Delegate.Combine(handler3, value);
                    handler2 = Interlocked.CompareExchange<ValueChangedHandler>(ref this.valueChanged, handler, handler3);
                }
                while (handler2 != handler3);
            }
            // Same compare-exchange retry loop as add, but Delegate.Remove drops the handler from
            // the snapshot.
            remove
            {
                ValueChangedHandler handler;
                ValueChangedHandler handler2 = this.valueChanged;
                ValueChangedHandler handler3;
                do
                {
                    handler3 = handler2;
                    handler = (ValueChangedHandler)Delegate.Remove(handler3, value);
                    handler2 = Interlocked.CompareExchange<ValueChangedHandler>(ref this.valueChanged, handler, handler3);
                }
                while (handler2 != handler3);
            }
        }

        /// <summary>
        /// The fields start at isAuto false, minValue 0 and val 0, so a new control covers 0 to 63.
        /// </summary>
        public StautusLabel()
        {
            this.isEnable = true;
            this.maxValue = 63d;
            this.InitializeComponent();
        }
        /// <summary>
        /// 是否为自动控制
        /// </summary>
        public bool IsAuto
        {
            get
            {
                return this.isAuto;
            }
            set
            {
                // Assigning the current mode does nothing, so no event is raised and no restyling
                // happens.
                if (this.isAuto != value)
                {
                    this.isAuto = value;
                    // Handlers run before SetContolValue, so they see the new mode while the old
                    // colours are still shown.
                    if (this.valueChanged != null)
                        valueChanged();
                    this.SetContolValue(this.isAuto);
                }
                
            }
        }
        /// <summary>
        /// 获取或设置 标签的可用性
        /// </summary>
        public bool EnableStatusLabel
        {
            get
            {
                return this.isEnable;
            }
            set
            {
                this.isEnable = value;
                // Re-enabling does not show the buttons itself; SetContolValue shows them only in
                // manual mode.
                if (this.isEnable)
                {
                    lblAuto.Enabled = true;
                    lbValue.Enabled = true;
                    this.SetContolValue(isAuto);
                }
                else
                {
                    // Disabling hides the step buttons whatever the mode is.
                    btnDown.Visible = false;
                    btnUp.Visible = false;
                    lblAuto.BackColor = Color.Gray;
                    lblAuto.ForeColor = Color.Black;
                    lbValue.ForeColor = Color.Gray;
                    lblAuto.Enabled = false;
                    lbValue.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置 标签最小值
        /// </summary>
        public double MinValue 
        {
            get
            {
                return this.minValue;
            }
            set
            {
                // The current val is not re-clamped here; the new bound takes effect on the next
                // Value assignment.
                this.minValue = value;
            }
        }
        /// <summary>
        /// 获取或设置 标签最大值
        /// </summary>
        public double MaxValue
        {
            get
            {
                return this.maxValue;
            }
            set
            {
                // As with MinValue, an existing val above the new maximum is kept until Value is
                // next set.
                this.maxValue = value;
            }
        }
        /// <summary>
        /// 获取或设置 标签当前值
        /// </summary>
        public double Value
        {
            get
            {
                return this.val;
            }
            set
            {
                // The input is compared with val before it is clamped. With the range 0 to 63,
                // setting 70 stores 63. If val is already 63, setting 70 still passes this check,
                // so ValueChanged fires again while the stored value stays 63.
                if (value != val)
                {
                    if (value < minValue)
                        this.val = minValue;
                    else if (value > maxValue)
                        this.val = maxValue;
                    else
                        this.val = value;
                    if (this.valueChanged != null)
                        valueChanged();
                    // The meter shows the clamped value using the "0.0" format set in
                    // InitializeComponent.
                    this.lbValue.Value=this.val;
                }
            }
        }
        /// <summary>
        /// 显示标题文本
        /// </summary>
        public string CapText
        {
            set
            {
                this.lblAuto.Text = value;
            }
            get
            {
                return this.lblAuto.Text;
            }
        }
        /// <summary>
        /// 获取或设置 工具提示
        /// </summary>
        public string ToolTipText
        {
            set
            {
                this.toolTip1.SetToolTip(lblAuto, value);
            }
            get
            {
                return this.lblAuto.Text;
            }
        }

        /// <summary>
        /// This handler is also attached to lbValue.Click, so a click on either the caption or the
        /// meter toggles the mode.
        /// </summary>
        private void lblAuto_Click(object sender, EventArgs e)
        {
            this.IsAuto = !this.IsAuto;
        }

        /// <summary>
        /// Auto mode hides the step buttons and paints the caption and readout orange. Manual mode
        /// shows the buttons, with a black caption and a blue readout.
        /// </summary>
        private void SetContolValue(bool auto)
        {
            if (auto)
            {
                this.lblAuto.BackColor = Color.Transparent;
                this.lblAuto.ForeColor = Color.Orange;
                this.btnUp.Visible = false;
                this.btnDown.Visible = false;
                this.lbValue.ForeColor = Color.Orange;
            }
            else
            {
                this.lblAuto.BackColor = Color.Transparent;
                this.lblAuto.ForeColor = Color.Black;
                this.btnDown.Visible = true;
                this.btnUp.Visible = true;
                this.lbValue.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// Goes through the clamping setter. At 0 with the default range, the setter receives -1,
        /// stores 0 and still raises ValueChanged.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            this.Value--;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // At the maximum, 63 + 1 = 64 is clamped back to 63 in the same way.
            this.Value++;
        }

        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void btnUp_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btnDown_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void ValueUp(object obj)
        {
            this.Value++;
        }

        private void ValueDown(object obj)
        {
            this.Value--;
        }

        private void lbValue_FontChanged(object sender, EventArgs e)
        {

        }

        private void btnUp_FontChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only when the UI culture tag is exactly "en-US" does the caption take the meter's font
        /// after the control's own font changes.
        /// </summary>
        private void StautusLabel_FontChanged(object sender, EventArgs e)
        {
            if (Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "en-US")
                this.lblAuto.Font = this.lbValue.Font;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing the container releases the tooltip as well.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体组件
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Acts as the mode toggle and carries the caption text and tooltip.
        /// </summary>
        private Label lblAuto;
        private LBSoft.IndustrialCtrls.Meters.LBDigitalMeter lbValue;
        private Button btnUp;
        private Button btnDown;
        private ToolTip toolTip1;
        /// <summary>
        /// False means manual mode with visible step buttons; true means auto mode with the buttons
        /// hidden.
        /// </summary>
        private bool isAuto;
        private bool isEnable;
        private double minValue;
        private double maxValue;
        private double val;

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StautusLabel));
            this.lblAuto = new System.Windows.Forms.Label();
            this.lbValue = new LBSoft.IndustrialCtrls.Meters.LBDigitalMeter();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // lblAuto
            //
            resources.ApplyResources(this.lblAuto, "lblAuto");
            this.lblAuto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAuto.Name = "lblAuto";
            this.toolTip1.SetToolTip(this.lblAuto, resources.GetString("lblAuto.ToolTip"));
            this.lblAuto.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.lblAuto.Click += new System.EventHandler(this.lblAuto_Click);
            //
            // lbValue
            //
            resources.ApplyResources(this.lbValue, "lbValue");
            this.lbValue.BackColor = System.Drawing.Color.Transparent;
            this.lbValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbValue.Format = "0.0";
            this.lbValue.Name = "lbValue";
            this.lbValue.Renderer = null;
            this.lbValue.Signed = false;
            this.toolTip1.SetToolTip(this.lbValue, resources.GetString("lbValue.ToolTip"));
            this.lbValue.Value = 0D;
            this.lbValue.Click += new System.EventHandler(this.lblAuto_Click);
            this.lbValue.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            //
            // btnUp
            //
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(81)), ((byte)(81)), ((byte)(81)));
            this.btnUp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.btnUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnUp.Image = global::SounderCollection.Properties.Resources.add;
            this.btnUp.Name = "btnUp";
            this.toolTip1.SetToolTip(this.btnUp, resources.GetString("btnUp.ToolTip"));
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);
            //
            // btnDown
            //
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(81)), ((byte)(81)), ((byte)(81)));
            this.btnDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.btnDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnDown.Image = global::SounderCollection.Properties.Resources.remove;
            this.btnDown.Name = "btnDown";
            this.toolTip1.SetToolTip(this.btnDown, resources.GetString("btnDown.ToolTip"));
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnDown.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
            //
            // StautusLabel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAuto);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Name = "StautusLabel";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FontChanged += new System.EventHandler(this.StautusLabel_FontChanged);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
