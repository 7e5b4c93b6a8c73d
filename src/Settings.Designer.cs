namespace norletro
{
    partial class Settings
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
            this.searchAnalyserBtn = new System.Windows.Forms.Button();
            this.searchingAnalyserLbl = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.portsComboBox = new System.Windows.Forms.ComboBox();
            this.currentDeviceIdLbl = new System.Windows.Forms.Label();
            this.currentDeviceO2Lbl = new System.Windows.Forms.Label();
            this.applyMCAnalyserBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchAnalyserBtn
            // 
            this.searchAnalyserBtn.Location = new System.Drawing.Point(12, 12);
            this.searchAnalyserBtn.Name = "searchAnalyserBtn";
            this.searchAnalyserBtn.Size = new System.Drawing.Size(120, 23);
            this.searchAnalyserBtn.TabIndex = 0;
            this.searchAnalyserBtn.UseVisualStyleBackColor = true;
            this.searchAnalyserBtn.Click += new System.EventHandler(this.searchAnalyserBtn_Click);
            // 
            // searchingAnalyserLbl
            // 
            this.searchingAnalyserLbl.AutoSize = true;
            this.searchingAnalyserLbl.Location = new System.Drawing.Point(145, 17);
            this.searchingAnalyserLbl.Name = "searchingAnalyserLbl";
            this.searchingAnalyserLbl.Size = new System.Drawing.Size(0, 13);
            this.searchingAnalyserLbl.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.portsComboBox);
            this.groupBox1.Controls.Add(this.currentDeviceIdLbl);
            this.groupBox1.Controls.Add(this.currentDeviceO2Lbl);
            this.groupBox1.Controls.Add(this.applyMCAnalyserBtn);
            this.groupBox1.Location = new System.Drawing.Point(12, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 130);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Oksijen";
            // 
            // portsComboBox
            // 
            this.portsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portsComboBox.FormattingEnabled = true;
            this.portsComboBox.Location = new System.Drawing.Point(15, 22);
            this.portsComboBox.Name = "portsComboBox";
            this.portsComboBox.Size = new System.Drawing.Size(121, 21);
            this.portsComboBox.TabIndex = 0;
            // 
            // currentDeviceIdLbl
            // 
            this.currentDeviceIdLbl.AutoSize = true;
            this.currentDeviceIdLbl.Location = new System.Drawing.Point(15, 55);
            this.currentDeviceIdLbl.Name = "currentDeviceIdLbl";
            this.currentDeviceIdLbl.Size = new System.Drawing.Size(0, 13);
            this.currentDeviceIdLbl.TabIndex = 1;
            // 
            // currentDeviceO2Lbl
            // 
            this.currentDeviceO2Lbl.AutoSize = true;
            this.currentDeviceO2Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.currentDeviceO2Lbl.Location = new System.Drawing.Point(15, 80);
            this.currentDeviceO2Lbl.Name = "currentDeviceO2Lbl";
            this.currentDeviceO2Lbl.Size = new System.Drawing.Size(0, 24);
            this.currentDeviceO2Lbl.TabIndex = 2;
            // 
            // applyMCAnalyserBtn
            // 
            this.applyMCAnalyserBtn.Location = new System.Drawing.Point(264, 95);
            this.applyMCAnalyserBtn.Name = "applyMCAnalyserBtn";
            this.applyMCAnalyserBtn.Size = new System.Drawing.Size(120, 23);
            this.applyMCAnalyserBtn.TabIndex = 3;
            this.applyMCAnalyserBtn.UseVisualStyleBackColor = true;
            this.applyMCAnalyserBtn.Click += new System.EventHandler(this.applyMCAnalyserBtn_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 187);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.searchingAnalyserLbl);
            this.Controls.Add(this.searchAnalyserBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ayarlar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button searchAnalyserBtn;
        private System.Windows.Forms.Label searchingAnalyserLbl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox portsComboBox;
        private System.Windows.Forms.Label currentDeviceIdLbl;
        private System.Windows.Forms.Label currentDeviceO2Lbl;
        private System.Windows.Forms.Button applyMCAnalyserBtn;
    }
}
