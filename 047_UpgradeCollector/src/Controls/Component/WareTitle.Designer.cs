using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    partial class WareTitle
    {
        private System.ComponentModel.IContainer components = null;
        private Label TitleLabel;
        private Panel WarePanel;

        private void InitializeComponent()
        {
            this.TitleLabel = new Label();
            this.WarePanel = new Panel();
            this.SuspendLayout();
            //
            // TitleLabel;
            //
            this.TitleLabel.Font = new Font("{ACCESS[8189]}", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.TitleLabel.ForeColor = Color.DimGray;
            this.TitleLabel.Location = new Point(10, 0);
            this.TitleLabel.Name = "{ACCESS[8200]}";
            this.TitleLabel.Size = new Size(93, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // WarePanel;
            //
            this.WarePanel.Location = new Point(0, 5);
            this.WarePanel.Name = "{ACCESS[8209]}";
            this.WarePanel.Size = new Size(200, 10);
            this.WarePanel.TabIndex = 1;
            this.WarePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.WareTitle_Paint);
            //
            // WareTitle;
            //
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.WarePanel);
            this.DoubleBuffered = true;
            this.Font = new Font("{ACCESS[8189]}", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "{ACCESS[8222]}";
            this.Size = new Size(570, 20);
            this.ResumeLayout(false);
        }
    }
}
