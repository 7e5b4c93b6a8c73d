/*
 * Shows the patient rows whose Hidden is 0 in a read-only grid and lets the user hide the selected
 * one. The constructor applies localized texts and subscribes setLanguage to the general channel.
 * Load fills the grid through loadPersons. A confirmed delete updates the current row's ID and
 * reloads the grid. Closing the form clears MainForm's disableSpaceEnter flag.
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
    /// Lists the people not yet deleted. Deleting only hides a person (Hidden = 1), so the
    /// treatments they took part in keep their names.
    /// </summary>
    public partial class persons : Form
    {
        /// <summary>
        /// Read once per form; each query opens its own connection from it and disposes it before
        /// returning.
        /// </summary>
        string connectionString = Properties.Settings.Default.dbConnectionString;

        public persons()
        {
            InitializeComponent();
            // The argument is unused by setLanguage, so null works here; this overwrites the
            // designer's fixed texts before the form is shown.
            setLanguage(null);
            // Later LanguageChangeEvents on the general channel rerun setLanguage, so an open form
            // retranslates itself.
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Persons");
            deleteBtn.Text = MonoResourceManager.Instance.Rm.GetString("Delete");
            closeBtn.Text = MonoResourceManager.Instance.Rm.GetString("Close");
        }

        private void persons_Load(object sender, EventArgs e)
        {
            loadPersons();
        }

        private void loadPersons()
        {
            // Hidden rows are filtered out here, so a person hidden by deleteBtn_Click disappears
            // on the next load; the ID column selected here is what deleteBtn_Click reads back.
            string cmdString = "SELECT ID, TCNO, FirstName, SurName, Telephone, title, kita FROM patient WHERE Hidden = 0 ORDER BY FirstName";
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                using (OleDbCommand command = new OleDbCommand(cmdString, conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        // Each call builds a fresh DataSet and replaces the DataSource, so a
                        // reload shows the new result instead of adding to the old table.
                        personsGridView.DataSource = ds.Tables[0];
                    }
                }
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example once every person is
            // hidden; the button then does nothing.
            if (personsGridView.CurrentRow == null)
                return;
            int id = Convert.ToInt32(personsGridView.CurrentRow.Cells["ID"].Value);

            DialogResult dr = MessageBox.Show(ConstVars.PATIENTWILLDELETE, MonoResourceManager.Instance.Rm.GetString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    // The single ? is bound by position, so "@ID" below is only a label; the row
                    // is updated, not removed.
                    using (OleDbCommand command = new OleDbCommand("UPDATE patient SET Hidden = 1 WHERE ID = ?", conn))
                    {
                        command.Parameters.AddWithValue("@ID", id);
                        command.ExecuteNonQuery();
                    }
                }
                MessageBox.Show(ConstVars.PATIENTDELETED);
                // The UPDATE does not touch the bound table, so only this reload takes the hidden
                // person off the grid.
                loadPersons();
            }
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void persons_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every way of closing, the Close button and the window's close box alike, so
            // the flag is always false once this form is gone.
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
