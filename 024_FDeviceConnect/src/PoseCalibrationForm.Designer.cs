namespace FDeviceConnect
{
    partial class PoseCalibrationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PoseCalibrationForm));
            this.btPose = new System.Windows.Forms.Button();
            this.lbCount = new System.Windows.Forms.Label();
            this.lbTips = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.tmResponse = new System.Windows.Forms.Timer(this.components);
            this.lbMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbPitch = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbRoll = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbHeading = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.cbxCalibration = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btPose
            // 
            resources.ApplyResources(this.btPose, "btPose");
            this.btPose.Name = "btPose";
            this.btPose.UseVisualStyleBackColor = true;
            this.btPose.Click += new System.EventHandler(this.btPose_Click);
            // 
            // lbCount
            // 
            resources.ApplyResources(this.lbCount, "lbCount");
            this.lbCount.Name = "lbCount";
            // 
            // lbTips
            // 
            resources.ApplyResources(this.lbTips, "lbTips");
            this.lbTips.Name = "lbTips";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tmResponse
            // 
            this.tmResponse.Interval = 10000;
            this.tmResponse.Tick += new System.EventHandler(this.tmResponse_Tick);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.Name = "lbMsg";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbPitch
            // 
            resources.ApplyResources(this.lbPitch, "lbPitch");
            this.lbPitch.Name = "lbPitch";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbRoll
            // 
            resources.ApplyResources(this.lbRoll, "lbRoll");
            this.lbRoll.Name = "lbRoll";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lbHeading
            // 
            resources.ApplyResources(this.lbHeading, "lbHeading");
            this.lbHeading.Name = "lbHeading";
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // cbxCalibration
            // 
            resources.ApplyResources(this.cbxCalibration, "cbxCalibration");
            this.cbxCalibration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCalibration.FormattingEnabled = true;
            this.cbxCalibration.Items.AddRange(new object[] {
            resources.GetString("cbxCalibration.Items"),
            resources.GetString("cbxCalibration.Items1")});
            this.cbxCalibration.Name = "cbxCalibration";
            this.cbxCalibration.SelectedIndexChanged += new System.EventHandler(this.cbxCalibration_SelectedIndexChanged);
            // 
            // PoseCalibrationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cbxCalibration);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lbHeading);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbRoll);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbPitch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbTips);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.btPose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PoseCalibrationForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btPose;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Label lbTips;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Timer tmResponse;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbPitch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbRoll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbHeading;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.ComboBox cbxCalibration;
    }
}
