/*
 * Dialog for entering one point's latitude and longitude as degrees, minutes and seconds, each
 * with a hemisphere choice. On load it splits the signed decimal values held in point into the six
 * text boxes and sets the two combo boxes from their signs. On OK it rebuilds signed decimal
 * degrees from the boxes and combos and writes them back into point, which the caller reads
 * through GetResultInfo. Degree, minute and second boxes each share a keystroke filter
 * (TextChanged) and a Leave handler, with latitude and longitude boxes using the same pair per
 * position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using iPCollector.DataStruct;

namespace iPDataProcess.Controls.MDIParam
{
    public class PointValueOpera : System.Windows.Forms.Form
    {
        /// <summary>
        /// 0 表示添加测点
        /// 1 表示编辑测点
        /// </summary>
        private int Mode = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxLat1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbxCoord;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxLat3;
        private System.Windows.Forms.TextBox tbxLat2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxLon3;
        private System.Windows.Forms.TextBox tbxLon2;
        private System.Windows.Forms.TextBox tbxLon1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbLonType;
        private System.Windows.Forms.ComboBox cmbLatType;
        /// <summary>
        /// The point being edited; GetResultInfo hands out this same object, so the B and L written
        /// in btnOK_Click are what the caller sees.
        /// </summary>
        brateZaPoint point;

        public PointValueOpera()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            Mode = 0;
            // Load reads B and L from this object to fill the boxes, so it must exist before the
            // form is shown.
            point = new brateZaPoint(true);
        }

        /// <summary>
        /// Returns the same instance the dialog edited, not a copy; its B and L hold the entered
        /// values only after btnOK_Click has run.
        /// </summary>
        public brateZaPoint GetResultInfo()
        {
            return point;
        }


        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double degree = Convert.ToDouble(tbxLat1.Text);
            double minute = Convert.ToDouble(tbxLat2.Text);
            double second = Convert.ToDouble(tbxLat3.Text);
            point.B = degree + minute / 60.0 + second / 3600.0;
            degree = Convert.ToDouble(tbxLon1.Text);
            minute = Convert.ToDouble(tbxLon2.Text);
            second = Convert.ToDouble(tbxLon3.Text);
            point.L = degree + minute / 60.0 + second / 3600.0;
            // The sign is applied after the magnitude is built, so the text boxes hold only
            // unsigned parts and the combo carries the hemisphere.
            if (cmbLatType.SelectedIndex == 1)//南纬
                point.B = -1 * point.B;
            if (cmbLonType.SelectedIndex == 1)//西经
                point.L = -1 * point.L;
            // Setting DialogResult on a form shown with ShowDialog closes it and reports OK to the
            // caller; Cancel only closes the form.
            this.DialogResult = DialogResult.OK;
        }

        private void PointValueOpera_Load(object sender, EventArgs e)
        {
            if (Mode == 0)
            {
                //添加测点
                btnOK.Text = iPDataProcess.Properties.Resources.strAdd;
                this.Text = iPDataProcess.Properties.Resources.strAdd;               
            }
            else if (Mode == 1)
            {
                btnOK.Text = iPDataProcess.Properties.Resources.strEdit;
                this.Text = iPDataProcess.Properties.Resources.strEdit;
            }

            // Zero counts as the index 0 hemisphere, the same choice that btnOK_Click leaves
            // positive.
            if (point.B >= 0)
            {
                cmbLatType.SelectedIndex = 0;
            }
            else
            {
                cmbLatType.SelectedIndex = 1;
            }
            if (point.L >= 0)
            {
                cmbLonType.SelectedIndex = 0;
            }
            else
            {
                cmbLonType.SelectedIndex = 1;
            }

            // degree holds the absolute latitude and minute the absolute longitude; both are split
            // the same way below.
            double degree = Math.Abs(point.B);
            double minute = Math.Abs(point.L);
            double ndgree = Math.Floor(degree);
            // Example: |B| = 30.5125 gives whole degrees 30, minutes floor(0.5125 * 60 = 30.75) =
            // 30, seconds (0.5125 - 0.5) * 3600 = 45, shown as "30", "30", "45.000".
            double minuteFloor = Math.Floor((degree - ndgree) * 60);
            double seconds = ((degree - ndgree) - minuteFloor / 60) * 3600;

            // Setting Text here fires the TextChanged filters, which store each value in Tag as
            // the first accepted text to fall back on.
            tbxLat1.Text = ndgree.ToString("0");
            tbxLat2.Text = minuteFloor.ToString("0");
            tbxLat3.Text = seconds.ToString("0.000");

            double nminute = Math.Floor(minute);
            double minuteFloorMinute = Math.Floor((minute - nminute) * 60);
            double secondsMinute = ((minute - nminute - minuteFloorMinute / 60) * 3600);
            tbxLon1.Text = nminute.ToString("0");
            tbxLon2.Text = minuteFloorMinute.ToString("0");
            tbxLon3.Text = secondsMinute.ToString("0.000");
        }

        /// <summary>
        /// Degree filter: text that matches the pattern, or is blank, is remembered in Tag; any
        /// other edit is undone by restoring the last remembered text and moving the caret to its
        /// end. Restoring Text raises TextChanged again, but that text already passed, so it is
        /// stored again and the cycle ends.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box == null)
                return;
            if (IsMatchDegreesNumber(box.Text) || String.IsNullOrEmpty(box.Text.Trim()))
            {
                box.Tag = box.Text;
            }
            else
            {
                box.Text = box.Tag as string;
                box.SelectionStart = box.Text.Length;
            }
        }

        /// <summary>
        /// Same filter for minute boxes, using the minutes pattern.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box == null)
                return;
            if (IsMatchMinutesNumber(box.Text) || String.IsNullOrEmpty(box.Text.Trim()))
            {
                box.Tag = box.Text;
            }
            else
            {
                box.Text = box.Tag as string;
                box.SelectionStart = box.Text.Length;
            }
        }

        /// <summary>
        /// Same filter for second boxes, which also allow a fraction.
        /// </summary>
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box == null)
                return;
            if (IsMatchSecondsNumber(box.Text) || String.IsNullOrEmpty(box.Text.Trim()))
            {
                box.Tag = box.Text;
            }
            else
            {
                box.Text = box.Tag as string;
                box.SelectionStart = box.Text.Length;
            }
        }

        private bool IsMatchSecondsNumber(string inputStr)
        {
            // Accepts at most two whole digits with the first 0–5, so "59" and "7" pass but "60"
            // fails, plus an optional point and up to three decimals; "" and "." alone also match,
            // which TextBox3_Leave turns into "0".
            if (Regex.IsMatch(inputStr, @"^\s*[0-5]{0,1}[0-9]{0,1}(\.[0-9]{0,3}\s*)?\s*$"))
                return true;

            return false;
        }

        private bool IsMatchMinutesNumber(string inputStr)
        {
            // Accepts "" or one or two digits up to 59; "60" fails because 6 cannot lead a
            // two-digit value.
            if (Regex.IsMatch(inputStr, @"^\s*[0-5]{0,1}[0-9]{0,1}\s*$"))
                return true;

            return false;
        }

        private bool IsMatchDegreesNumber(string inputStr)
        {
            // The alternation is grouped as a whole, so both anchors apply to every branch.
            // Range limits of 90 and 180 are enforced later,
            // when the field is left.
            if (Regex.IsMatch(inputStr, @"^\s*(([01]{0,1}[0-8]{0,1}[0-9])|(90))$"))
                return true;

            return false;
        }

        /// <summary>
        /// Degree boxes are told apart by control name. A latitude over 90 resets all three
        /// latitude boxes to 0, 0, 0.000, and a longitude over 180 does the same for longitude;
        /// e.g. "189" passes the keystroke filter but is cleared here.
        /// </summary>
        private void TextBox1_Leave(object sender, EventArgs e)
        {
            TextBox box = null;
            box = sender as TextBox;
            if (box == null)
                return;
            // Blank is turned into "0" first because Convert.ToSingle below needs a number.
            if (Regex.IsMatch(box.Text.Trim(), @"^\s*$"))
                box.Text = "0";
            float result = Convert.ToSingle(box.Text);
            if (result == 0)
            {
                box.Text = "0";
            }
            else if (box.Name.Contains("Lat"))
            {
                if (result > 90)
                {
                    tbxLat1.Text = "0";
                    tbxLat2.Text = "0";
                    tbxLat3.Text = "0.000";
                }
                else if (result < 0)
                {
                    box.Text = "0";
                }
            }
            else if (box.Name.Contains("Lon"))
            {
                if (result > 180)
                {
                    tbxLon1.Text = "0";
                    tbxLon2.Text = "0";
                    tbxLon3.Text = "0.000";
                }
                else if (result < 0)
                {
                    box.Text = "0";
                }
            }
        }

        private void TextBox2_Leave(object sender, EventArgs e)
        {
            TextBox box = null;
            box = sender as TextBox;
            if (box == null)
                return;
            if (Regex.IsMatch(box.Text.Trim(), @"^\s*$"))
                box.Text = "0";

            // Zero or less, and 60 or more, become "0"; the keystroke pattern already keeps
            // minutes below 60.
            float result = Convert.ToSingle(box.Text);
            if (result <= 0)
                box.Text = "0";
            else if (result >= 60)
                box.Text = "0";
        }

        private void TextBox3_Leave(object sender, EventArgs e)
        {
            TextBox box = null;
            box = sender as TextBox;
            if (box == null)
                return;
            // "." alone counts as blank here, since the seconds pattern lets it through.
            if (Regex.IsMatch(box.Text.Trim(), @"^\s*\.?\s*$"))
                box.Text = "0";

            float result = Convert.ToSingle(box.Text);
            if (result <= 0)
                box.Text = "0";
            else if (result >= 60)
                box.Text = "0";
            else
            {
                // A valid value is cut to four decimals by scaling by 10000 and truncating to int,
                // then shown with three, e.g. "7.5" becomes 75000, then "7.500".
                result = result * 10000;
                int nresult = (int)result;
                box.Text = (nresult / 10000.0f).ToString("0.000");
            }
        }


        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointValueOpera));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbxLat1 = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.gbxCoord = new System.Windows.Forms.GroupBox();
			this.tbxLat3 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tbxLat2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tbxLon3 = new System.Windows.Forms.TextBox();
			this.tbxLon2 = new System.Windows.Forms.TextBox();
			this.tbxLon1 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbLonType = new System.Windows.Forms.ComboBox();
			this.cmbLatType = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbxCoord.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tbxLat1
			// 
			resources.ApplyResources(this.tbxLat1, "tbxLat1");
			this.tbxLat1.Name = "tbxLat1";
			this.tbxLat1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxLat1.Leave += new System.EventHandler(this.TextBox1_Leave);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackColor = System.Drawing.SystemColors.Window;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// gbxCoord
			// 
			resources.ApplyResources(this.gbxCoord, "gbxCoord");
			this.gbxCoord.Controls.Add(this.cmbLonType);
			this.gbxCoord.Controls.Add(this.cmbLatType);
			this.gbxCoord.Controls.Add(this.label4);
			this.gbxCoord.Controls.Add(this.label7);
			this.gbxCoord.Controls.Add(this.tbxLon3);
			this.gbxCoord.Controls.Add(this.tbxLon2);
			this.gbxCoord.Controls.Add(this.tbxLon1);
			this.gbxCoord.Controls.Add(this.label8);
			this.gbxCoord.Controls.Add(this.label6);
			this.gbxCoord.Controls.Add(this.label5);
			this.gbxCoord.Controls.Add(this.tbxLat3);
			this.gbxCoord.Controls.Add(this.tbxLat2);
			this.gbxCoord.Controls.Add(this.tbxLat1);
			this.gbxCoord.Controls.Add(this.label2);
			this.gbxCoord.Controls.Add(this.label3);
			this.gbxCoord.Controls.Add(this.label1);
			this.gbxCoord.Name = "gbxCoord";
			this.gbxCoord.TabStop = false;
			// 
			// cmbLonType
			// 
			resources.ApplyResources(this.cmbLonType, "cmbLonType");
			this.cmbLonType.FormattingEnabled = true;
			this.cmbLonType.Items.AddRange(new object[] {
            resources.GetString("cmbLonType.Items"),
            resources.GetString("cmbLonType.Items1")});
			this.cmbLonType.Name = "cmbLonType";
			// 
			// cmbLatType
			// 
			resources.ApplyResources(this.cmbLatType, "cmbLatType");
			this.cmbLatType.FormattingEnabled = true;
			this.cmbLatType.Items.AddRange(new object[] {
            resources.GetString("cmbLatType.Items"),
            resources.GetString("cmbLatType.Items1")});
			this.cmbLatType.Name = "cmbLatType";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// tbxLon3
			// 
			resources.ApplyResources(this.tbxLon3, "tbxLon3");
			this.tbxLon3.Name = "tbxLon3";
			this.tbxLon3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			this.tbxLon3.Leave += new System.EventHandler(this.TextBox3_Leave);
			// 
			// tbxLon2
			// 
			resources.ApplyResources(this.tbxLon2, "tbxLon2");
			this.tbxLon2.Name = "tbxLon2";
			this.tbxLon2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			this.tbxLon2.Leave += new System.EventHandler(this.TextBox2_Leave);
			// 
			// tbxLon1
			// 
			resources.ApplyResources(this.tbxLon1, "tbxLon1");
			this.tbxLon1.Name = "tbxLon1";
			this.tbxLon1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxLon1.Leave += new System.EventHandler(this.TextBox1_Leave);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// tbxLat3
			// 
			resources.ApplyResources(this.tbxLat3, "tbxLat3");
			this.tbxLat3.Name = "tbxLat3";
			this.tbxLat3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			this.tbxLat3.Leave += new System.EventHandler(this.TextBox3_Leave);
			// 
			// tbxLat2
			// 
			resources.ApplyResources(this.tbxLat2, "tbxLat2");
			this.tbxLat2.Name = "tbxLat2";
			this.tbxLat2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			this.tbxLat2.Leave += new System.EventHandler(this.TextBox2_Leave);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// PointValueOpera
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gbxCoord);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = iPDataProcess.Properties.Resources.brateZaLogo;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PointValueOpera";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.PointValueOpera_Load);
			this.gbxCoord.ResumeLayout(false);
			this.gbxCoord.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
