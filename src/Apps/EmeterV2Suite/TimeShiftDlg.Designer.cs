namespace Hyperion.Apps.EmeterV2Suite
{
    partial class TimeShiftDlg
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboTime;
        private System.Windows.Forms.Button btnTimeShift;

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
            this.cboTime = new System.Windows.Forms.ComboBox();
            this.btnTimeShift = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboTime
            // 
            this.cboTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTime.FormattingEnabled = true;
            this.cboTime.Items.AddRange(new object[] {
            "-60",
            "-50",
            "-40",
            "-30",
            "-20",
            "-10",
            "-5",
            "+-0",
            "+5",
            "+10",
            "+20",
            "+30",
            "+40",
            "+50",
            "+60"});
            this.cboTime.Location = new System.Drawing.Point(3, 2);
            this.cboTime.Name = "cboTime";
            this.cboTime.Size = new System.Drawing.Size(121, 21);
            this.cboTime.TabIndex = 0;
            this.cboTime.SelectedIndexChanged += new System.EventHandler(this.cboTime_SelectedIndexChanged);
            // 
            // btnTimeShift
            // 
            this.btnTimeShift.Location = new System.Drawing.Point(131, -1);
            this.btnTimeShift.Name = "btnTimeShift";
            this.btnTimeShift.Size = new System.Drawing.Size(75, 23);
            this.btnTimeShift.TabIndex = 1;
            this.btnTimeShift.Text = "Timeshift";
            this.btnTimeShift.UseVisualStyleBackColor = true;
            this.btnTimeShift.Click += new System.EventHandler(this.btnTimeShift_Click);
            // 
            // TimeShiftDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(216, 27);
            this.Controls.Add(this.btnTimeShift);
            this.Controls.Add(this.cboTime);
            this.Name = "TimeShiftDlg";
            this.Text = "TimeShiftDlg";
            this.Load += new System.EventHandler(this.TimeShiftDlg_Load);
            this.ResumeLayout(false);
        }
    }
}
