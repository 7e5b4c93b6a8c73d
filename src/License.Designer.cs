namespace norletro
{
    partial class License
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.licenseStatusLbl = new System.Windows.Forms.Label();
            this.certificateStatusLbl = new System.Windows.Forms.Label();
            this.selectCertFileBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.licenseStatusLbl);
            this.groupBox1.Controls.Add(this.certificateStatusLbl);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 110);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // licenseStatusLbl
            // 
            this.licenseStatusLbl.AutoSize = true;
            this.licenseStatusLbl.Location = new System.Drawing.Point(19, 63);
            this.licenseStatusLbl.Name = "licenseStatusLbl";
            this.licenseStatusLbl.Size = new System.Drawing.Size(37, 13);
            this.licenseStatusLbl.TabIndex = 2;
            this.licenseStatusLbl.Text = "bbbbb";
            // 
            // certificateStatusLbl
            // 
            this.certificateStatusLbl.AutoSize = true;
            this.certificateStatusLbl.Location = new System.Drawing.Point(19, 31);
            this.certificateStatusLbl.Name = "certificateStatusLbl";
            this.certificateStatusLbl.Size = new System.Drawing.Size(31, 13);
            this.certificateStatusLbl.TabIndex = 1;
            this.certificateStatusLbl.Text = "aaaa";
            // 
            // selectCertFileBtn
            // 
            this.selectCertFileBtn.Location = new System.Drawing.Point(266, 128);
            this.selectCertFileBtn.Name = "selectCertFileBtn";
            this.selectCertFileBtn.Size = new System.Drawing.Size(121, 23);
            this.selectCertFileBtn.TabIndex = 0;
            this.selectCertFileBtn.Text = "button1";
            this.selectCertFileBtn.UseVisualStyleBackColor = true;
            this.selectCertFileBtn.Click += new System.EventHandler(this.selectCertFileBtn_Click);
            // 
            // License
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 163);
            this.Controls.Add(this.selectCertFileBtn);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "License";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.License_FormClosing);
            this.Load += new System.EventHandler(this.License_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button selectCertFileBtn;
        private System.Windows.Forms.Label certificateStatusLbl;
        private System.Windows.Forms.Label licenseStatusLbl;
    }
}
