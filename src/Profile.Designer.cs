namespace norletro
{
    partial class Profile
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.yeniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.kisiAtamaBtn = new System.Windows.Forms.Button();
            this.prewGraph = new ZedGraph.ZedGraphControl();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yeniToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(601, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // yeniToolStripMenuItem
            // 
            this.yeniToolStripMenuItem.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.yeniToolStripMenuItem.Name = "yeniToolStripMenuItem";
            this.yeniToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.yeniToolStripMenuItem.Text = "Yeni Profil";
            this.yeniToolStripMenuItem.Click += new System.EventHandler(this.yeniToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.kisiAtamaBtn);
            this.groupBox1.Controls.Add(this.prewGraph);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.profilesComboBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(577, 418);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Profil Seçim";
            // 
            // kisiAtamaBtn
            // 
            this.kisiAtamaBtn.Enabled = false;
            this.kisiAtamaBtn.Location = new System.Drawing.Point(33, 46);
            this.kisiAtamaBtn.Name = "kisiAtamaBtn";
            this.kisiAtamaBtn.Size = new System.Drawing.Size(75, 23);
            this.kisiAtamaBtn.TabIndex = 5;
            this.kisiAtamaBtn.Text = "Kişi Atama";
            this.kisiAtamaBtn.UseVisualStyleBackColor = true;
            this.kisiAtamaBtn.Click += new System.EventHandler(this.kisiAtamaBtn_Click);
            // 
            // prewGraph
            // 
            this.prewGraph.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.prewGraph.IsAntiAlias = true;
            this.prewGraph.IsEnableHEdit = true;
            this.prewGraph.Location = new System.Drawing.Point(6, 104);
            this.prewGraph.Name = "prewGraph";
            this.prewGraph.ScrollGrace = 0D;
            this.prewGraph.ScrollMaxX = 0D;
            this.prewGraph.ScrollMaxY = 0D;
            this.prewGraph.ScrollMaxY2 = 0D;
            this.prewGraph.ScrollMinX = 0D;
            this.prewGraph.ScrollMinY = 0D;
            this.prewGraph.ScrollMinY2 = 0D;
            this.prewGraph.Size = new System.Drawing.Size(565, 308);
            this.prewGraph.TabIndex = 4;
            this.prewGraph.UseExtendedPrintDialog = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(463, 72);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(108, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Sil";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(463, 43);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(108, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Düzenle";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(463, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Seç";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(33, 19);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(288, 21);
            this.profilesComboBox.TabIndex = 0;
            this.profilesComboBox.Text = "Seçiniz..";
            this.profilesComboBox.SelectedIndexChanged += new System.EventHandler(this.profilesComboBox_SelectedIndexChanged);
            // 
            // Profile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 457);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Profile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profil";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Profile_FormClosing);
            this.Load += new System.EventHandler(this.Profile_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem yeniToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox profilesComboBox;
        private ZedGraph.ZedGraphControl prewGraph;
        private System.Windows.Forms.Button kisiAtamaBtn;
    }
}
