namespace norletro
{
    partial class newperson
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gorevComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.bdayTxtbx = new System.Windows.Forms.DateTimePicker();
            this.notesTxtLbl = new System.Windows.Forms.Label();
            this.notesTxtbx = new System.Windows.Forms.TextBox();
            this.bdayTxtLbl = new System.Windows.Forms.Label();
            this.phoneTxtLbl = new System.Windows.Forms.Label();
            this.phoneTxtbx = new System.Windows.Forms.TextBox();
            this.adressLbl = new System.Windows.Forms.Label();
            this.adressTxtbx = new System.Windows.Forms.TextBox();
            this.surnameLbl = new System.Windows.Forms.Label();
            this.surnameTxtbx = new System.Windows.Forms.TextBox();
            this.nameLbl = new System.Windows.Forms.Label();
            this.nameTxtbx = new System.Windows.Forms.TextBox();
            this.identityNumLbl = new System.Windows.Forms.Label();
            this.tcnoTxtbx = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.gorevComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.bdayTxtbx);
            this.groupBox1.Controls.Add(this.notesTxtLbl);
            this.groupBox1.Controls.Add(this.notesTxtbx);
            this.groupBox1.Controls.Add(this.bdayTxtLbl);
            this.groupBox1.Controls.Add(this.phoneTxtLbl);
            this.groupBox1.Controls.Add(this.phoneTxtbx);
            this.groupBox1.Controls.Add(this.adressLbl);
            this.groupBox1.Controls.Add(this.adressTxtbx);
            this.groupBox1.Controls.Add(this.surnameLbl);
            this.groupBox1.Controls.Add(this.surnameTxtbx);
            this.groupBox1.Controls.Add(this.nameLbl);
            this.groupBox1.Controls.Add(this.nameTxtbx);
            this.groupBox1.Controls.Add(this.identityNumLbl);
            this.groupBox1.Controls.Add(this.tcnoTxtbx);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 483);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kişi Bilgileri";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Görev";
            // 
            // gorevComboBox
            // 
            this.gorevComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gorevComboBox.FormattingEnabled = true;
            this.gorevComboBox.Location = new System.Drawing.Point(156, 34);
            this.gorevComboBox.Name = "gorevComboBox";
            this.gorevComboBox.Size = new System.Drawing.Size(200, 21);
            this.gorevComboBox.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Ünvan / Rütbe";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(156, 97);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.textBox2.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Kıta";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(156, 126);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 20);
            this.textBox1.TabIndex = 17;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(200, 447);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "İptal";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(281, 447);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 15;
            this.button1.Text = "Kaydet";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bdayTxtbx
            // 
            this.bdayTxtbx.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.bdayTxtbx.Location = new System.Drawing.Point(156, 325);
            this.bdayTxtbx.Name = "bdayTxtbx";
            this.bdayTxtbx.Size = new System.Drawing.Size(200, 20);
            this.bdayTxtbx.TabIndex = 14;
            // 
            // notesTxtLbl
            // 
            this.notesTxtLbl.AutoSize = true;
            this.notesTxtLbl.Location = new System.Drawing.Point(22, 369);
            this.notesTxtLbl.Name = "notesTxtLbl";
            this.notesTxtLbl.Size = new System.Drawing.Size(35, 13);
            this.notesTxtLbl.TabIndex = 13;
            this.notesTxtLbl.Text = "Notlar";
            // 
            // notesTxtbx
            // 
            this.notesTxtbx.Location = new System.Drawing.Point(156, 363);
            this.notesTxtbx.Multiline = true;
            this.notesTxtbx.Name = "notesTxtbx";
            this.notesTxtbx.Size = new System.Drawing.Size(200, 78);
            this.notesTxtbx.TabIndex = 12;
            // 
            // bdayTxtLbl
            // 
            this.bdayTxtLbl.AutoSize = true;
            this.bdayTxtLbl.Location = new System.Drawing.Point(22, 329);
            this.bdayTxtLbl.Name = "bdayTxtLbl";
            this.bdayTxtLbl.Size = new System.Drawing.Size(70, 13);
            this.bdayTxtLbl.TabIndex = 11;
            this.bdayTxtLbl.Text = "Doğum Tarihi";
            // 
            // phoneTxtLbl
            // 
            this.phoneTxtLbl.AutoSize = true;
            this.phoneTxtLbl.Location = new System.Drawing.Point(22, 302);
            this.phoneTxtLbl.Name = "phoneTxtLbl";
            this.phoneTxtLbl.Size = new System.Drawing.Size(43, 13);
            this.phoneTxtLbl.TabIndex = 9;
            this.phoneTxtLbl.Text = "Telefon";
            // 
            // phoneTxtbx
            // 
            this.phoneTxtbx.Location = new System.Drawing.Point(156, 299);
            this.phoneTxtbx.Name = "phoneTxtbx";
            this.phoneTxtbx.Size = new System.Drawing.Size(200, 20);
            this.phoneTxtbx.TabIndex = 8;
            // 
            // adressLbl
            // 
            this.adressLbl.AutoSize = true;
            this.adressLbl.Location = new System.Drawing.Point(22, 228);
            this.adressLbl.Name = "adressLbl";
            this.adressLbl.Size = new System.Drawing.Size(34, 13);
            this.adressLbl.TabIndex = 7;
            this.adressLbl.Text = "Adres";
            // 
            // adressTxtbx
            // 
            this.adressTxtbx.Location = new System.Drawing.Point(156, 225);
            this.adressTxtbx.Multiline = true;
            this.adressTxtbx.Name = "adressTxtbx";
            this.adressTxtbx.Size = new System.Drawing.Size(200, 61);
            this.adressTxtbx.TabIndex = 6;
            // 
            // surnameLbl
            // 
            this.surnameLbl.AutoSize = true;
            this.surnameLbl.Location = new System.Drawing.Point(22, 194);
            this.surnameLbl.Name = "surnameLbl";
            this.surnameLbl.Size = new System.Drawing.Size(37, 13);
            this.surnameLbl.TabIndex = 5;
            this.surnameLbl.Text = "Soyad";
            // 
            // surnameTxtbx
            // 
            this.surnameTxtbx.Location = new System.Drawing.Point(156, 191);
            this.surnameTxtbx.Name = "surnameTxtbx";
            this.surnameTxtbx.Size = new System.Drawing.Size(200, 20);
            this.surnameTxtbx.TabIndex = 4;
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(22, 161);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(20, 13);
            this.nameLbl.TabIndex = 3;
            this.nameLbl.Text = "Ad";
            // 
            // nameTxtbx
            // 
            this.nameTxtbx.Location = new System.Drawing.Point(156, 158);
            this.nameTxtbx.Name = "nameTxtbx";
            this.nameTxtbx.Size = new System.Drawing.Size(200, 20);
            this.nameTxtbx.TabIndex = 2;
            // 
            // identityNumLbl
            // 
            this.identityNumLbl.AutoSize = true;
            this.identityNumLbl.Location = new System.Drawing.Point(22, 70);
            this.identityNumLbl.Name = "identityNumLbl";
            this.identityNumLbl.Size = new System.Drawing.Size(81, 13);
            this.identityNumLbl.TabIndex = 1;
            this.identityNumLbl.Text = "Kimlik Numarası";
            // 
            // tcnoTxtbx
            // 
            this.tcnoTxtbx.Location = new System.Drawing.Point(156, 67);
            this.tcnoTxtbx.Name = "tcnoTxtbx";
            this.tcnoTxtbx.Size = new System.Drawing.Size(200, 20);
            this.tcnoTxtbx.TabIndex = 0;
            // 
            // newperson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 507);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "newperson";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kişi Ekle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.newperson_FormClosing);
            this.Load += new System.EventHandler(this.newperson_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker bdayTxtbx;
        private System.Windows.Forms.Label notesTxtLbl;
        private System.Windows.Forms.TextBox notesTxtbx;
        private System.Windows.Forms.Label bdayTxtLbl;
        private System.Windows.Forms.Label phoneTxtLbl;
        private System.Windows.Forms.TextBox phoneTxtbx;
        private System.Windows.Forms.Label adressLbl;
        private System.Windows.Forms.TextBox adressTxtbx;
        private System.Windows.Forms.Label surnameLbl;
        private System.Windows.Forms.TextBox surnameTxtbx;
        private System.Windows.Forms.Label nameLbl;
        private System.Windows.Forms.TextBox nameTxtbx;
        private System.Windows.Forms.Label identityNumLbl;
        private System.Windows.Forms.TextBox tcnoTxtbx;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox gorevComboBox;
    }
}
