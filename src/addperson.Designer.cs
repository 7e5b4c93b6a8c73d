namespace norletro
{
    partial class addperson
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
            this.supervisorLbl = new System.Windows.Forms.Label();
            this.supervisorComboBox = new System.Windows.Forms.ComboBox();
            this.doctorLbl = new System.Windows.Forms.Label();
            this.doctorComboBox = new System.Windows.Forms.ComboBox();
            this.operatorLbl = new System.Windows.Forms.Label();
            this.operatorComboBox = new System.Windows.Forms.ComboBox();
            this.insideHelperLbl = new System.Windows.Forms.Label();
            this.insideHelperComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.diversComboBox = new System.Windows.Forms.ComboBox();
            this.addDiverBtn = new System.Windows.Forms.Button();
            this.diversListBox = new System.Windows.Forms.ListBox();
            this.removeDiverBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // supervisorLbl
            // 
            this.supervisorLbl.AutoSize = true;
            this.supervisorLbl.Location = new System.Drawing.Point(12, 15);
            this.supervisorLbl.Name = "supervisorLbl";
            this.supervisorLbl.Size = new System.Drawing.Size(35, 13);
            this.supervisorLbl.TabIndex = 0;
            this.supervisorLbl.Text = "Amir";
            // 
            // supervisorComboBox
            // 
            this.supervisorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.supervisorComboBox.FormattingEnabled = true;
            this.supervisorComboBox.Location = new System.Drawing.Point(110, 12);
            this.supervisorComboBox.Name = "supervisorComboBox";
            this.supervisorComboBox.Size = new System.Drawing.Size(250, 21);
            this.supervisorComboBox.TabIndex = 1;
            // 
            // doctorLbl
            // 
            this.doctorLbl.AutoSize = true;
            this.doctorLbl.Location = new System.Drawing.Point(12, 43);
            this.doctorLbl.Name = "doctorLbl";
            this.doctorLbl.Size = new System.Drawing.Size(35, 13);
            this.doctorLbl.TabIndex = 2;
            this.doctorLbl.Text = "Doktor";
            // 
            // doctorComboBox
            // 
            this.doctorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.doctorComboBox.FormattingEnabled = true;
            this.doctorComboBox.Location = new System.Drawing.Point(110, 40);
            this.doctorComboBox.Name = "doctorComboBox";
            this.doctorComboBox.Size = new System.Drawing.Size(250, 21);
            this.doctorComboBox.TabIndex = 3;
            // 
            // operatorLbl
            // 
            this.operatorLbl.AutoSize = true;
            this.operatorLbl.Location = new System.Drawing.Point(12, 71);
            this.operatorLbl.Name = "operatorLbl";
            this.operatorLbl.Size = new System.Drawing.Size(35, 13);
            this.operatorLbl.TabIndex = 4;
            this.operatorLbl.Text = "Operatör";
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.operatorComboBox.FormattingEnabled = true;
            this.operatorComboBox.Location = new System.Drawing.Point(110, 68);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(250, 21);
            this.operatorComboBox.TabIndex = 5;
            // 
            // insideHelperLbl
            // 
            this.insideHelperLbl.AutoSize = true;
            this.insideHelperLbl.Location = new System.Drawing.Point(12, 99);
            this.insideHelperLbl.Name = "insideHelperLbl";
            this.insideHelperLbl.Size = new System.Drawing.Size(35, 13);
            this.insideHelperLbl.TabIndex = 6;
            this.insideHelperLbl.Text = "İç Yardımcı";
            // 
            // insideHelperComboBox
            // 
            this.insideHelperComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.insideHelperComboBox.FormattingEnabled = true;
            this.insideHelperComboBox.Location = new System.Drawing.Point(110, 96);
            this.insideHelperComboBox.Name = "insideHelperComboBox";
            this.insideHelperComboBox.Size = new System.Drawing.Size(250, 21);
            this.insideHelperComboBox.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.diversComboBox);
            this.groupBox1.Controls.Add(this.addDiverBtn);
            this.groupBox1.Controls.Add(this.diversListBox);
            this.groupBox1.Controls.Add(this.removeDiverBtn);
            this.groupBox1.Location = new System.Drawing.Point(12, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(348, 230);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dalgıç";
            // 
            // diversComboBox
            // 
            this.diversComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.diversComboBox.FormattingEnabled = true;
            this.diversComboBox.Location = new System.Drawing.Point(6, 19);
            this.diversComboBox.Name = "diversComboBox";
            this.diversComboBox.Size = new System.Drawing.Size(255, 21);
            this.diversComboBox.TabIndex = 0;
            // 
            // addDiverBtn
            // 
            this.addDiverBtn.Location = new System.Drawing.Point(267, 18);
            this.addDiverBtn.Name = "addDiverBtn";
            this.addDiverBtn.Size = new System.Drawing.Size(75, 23);
            this.addDiverBtn.TabIndex = 1;
            this.addDiverBtn.Text = "Ekle";
            this.addDiverBtn.UseVisualStyleBackColor = true;
            this.addDiverBtn.Click += new System.EventHandler(this.addDiverBtn_Click);
            // 
            // diversListBox
            // 
            this.diversListBox.DisplayMember = "FullName";
            this.diversListBox.FormattingEnabled = true;
            this.diversListBox.Location = new System.Drawing.Point(6, 47);
            this.diversListBox.Name = "diversListBox";
            this.diversListBox.Size = new System.Drawing.Size(255, 173);
            this.diversListBox.TabIndex = 2;
            // 
            // removeDiverBtn
            // 
            this.removeDiverBtn.Location = new System.Drawing.Point(267, 47);
            this.removeDiverBtn.Name = "removeDiverBtn";
            this.removeDiverBtn.Size = new System.Drawing.Size(75, 23);
            this.removeDiverBtn.TabIndex = 3;
            this.removeDiverBtn.Text = "Çıkar";
            this.removeDiverBtn.UseVisualStyleBackColor = true;
            this.removeDiverBtn.Click += new System.EventHandler(this.removeDiverBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(285, 366);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(75, 23);
            this.saveBtn.TabIndex = 9;
            this.saveBtn.Text = "Tamam";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // addperson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 401);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.supervisorLbl);
            this.Controls.Add(this.supervisorComboBox);
            this.Controls.Add(this.doctorLbl);
            this.Controls.Add(this.doctorComboBox);
            this.Controls.Add(this.operatorLbl);
            this.Controls.Add(this.operatorComboBox);
            this.Controls.Add(this.insideHelperLbl);
            this.Controls.Add(this.insideHelperComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "addperson";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tedavi Kişileri";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.addperson_FormClosing);
            this.Load += new System.EventHandler(this.addperson_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label supervisorLbl;
        private System.Windows.Forms.ComboBox supervisorComboBox;
        private System.Windows.Forms.Label doctorLbl;
        private System.Windows.Forms.ComboBox doctorComboBox;
        private System.Windows.Forms.Label operatorLbl;
        private System.Windows.Forms.ComboBox operatorComboBox;
        private System.Windows.Forms.Label insideHelperLbl;
        private System.Windows.Forms.ComboBox insideHelperComboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox diversComboBox;
        private System.Windows.Forms.Button addDiverBtn;
        private System.Windows.Forms.ListBox diversListBox;
        private System.Windows.Forms.Button removeDiverBtn;
        private System.Windows.Forms.Button saveBtn;
    }
}
