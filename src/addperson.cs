/*
 * On load, fills four role lists from patient, each with the visible people of one role
 * subcategory, and a diver list with every visible person in none of those four. Divers are picked
 * one at a time into a list box. Saving writes one doneprofile_patients row per filled role and
 * per listed diver, all keyed by doneProfileId, then marks the treatment as recorded on the parent
 * and closes. Every close path clears MainForm.Instance.disableSpaceEnter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;

namespace norletro
{
    /// <summary>
    /// Chooses the people of a treatment that is about to start: its supervisor, doctor, operator
    /// and inside helper, and its divers, offered from patient as EditPatients offers them. Saving
    /// inserts their doneprofile_patients rows, which EditPatients, Record.getPersonsWithTreatmentID
    /// and the report read; divers get the DEFAULT_TYPE that EditPatients gives added persons.
    /// </summary>
    public partial class addperson : Form
    {
        string connectionString = Properties.Settings.Default.dbConnectionString;
        /// <summary>
        /// Only used to set tedaviKayit once saving gets through all inserts.
        /// </summary>
        MainForm parent;
        /// <summary>
        /// The treatment row that every inserted person row points at.
        /// </summary>
        int doneProfileId;

        /// <summary>
        /// Both callers (Profile) open a new treatment's participants: no edit mode and no profile
        /// name. Changing a treatment's participants later is EditPatients' job, so nothing passes
        /// other values and nothing here depends on them.
        /// </summary>
        public addperson(int doneProfileId, MainForm parent, bool editMode, string profileName)
        {
            InitializeComponent();
            this.doneProfileId = doneProfileId;
            this.parent = parent;
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Treatment") + " " + MonoResourceManager.Instance.Rm.GetString("Persons");
            supervisorLbl.Text = MonoResourceManager.Instance.Rm.GetString("Supervisor");
            doctorLbl.Text = MonoResourceManager.Instance.Rm.GetString("Doctor");
            operatorLbl.Text = MonoResourceManager.Instance.Rm.GetString("Operator");
            insideHelperLbl.Text = MonoResourceManager.Instance.Rm.GetString("Assistant");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("Diver");
            addDiverBtn.Text = MonoResourceManager.Instance.Rm.GetString("Insert");
            removeDiverBtn.Text = MonoResourceManager.Instance.Rm.GetString("Remove");
            saveBtn.Text = MonoResourceManager.Instance.Rm.GetString("Okay");
        }

        private void addperson_Load(object sender, EventArgs e)
        {
            string roleQuery = "SELECT FirstName &' ' & SurName AS FullName, ID FROM patient WHERE Hidden = 0 AND SubCategory = ?";
            // The four placeholders take the four role subcategories in order, so a person whose
            // SubCategory is any role is left out of the diver choices.
            string diversQuery = "SELECT FirstName &' ' & SurName AS FullName, ID FROM patient WHERE Hidden = 0 AND SubCategory <> ? AND SubCategory <> ? AND SubCategory <> ? AND SubCategory <> ?";
            // One connection serves all five fills, each with its own command.
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                fillComboBox(conn, supervisorComboBox, roleQuery, ConstVars.SUPERVISOR_TYPE);
                fillComboBox(conn, doctorComboBox, roleQuery, ConstVars.DOCTOR_TYPE);
                fillComboBox(conn, operatorComboBox, roleQuery, ConstVars.OPERATOR_TYPE);
                fillComboBox(conn, insideHelperComboBox, roleQuery, ConstVars.INSIDEHELPER_TYPE);
                fillComboBox(conn, diversComboBox, diversQuery, ConstVars.SUPERVISOR_TYPE, ConstVars.DOCTOR_TYPE, ConstVars.OPERATOR_TYPE, ConstVars.INSIDEHELPER_TYPE);
            }
        }

        /// <summary>
        /// Binds each ? in query to the next value of subCategories in order, because OleDb matches
        /// placeholders by position and ignores the repeated name; the count of values must match
        /// the count of ?. The FullName alias from the query is shown and ID becomes SelectedValue.
        /// When rows are present the box starts on the first row, so each role has a person chosen
        /// by default.
        /// </summary>
        private void fillComboBox(OleDbConnection conn, ComboBox comboBox, string query, params int[] subCategories)
        {
            using (OleDbCommand command = new OleDbCommand(query, conn))
            {
                foreach (int subCategory in subCategories)
                {
                    command.Parameters.AddWithValue("@SubCategory", subCategory);
                }
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    comboBox.DataSource = ds.Tables[0];
                    comboBox.DisplayMember = "FullName";
                    comboBox.ValueMember = "ID";
                }
            }
        }

        private void addDiverBtn_Click(object sender, EventArgs e)
        {
            // Items are the DataRowView rows of the combo's table, shown by FullName; a row
            // already in the list box is not added again.
            if (diversComboBox.SelectedItem != null && !diversListBox.Items.Contains(diversComboBox.SelectedItem))
            {
                diversListBox.Items.Add(diversComboBox.SelectedItem);
            }
        }

        private void removeDiverBtn_Click(object sender, EventArgs e)
        {
            if (diversListBox.SelectedItem != null)
            {
                diversListBox.Items.Remove(diversListBox.SelectedItem);
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                // Nothing compares the choices, so one person picked for two roles, or for a role
                // and also as a diver, gets a row for each.
                insertPerson(conn, supervisorComboBox.SelectedValue, ConstVars.SUPERVISOR_TYPE);
                insertPerson(conn, doctorComboBox.SelectedValue, ConstVars.DOCTOR_TYPE);
                insertPerson(conn, operatorComboBox.SelectedValue, ConstVars.OPERATOR_TYPE);
                insertPerson(conn, insideHelperComboBox.SelectedValue, ConstVars.INSIDEHELPER_TYPE);
                // Every item is a DataRowView, since only addDiverBtn_Click adds items.
                foreach (DataRowView diver in diversListBox.Items)
                {
                    // Divers are written after the four roles; each diver's ID column value
                    // becomes personID.
                    insertPerson(conn, diver["ID"], ConstVars.DEFAULT_TYPE);
                }
            }
            // MainForm asks at an automatic start whether to go on without person records while
            // this is false.
            parent.tedaviKayit = true;
            // If any insert throws, this line is never reached: tedaviKayit stays unset, the form
            // stays open, and rows already inserted remain. Closing raises FormClosing, which
            // clears disableSpaceEnter.
            this.Close();
        }

        /// <summary>
        /// A role nobody holds (an empty list) gets no row.
        /// </summary>
        private void insertPerson(OleDbConnection conn, object personID, int personType)
        {
            if (personID == null)
                return;
            // The three ? take personID, personType and doneProfileId in that order, matching the
            // column list.
            using (OleDbCommand command = new OleDbCommand("INSERT INTO doneprofile_patients (personID, personType, doneprofileID) VALUES (?, ?, ?)", conn))
            {
                command.Parameters.AddWithValue("@personID", personID);
                command.Parameters.AddWithValue("@personType", personType);
                command.Parameters.AddWithValue("@doneprofileID", doneProfileId);
                command.ExecuteNonQuery();
            }
        }

        private void addperson_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
