/*
 * Lists the rows of personTitles in a read-only grid and inserts a new title typed into the box.
 * After each insert it lists them again so the grid shows the added row. Texts come from the
 * shared resource manager and follow LanguageChangeEvent on the general channel. Closing the form
 * by any path sets MainForm.Instance.disableSpaceEnter back to false.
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
    /// The task titles (personTitles) that newperson's "Görev" box offers, and adding a title.
    /// </summary>
    public partial class SubCategories : Form
    {
        string connectionString = Properties.Settings.Default.dbConnectionString;

        public SubCategories()
        {
            InitializeComponent();
            // Runs once with null so the buttons have their texts before the form shows; the
            // handler never reads its argument.
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            addBtn.Text = MonoResourceManager.Instance.Rm.GetString("Insert");
            closeBtn.Text = MonoResourceManager.Instance.Rm.GetString("Close");
        }

        private void SubCategories_Load(object sender, EventArgs e)
        {
            loadTitles();
        }

        private void loadTitles()
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                // Rows come back ordered by ID, so every reload shows the titles in the same
                // order.
                using (OleDbCommand command = new OleDbCommand("SELECT ID, TitleName FROM personTitles ORDER BY ID ASC", conn))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        DataSet ds = new DataSet();
                        adapter.Fill(ds);
                        titlesGridView.DataSource = ds.Tables[0];
                    }
                }
            }
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            string titleName = titleTxtbx.Text.Trim();
            // Whitespace-only input trims to empty and returns without touching the table. Nothing
            // checks for a title that already exists, so entering the same name twice inserts it
            // twice.
            if (titleName == "")
                return;
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                using (OleDbCommand command = new OleDbCommand("INSERT INTO personTitles (TitleName) VALUES (?)", conn))
                {
                    // OleDb binds ? placeholders by position, so the parameter name given here
                    // plays no part in matching.
                    command.Parameters.AddWithValue("@TitleName", titleName);
                    command.ExecuteNonQuery();
                }
            }
            titleTxtbx.Text = "";
            loadTitles();
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SubCategories_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
