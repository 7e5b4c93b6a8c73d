/*
 * Shows a dialog that collects one person's details and inserts them as a single row into the
 * patient table through OleDb. When the form loads, the task list is filled from personTitles rows
 * as SubCatData items, and the save button reads every field, maps the chosen item to SubCategory,
 * then runs a parameterized INSERT. Label texts and the saved message are read from the resource
 * manager once in the constructor and again on every LanguageChangeEvent on the general channel.
 * Closing the form resets MainForm.Instance.disableSpaceEnter to false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;
using norletro.Classes.Utilities;
namespace norletro
{
    public partial class newperson : Form
    {

        /// <summary>
        /// Both button1_Click and fillGorevComboBox assign a new connection to this field inside a
        /// using block, so it is disposed at the end of each call and holds no open connection
        /// between them.
        /// </summary>
        OleDbConnection conn;
        string connectionString = Properties.Settings.Default.dbConnectionString;

        /// <summary>
        /// Set by setLanguage. The constructor calls setLanguage, so the message is filled before
        /// any save can display it.
        /// </summary>
        string word_saved;

        public newperson()
        {
            InitializeComponent();
            // Passing null applies the current language at once; setLanguage never reads its
            // argument, so null is fine here.
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
            
        }

        /// <summary>
        /// Every call rereads each string from the shared resource manager, so switching language
        /// updates the open form in place.
        /// </summary>
        private void setLanguage(LanguageChangeEvent v)
        {
            word_saved = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("WindowPersonSavedMessage");
            // Two resource strings are joined with a space, for example "New" + " " + "Person".
            this.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("New") + " " + Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Person");
            this.groupBox1.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Person") + " " + Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Information2");
            this.identityNumLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Idendity") + " " + Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Number");
            this.nameLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("FirstName");
            this.surnameLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Surname");
            this.adressLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Adress");
            this.phoneTxtLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Phone");
            this.bdayTxtLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Birthday");
            this.notesTxtLbl.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Notes");
            this.button1.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Okay");
            this.button2.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Close");
        }

  
        private void button1_Click(object sender, EventArgs e)
        {
            using (conn = new OleDbConnection(connectionString))
            {
                 // Keeps -1 when no task is selected, and that value is stored as-is.
                 int subCategory = -1;
                 string tcno="";
                 string fname="";
                 string lname="";
                 string address="";
                 string phone="";
                 string  notes="";
                 string kita="";
                 string ünvan="";
                 tcno = tcnoTxtbx.Text;
                 fname = nameTxtbx.Text;
                 lname = surnameTxtbx.Text;
                 address = adressTxtbx.Text;
                 phone = phoneTxtbx.Text;
                 notes = notesTxtbx.Text;
                 kita = textBox1.Text;
                 ünvan = textBox2.Text;
                 // SelectedValue is cast directly to SubCatData; with no ValueMember set,
                 // SelectedValue is the bound item itself. If the list is empty, nothing is
                 // selected and subCategory stays -1.
                 SubCatData selectedTask = (SubCatData)gorevComboBox.SelectedValue;
                 if (selectedTask != null) subCategory = selectedTask.Value;

                 // The form field picked from the list goes into SubCategory, while the free-text
                 // field shown beside label2 goes into the title column.
                 string cmdString = "INSERT INTO patient (TCNO,FirstName,SurName,Adress,Telephone,Bday,Notes,title,kita,SubCategory) VALUES(@TCNO,@FirstName,@SurName,@Adress,@Telephone,@Bday,@Notes,@title,@kita,@SubCategory)";
                // OleDb matches parameters by position, not by name, so the Add calls must follow
                // the column order of the VALUES list.
                using (OleDbCommand command = new OleDbCommand(cmdString, conn))
                {
                    // The size is the current text length, so "Ayşe" gives 4 and an empty box
                    // gives 0.
                    command.Parameters.Add("@TCNO", OleDbType.VarChar, tcno.Length).Value = tcno;
                    command.Parameters.Add("@FirstName", OleDbType.VarChar, fname.Length).Value = fname;
                    command.Parameters.Add("@SurName", OleDbType.VarChar, lname.Length).Value = lname;
                    command.Parameters.Add("@Adress", OleDbType.VarChar, address.Length).Value = address;
                    command.Parameters.Add("@Telephone", OleDbType.VarChar, phone.Length).Value = phone;
                    // .Date drops the time of day, so only the calendar day is stored.
                    command.Parameters.AddWithValue("@Bday", bdayTxtbx.Value.Date);
                    command.Parameters.Add("@Notes", OleDbType.VarChar, notes.Length).Value = notes;
                    command.Parameters.Add("@title", OleDbType.VarChar, ünvan.Length).Value = ünvan;
                    command.Parameters.Add("@kita", OleDbType.VarChar, kita.Length).Value = kita;

                    command.Parameters.Add("@SubCategory", OleDbType.Integer, int.MaxValue).Value = subCategory;


                    conn.Open();
                    if (conn.State == ConnectionState.Open)
                    {
                        try
                        {
                            // ExecuteNonQuery returns the number of affected rows.
                            int rows = command.ExecuteNonQuery();
                            // Any result other than -1 shows the message, including 0.
                            if (rows != -1)
                            {
                                MessageBox.Show(word_saved);
                            }
                            // Only a saved entry is cleared; after an error the user's input stays.
                            cleatBoxes();

                        }
                        catch (OleDbException ex)
                        {
                            // Only OleDbException is caught and shown here; other exception types
                            // propagate past this handler, and the finally block still runs.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            // Closes the connection even after a failed insert; the surrounding
                            // using then disposes it.
                            conn.Close();
                        }
                    }
                }
            }
        }

        private void newperson_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so the list is filled when the form is first shown.
            fillGorevComboBox();
        }

        private void fillGorevComboBox()
        {
            // Rows come back in ID order, so the list follows table order rather than alphabetical
            // order.
            string cmdString = "SELECT * FROM personTitles ORDER BY ID ASC";
            using (conn = new OleDbConnection(connectionString))
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    using (OleDbCommand command = new OleDbCommand(cmdString, conn))
                    {
                        using (var dataReader = command.ExecuteReader())
                        {
                            var comboSource = new List<SubCatData>();
                            while (dataReader.Read())
                            {
                                // Column 0 is cast to int and column 1 to string; a row with other
                                // types or a null throws InvalidCastException.
                                comboSource.Add(new SubCatData()
                                {
                                    Value = (int)dataReader[0],
                                    Text = (string)dataReader[1]
                                });
                            }

                            // No ValueMember is set, so SelectedValue returns the whole SubCatData
                            // item, and button1_Click depends on that cast.
                            gorevComboBox.DisplayMember = "Text";
                            gorevComboBox.DataSource = comboSource;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Empties only these six inputs; the task selection, birth date, textBox1 and textBox2
        /// keep their values.
        /// </summary>
        private void cleatBoxes()
        {
             notesTxtbx.Text="";
             phoneTxtbx.Text="";
             adressTxtbx.Text="";
             nameTxtbx.Text="";
             surnameTxtbx.Text = "";
             tcnoTxtbx.Text = "";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Close also raises FormClosing, which resets the same flag again.
            MainForm.Instance.disableSpaceEnter = false;
            this.Close();
        }

        private void newperson_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the flag however the form closes, including from the title bar.
            MainForm.Instance.disableSpaceEnter = false;
        }

      
    }
}
