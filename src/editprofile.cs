/*
 * Edits one profile as a grid of steps (pressure, dP/dt rate, time, O2 flag) and saves them
 * through OleDb. With a profile ID the constructor fills the grid from the profile and profiledata
 * tables; with -1 the Load handler adds a fixed first row with only its pressure cell editable.
 * While the user types, three grid events cooperate: CellBeginEdit sets pressEmpty, CellLeave sets
 * leave, and CellValueChanged hands the edited cell to setOtherCells, which derives the missing
 * rate, time or pressure from the others and from the previous row's pressure. The Tamam button
 * then either replaces every step of the existing profile or inserts a new profile row followed by
 * its steps, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace norletro
{
    public partial class editprofile : Form
    {
        /// <summary>
        /// Read once when the form is built and used to open a fresh connection for every load and
        /// save.
        /// </summary>
        string connectionString = Properties.Settings.Default.dbConnectionString;
        /// <summary>
        /// -1 marks a new profile: the constructor skips loading, Load adds the starting row, and
        /// applyBtn_Click takes the insert path instead of the replace path.
        /// </summary>
        int profileID = -1;
        /// <summary>
        /// Set by profileGridView_CellBeginEdit to whether the edited row's pressure cell was null
        /// when the edit began; setOtherCells uses it to pick between deriving the pressure and
        /// deriving the rate or time.
        /// </summary>
        bool pressEmpty = true;
        /// <summary>
        /// Raised by profileGridView_CellLeave and cleared at the start of the leave branch in
        /// setOtherCells, so only one value change is handled by that branch per cell leave.
        /// </summary>
        bool leave = false;

        public editprofile(int profileID, Profile parent)
        {
            // Must run before setLanguage, which writes texts into the controls created here.
            InitializeComponent();
            this.parent = parent;
            // setLanguage never reads its argument, so null is enough for this first call.
            setLanguage(null);
            this.profileID = profileID;
            if (this.profileID != -1)
            {
                // Runs before the Load event, so an existing profile's rows are already in the
                // grid when editprofile_Load checks profileID.
                loadProfileFromDB();
            }
            // After this, each LanguageChangeEvent on the general channel calls setLanguage again
            // and relabels the open form.
            EBus.EventBus.Instance.Subscribe<EBus.Events.GeneralEvents.LanguageChangeEvent>(
                EBus.EventBus.EventBusChannelKeys.GENERAL_CHANNEL,
                new Action<EBus.Events.GeneralEvents.LanguageChangeEvent>(setLanguage));
        }

        private void loadProfileFromDB()
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(connectionString))
                {
                    if (cnn.State != ConnectionState.Open)
                    {
                        cnn.Open();
                    }
                    string p1query = "SELECT ProfileName FROM profile WHERE ID = @ID";
                    using (OleDbCommand cmd1 = new OleDbCommand(p1query, cnn))
                    {
                        cmd1.Parameters.AddWithValue("@ID", profileID);
                        // If no profile has this ID, ExecuteScalar yields null, the ToString call
                        // throws, and the catch below shows the exception message with the grid
                        // left empty.
                        profileNameTxtBx.Text = cmd1.ExecuteScalar().ToString();
                    }
                    dataSet = null;
                    // The SELECT puts o2 before time, so the loop below reorders by index to match
                    // the grid columns: r[0] pressure, r[1] gradient, r[3] time, r[2] o2.
                    string query = "SELECT `pressure`, `gradient`, `o2` , `time` FROM profiledata WHERE profileID = @profileID ORDER BY ID ASC";
                    using (OleDbCommand cmd = new OleDbCommand(query, cnn))
                    {
                        cmd.Parameters.AddWithValue("@profileID", profileID);
                        adapter = new OleDbDataAdapter(cmd);
                        dataSet = new DataSet();
                        adapter.Fill(dataSet, "profiledata");
                        //Grid creation
                        foreach (DataRow r in dataSet.Tables[0].Rows)
                        {
                            // Each stored value goes through its text form and is parsed again
                            // with the current culture; a value that does not parse throws and
                            // ends the whole load in the catch.
                            bool o2val = Boolean.Parse(r[2].ToString());
                            double p = double.Parse(r[0].ToString());
                            double d = double.Parse(r[1].ToString());
                            string s = r[3].ToString();
                            // Rows are added directly in the grid's column order (pressure, rate,
                            // time, O2); the DataSet is only the read buffer and is not bound to
                            // the grid.
                            profileGridView.Rows.Add(p, d, s, o2val);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, whether connection, query or parsing, ends here with
                // its message shown.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Relabels the form, buttons and the first three column headers from the shared resource
        /// manager; the O2 header keeps its designer text.
        /// </summary>
        private void setLanguage(EBus.Events.GeneralEvents.LanguageChangeEvent v)
        {
            this.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("New") + " " +
            Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Profile");
            label1.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Profile") + " " +
            Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Name2");
            newRowBtn.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Insert");
            delRowBtn.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Delete");
            applyBtn.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Okay");
            cancelBtn.Text = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Cancel");
            profileGridView.Columns[0].HeaderText = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Pressure");
            profileGridView.Columns[1].HeaderText = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Fsw") + " / " +
            Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("MinuteShort");
            profileGridView.Columns[2].HeaderText = Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Time");
        }
        private void editprofile_Load(object sender, EventArgs e)
        {
            // Only a new profile gets this starting row; a loaded profile starts from its stored
            // steps.
            if (profileID == -1)
            {
                profileGridView.Rows.Add("0", "0", "0", false);
                // The whole first row is locked and grayed, then its pressure cell alone is
                // reopened and shown white, so the user can only set the starting pressure.
                profileGridView.Rows[0].ReadOnly = true;
                profileGridView.Rows[0].DefaultCellStyle.BackColor = Color.Gray;
                profileGridView.Rows[0].Cells[0].ReadOnly = false;
                profileGridView.Rows[0].Cells[0].Style.BackColor = Color.White;
            }
        }
        /// <summary>
        /// Validates the grid, then either rewrites the steps of the existing profile or creates a
        /// new profile and its steps; the form closes only when the writes have been attempted.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            // A row left blank (newRowBtn) is refused before any step is deleted or written.
            if (profileGridView.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[0].Value == null || r.Cells[1].Value == null || r.Cells[2].Value == null))
            {
                MessageBox.Show("Boş hücreli satır var. Satırı doldurun ya da silin!");
                return;
            }
            // Editing replaces rather than updates: every stored step of the profile is deleted,
            // then each grid row is inserted anew in grid order, the order loadProfileFromDB reads
            // back by ID.
            if (profileID != -1)
            {
                //EDITING
                string deleteQuery = "DELETE FROM profiledata WHERE `profileID` = @profileID";
                using (OleDbConnection cnn = new OleDbConnection(connectionString))
                {
                    if (cnn.State != ConnectionState.Open)
                    {
                        cnn.Open();
                    }
                    using (OleDbCommand cmd1 = new OleDbCommand(deleteQuery, cnn))
                    {
                        cmd1.Parameters.AddWithValue("@profileID", profileID);
                        // The delete runs before any row is parsed, so a parse exception in the
                        // loop below leaves the profile with only the rows inserted so far.
                        cmd1.ExecuteNonQuery();
                        DataGridViewRowCollection rows = profileGridView.Rows;
                        // Every row is parsed with the current culture; the check at the top
                        // ensures cells 0–2 are non-null here.
                        foreach (DataGridViewRow r in rows)
                        {
                            double p = Convert.ToDouble(r.Cells[0].Value.ToString());
                            double d = double.Parse(r.Cells[1].Value.ToString());
                            // A row added with newRowBtn holds null in an untouched O2 box: no oxygen.
                            bool o2 = r.Cells[3].Value != null && bool.Parse(r.Cells[3].Value.ToString());
                            // DateTime.Parse accepts both a bare time such as "00:03:00" and a
                            // date-and-time text read back from the database; TimeOfDay keeps only
                            // the clock part, so "00:03:00" becomes 3 minutes.
                            DateTime t = DateTime.Parse(r.Cells[2].Value.ToString());
                            TimeSpan ts = t.TimeOfDay;
                            string sorgu = "INSERT INTO profiledata(`profileID`,`pressure`,`gradient`,[time],`o2`) VALUES(@profileID,@pressure,@gradient,@time,@o2)";
                            using (OleDbCommand cmd = new OleDbCommand(sorgu, cnn))
                            {
                                try
                                {
                                    // OleDb binds parameters by position and ignores their names,
                                    // so these Add calls must keep the placeholder order of the
                                    // INSERT: profileID, pressure, gradient, time, o2.
                                    cmd.Parameters.Add("@profileID", OleDbType.Integer).Value = profileID;
                                    cmd.Parameters.Add("@pressure", OleDbType.Double).Value = p;
                                    cmd.Parameters.Add("@gradient", OleDbType.Double).Value = d;
                                    cmd.Parameters.Add("@time", OleDbType.DBTime).Value = ts;
                                    cmd.Parameters.AddWithValue("@o2", o2);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (OleDbException ex)
                                {
                                    // A failed insert only shows its message; the loop goes on
                                    // with the next row and the form still closes.
                                    MessageBox.Show(ex.Message);
                                }
                            }
                        }
                        if (cnn.State == ConnectionState.Open)
                        {
                            cnn.Close();
                            cnn.Dispose();
                        }
                        // Reached after every row has been attempted, whether or not some inserts
                        // failed.
                        this.Close();
                    }
                }
            }
            else
            {
                string prName = profileNameTxtBx.Text;
                // ctrlProfileName refuses only an empty name; a name made of spaces is accepted.
                if (ctrlProfileName(prName))
                {
                    //New Prof
                    using (conn = new OleDbConnection(connectionString))
                    {
                        // nodelete is written as 0 for every profile created here.
                        string insertQuery = "INSERT INTO profile(ProfileName,nodelete)VALUES(@ProfileName,@nodelete)";
                        using (OleDbCommand command = new OleDbCommand(insertQuery, conn))
                        {
                            command.Parameters.Add("@ProfileName", OleDbType.VarChar, prName.Length).Value = prName;
                            // The size argument 2 only sets the parameter's Size; the value bound
                            // is 0.
                            command.Parameters.Add("@nodelete", OleDbType.Integer, 2).Value = 0;
                            conn.Open();
                            if (conn.State == ConnectionState.Open)
                            {
                                // ExecuteNonQuery returns the affected row count, 1 for a
                                // successful INSERT, so any insert that does not throw passes the
                                // check below.
                                int ndx = command.ExecuteNonQuery();
                                if (ndx != -1)
                                {
                                    // The new profile's ID is taken as the largest ID in the
                                    // profile table, read on the same connection right after the
                                    // insert.
                                    string p2query = "SELECT MAX(ID) FROM profile";
                                    using (OleDbCommand cmd2 = new OleDbCommand(p2query, conn))
                                    {
                                        // The cast unboxes, so the scalar must come back as an
                                        // Int32.
                                        int maxID = (int)cmd2.ExecuteScalar();
                                        DataGridViewRowCollection rows = profileGridView.Rows;
                                        foreach (DataGridViewRow r in rows)
                                        {
                                            bool o2 = false;
                                            string p = r.Cells[0].Value.ToString();
                                            string d = r.Cells[1].Value.ToString();
                                            TimeSpan ts;
                                            // TimeSpan.TryParse reads "00:03:00" as 3 minutes;
                                            // text it cannot read is stored as a zero duration
                                            // instead of stopping the save.
                                            if (!TimeSpan.TryParse(r.Cells[2].Value.ToString(), out ts))
                                                ts = TimeSpan.Parse("00:00:00");
                                            // A row added with newRowBtn and never ticked holds
                                            // null in its O2 cell, which is saved as false.
                                            if (r.Cells[3].Value == null)
                                                o2 = false;
                                            else
                                                o2 = Convert.ToBoolean(r.Cells[3].Value);

                                            double P = Convert.ToDouble(p);
                                            double D = Convert.ToDouble(d);
                                            string rowSQl = "INSERT INTO profiledata (profileID,pressure,gradient,[time],o2)" +
                                                                "VALUES(@profileID,@pressure,@gradient,@time,@o2)";
                                            OleDbCommand rCommand = new OleDbCommand(rowSQl, conn);
                                            try
                                            {
                                                rCommand.ExecuteNonQuery();
                                            }
                                            catch (OleDbException r1)
                                            {
                                                Console.WriteLine(r1.Message);
                                            }
                                            // OleDb binds by position, so the parameters below
                                            // follow the placeholder order of rowSQl; the Console
                                            // line prints the affected row count, 1 on success.
                                            using (OleDbCommand rCommand2 = new OleDbCommand(rowSQl, conn))
                                            {
                                                rCommand2.Parameters.Add("@profileID", OleDbType.Integer).Value =
                                                                            maxID;
                                                rCommand2.Parameters.Add("@pressure", OleDbType.Double).Value = P;
                                                rCommand2.Parameters.Add("@gradient", OleDbType.Double).Value = D;
                                                rCommand2.Parameters.Add("@time", OleDbType.DBTime).Value = ts;
                                                rCommand2.Parameters.AddWithValue("@o2", o2);
                                                Console.WriteLine(rCommand2.ExecuteNonQuery().ToString());
                                            }
                                        }
                                        if (conn.State == ConnectionState.Open)
                                        {
                                            conn.Close();
                                            conn.Dispose();
                                        }
                                        // Only reached when the profile insert succeeded; every
                                        // other path leaves the form open.
                                        this.Close();
                                    }
                                }
                            }
                            else
                            {
                                // Shown when the connection is not open after Open; the profile is
                                // not created.
                                MessageBox.Show(Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("WindowDBConnectionErrorMessage"),
                                Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Database") + " " +
                                Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Connection") + " " +
                                Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Error"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("WindowProfileNameNotEnteredMessage"),
                    Classes.Utilities.MonoResourceManager.Instance.Rm.GetString("Error"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The red background marks the empty name field until
                    // profileNameTxtBx_MouseClick resets it.
                    profileNameTxtBx.BackColor = Color.Red;
                }
            }
        }
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Close is followed by an explicit Dispose, so nothing is saved and the form's
            // controls are released.
            this.Close();
            Dispose();
        }
        private void newRowBtn_Click(object sender, EventArgs e)
        {
            // The new row's cells start as null; the Time column shows "00:00:00" through its
            // NullValue but its Value is still null, so applyBtn_Click refuses the row until
            // pressure, rate and time are typed.
            profileGridView.Rows.Add(new DataGridViewRow());
        }
        private void delRowBtn_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed, even when several are selected; the grayed
            // first row of a new profile can be removed like any other.
            if (profileGridView.SelectedRows.Count > 0)
            {
                profileGridView.Rows.RemoveAt(profileGridView.SelectedRows[0].Index);
                profileGridView.Refresh();
            }
        }
        private bool ctrlProfileName(string val)
        {
            // The three tests all check for an empty string; any non-empty text, spaces included,
            // returns true.
            if (val == string.Empty || val.Length == 0 || val == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        private void profileGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report -1 for the row or column; only real cells are passed on.
            if (e.RowIndex != -1)
                if (e.ColumnIndex != -1)
                {
                    // setOtherCells writes cells itself, which raises this event again; leave has
                    // been cleared by then, so the nested call takes the non-leave branch.
                    setOtherCells(e.ColumnIndex, e.RowIndex);
                }
        }
        /// <summary>
        /// Derives the missing values of a row from the one just typed. The row must not be the
        /// first one where a branch reads the row before it (rowix - 1). Values are read as
        /// decimals, so text such as "12.5" counts.
        /// </summary>
        public void setOtherCells(int colix, int rowix)
        {
            string lFsw, lP, lT;
            if (profileGridView.Rows[rowix].Cells[0].Value != null)
                lP = profileGridView.Rows[rowix].Cells[0].Value.ToString();
            else
                lP = string.Empty;
            if (profileGridView.Rows[rowix].Cells[1].Value != null)
                lFsw = profileGridView.Rows[rowix].Cells[1].Value.ToString();
            else
                lFsw = string.Empty;
            if (profileGridView.Rows[rowix].Cells[2].Value != null)
                lT = profileGridView.Rows[rowix].Cells[2].Value.ToString();
            else
                lT = string.Empty;
            // Two modes: right after a CellLeave the first switch handles columns 1 and 2,
            // otherwise only column 2 is handled, and only when the time has three numeric parts.
            if (leave)
            {
                // Cleared before any cell is written so that the CellValueChanged events raised by
                // those writes do not run this branch again.
                leave = false;
                if (colix != 0)
                {//If current column is not 0 (pressure) proceeding
                    switch (colix)
                    {
                        case 0:
                            if (pressEmpty)
                            {
                                if (lFsw != string.Empty && lFsw != "")
                                {
                                    double hesaplanan = (Convert.ToDouble(lP) / Convert.ToDouble(lFsw));
                                    profileGridView.Rows[rowix].Cells[2].Value = secondsToFormat(hesaplanan * 60);
                                    profileGridView.Refresh();
                                }
                                if (lT != string.Empty && lT != "")
                                {
                                    double hesaplanan = (Convert.ToDouble(lP) / formatToSecondsDouble(lT));
                                    profileGridView.Rows[rowix].Cells[1].Value = hesaplanan.ToString();
                                    profileGridView.Refresh();
                                }
                            }
                            else
                            {
                                if (lFsw != string.Empty && lFsw != "")
                                {
                                    double hesaplanan = (Convert.ToDouble(lP) / Convert.ToDouble(lFsw));
                                    profileGridView.Rows[rowix].Cells[2].Value = secondsToFormat(hesaplanan * 60);
                                    profileGridView.Refresh();
                                }
                                else if (lT != string.Empty && lT != "")
                                {
                                    double hesaplanan = (Convert.ToDouble(lP) / formatToSecondsDouble(lT));
                                    profileGridView.Rows[rowix].Cells[1].Value = hesaplanan.ToString();
                                    profileGridView.Refresh();
                                }
                            }
                            break;
                        // The rate (column 1) was edited.
                        case 1:
                            // With no starting pressure the pressure is derived as time in minutes
                            // times the rate; for "00:30:00" and a rate of 2 that is 30 × 2 = 60.
                            if (pressEmpty)
                            {
                                if (lT != string.Empty && lT != "")
                                {
                                    if (Convert.ToDouble(lFsw) != 0)
                                    {
                                        // formatToSecondsDouble returns minutes, so the product is
                                        // in the rate's per-minute unit.
                                        double hesaplanan = formatToSecondsDouble(lT) * Convert.ToDouble(lFsw);
                                        profileGridView.Rows[rowix].Cells[0].Value = hesaplanan;
                                        profileGridView.Refresh();
                                    }
                                }
                            }
                            else
                            {
                                // With a pressure present the time is derived instead; a zero rate
                                // leaves the time as it is.
                                if (lFsw != string.Empty && lFsw != "")
                                {
                                    if (Convert.ToDouble(lFsw) != 0)
                                    {
                                        // With a non-zero pressure, the time is the pressure
                                        // change from the previous row divided by the rate, in
                                        // minutes. For example, from 30 to 60 at a rate of 10
                                        // gives 3 minutes, shown as "00:03:00". The first row has
                                        // no previous row, and its time is left as it is.
                                        if (Convert.ToDouble(lP) != 0 && rowix > 0)
                                        {
                                            double i = double.Parse(profileGridView.Rows[rowix - 1].Cells[0].Value.ToString());
                                            Double hesaplanan = Math.Abs(Convert.ToDouble(lP) - i) / Convert.ToDouble(lFsw);
                                            profileGridView.Rows[rowix].Cells[2].Value = minutesToFormat(hesaplanan);
                                        }
                                        else
                                        {
                                            if (rowix > 0)
                                            {

                                                // Pressure is zero here, so the step runs from the
                                                // previous row's pressure back to zero: a previous
                                                // pressure of 60 at a rate of 20 gives 3 minutes,
                                                // 180 seconds, "00:03:00". This path needs the
                                                // previous row's pressure to be non-null.
                                                string rowontemp = profileGridView.Rows[rowix - 1].Cells[0].Value.ToString();
                                                double rowontempval = Convert.ToDouble(rowontemp);
                                                double hesaplanan = rowontempval / Convert.ToDouble(lFsw);
                                                profileGridView.Rows[rowix].Cells[2].Value = secondsToFormat(hesaplanan * 60);
                                                profileGridView.Refresh();
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                            // The time (column 2) was edited.
                            if (pressEmpty)
                            {
                                if (lFsw != string.Empty && lFsw != "")
                                {
                                    if (Convert.ToDouble(lFsw) != 0)
                                    {
                                        // Pressure = rate × time in minutes; a rate of 2 and
                                        // "00:30:00" give 60.
                                        double hesaplanan = Convert.ToDouble(lFsw) * formatToSecondsDouble(lT);
                                        profileGridView.Rows[rowix].Cells[0].Value = hesaplanan;
                                        profileGridView.Refresh();
                                    }
                                }
                            }
                            else
                            {
                                if (lT != string.Empty && lT != "")
                                {
                                    // Only the exact text "0" skips the calculation; "0.0" goes on
                                    // to the rate calculation below.
                                    if (lP == "0")
                                    {
                                    }
                                    else
                                    {
                                        //Sadece sayı mı kontrol et
                                        int lTi;
                                        // The text is a bare whole number only when the mask was
                                        // not applied; the DateTime branch below handles the usual
                                        // "hh:mm:ss" text.
                                        if (int.TryParse(lT, out lTi))
                                        {//Sayı ise yap
                                            double hesaplanan = 0.0f;
                                            //Temiz Derinlikler
                                            double oncekiderinlik = 1000;
                                            double seciliderinlik = 1001;
                                            // Double.TryParse sets its out value to 0 when parsing
                                            // fails, so the starting values 1000 and 1001 are
                                            // never used and a non-numeric pressure counts as 0.
                                            Double.TryParse(profileGridView.Rows[rowix - 1].Cells[0].Value.ToString(), out oncekiderinlik);
                                            Double.TryParse(profileGridView.Rows[rowix].Cells[0].Value.ToString(), out seciliderinlik);
                                            // rate = round(|P - previous P| / formatToSecondsDouble(T),
                                            // 2). For example, P = 60 after 0 and "00:30:00" give
                                            // 60 / 30 = 2.
                                            if (oncekiderinlik != seciliderinlik)
                                                hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                            else
                                                MessageBox.Show("Önceki derinlikle yeni derinlik aynı. Sürat 0 olacak!");
                                            // Written even when the two pressures are equal, in
                                            // which case the rate is 0.
                                            profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                            profileGridView.Refresh();
                                        }
                                        else
                                        {//Tarih ise yap
                                            DateTime tarih;
                                            // A time-only text such as "00:30:00" parses as a
                                            // DateTime, so the masked time normally lands here.
                                            if (DateTime.TryParse(lT, out tarih))
                                            {
                                                double hesaplanan = 0.0f;
                                                //Temiz Derinlikler
                                                double oncekiderinlik = 1000;
                                                double seciliderinlik = 1001;
                                                Double.TryParse(profileGridView.Rows[rowix - 1].Cells[0].Value.ToString(), out oncekiderinlik);
                                                Double.TryParse(profileGridView.Rows[rowix].Cells[0].Value.ToString(), out seciliderinlik);
                                                if (oncekiderinlik != seciliderinlik)
                                                    hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                                else
                                                    MessageBox.Show("Önceki derinlikle yeni derinlik aynı. Sürat 0 olacak!");
                                                profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                                profileGridView.Refresh();
                                            }
                                            else
                                            {
                                                //Tarih değil ve sayı değilse hiçbir şey yapma
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                }
            }
            else
            {

                // Not following a CellLeave: only a time edit with a pressure already present is
                // handled.
                switch (colix)
                {
                    case 2:
                        {//2.Kolonun sol tık durumunda yapılcaklar
                            if (pressEmpty)
                            {
                            }
                            else
                            {
                                // Target pressure "0": the rate is the previous pressure over the
                                // time; 60 over "00:20:00" gives 60 / 20 = 3.
                                if (lP == "0")
                                {
                                    // Partial mask text such as "12:__:00" fails this check and
                                    // leaves the rate untouched.
                                    if (tamTarihGirilmisMi(lT))
                                    {
                                        //Temiz Derinlikler
                                        double oncekiderinlik = double.Parse(profileGridView.Rows[rowix - 1].Cells[0].Value.ToString());
                                        // A rate of exactly "0" with a previous pressure of 0
                                        // leaves the cell as is; otherwise the rate is
                                        // recalculated.
                                        if (lFsw != "0")
                                        {
                                            double hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                            profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                            profileGridView.Refresh();
                                        }
                                        else
                                        {
                                            //Eğer önceki derinlik 0 ise hesaplanan 0 olur
                                            if (oncekiderinlik == double.Parse(lP))
                                            {
                                            }
                                            else
                                            {
                                                double hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                                profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                                profileGridView.Refresh();
                                            }
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                                else
                                {
                                    //Eğer Boş değil ise
                                    if (tamTarihGirilmisMi(lT))
                                    {
                                        //Temiz Derinlikler
                                        double oncekiderinlik = double.Parse(profileGridView.Rows[rowix - 1].Cells[0].Value.ToString());
                                        // Equal pressures mean no change, so the rate is set to 0
                                        // rather than divided.
                                        if (oncekiderinlik == double.Parse(lP))
                                        {
                                            profileGridView.Rows[rowix].Cells[1].Value = 0.0f;
                                            profileGridView.Refresh();
                                        }
                                        else
                                        {
                                            // Both branches below give the same rate here, since
                                            // the pressures already differ.
                                            if (lFsw != "0")
                                            {
                                                double hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                                profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                                profileGridView.Refresh();
                                            }
                                            else
                                            {
                                                //Eğer önceki derinlik 0 ise hesaplanan 0 olur
                                                if (oncekiderinlik == double.Parse(lP))
                                                {
                                                }
                                                else
                                                {
                                                    double hesaplanan = Math.Round((Math.Abs(Convert.ToDouble(lP) - oncekiderinlik) / formatToSecondsDouble(lT)), 2);
                                                    profileGridView.Rows[rowix].Cells[1].Value = hesaplanan;
                                                    profileGridView.Refresh();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        {//Solun haricindeki kolonlarda Sol tık yapılırken
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Returns true when the text has exactly three colon-separated parts that each parse as an
        /// Int32; "01:30:00" passes, while "1:30" and "01:3_:00" fail.
        /// </summary>
        private bool tamTarihGirilmisMi(string tarihselMetin)
        {
            string[] tarihselParca = tarihselMetin.Split(':');
            if (tarihselParca.Length == 3)
            {
                //İlk parçadan itibaren kontrol edilecek: Dakika,Saat,Saniye
                bool DakikaIsNumeric = false;
                bool SaatIsNumeric = false;
                bool SaniyeIsNumeric = false;
                int x;
                // Int32.TryParse allows leading and trailing spaces and a sign, so parts such as "
                // 5" or "-1" count as numeric.
                if (Int32.TryParse(tarihselParca[0], out x)) DakikaIsNumeric = true;
                if (Int32.TryParse(tarihselParca[1], out x)) SaatIsNumeric = true;
                if (Int32.TryParse(tarihselParca[2], out x)) SaniyeIsNumeric = true;
                if (DakikaIsNumeric && SaatIsNumeric && SaniyeIsNumeric)
                    return true;
                else
                    return false;
            }
            else return false;
        }
        /// <summary>
        /// Formats a count of seconds as "hh:mm:ss" with hours not wrapped at 24; 3725 gives 62
        /// minutes and 5 seconds, then 1 hour and 2 minutes, so "01:02:05".
        /// </summary>
        public string secondsToFormat(double seconds)
        {
            string format = "00:00:00";
            // Convert.ToInt32 rounds to the nearest integer with halves going to even: 180.5
            // becomes 180 and 181.5 becomes 182.
            int hsaniye = Convert.ToInt32(seconds);
            int hdakika = hsaniye / 60;
            hsaniye = hsaniye % 60;
            int hsaat = hdakika / 60;
            hdakika = hdakika % 60;
            string _saniye, _dakika, _saat;
            // Single digits get a leading zero; values of two or more digits, such as 125 hours,
            // are kept whole.
            if (hsaniye.ToString().Length == 1)
            {
                _saniye = "0" + hsaniye.ToString();
            }
            else
            {
                _saniye = hsaniye.ToString();
            }
            if (hdakika.ToString().Length == 1)
            {
                _dakika = "0" + hdakika.ToString();
            }
            else
            {
                _dakika = hdakika.ToString();
            }
            if (hsaat.ToString().Length == 1)
            {
                _saat = "0" + hsaat.ToString();
            }
            else
            {
                _saat = hsaat.ToString();
            }
            format = _saat + ":" + _dakika + ":" + _saniye;
            return format;
        }
        /// <summary>
        /// Formats minutes as "hh:mm:ss" through a TimeSpan; 3.5 gives "00:03:30".
        /// </summary>
        private string minutesToFormat(double minutes)
        {
            string format = "00:00:00";
            int hsaniye, hdakika, hsaat;
            string _saniye, _dakika, _saat;
            // Only the Hours, Minutes and Seconds components are used, so whole days are dropped
            // (1500 minutes, 25 hours, gives "01:00:00") and fractions of a second are cut off.
            System.TimeSpan t1 = TimeSpan.FromMinutes(minutes);

            hsaat = t1.Hours;
            hdakika = t1.Minutes;
            hsaniye = t1.Seconds;

            if (hsaniye.ToString().Length == 1)
            {
                _saniye = "0" + hsaniye.ToString();
            }
            else
            {
                _saniye = hsaniye.ToString();
            }
            if (hdakika.ToString().Length == 1)
            {
                _dakika = "0" + hdakika.ToString();
            }
            else
            {
                _dakika = hdakika.ToString();
            }
            if (hsaat.ToString().Length == 1)
            {
                _saat = "0" + hsaat.ToString();
            }
            else
            {
                _saat = hsaat.ToString();
            }
            format = _saat + ":" + _dakika + ":" + _saniye;
            return format;
        }
        /// <summary>
        /// Turns "hh:mm:ss" into minutes, not seconds: "01:30:30" gives 60 + 30 + 0.5 = 90.5.
        /// </summary>
        public double formatToSecondsDouble(string format)
        {
            // "0" is the text of the zero cells of a new profile's first row and maps to 0
            // minutes.
            if (format == "0")
                return 0;
            else
            {
                // The text must have at least three colon-separated parts, or the indexing below
                // throws; each part is read with the current culture.
                string[] dakikaSaniye = format.Split(':');
                double saat = Convert.ToDouble(dakikaSaniye[0]);
                double dakika = Convert.ToDouble(dakikaSaniye[1]);
                double saniye = Convert.ToDouble(dakikaSaniye[2]);
                return (saat * 60) + dakika + (saniye / 60);
            }
        }
        /// <summary>
        /// Records whether the row had a pressure before this edit began, which setOtherCells uses
        /// after the value changes.
        /// </summary>
        private void profileGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // For a row added with newRowBtn the pressure is null, so pressEmpty is true until a
            // pressure is entered.
            if (profileGridView.Rows[e.RowIndex].Cells[0].Value != null)
                pressEmpty = false;
            else
                pressEmpty = true;
        }
        private void profileGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Stays set until the next call to setOtherCells clears it.
            leave = true;
        }
        private void profileNameTxtBx_MouseClick(object sender, MouseEventArgs e)
        {
            // Undoes the red marking set when applyBtn_Click found no profile name.
            if (profileNameTxtBx.BackColor == Color.Red)
            {
                profileNameTxtBx.BackColor = Color.White;
            }
        }
    }
}
