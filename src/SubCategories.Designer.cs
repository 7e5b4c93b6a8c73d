namespace norletro
{
    partial class SubCategories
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
            this.titlesGridView = new System.Windows.Forms.DataGridView();
            this.titleTxtbx = new System.Windows.Forms.TextBox();
            this.addBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.titlesGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // titlesGridView
            // 
            this.titlesGridView.AllowUserToAddRows = false;
            this.titlesGridView.AllowUserToDeleteRows = false;
            this.titlesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.titlesGridView.Location = new System.Drawing.Point(12, 12);
            this.titlesGridView.Name = "titlesGridView";
            this.titlesGridView.ReadOnly = true;
            this.titlesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.titlesGridView.Size = new System.Drawing.Size(360, 250);
            this.titlesGridView.TabIndex = 0;
            // 
            // titleTxtbx
            // 
            this.titleTxtbx.Location = new System.Drawing.Point(12, 270);
            this.titleTxtbx.Name = "titleTxtbx";
            this.titleTxtbx.Size = new System.Drawing.Size(279, 20);
            this.titleTxtbx.TabIndex = 1;
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(297, 268);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(75, 23);
            this.addBtn.TabIndex = 2;
            this.addBtn.Text = "Ekle";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.Location = new System.Drawing.Point(297, 306);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 3;
            this.closeBtn.Text = "Kapat";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // SubCategories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 341);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.titleTxtbx);
            this.Controls.Add(this.titlesGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SubCategories";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Görev Yönetimi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubCategories_FormClosing);
            this.Load += new System.EventHandler(this.SubCategories_Load);
            ((System.ComponentModel.ISupportInitialize)(this.titlesGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView titlesGridView;
        private System.Windows.Forms.TextBox titleTxtbx;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Button closeBtn;
    }
}
