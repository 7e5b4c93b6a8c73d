/*
 * Edits the participants linked to one doneProfileID in doneprofile_patients. On load,
 * getSelectedPersons reads the link rows and resolves each one to a patient. It sorts them into
 * four single-role fields (supervisor, doctor, operator, inside helper) or the list of other
 * persons. listSelectedPersons then shows them, and fillPersonPickers binds the pickers. Edits
 * stay in memory until the save button is confirmed: role picks go in the four *Change ints,
 * additions in toAddUserIDs, removals in toDeleteUserIDs, and row panels in addedPanels.
 * saveChanges then runs role UPDATEs, then INSERTs, then DELETEs, each on a new connection, and
 * logs each one that succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using norletro.Classes;
using norletro.EBus.Events.GeneralEvents;
using norletro.EBus;
using norletro.Classes.Utilities;

namespace norletro
{
    public class EditPatients : Form
    {
        /// <summary>
        /// Refers to whichever connection a database method created last. Each method assigns a new
        /// one inside its own using block, so it is only meaningful within that block.
        /// </summary>
        OleDbConnection conn;
        string connectionString = global::norletro.Properties.Settings.Default.dbConnectionString;
        MainForm parent;
        /// <summary>
        /// y_margin is both the top offset of the first row in panel1 and the step between rows.
        /// Rows are 24 high, so a step of 25 leaves a 1 pixel gap.
        /// </summary>
        int doneProfileID, y_margin = 25;

        /// <summary>
        /// One doneprofile_patients row, filled by column position (0 to 3), so the order of the
        /// table's columns decides which value lands in which field.
        /// </summary>
        private class dpdatas
        {
            public int id, userid, usertypeid, profileid;
            public dpdatas(int id, int userid, int usertypeid, int profileid)
            {
                this.id = id;
                this.userid = userid;
                this.usertypeid = usertypeid;
                this.profileid = profileid;
            }
        }

        /// <summary>
        /// A patient's ID with first name and surname, taken from patient columns 0, 2 and 3.
        /// </summary>
        private class personInf
        {
            public int id;
            public string nam, surn;
            public personInf(int id, string nam, string surn)
            {
                this.id = id;
                this.nam = nam;
                this.surn = surn;
            }
        }

        /// <summary>
        /// Filled once on load. selectedPatients gets every person whose link type matched none of
        /// the four role constants.
        /// </summary>
        List<dpdatas> dpDataList = new List<dpdatas>();
        List<personInf> selectedPatients = new List<personInf>();

        /// <summary>
        /// Each stays null when no link row has that role type. When several rows share a role
        /// type, the last one read wins.
        /// </summary>
        personInf supervisor, doctor, opr, inshelper;

        /// <summary>
        /// -1 means "no new pick". fillPersonPickers sets these to -1, and only the picker handlers
        /// replace them with an ID.
        /// </summary>
        int supervisorChange = -1, doctorChange = -1, operatorChange = -1, insHelperChange = -1;
        /// <summary>
        /// Every row panel shown in panel1, existing and newly added, in creation order. New rows
        /// are placed below the last entry, and toggleUserRemoval and saveChanges search it.
        /// </summary>
        List<ListPanel> addedPanels = new List<ListPanel>();

        /// <summary>
        /// Both hold boxed ints. Remove(personID) finds a match because boxed ints compare by
        /// value, and saveChanges reads them back with foreach (int).
        /// </summary>
        ArrayList toDeleteUserIDs = new ArrayList();
        ArrayList toAddUserIDs = new ArrayList();

        private Panel panel1;
        private Label label1;
        private GroupBox groupBox1;
        private Label amirLbl;
        private GroupBox groupBox2;
        private Label oprLbl;
        private GroupBox groupBox3;
        private Label insHlpr;
        private GroupBox groupBox4;
        private Label doctorLbl;
        private ComboBox amirComboBox;
        private ComboBox operatorComboBox;
        private ComboBox insideHelperComboBox;
        private ComboBox doctorComboBox;
        private ComboBox othersComboBox;
        private Button button1;
        private GroupBox groupBox5;
        private Button button2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// setLanguages runs after InitializeComponent because it writes to controls created there.
        /// The subscription reuses it for later language changes.
        /// </summary>
        public EditPatients(MainForm parent, int doneProfileID)
        {
            InitializeComponent();
            setLanguages(null);
            this.parent = parent;
            this.doneProfileID = doneProfileID;

            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguages);
        }

        /// <summary>
        /// Overwrites the designer's default texts with resource strings looked up by key. It
        /// ignores its argument, which is why the constructor can pass null.
        /// </summary>
        private void setLanguages(LanguageChangeEvent v)
        {
            button1.Text = MonoResourceManager.Instance.Rm.GetString("Insert");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("Supervisor");
            groupBox2.Text = MonoResourceManager.Instance.Rm.GetString("Operator");
            groupBox3.Text = MonoResourceManager.Instance.Rm.GetString("Assistant");
            groupBox4.Text = MonoResourceManager.Instance.Rm.GetString("Doctor");
            groupBox5.Text = MonoResourceManager.Instance.Rm.GetString("Diver") + " " + MonoResourceManager.Instance.Rm.GetString("Insert") + " - " + MonoResourceManager.Instance.Rm.GetString("Remove");
            label1.Text = MonoResourceManager.Instance.Rm.GetString("LabelPreviouslyAddedPersons");
        }

        /// <summary>
        /// getSelectedPersons must run first because listSelectedPersons reads the fields it fills.
        /// fillPersonPickers runs last and clears any pending-change state that binding the pickers
        /// sets off.
        /// </summary>
        private void EditPatients_Load(object sender, EventArgs e)
        {
            getSelectedPersons();
            listSelectedPersons();

            fillPersonPickers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only. panel1 sits inside groupBox5 and receives the row panels at x = 12. label1
        /// occupies the strip above y = 25. The four pickers, both buttons and Load are wired to
        /// their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.amirComboBox = new System.Windows.Forms.ComboBox();
            this.amirLbl = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.operatorComboBox = new System.Windows.Forms.ComboBox();
            this.oprLbl = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.insideHelperComboBox = new System.Windows.Forms.ComboBox();
            this.insHlpr = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.doctorComboBox = new System.Windows.Forms.ComboBox();
            this.doctorLbl = new System.Windows.Forms.Label();
            this.othersComboBox = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(18, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 342);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Daha Önce Eklenmiş Kişiler";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.amirComboBox);
            this.groupBox1.Controls.Add(this.amirLbl);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(254, 63);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Amir";
            // 
            // amirComboBox
            // 
            this.amirComboBox.FormattingEnabled = true;
            this.amirComboBox.Location = new System.Drawing.Point(110, 36);
            this.amirComboBox.Name = "amirComboBox";
            this.amirComboBox.Size = new System.Drawing.Size(121, 21);
            this.amirComboBox.TabIndex = 1;
            this.amirComboBox.SelectedIndexChanged += new System.EventHandler(this.amirComboBox_SelectedIndexChanged);
            // 
            // amirLbl
            // 
            this.amirLbl.AutoSize = true;
            this.amirLbl.Location = new System.Drawing.Point(15, 20);
            this.amirLbl.Name = "amirLbl";
            this.amirLbl.Size = new System.Drawing.Size(35, 13);
            this.amirLbl.TabIndex = 0;
            this.amirLbl.Text = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.operatorComboBox);
            this.groupBox2.Controls.Add(this.oprLbl);
            this.groupBox2.Location = new System.Drawing.Point(12, 81);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(254, 63);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Operatör";
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.FormattingEnabled = true;
            this.operatorComboBox.Location = new System.Drawing.Point(110, 36);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(121, 21);
            this.operatorComboBox.TabIndex = 3;
            this.operatorComboBox.SelectedIndexChanged += new System.EventHandler(this.operatorComboBox_SelectedIndexChanged);
            // 
            // oprLbl
            // 
            this.oprLbl.AutoSize = true;
            this.oprLbl.Location = new System.Drawing.Point(15, 18);
            this.oprLbl.Name = "oprLbl";
            this.oprLbl.Size = new System.Drawing.Size(35, 13);
            this.oprLbl.TabIndex = 2;
            this.oprLbl.Text = "label4";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.insideHelperComboBox);
            this.groupBox3.Controls.Add(this.insHlpr);
            this.groupBox3.Location = new System.Drawing.Point(272, 81);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(265, 63);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "İç Yardımcı";
            // 
            // insideHelperComboBox
            // 
            this.insideHelperComboBox.FormattingEnabled = true;
            this.insideHelperComboBox.Location = new System.Drawing.Point(123, 36);
            this.insideHelperComboBox.Name = "insideHelperComboBox";
            this.insideHelperComboBox.Size = new System.Drawing.Size(121, 21);
            this.insideHelperComboBox.TabIndex = 4;
            this.insideHelperComboBox.SelectedIndexChanged += new System.EventHandler(this.insideHelperComboBox_SelectedIndexChanged);
            // 
            // insHlpr
            // 
            this.insHlpr.AutoSize = true;
            this.insHlpr.Location = new System.Drawing.Point(6, 18);
            this.insHlpr.Name = "insHlpr";
            this.insHlpr.Size = new System.Drawing.Size(35, 13);
            this.insHlpr.TabIndex = 3;
            this.insHlpr.Text = "label5";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.doctorComboBox);
            this.groupBox4.Controls.Add(this.doctorLbl);
            this.groupBox4.Location = new System.Drawing.Point(272, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(265, 63);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Doktor";
            // 
            // doctorComboBox
            // 
            this.doctorComboBox.FormattingEnabled = true;
            this.doctorComboBox.Location = new System.Drawing.Point(123, 36);
            this.doctorComboBox.Name = "doctorComboBox";
            this.doctorComboBox.Size = new System.Drawing.Size(121, 21);
            this.doctorComboBox.TabIndex = 2;
            this.doctorComboBox.SelectedIndexChanged += new System.EventHandler(this.doctorComboBox_SelectedIndexChanged);
            // 
            // doctorLbl
            // 
            this.doctorLbl.AutoSize = true;
            this.doctorLbl.Location = new System.Drawing.Point(6, 20);
            this.doctorLbl.Name = "doctorLbl";
            this.doctorLbl.Size = new System.Drawing.Size(35, 13);
            this.doctorLbl.TabIndex = 1;
            this.doctorLbl.Text = "label3";
            // 
            // othersComboBox
            // 
            this.othersComboBox.FormattingEnabled = true;
            this.othersComboBox.Location = new System.Drawing.Point(23, 19);
            this.othersComboBox.Name = "othersComboBox";
            this.othersComboBox.Size = new System.Drawing.Size(405, 21);
            this.othersComboBox.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(434, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Ekle";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.othersComboBox);
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.panel1);
            this.groupBox5.Location = new System.Drawing.Point(12, 150);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(525, 399);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Dalgıç Ekle - Çıkar";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(646, 488);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(128, 50);
            this.button2.TabIndex = 8;
            this.button2.Text = "Düzenlemeleri Kaydet";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // EditPatients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 573);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EditPatients";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EditPatients";
            this.Load += new System.EventHandler(this.EditPatients_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Works in two phases on one connection. First it buffers every link row for doneProfileID
        /// into dpDataList. Then it queries the patient table once per buffered row and routes the
        /// person by the row's type.
        /// </summary>
        private void getSelectedPersons()
        {
            // The using variable and the field point to the same connection, so closing through
            // this.conn closes the one the using disposes.
            using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
            {
                if (this.conn.State != ConnectionState.Open)
                {
                    this.conn.Open();
                }

                using (OleDbCommand com = new OleDbCommand("SELECT * FROM doneprofile_patients WHERE doneprofileID = " + doneProfileID.ToString(), conn))
                {
                    using (OleDbDataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column positions, not names, decide the mapping: 0 → id, 1 → userid,
                            // 2 → usertypeid, 3 → profileid.
                            dpdatas vari = new dpdatas(Convert.ToInt32(reader[0]), Convert.ToInt32(reader[1]), Convert.ToInt32(reader[2]), Convert.ToInt32(reader[3]));
                            dpDataList.Add(vari);
                        }

                        foreach (dpdatas item in dpDataList)
                        {
                            // userid is the patient ID to look up. A row with no matching patient
                            // adds nobody.
                            using (OleDbCommand com2 = new OleDbCommand("SELECT * FROM patient WHERE ID = " + item.userid.ToString(), conn))
                            {
                                using (OleDbDataReader reader1 = com2.ExecuteReader())
                                {
                                    while (reader1.Read())
                                    {
                                        // Role types fill one field each. Any other type appends
                                        // to selectedPatients, so duplicates there are kept.
                                        if (item.usertypeid == ConstVars.SUPERVISOR_TYPE)
                                        {
                                            // Column 1 of patient is not read. Columns 2 and 3 are
                                            // the first name and surname.
                                            supervisor = new personInf(Convert.ToInt32(reader1[0]), reader1[2].ToString(), reader1[3].ToString());
                                        }
                                        else if (item.usertypeid == ConstVars.DOCTOR_TYPE)
                                        {
                                            doctor = new personInf(Convert.ToInt32(reader1[0]), reader1[2].ToString(), reader1[3].ToString());
                                        }
                                        else if (item.usertypeid == ConstVars.OPERATOR_TYPE)
                                        {
                                            opr = new personInf(Convert.ToInt32(reader1[0]), reader1[2].ToString(), reader1[3].ToString());
                                        }
                                        else if (item.usertypeid == ConstVars.INSIDEHELPER_TYPE)
                                        {
                                            inshelper = new personInf(Convert.ToInt32(reader1[0]), reader1[2].ToString(), reader1[3].ToString());
                                        }
                                        else
                                        {
                                            personInf a = new personInf(Convert.ToInt32(reader1[0]), reader1[2].ToString(), reader1[3].ToString());
                                            selectedPatients.Add(a);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                // Closes explicitly before the using block disposes the same connection.
                if (this.conn.State == ConnectionState.Open)
                {
                    this.conn.Close();
                }
            }
        }
        /// <summary>
        /// A role that getSelectedPersons found nobody for (no participants assigned, or a role
        /// left empty) shows an empty name.
        /// </summary>
        private void listSelectedPersons()
        {
            // The null-conditional yields null, and concatenation treats null as empty, so a
            // missing role leaves the label as a single space.
            amirLbl.Text = supervisor?.nam + " " + supervisor?.surn;
            doctorLbl.Text = doctor?.nam + " " + doctor?.surn;
            oprLbl.Text = opr?.nam + " " + opr?.surn;
            insHlpr.Text = inshelper?.nam + " " + inshelper?.surn;

            // The row index mod 2 picks the stripe. Rows 0, 1, 2 get LightBlue, LightGray,
            // LightBlue.
            Color[] perColor = { Color.LightBlue, Color.LightGray };

            int count = 0;
            foreach (var item in selectedPatients)
            {
                // This runs only on load, while addedPanels still matches count one for one. The
                // first row goes at 25; the third (count 2) goes at addedPanels[1].Y (50) + 25 =
                // 75.
                int rowY = y_margin, colorNo;

                if (count != 0)
                {
                    rowY = addedPanels[count - 1].Location.Y + y_margin;
                }

                colorNo = count % 2;

                ListPanel myPanel = new ListPanel();

                myPanel.setPatientID(item.id);
                myPanel.setPatintName(item.nam);
                myPanel.setPatientSurname(item.surn);

                myPanel.AutoScroll = true;

                myPanel.Location = new Point(12, rowY);
                // Names run P0, P1, …, and TabIndex steps by 100 per row.
                myPanel.Name = "P" + count;
                myPanel.BackColor = perColor[colorNo];
                // The Tag holds the person id as a string. toggleUserRemoval matches rows against
                // it, so every row for the same person toggles together.
                myPanel.Tag = item.id.ToString();

                myPanel.Size = new System.Drawing.Size(470, 24);

                myPanel.TabIndex = count * 100;

                // Must follow the setters: createLabel copies the names and createButton copies
                // the ID at call time, so later setter calls would not show.
                myPanel.createLabel();
                myPanel.createButton();

                // Existing rows only toggle a delete mark. Newly added rows get
                // removeNewlyAddedPerson instead.
                myPanel.panelinButonu.Click += toggleUserRemoval;

                addedPanels.Add(myPanel);                
                panel1.Controls.Add(myPanel);

                count++;
            }
        }

        /// <summary>
        /// Binds the five pickers from one connection. Each role picker lists non-hidden patients
        /// of that SubCategory. The others picker lists non-hidden patients whose SubCategory is
        /// none of the four roles.
        /// </summary>
        private void fillPersonPickers()
        {

            // Access's & operator joins first name, a space and surname into FullName, which
            // becomes each picker's display text. ID becomes its value.
            string supervisorCombo = "SELECT  FirstName &' ' & SurName AS FullName,ID FROM patient WHERE SubCategory = " + ConstVars.SUPERVISOR_TYPE.ToString() + " AND Hidden = 0";
            string doctorCombo = "SELECT  FirstName &' ' & SurName AS FullName,ID FROM patient WHERE SubCategory = " + ConstVars.DOCTOR_TYPE.ToString() + " AND Hidden = 0";
            string opCombo = "SELECT  FirstName &' ' & SurName AS FullName,ID FROM patient WHERE SubCategory = " + ConstVars.OPERATOR_TYPE.ToString() + " AND Hidden = 0";
            string insHCombo = "SELECT  FirstName &' ' & SurName AS FullName,ID FROM patient WHERE SubCategory = " + ConstVars.INSIDEHELPER_TYPE.ToString() + " AND Hidden = 0";
            string othersCombo = "SELECT  FirstName &' ' & SurName AS FullName,ID FROM patient WHERE Hidden = 0 AND SubCategory <> " + ConstVars.SUPERVISOR_TYPE.ToString() + " AND SubCategory <> " + ConstVars.DOCTOR_TYPE.ToString() + " AND SubCategory <> " + ConstVars.OPERATOR_TYPE.ToString() + " AND SubCategory <> " + ConstVars.INSIDEHELPER_TYPE.ToString();

            using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
            {
                if (this.conn.State != ConnectionState.Open)
                {
                    this.conn.Open();
                }

                using (OleDbCommand com = new OleDbCommand(supervisorCombo, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(com))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        // DataSource is set before DisplayMember and ValueMember. Until
                        // ValueMember is set, SelectedValue is the whole row, so the handler's
                        // TryParse finds no number in it.
                        amirComboBox.DataSource = ds.Tables[0];
                        amirComboBox.DisplayMember = "FullName";
                        amirComboBox.ValueMember = "ID";
                        // Binding can raise SelectedIndexChanged, which turns the label orange and
                        // may store an ID. These two lines undo that, so only a user pick counts
                        // as a change.
                        amirLbl.ForeColor = Color.Black;
                        supervisorChange = -1;
                    }
                }

                using (OleDbCommand com = new OleDbCommand(doctorCombo, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(com))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        doctorComboBox.DataSource = ds.Tables[0];
                        doctorComboBox.DisplayMember = "FullName";
                        doctorComboBox.ValueMember = "ID";
                        doctorLbl.ForeColor = Color.Black;
                        doctorChange = -1;
                    }
                }

                using (OleDbCommand com = new OleDbCommand(opCombo, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(com))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        operatorComboBox.DataSource = ds.Tables[0];
                        operatorComboBox.DisplayMember = "FullName";
                        operatorComboBox.ValueMember = "ID";
                        oprLbl.ForeColor = Color.Black;
                        operatorChange = -1;
                    }
                }

                using (OleDbCommand com = new OleDbCommand(insHCombo, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(com))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        insideHelperComboBox.DataSource = ds.Tables[0];
                        insideHelperComboBox.DisplayMember = "FullName";
                        insideHelperComboBox.ValueMember = "ID";
                        insHlpr.ForeColor = Color.Black;
                        insHelperChange = -1;
                    }
                }

                using (OleDbCommand com = new OleDbCommand(othersCombo, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(com))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        // This picker has no label or change field. It is read only when button1
                        // is clicked.
                        othersComboBox.DataSource = ds.Tables[0];
                        othersComboBox.DisplayMember = "FullName";
                        othersComboBox.ValueMember = "ID";
                    }
                }

                if (this.conn.State == ConnectionState.Open)
                {
                    this.conn.Close();
                }
            }


        }

        /// <summary>
        /// Marks the supervisor label orange as pending. Only a SelectedValue whose text parses as
        /// an int replaces supervisorChange; otherwise the earlier value stays.
        /// </summary>
        private void amirComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            amirLbl.ForeColor = Color.DarkOrange;
            int temp_id_v = -1;
            if (int.TryParse(amirComboBox.SelectedValue.ToString(), out temp_id_v)) { supervisorChange = temp_id_v; }
        }

        /// <summary>
        /// Same pattern as the supervisor picker, feeding doctorChange for saveChanges.
        /// </summary>
        private void doctorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            doctorLbl.ForeColor = Color.DarkOrange;
            int temp_id_v = -1;
            if (int.TryParse(doctorComboBox.SelectedValue.ToString(), out temp_id_v)) { doctorChange = temp_id_v; }
        }

        /// <summary>
        /// Same pattern, feeding operatorChange.
        /// </summary>
        private void operatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            oprLbl.ForeColor = Color.DarkOrange;
            int temp_id_v = -1;
            if (int.TryParse(operatorComboBox.SelectedValue.ToString(), out temp_id_v)) { operatorChange = temp_id_v; }
        }

        /// <summary>
        /// Same pattern, feeding insHelperChange.
        /// </summary>
        private void insideHelperComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            insHlpr.ForeColor = Color.DarkOrange;
            int temp_id_v = -1;
            if (int.TryParse(insideHelperComboBox.SelectedValue.ToString(), out temp_id_v)) { insHelperChange = temp_id_v; }
        }

        /// <summary>
        /// Queues the person picked in the others list for insertion and shows them as an orange
        /// row. With nothing selected (an empty list, or typed text that names no one) it does
        /// nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (othersComboBox.SelectedValue == null) return;
            // The unboxing cast needs the ID column to come back as Int32.
            int sel = (int)othersComboBox.SelectedValue;
            // The display name comes from the selected row's FullName. It stays empty if the
            // selected item is not a DataRowView.
            DataRowView drview = this.othersComboBox.SelectedItem as DataRowView;
            string personName = "";
            if (drview != null)
            {
                personName = drview["FullName"].ToString();
            }

            int rowY = y_margin;

            // Places the new row y_margin below the last row in addedPanels. Example: with three
            // rows at y = 25, 50 and 75, the new row goes to y = 100.
            if (addedPanels.Count > 0)
            {
                rowY = addedPanels[addedPanels.Count - 1].Location.Y + y_margin;
            }                        

            ListPanel myPanel = new ListPanel();

            myPanel.setPatientID(sel);
            myPanel.setPatintName(personName);
            // The surname is empty because FullName already holds both parts.
            myPanel.setPatientSurname("");

            myPanel.AutoScroll = true;

            myPanel.Location = new Point(12, rowY);
            // The name uses the count before the add, so it continues the P0, P1, … sequence.
            myPanel.Name = "P" + addedPanels.Count;
            // DarkOrange marks a row that is not saved yet. Its Tag uses the same string form as
            // existing rows, so toggleUserRemoval matches it too.
            myPanel.BackColor = Color.DarkOrange;
            myPanel.Tag = sel.ToString();
            myPanel.Size = new System.Drawing.Size(470, 24);

            myPanel.createLabel();
            myPanel.createButton();

            myPanel.panelinButonu.Click += removeNewlyAddedPerson;

            panel1.Controls.Add(myPanel);
            addedPanels.Add(myPanel);

            // There is no duplicate check. Adding the same person twice queues the ID twice, and
            // saveChanges inserts once per entry.
            toAddUserIDs.Add(sel);
        }

        /// <summary>
        /// Removes an unsaved row from view, from addedPanels and from the insert queue.
        /// ArrayList.Remove drops only the first matching ID.
        /// </summary>
        private void removeNewlyAddedPerson(object sender, EventArgs e)
        {
            Button parentButton = (Button)sender;
            // The button's Tag is the boxed patientID set by createButton.
            int personID = Convert.ToInt32(parentButton.Tag);
            // The button's Parent is the row because createButton adds the button to the
            // ListPanel's own Controls.
            ListPanel myPanel = (ListPanel)parentButton.Parent;

            panel1.Controls.Remove(myPanel);
            // Other rows keep their positions. With rows at 25, 50 and 75, removing the one at 75
            // puts the next new row at 75, while removing the one at 50 leaves a gap and puts it
            // at 100.
            addedPanels.Remove(myPanel);
            
            toAddUserIDs.Remove(personID);
        }

        /// <summary>
        /// Flips every row whose Tag equals the clicked person's ID between marked (red, ID queued
        /// for delete) and unmarked. Matching uses Tag, so an orange new row for the same person
        /// flips too.
        /// </summary>
        private void toggleUserRemoval(object sender, EventArgs e)
        {
            Button parentButton = (Button)sender;
            int personID = Convert.ToInt32(parentButton.Tag);

            foreach (ListPanel item in addedPanels)
            {
                if (Convert.ToString(item.Tag) == personID.ToString())
                {
                    if (item.seciliMi)
                    {
                        // Unmarking paints the row Gray rather than its LightBlue or LightGray
                        // stripe. Remove drops one queued copy of the ID.
                        item.BackColor = Color.Gray;
                        item.secme();
                        toDeleteUserIDs.Remove(personID);
                    }
                    else
                    {
                        item.BackColor = Color.Red;
                        item.sec();
                        // Adds once per matching row, so two rows for one person queue the ID
                        // twice.
                        toDeleteUserIDs.Add(personID);
                    }
                }
            }
            
        }

        /// <summary>
        /// On Yes, the pending edits are written and the form closes. On No, the pending edits and
        /// colours stay as they are.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {            
            DialogResult dialogResult = MessageBox.Show(MonoResourceManager.Instance.Rm.GetString("WindowSavingChangesMessage"), MonoResourceManager.Instance.Rm.GetString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                saveChanges();
                this.Close();
            }
        }

        /// <summary>
        /// Runs in a fixed order: the four role UPDATEs, then the INSERTs, then the DELETEs. Each
        /// statement gets its own connection and try/catch, so a failure shows a message box and
        /// the later statements still run.
        /// </summary>
        private void saveChanges()
        {
            string query;            

            // -1 is the "unchanged" marker set by fillPersonPickers. Any other value is the new
            // supervisor ID.
            if (!(supervisorChange == -1))
            {
                Console.WriteLine("SuperVisorID : " + supervisorChange.ToString());

                // Rewrites personID on every link row of this role type for the record. If there
                // is none, zero rows change and no error is raised.
                query = "UPDATE doneprofile_patients SET personID = " + supervisorChange.ToString() + " WHERE personType = " + ConstVars.SUPERVISOR_TYPE.ToString() + " AND doneprofileID = " + doneProfileID.ToString();

                using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                {
                    if (this.conn.State != ConnectionState.Open)
                    {
                        this.conn.Open();
                    }
                    using (OleDbCommand command = new OleDbCommand(query, conn))
                    {
                        try
                        {
                            command.ExecuteNonQuery();                            
                                                        
                            // The label still holds the name set on load and the picker holds the
                            // new pick, so the log reads "old name >> new name".
                            Logger.writeLog(parent.LogFilePath, "" + amirLbl.Text + " >> " + amirComboBox.Text);

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("--------------");
                            Console.WriteLine(ex.Message);
                            Console.WriteLine("--------------");
                            MessageBox.Show(ex.Message);
                        }
                    }
                    if (this.conn.State == ConnectionState.Closed)
                    {
                        this.conn.Close();
                    }
                }
            }

            if (!(doctorChange == -1))
            {
                Console.WriteLine("Doctor ID : " + doctorChange.ToString());

                // Same as the supervisor update, keyed by the doctor type. Its catch only shows
                // the message.
                query = "UPDATE doneprofile_patients SET personID = " + doctorChange.ToString() + " WHERE personType = " + ConstVars.DOCTOR_TYPE.ToString() + " AND doneprofileID = " + doneProfileID.ToString();

                using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                {
                    if (this.conn.State != ConnectionState.Open)
                    {
                        this.conn.Open();
                    }
                    using (OleDbCommand command = new OleDbCommand(query, conn))
                    {
                        try
                        {
                            command.ExecuteNonQuery();                        

                            Logger.writeLog(parent.LogFilePath, "" + doctorLbl.Text + " >> " + doctorComboBox.Text);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    if (this.conn.State == ConnectionState.Closed)
                    {
                        this.conn.Close();
                    }
                }
            }

            if (!(operatorChange == -1))
            {
                Console.WriteLine("Operator ID : " + operatorChange.ToString());

                // Same pattern for the operator role.
                query = "UPDATE doneprofile_patients SET personID = " + operatorChange.ToString() + " WHERE personType = " + ConstVars.OPERATOR_TYPE.ToString() + " AND doneprofileID = " + doneProfileID.ToString();

                using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                {
                    if (this.conn.State != ConnectionState.Open)
                    {
                        this.conn.Open();
                    }
                    using (OleDbCommand command = new OleDbCommand(query, conn))
                    {
                        try
                        {
                            command.ExecuteNonQuery();                        

                            Logger.writeLog(parent.LogFilePath, "" + oprLbl.Text + " >> " + operatorComboBox.Text);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    if (this.conn.State == ConnectionState.Closed)
                    {
                        this.conn.Close();
                    }
                }
            }

            if (!(insHelperChange == -1))
            {
                Console.WriteLine("Helepr  ID : " + insHelperChange.ToString());

                // Same pattern for the inside helper role.
                query = "UPDATE doneprofile_patients SET personID = " + insHelperChange.ToString() + " WHERE personType = " + ConstVars.INSIDEHELPER_TYPE.ToString() + " AND doneprofileID = " + doneProfileID.ToString();

                using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                {
                    if (this.conn.State != ConnectionState.Open)
                    {
                        this.conn.Open();
                    }
                    using (OleDbCommand command = new OleDbCommand(query, conn))
                    {
                        try
                        {
                            command.ExecuteNonQuery();                        
                        
                            Logger.writeLog(parent.LogFilePath, "" + insHlpr.Text + " >> " + insideHelperComboBox.Text);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    if (this.conn.State == ConnectionState.Closed)
                    {
                        this.conn.Close();
                    }
                }
            }

            if (toAddUserIDs.Count > 0)
            {
                foreach (int item in toAddUserIDs)
                {
                    // Each queued ID becomes a link row with ConstVars.DEFAULT_TYPE as personType.
                    string query2 = "INSERT INTO doneprofile_patients(personID,personType,doneprofileID)VALUES(" + item.ToString() + "," + ConstVars.DEFAULT_TYPE.ToString() + "," + this.doneProfileID.ToString() + ")";

                    using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                    {
                        if (this.conn.State != ConnectionState.Open)
                        {
                            this.conn.Open();
                        }
                        using (OleDbCommand command = new OleDbCommand(query2, conn))
                        {
                            try
                            {
                                command.ExecuteNonQuery();
                                string persName = "";
                                // The log name comes from the first row with this ID. New rows
                                // hold FullName with an empty surname, so the text ends in a
                                // space.
                                foreach (ListPanel item2 in addedPanels)
                                {
                                    if (item2.patientID == item)
                                    {
                                        persName = item2.patientName + " " + item2.patientSurname;
                                        break;
                                    }
                                }
                                Logger.writeLog(parent.LogFilePath, "New Person Added >> " + persName);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("--------------");
                                Console.WriteLine(ex.Message);
                                Console.WriteLine("--------------");
                                MessageBox.Show(ex.Message);
                            }
                        }
                        if (this.conn.State == ConnectionState.Closed)
                        {
                            this.conn.Close();
                        }
                    }
                }
            }

            if (toDeleteUserIDs.Count > 0)
            {
                foreach (int item in toDeleteUserIDs)
                {
                    // The personType filter keeps any role link, so a person who also holds a role
                    // loses only their non-role row(s).
                    string query3 = "DELETE FROM doneprofile_patients WHERE personID = " + item.ToString() + " AND doneprofileID = " + this.doneProfileID.ToString() + " AND personType <> " + ConstVars.SUPERVISOR_TYPE.ToString() + " AND personType <> " + ConstVars.DOCTOR_TYPE.ToString() + " AND personType <> " + ConstVars.OPERATOR_TYPE.ToString() + " AND personType <> " + ConstVars.INSIDEHELPER_TYPE.ToString();

                    using (OleDbConnection conn = this.conn = new OleDbConnection(connectionString))
                    {
                        if (this.conn.State != ConnectionState.Open)
                        {
                            this.conn.Open();
                        }
                        using (OleDbCommand command = new OleDbCommand(query3, conn))
                        {
                            try
                            {
                                command.ExecuteNonQuery();                                
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("--------------");
                                Console.WriteLine(ex.Message);
                                Console.WriteLine("--------------");
                                MessageBox.Show(ex.Message);
                                // Not deleted: nothing to log.
                                continue;
                            }
                        }

                        // Reads the person's name to write to the log after a delete that went through.
                        using (OleDbCommand comm = new OleDbCommand("SELECT FirstName &' ' & SurName AS FullName FROM patient WHERE ID = " + item.ToString(), conn))
                        {
                            // The name is read from patient, which the DELETE above did not touch.
                            string persName = comm.ExecuteScalar().ToString();
                            Logger.writeLog(parent.LogFilePath, "Person Removed >> " + persName);
                        }

                        if (this.conn.State == ConnectionState.Closed)
                        {
                            this.conn.Close();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A row in panel1 holding a person's ID and names, a name label and one button. seciliMi
        /// is the delete mark that sec and secme flip for toggleUserRemoval.
        /// </summary>
        private class ListPanel : Panel
        {
            /// <summary>
            /// Starts false. Only toggleUserRemoval calls sec or secme.
            /// </summary>
            public bool seciliMi = false;
            public int patientID;
            public string patientName;
            public string patientSurname;

            /// <summary>
            /// Null until createButton runs, which is why the form subscribes to Click only after
            /// calling it.
            /// </summary>
            public Button panelinButonu;

            public void sec() { seciliMi = true; }
            public void secme() { seciliMi = false; }

            public void setPatientID(int patientID) { this.patientID = patientID; }
            public void setPatintName(string patientName) { this.patientName = patientName; }
            public void setPatientSurname(string patientSurname) { this.patientSurname = patientSurname; }

            /// <summary>
            /// The label text is fixed at call time from patientName and patientSurname.
            /// </summary>
            public void createLabel()
            {
                Label patientLabel = new Label();
                patientLabel.AutoSize = true;
                patientLabel.Location = new System.Drawing.Point(6, 6);
                patientLabel.Size = new System.Drawing.Size(100, 12);
                patientLabel.Text = this.patientName + " " + this.patientSurname;

                this.Controls.Add(patientLabel);
            }

            public void createButton()
            {
                this.panelinButonu = new Button();
                panelinButonu.Location = new Point(120, 2);
                // This Tag is a boxed int, unlike the row's string Tag. The click handlers read it
                // back with Convert.ToInt32.
                panelinButonu.Tag = this.patientID;
                panelinButonu.Size = new System.Drawing.Size(100, 22);
                // The text is looked up once here, so the row buttons keep it when setLanguages
                // runs later.
                panelinButonu.Text = MonoResourceManager.Instance.Rm.GetString("Remove");

                this.Controls.Add(panelinButonu);


            }
        }
    }
}
