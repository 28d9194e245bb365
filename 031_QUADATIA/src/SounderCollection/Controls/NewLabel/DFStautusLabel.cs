/*
 * Provides a WinForms control that shows a caption, a digital meter value and a pair of step
 * buttons, and switches between auto and manual mode. Clicking the caption, the meter or the
 * control's own surface flips IsAuto, which raises ValueChanged and then restyles the children
 * through SetContolValue. In manual mode the buttons move Value by one through its setter, which
 * clamps to MinValue..MaxValue, raises ValueChanged and then pushes the result to the meter.
 * EnableStatusLabel greys the control out and hides the buttons, and re-enabling it restores
 * whichever mode look applies. ValueChanged passes no arguments, so handlers read IsAuto or Value
 * back from the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace SounderCollection.Controls.NewLabel
{
    public class DFStautusLabel : UserControl
    {
        /// <summary>
        /// SetContolValue is not called here, so the first look comes from the designer resources
        /// until IsAuto or EnableStatusLabel is set.
        /// </summary>
        public DFStautusLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts false, so a new control is in manual mode as far as the properties are concerned.
        /// </summary>
        private bool isAuto;
        /// <summary>
        /// Setting the same mode again does nothing: no event and no restyling.
        /// </summary>
        public bool IsAuto
        {
            get { return isAuto; }
            set { 
            if (isAuto == value) 
                return; 
            isAuto = value;
            // ValueChanged fires before the colours and button visibility are updated, so handlers
            // that read the control see the old look.
            if (ValueChanged != null)
            {
                ValueChanged();
            }
            // This runs even while EnableStatusLabel is false, which makes the step buttons
            // visible again when switching to manual mode.
            SetContolValue(isAuto);
            }
        }
        /// <summary>
        /// Starts true, matching the enabled children created by InitializeComponent.
        /// </summary>
        private bool isEnable = true;

        public bool EnableStatusLabel
        {
            get { return isEnable; }
            // There is no equality check here, so setting the same value again re-applies the
            // greyed or mode look each time.
            set
            {
                isEnable = value;
                // Re-enabling restores the auto or manual look through SetContolValue, since
                // disabling overwrote the colours and hid the buttons.
                if (isEnable)
                {
                    lblAuto.Enabled = true;
                    lbValue.Enabled = true;
                    SetContolValue(this.isAuto);
                }
                else
                {
                    this.btnDown.Visible = false;
                    this.btnUp.Visible = false;
                    lblAuto.BackColor = Color.Gray;
                    lblAuto.ForeColor = Color.Black;
                    lbValue.ForeColor = Color.Gray;

                    lblAuto.Enabled = false;
                    lbValue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Defaults to 0, so with the defaults Value stays within 0..63.
        /// </summary>
        private double minValue;
        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        private double maxValue = 63;
        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        /// <summary>
        /// Starts at 0, the same as the meter's initial value, so the two agree before the first
        /// assignment.
        /// </summary>
        private double val;
        public double Value
        {
            get { return val; }
            set
            {
                // The early return means clamping is checked only when the new value differs from
                // the stored one; a value outside the limits is clamped and then reported, so a
                // step past MaxValue (63 by default) stays at 63 but still raises ValueChanged
                // again.
                if (value == val)
                    return;
                // MinValue and MaxValue are not checked against each other or against the current
                // value; changing them does not re-clamp Value.
                if (value < minValue)
                {
                    val = minValue;
                }
                else if (value > maxValue)
                {
                    val = maxValue;
                }
                else
                {
                    val = value;
                }
                if (ValueChanged != null)
                {
                    ValueChanged();
                }
                // The meter is updated after ValueChanged, so a handler reads the new Value while
                // the meter still displays the old one.
                this.lbValue.Value = val;
            }
        }
        /// <summary>
        /// Reads and writes the caption label's text directly, with no copy kept in this class.
        /// </summary>
        public string CapText
        {
            set { lblAuto.Text = value; }
            get { return lblAuto.Text; }
        }
        /// <summary>
        /// Only the caption's tooltip is affected; the meter, the buttons and the control itself
        /// keep the tooltips loaded from resources.
        /// </summary>
        public string ToolTipText
        {
            set { toolTip1.SetToolTip(lblAuto, value); }
            get { return toolTip1.GetToolTip(lblAuto); }
        }
        /// <summary>
        /// InitializeComponent attaches this to the caption, the meter and the control's own Click,
        /// so a click on any of them toggles the mode.
        /// </summary>
        private void lblAuto_Click(object sender, EventArgs e)
        {
            this.IsAuto = !this.IsAuto;
        }
        /// <summary>
        /// Manual mode shows the step buttons and a blue value; auto mode hides them and shows the
        /// caption and value in orange.
        /// </summary>
        private void SetContolValue(bool auto)
        {
            if (auto)
            {
                this.btnDown.Visible = false;
                this.btnUp.Visible = false;
                this.lblAuto.BackColor = Color.Transparent;
                this.lblAuto.ForeColor = Color.Orange;
                this.lbValue.ForeColor = Color.Orange;
            }
            else
            {
                this.btnDown.Visible = true;
                this.btnUp.Visible = true;
                this.lblAuto.BackColor = Color.Transparent;
                this.lblAuto.ForeColor = Color.Black;
                this.lbValue.ForeColor = Color.Blue;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Each click steps by exactly 1 through the Value setter, so clamping and ValueChanged
            // apply as for any assignment.
            --this.Value;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Mirrors btnDown_Click: one step up, clamped at MaxValue, with ValueChanged raised by
            // the setter.
            ++this.Value;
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
        /// <summary>
        /// A parameterless delegate, so subscribers get neither the sender nor the new value.
        /// </summary>
        public delegate void ValueChangedHandler();

        public event ValueChangedHandler ValueChanged;

        private void ValueUp(object obj)
        {
                ++this.Value;
        }
        private void ValueDown(object obj)
        {
                --this.Value;
        }

        private void lbValue_FontChanged(object sender, EventArgs e)
        {
           
        }

        private void btnUp_FontChanged(object sender, EventArgs e)
        {
        }

        private void StautusLabel_FontChanged(object sender, EventArgs e)
        {
            // Only under the tr-TR UI culture does the caption take the meter's font when the
            // control's font changes.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "tr-TR")
            {
                this.lblAuto.Font = this.lbValue.Font;
            }
        }
        /// <summary>
        /// The components container owns the tooltip, so disposing it here releases the tooltip,
        /// and base.Dispose handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFStautusLabel));
            this.lblAuto = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbValue = new LBSoft.IndustrialCtrls.Meters.LBDigitalMeter();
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
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.btnUp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.btnUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnUp.Image = global::SounderCollection.Properties.Resources.add;
            this.btnUp.Name = "btnUp";
            this.toolTip1.SetToolTip(this.btnUp, resources.GetString("btnUp.ToolTip"));
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.btnDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.btnDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnDown.Image = global::SounderCollection.Properties.Resources.remove;
            this.btnDown.Name = "btnDown";
            this.toolTip1.SetToolTip(this.btnDown, resources.GetString("btnDown.ToolTip"));
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
            // 
            // lbValue
            // 
            resources.ApplyResources(this.lbValue, "lbValue");
            this.lbValue.BackColor = System.Drawing.Color.Transparent;
            this.lbValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbValue.Format = "A2";
            this.lbValue.Name = "lbValue";
            this.lbValue.Renderer = null;
            this.lbValue.Signed = false;
            this.toolTip1.SetToolTip(this.lbValue, resources.GetString("lbValue.ToolTip"));
            this.lbValue.Value = 0D;
            this.lbValue.FontChanged += new System.EventHandler(this.btnUp_FontChanged);
            this.lbValue.Click += new System.EventHandler(this.lblAuto_Click);
            // 
            // DFStautusLabel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAuto);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Name = "DFStautusLabel";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FontChanged += new System.EventHandler(this.StautusLabel_FontChanged);
            this.Click += new System.EventHandler(this.lblAuto_Click);
            this.ResumeLayout(false);

        }

        #endregion

        private LBSoft.IndustrialCtrls.Meters.LBDigitalMeter lbValue;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.Label lblAuto;
        private Button btnUp;
        private Button btnDown;
        /// <summary>
        /// Created first in InitializeComponent so that the tooltip can be registered with it and
        /// disposed along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
    
   
}
