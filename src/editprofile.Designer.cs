namespace norletro
{
    partial class editprofile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.profileGridView = new System.Windows.Forms.DataGridView();
            this.PressureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DPDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new JThomas.Controls.DataGridViewMaskedTextColumn();
            this.O2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.applyBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.newRowBtn = new System.Windows.Forms.Button();
            this.delRowBtn = new System.Windows.Forms.Button();
            this.profileNameTxtBx = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.profileGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // profileGridView
            // 
            this.profileGridView.AllowUserToAddRows = false;
            this.profileGridView.AllowUserToResizeRows = false;
            this.profileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.profileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PressureColumn,
            this.DPDT,
            this.Time,
            this.O2});
            this.profileGridView.Location = new System.Drawing.Point(12, 42);
            this.profileGridView.Name = "profileGridView";
            this.profileGridView.Size = new System.Drawing.Size(445, 295);
            this.profileGridView.TabIndex = 0;
            this.profileGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.profileGridView_CellBeginEdit);
            this.profileGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.profileGridView_CellLeave);
            this.profileGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.profileGridView_CellValueChanged);
            // 
            // PressureColumn
            // 
            this.PressureColumn.DataPropertyName = "pressure";
            this.PressureColumn.HeaderText = "BASINÇ";
            this.PressureColumn.Name = "PressureColumn";
            // 
            // DPDT
            // 
            this.DPDT.DataPropertyName = "gradient";
            this.DPDT.HeaderText = "dP/dt";
            this.DPDT.Name = "DPDT";
            // 
            // Time
            // 
            this.Time.DataPropertyName = "time";
            dataGridViewCellStyle1.Format = "T";
            dataGridViewCellStyle1.NullValue = "00:00:00";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Time.DefaultCellStyle = dataGridViewCellStyle1;
            this.Time.HeaderText = "SÜRE";
            this.Time.Mask = "99:99:99";
            this.Time.Name = "Time";
            this.Time.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // O2
            // 
            this.O2.DataPropertyName = "o2";
            this.O2.HeaderText = "O2";
            this.O2.Name = "O2";
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(463, 285);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(134, 23);
            this.applyBtn.TabIndex = 1;
            this.applyBtn.Text = "Tamam";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(463, 314);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(134, 23);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "İptal";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // newRowBtn
            // 
            this.newRowBtn.Location = new System.Drawing.Point(463, 42);
            this.newRowBtn.Name = "newRowBtn";
            this.newRowBtn.Size = new System.Drawing.Size(134, 23);
            this.newRowBtn.TabIndex = 3;
            this.newRowBtn.Text = "Yeni Satır";
            this.newRowBtn.UseVisualStyleBackColor = true;
            this.newRowBtn.Click += new System.EventHandler(this.newRowBtn_Click);
            // 
            // delRowBtn
            // 
            this.delRowBtn.Location = new System.Drawing.Point(463, 71);
            this.delRowBtn.Name = "delRowBtn";
            this.delRowBtn.Size = new System.Drawing.Size(134, 23);
            this.delRowBtn.TabIndex = 4;
            this.delRowBtn.Text = "Satır Sil";
            this.delRowBtn.UseVisualStyleBackColor = true;
            this.delRowBtn.Click += new System.EventHandler(this.delRowBtn_Click);
            // 
            // profileNameTxtBx
            // 
            this.profileNameTxtBx.Location = new System.Drawing.Point(91, 16);
            this.profileNameTxtBx.Name = "profileNameTxtBx";
            this.profileNameTxtBx.Size = new System.Drawing.Size(366, 20);
            this.profileNameTxtBx.TabIndex = 5;
            this.profileNameTxtBx.MouseClick += new System.Windows.Forms.MouseEventHandler(this.profileNameTxtBx_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Profil Adı :";
            // 
            // editprofile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 349);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.profileNameTxtBx);
            this.Controls.Add(this.delRowBtn);
            this.Controls.Add(this.newRowBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.profileGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "editprofile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profil Detayları";
            this.Load += new System.EventHandler(this.editprofile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.profileGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Data.OleDb.OleDbConnection conn;
        private Profile parent;
        private System.Data.OleDb.OleDbDataAdapter adapter;
        private System.Data.DataSet dataSet;
        private System.Windows.Forms.DataGridView profileGridView;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button newRowBtn;
        private System.Windows.Forms.Button delRowBtn;
        private System.Windows.Forms.TextBox profileNameTxtBx;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DPDT;
        private JThomas.Controls.DataGridViewMaskedTextColumn Time;
        private System.Windows.Forms.DataGridViewCheckBoxColumn O2;
    }
}
