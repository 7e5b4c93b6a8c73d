/*
 * Lets the user rewrite the steps still ahead in a running step profile, whose rows hold pressure,
 * speed, time and an O2 flag. On load, grid row 0 shows the current state (depth / 10, speed 0,
 * and a clock that a one-second timer advances), and the rows below it are copied from the profile
 * table past the active step. An edit to one cell of a row recomputes another cell of that row
 * through three grid events that share the leave and pressEmpty flags. Apply rebuilds the table
 * from the earlier steps plus the grid rows, while the load item swaps in a profile read over
 * OleDb. Both pass the table, the summed start time in tenths of a second and the new step index
 * to MainForm.updateModifiedTable, then close.
 */
using JThomas.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;
using norletro.Classes.Utilities;

namespace norletro
{
    /// <summary>
    /// Cancel, apply and the load item each clear MainForm.disableSpaceEnter before Close, and
    /// Modify_FormClosing clears it again when the form closes by other means, such as its close
    /// box.
    /// </summary>
    public class Modify : Form
    {
        /// <summary>
        /// The profile table passed in. Tables[0] is read by column index: 2 pressure, 3 speed, 4
        /// time, 5 O2, with 0 and 1 written as 0 on rebuild. Apply and the load item clear and
        /// refill this same DataSet in place before passing it to MainForm.
        /// </summary>
        DataSet loadedProfileDataSet;
        /// <summary>
        /// Raw depth as passed in; every place it is shown or stored divides it by 10, so 300
        /// appears as 30.
        /// </summary>
        double depth;
        /// <summary>
        /// Index in Tables[0] of the active step. Modify_Load reads the row before it, and
        /// applyBtn_Click moves it two rows on to match the rebuilt table.
        /// </summary>
        int activeStepNumber;
        /// <summary>
        /// Reassigned by each using block that opens a database connection, so it refers to a live
        /// connection only inside that block.
        /// </summary>
        OleDbConnection conn;
        String connectionString = Properties.Settings.Default.dbConnectionString;
        /// <summary>
        /// Replacement profile filled by loadReplacementTableSteps. Unlike loadedProfileDataSet,
        /// its columns are 0 pressure, 1 speed, 2 time and 3 O2.
        /// </summary>
        DataSet selectedProfileTable;
        /// <summary>
        /// Seconds since the form loaded, one per tick of the 1000 ms timer; shown as the time of
        /// grid row 0.
        /// </summary>
        int timerTickCounter = 0;
        int otherTimerTickCounter = 0;
        /// <summary>
        /// Seconds already spent on the active step. The constructor truncates the double it
        /// receives, so 90.8 becomes 90.
        /// </summary>
        int passedTimeOnActiveStep = 0;
        /// <summary>
        /// Speed (column 3) of the active step; 0 marks a hold and decides how the first remaining
        /// row's time is filled.
        /// </summary>
        double activeSpeed = 0;
        double oncekiHizHesaplamaIcin = 0;

        /// <summary>
        /// Set by CellLeave and consumed by setOtherCells, which takes its first switch when the
        /// flag is set and its second when it is not.
        /// </summary>
        bool leave = false;
        /// <summary>
        /// True when the edited row's pressure cell was empty as the edit began; setOtherCells then
        /// derives pressure instead of speed or time.
        /// </summary>
        bool pressEmpty = true;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem newRowBtn;
        private ToolStripMenuItem delRowBtn;
        private ToolStripMenuItem applyBtn;
        private ToolStripMenuItem cancelBtn;
        private DataGridView dataGridView1;
        private Timer timer1;
        private DataGridView dataGridView2;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem seçileniYükleToolStripMenuItem;
        private DataGridViewTextBoxColumn pressureCol;
        private DataGridViewTextBoxColumn speedCol;
        private DataGridViewMaskedTextColumn timeCol;
        private DataGridViewCheckBoxColumn o2Col;
        private IContainer components = null;

        public Modify(DataSet loadedProfileDataSet, int activeStepNumber, double depth, double passedTimeOnActiveStep)
        {
            // InitializeComponent must run before setLanguage, which writes to the menu items it
            // creates. setLanguage does not read its argument, so null is enough for this first
            // call.
            InitializeComponent();
            setLanguage(null);
            this.depth = depth;
            this.loadedProfileDataSet = loadedProfileDataSet;
            this.activeStepNumber = activeStepNumber;

            this.passedTimeOnActiveStep = (int)passedTimeOnActiveStep;

            // Later language changes published on the general channel reach setLanguage and
            // relabel the menu while the form is open.
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void Modify_Load(object sender, EventArgs e)
        {
            // Starts the one-second clock for row 0; its Tick also refreshes the time of row 1.
            timer1.Enabled = true;
            int satir = 0;
            // Reads the row before the active one, so activeStepNumber must be at least 1; at 0
            // the index is -1 and the lookup throws.
            oncekiHizHesaplamaIcin = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber - 1][3]);
            activeSpeed = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber][3]);

            // Row 0 is the live current-state row. The timer rewrites its time each second, and
            // applyBtn_Click stores it as a step between the kept rows and the edited rows.
            dataGridView1.Rows.Add(new DataGridViewRow());
            dataGridView1.Rows[0].Cells[0].Value = depth / 10; // Current Depth
            dataGridView1.Rows[0].Cells[1].Value = 0; // Current Speed
            // With timerTickCounter still 0, this writes "00:00:00".
            dataGridView1.Rows[0].Cells[2].Value = SecondToTime(timerTickCounter); // Current Time

            bool ilkTimeHucrenaYaz = true;

            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                // Rows at index activeStepNumber + 1 or lower are skipped, so with
                // activeStepNumber 2 the grid continues with profile row 4.
                if (satir > activeStepNumber + 1)
                {
                    // Cloning row 0 gives the new row the grid's four columns; each of its cells
                    // is then set explicitly.
                    DataGridViewRow dataRow = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                    dataRow.Cells[0].Value = row[2].ToString(); // Press
                    dataRow.Cells[1].Value = row[3].ToString(); // Speed

                    if (ilkTimeHucrenaYaz && activeSpeed != 0)
                    {
                        // The first remaining row gets a time rebuilt from the distance left over
                        // its speed, in minutes. For example, target 60, current depth 300 (shown
                        // as 30) and speed 10 give |60 - 30| / 10 = 3 minutes, written as
                        // "00:03:00". A hold (speed 0) in that row keeps its own stored time.
                        dataRow.Cells[2].Value = System.Convert.ToDouble(row[3]) != 0 ? minutesToFormat(Math.Abs(System.Convert.ToDouble(row[2]) - depth / 10) / System.Convert.ToDouble(row[3])) : longDateToTime(row[4].ToString()); // Time
                        ilkTimeHucrenaYaz = false;
                    }
                    else
                    {
                        // When the active step holds (speed 0), the first remaining row shows the
                        // time already spent on that step; the rows after it keep their stored time.
                        if (activeSpeed == 0 && ilkTimeHucrenaYaz)
                        {
                            string minSecTotalString = secondsToFormat(passedTimeOnActiveStep);
                            dataRow.Cells[2].Value = minSecTotalString;
                            ilkTimeHucrenaYaz = false;
                        }
                        else
                        {
                            // Stored times may carry a leading date token; longDateToTime keeps
                            // only the time part.
                            dataRow.Cells[2].Value = longDateToTime(row[4].ToString()); // Time
                        }
                    }

                    // bool.TryParse yields false for an empty or unreadable O2 value, so such a
                    // row shows an unticked box.
                    bool hucreCheckDeger = false;
                    bool.TryParse(row[5].ToString(), out hucreCheckDeger);
                    dataRow.Cells[3].Value = hucreCheckDeger;
                    dataGridView1.Rows.Add(dataRow);
                }
                satir++;
            }
            // The profile picker is filled only after the grid is built; a database error there is
            // reported and leaves the grid as it is.
            loadComboBox();
        }

        /// <summary>
        /// Returns the second space-separated token of form, or form unchanged if it has no space.
        /// A value made of a date, a space and a time thus gives the time, and any text after a
        /// second space is dropped.
        /// </summary>
        private string longDateToTime(string form)
        {
            string[] elems = form.Split(' ');
            if (elems.Length > 1) return elems[1];
            else return form;
        }

        /// <summary>
        /// Looks up the form title and four menu texts by key in the shared resource manager; the
        /// event argument is not read.
        /// </summary>
        private void setLanguage(LanguageChangeEvent obj)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Modify");
            newRowBtn.Text = MonoResourceManager.Instance.Rm.GetString("Insert");
            delRowBtn.Text = MonoResourceManager.Instance.Rm.GetString("Delete");
            applyBtn.Text = MonoResourceManager.Instance.Rm.GetString("Okay");
            cancelBtn.Text = MonoResourceManager.Instance.Rm.GetString("Cancel");
        }

        /// <summary>
        /// Binds the toolbar combo box to all rows of the profile table, showing ProfileName and
        /// yielding ID as SelectedValue, which seçileniYükleToolStripMenuItem_Click casts to int.
        /// </summary>
        private void loadComboBox()
        {

            try
            {
                using (conn = new OleDbConnection(connectionString))
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                        string sql = "SELECT * FROM profile";

                        using (OleDbCommand command = new OleDbCommand(sql, conn))
                        {
                            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                            DataSet profiles = new DataSet();
                            adapter.Fill(profiles);

                            toolStripComboBox1.ComboBox.DataSource = profiles.Tables[0];
                            toolStripComboBox1.ComboBox.DisplayMember = "ProfileName";
                            toolStripComboBox1.ComboBox.ValueMember = "ID";

                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure while opening or reading the profile list is shown in a message box
                // and written to the console; the combo box then stays unbound and the form stays
                // open.
                MessageBox.Show(exception.Message);
                Console.WriteLine(exception.Message);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        private void newRowBtn_Click(object sender, EventArgs e)
        {
            // With the grid's default RowHeaderSelect mode, a row counts as selected only after
            // its header is clicked. Selecting a single cell leaves SelectedRows empty, and the
            // button then does nothing.
            if (dataGridView1.SelectedRows.Count >= 1)
            {
                int index = dataGridView1.SelectedRows[0].Index;
                // The blank row is placed above the selected row and has no values. apply refuses
                // it until it is filled in or deleted.
                dataGridView1.Rows.Insert(index, new DataGridViewRow());
            }
        }

        private void delRowBtn_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count >= 1)
            {
                // MultiSelect is off, so at most one row is selected, and only that row is
                // removed.
                dataGridView1.Rows.RemoveAt(dataGridView1.SelectedRows[0].Index);
                dataGridView1.Refresh();
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Hands space and enter back to MainForm and closes without touching the profile
            // table.
            MainForm.Instance.disableSpaceEnter = false;
            Close();
        }

        private void applyBtn_Click(object sender, EventArgs e)
        {
            // Every cell in columns 0 to 2 must hold a value: a row left blank is refused before
            // anything is changed.
            if (dataGridView1.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[0].Value == null || r.Cells[1].Value == null || r.Cells[2].Value == null))
            {
                MessageBox.Show("Boş hücreli satır var. Satırı doldurun ya da silin!");
                return;
            }
            MainForm.Instance.changeModifyStatus();
            // The kept steps are buffered as strings in RowDatas because the table is cleared
            // below before being rebuilt.
            List<RowDatas> lists = new List<RowDatas>();
            int satir = 0;

            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                // Keeps rows 0 to activeStepNumber inclusive, with times cut to their time token.
                // An empty O2 value counts as false; any other value goes through
                // Convert.ToBoolean, which throws unless it reads as true or false.
                if (satir <= activeStepNumber)
                {
                    bool o2 = false;

                    if (row[5].ToString() != string.Empty)
                    {
                        o2 = Convert.ToBoolean(row[5].ToString());
                    }

                    RowDatas datas = new RowDatas(row[2].ToString(), row[3].ToString(), longDateToTime(row[4].ToString()), o2);
                    lists.Add(datas);
                }
                satir++;
            }

            // From here the DataSet passed in is empty and is refilled from lists in order.
            loadedProfileDataSet.Tables[0].Rows.Clear();

            // All grid rows follow, row 0 included, so the current state (depth / 10, its speed
            // and the elapsed clock) becomes the step right after the kept ones.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                bool o2 = false;

                // An O2 cell that was never set stays null and counts as false.
                if (row.Cells[3].Value != null)
                {
                    o2 = Convert.ToBoolean(row.Cells[3].Value);
                }

                RowDatas datas = new RowDatas(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString(), o2);
                lists.Add(datas);
            }

            //(profieID, pressure, gradient, time, o2)

            foreach (RowDatas list in lists)
            {
                // Columns 0 and 1 are written as 0 for every rebuilt row.
                DataRow newRow = loadedProfileDataSet.Tables[0].NewRow();
                newRow[0] = 0; // profileID; Daha sonradan set edilecek!!
                newRow[1] = 0;
                newRow[2] = list.press; // Pressure
                newRow[3] = list.speed; // Gradient
                newRow[4] = list.time; // Time
                newRow[5] = list.o2; // Db'deki alan adı "o2", tablodaki alan adı "hold"
                loadedProfileDataSet.Tables[0].Rows.Add(newRow);
            }

            // This is the index of the first grid row after row 0 in the rebuilt table. With
            // activeStepNumber 2, kept rows are 0 to 2, grid row 0 sits at 3 and the first edited
            // step at 4.
            activeStepNumber = activeStepNumber + 2; // Önceki adımları almak için!

            // Sums the times of all rows before that index into tenths of a second: "00:03:00"
            // parses as 180 s, which is 180000 ms, and adds 1800. Each time must parse as a time
            // of day, so a value of 24 hours or more throws FormatException.
            int i = 0;
            int activeStepStartInTenths = 0;
            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                if (i < activeStepNumber)
                {
                    DateTime dateTimeFormat = (DateTime.Parse(row[4].ToString()));
                    TimeSpan sp = dateTimeFormat.TimeOfDay;

                    // Integer division drops anything below a tenth of a second.
                    activeStepStartInTenths += ((int)sp.TotalMilliseconds) / 100;
                }
                i++;
            }


            MainForm.Instance.disableSpaceEnter = false;
            // MainForm receives the rebuilt table, the start time of the first edited step and
            // that step's index.
            MainForm.Instance.updateModifiedTable(loadedProfileDataSet, activeStepStartInTenths, activeStepNumber);
            Close();

            dataGridView2.DataSource = loadedProfileDataSet.Tables[0];
        }

        /// <summary>
        /// Returns the rows of Tables[0] after the active step, in table order, as the table's own
        /// row objects.
        /// </summary>
        private List<DataRow> getPassedRows()
        {
            List<DataRow> rows = new List<DataRow>();

            int satir = 0;
            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                if (satir > activeStepNumber)
                {
                    DataRow row2 = loadedProfileDataSet.Tables[0].NewRow();

                    DataRow orijRow = loadedProfileDataSet.Tables[0].Rows[satir];

                    row2[2] = orijRow[2];
                    row2[3] = orijRow[3];
                    row2[4] = orijRow[4];

                    rows.Add(orijRow);
                }
                satir++;
            }

            return rows;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each write to a cell raises CellValueChanged, so setOtherCells runs for column 2 of
            // rows 0 and 1 every second and consumes a pending leave flag.
            timerTickCounter++;

            // SecondToDateTime adds the count to midnight, and TimeOfDay.ToString gives hh:mm:ss,
            // so 75 ticks show "00:01:15" and the clock returns to zero after 24 hours.
            dataGridView1.Rows[0].Cells[2].Value = SecondToDateTime(timerTickCounter).TimeOfDay.ToString();

            // A hold (speed 0) or a row not yet filled in keeps its time.
            if (dataGridView1.Rows.Count > 1 && dataGridView1.Rows[1].Cells[0].Value != null && Convert.ToDouble(dataGridView1.Rows[1].Cells[1].Value) != 0)
            {
                // calculateTime ignores the tick count, so row 1 keeps the same time unless its
                // pressure or speed, or row 0's pressure, changes.
                dataGridView1.Rows[1].Cells[2].Value = calculateTime(timerTickCounter).TimeOfDay.ToString();
            }
        }

        /// <summary>
        /// Returns |pressure of row 1 - pressure of row 0| / speed of row 1, in minutes, turned
        /// into seconds on today's date. For example, (60 - 30) / 10 = 3 minutes, which is 180 s,
        /// shown as 00:03:00. The second argument is not used. An ascent takes its time like a
        /// descent.
        /// </summary>
        private DateTime calculateTime(int second)
        {
            // Cells are read as text and parsed with double.Parse, so a non-numeric pressure or
            // speed throws FormatException; the timer skips calling this when the speed is 0.
            double duration = Math.Abs(double.Parse(dataGridView1.Rows[1].Cells[0].Value.ToString()) -
                double.Parse(dataGridView1.Rows[0].Cells[0].Value.ToString()))
                / double.Parse(dataGridView1.Rows[1].Cells[1].Value.ToString());
            // The cast truncates: 1.25 minutes become 75 seconds, and 0.999 minutes become 59.
            return SecondToDateTime((int)(duration * 60));
        }

        /// <summary>
        /// Turns seconds into hh:mm:ss by adding them to midnight today: 75 gives "00:01:15".
        /// TimeOfDay stays under one day, so 90000 seconds give "01:00:00". Its text has no space,
        /// so the split returns it whole.
        /// </summary>
        public string SecondToTime(int zaman_sn)
        {
            TimeSpan sp = TimeSpan.FromSeconds(zaman_sn);
            DateTime ds = DateTime.Today.Add(sp);
            String[] zaman = ds.TimeOfDay.ToString().Split(' ');
            return zaman[0];
        }

        /// <summary>
        /// Midnight of the current local day plus zaman_sn seconds; callers read only its
        /// TimeOfDay.
        /// </summary>
        public DateTime SecondToDateTime(int zaman_sn)
        {
            DateTime now = DateTime.Now;
            DateTime dt = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            return dt.AddSeconds(zaman_sn);
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            leave = true;
        }

        /// <summary>
        /// pressEmpty is overwritten at each edit start and not reset afterwards, so changes made
        /// by code read the value left by the last user edit, whichever row that was in.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dataGridView1.Rows[e.RowIndex].Cells[0].Value != null)
            {
                pressEmpty = false;
            }
            else
            {
                pressEmpty = true;
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 as an index and are skipped. Every other change, whether from
            // the user or from code such as the timer, goes to setOtherCells.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
                setOtherCells(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Fills in a cell of row rowix from the row's other cells after column colix changed.
        /// Cells are read as text, with null giving an empty string. Times go through
        /// formatToSecondsDouble, which yields minutes, so pressure = speed × minutes and speed =
        /// pressure change ÷ minutes.
        /// </summary>
        public void setOtherCells(int colix, int rowix)
        {
            string speed;
            string pressure;
            string time;

            if (dataGridView1.Rows[rowix].Cells[0].Value != null) pressure = dataGridView1.Rows[rowix].Cells[0].Value.ToString();
            else pressure = string.Empty;

            if (dataGridView1.Rows[rowix].Cells[1].Value != null) speed = dataGridView1.Rows[rowix].Cells[1].Value.ToString();
            else speed = string.Empty;

            if (dataGridView1.Rows[rowix].Cells[2].Value != null) time = dataGridView1.Rows[rowix].Cells[2].Value.ToString();
            else time = string.Empty;

            if (leave)
            {
                // Cleared before any cell is written, so the CellValueChanged raised by those
                // writes lands in the else branch instead of being recomputed by this switch.
                leave = false;
                if (colix != 0)
                {
                    switch (colix)
                    {
                        case 0:
                            if (pressEmpty)
                            {
                                if (speed != string.Empty && speed != "")
                                {
                                    double timeInMinutes = Convert.ToDouble(pressure) / Convert.ToDouble(speed);
                                    dataGridView1.Rows[rowix].Cells[2].Value = secondsToFormat(timeInMinutes * 60);

                                    dataGridView1.Refresh();
                                }
                                if (time != string.Empty && time != "")
                                {
                                    double newSpeed = (Convert.ToDouble(pressure) / formatToSecondsDouble(time));
                                    dataGridView1.Rows[rowix].Cells[1].Value = newSpeed.ToString();
                                    dataGridView1.Refresh();
                                }
                            }
                            else
                            {

                                if (speed != string.Empty && speed != "")
                                {
                                    double timeInMinutes = Convert.ToDouble(pressure) / Convert.ToDouble(speed);
                                    dataGridView1.Rows[rowix].Cells[2].Value = secondsToFormat(timeInMinutes * 60);
                                    dataGridView1.Refresh();
                                }
                                else if (time != string.Empty && time != "")
                                {
                                    double newSpeed = (Convert.ToDouble(pressure) / formatToSecondsDouble(time));
                                    dataGridView1.Rows[rowix].Cells[1].Value = newSpeed.ToString();
                                    dataGridView1.Refresh();
                                }
                            }
                            break;
                        // The speed cell was edited.
                        case 1:
                            if (pressEmpty)
                            {
                                if (time != string.Empty && time != "")
                                {
                                    // A decimal speed such as "1.5" counts too.
                                    if ((Convert.ToDouble(speed)) != 0)
                                    {
                                        // Derives pressure from time and speed: "00:03:30" is 3.5
                                        // minutes, and at speed 10 it gives 35.
                                        double press = (formatToSecondsDouble(time)) * (Convert.ToDouble(speed));
                                        dataGridView1.Rows[rowix].Cells[0].Value = press;
                                        dataGridView1.Refresh();
                                    }
                                }
                            }
                            else
                            {
                                // With a pressure already in place, speed and the row above set
                                // the time.
                                if (speed != string.Empty && speed != "")
                                {
                                    if (Convert.ToDouble(speed) != 0)
                                    {
                                        // Uses the row above as the start pressure; row 0, the
                                        // current state, has none.
                                        if (Convert.ToDouble(pressure) != 0 && rowix > 0)
                                        {
                                            double oncekiDerinlik = (Convert.ToDouble(dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString()));
                                            double passedDepthOnCurrentRow = Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik);

                                            // For example, row above at 30, pressure 60 and speed
                                            // 10 give |60 - 30| / 10 = 3 minutes, written as
                                            // "00:03:00".
                                            double timeInMinutes = passedDepthOnCurrentRow / (Convert.ToDouble(speed));

                                            dataGridView1.Rows[rowix].Cells[2].Value = minutesToFormat(timeInMinutes);
                                        }
                                        else
                                        {
                                            if (rowix > 0)
                                            {
                                                // Mevcut satırdaki zamanı bulmak için önceki satırdaki basınç kullanılır.
                                                string derinlik = dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString();
                                                double oncekiDerinlik = Convert.ToDouble(derinlik);
                                                // At pressure 0 the distance is the row above's
                                                // pressure itself: 30 at speed 10 gives 3 minutes,
                                                // passed to secondsToFormat as 180 seconds.
                                                double zaman = (oncekiDerinlik / Convert.ToDouble(speed));
                                                dataGridView1.Rows[rowix].Cells[2].Value = secondsToFormat(zaman * 60);
                                                dataGridView1.Refresh();
                                            }
                                        }
                                    }
                                }
                            }



                            break;
                        case 2:
                            /* Seçili Column: Time
                             * time elle düzenlenirse speed hücresi hesaplanır.*/

                            if (pressEmpty)
                            {
                                if (speed != string.Empty && speed != "")
                                {
                                    if ((Convert.ToDouble(speed)) != 0)
                                    {
                                        // Pressure becomes speed × minutes: speed 10 and
                                        // "00:03:00" give 30.
                                        double press = (Convert.ToDouble(speed)) * (formatToSecondsDouble(time));
                                        dataGridView1.Rows[rowix].Cells[0].Value = press;
                                        dataGridView1.Refresh();
                                    }
                                }
                            }
                            else
                            {
                                if (time != string.Empty && time != "")
                                {
                                    // pressure is compared as text here.
                                    if (pressure != "0")
                                    {
                                        int tamSayiZaman;
                                        // A time that parses as a whole number takes this branch;
                                        // a masked value containing colons fails int.TryParse and
                                        // goes to the DateTime branch.
                                        if (int.TryParse(time, out tamSayiZaman))
                                        {
                                            double newSpeed = 0;
                                            double oncekiDerinlik = 1000;
                                            double yeniDerinlik = 1001;
                                            // TryParse overwrites the starting values and sets 0
                                            // when a cell cannot be read, so two unreadable cells
                                            // compare equal and leave speed at 0.
                                            double.TryParse(dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString(), out oncekiDerinlik);
                                            double.TryParse(dataGridView1.Rows[rowix].Cells[0].Value.ToString(), out yeniDerinlik);
                                            if (oncekiDerinlik != yeniDerinlik)
                                            {
                                                // Speed is rounded to two places: row above at 30,
                                                // pressure 60 and "00:07:00" give 30 / 7 = 4.29.
                                                newSpeed = Math.Round(Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik) / formatToSecondsDouble(time), 2);
                                            }
                                            else
                                            {
                                                MessageBox.Show("Önceki derinlikle yeni derinlik aynı. Sürat 0 olacak!");
                                            }
                                            dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                            dataGridView1.Refresh();
                                        }
                                        else
                                        {
                                            DateTime girilenZaman;
                                            if (DateTime.TryParse(time, out girilenZaman))
                                            {
                                                // rowix - 1 > 0 admits only row 2 onwards; row 1,
                                                // the first step after the current state, is left as
                                                // it is.
                                                if (rowix - 1 > 0)
                                                {
                                                    double newSpeed = 0;
                                                    double oncekiDerinlik = 1000;
                                                    double yeniDerinlik = 1001;
                                                    double.TryParse(dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString(), out oncekiDerinlik);
                                                    double.TryParse(dataGridView1.Rows[rowix].Cells[0].Value.ToString(), out yeniDerinlik);
                                                    if (oncekiDerinlik != yeniDerinlik)
                                                    {
                                                        newSpeed = Math.Round(Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik) / formatToSecondsDouble(time), 2);
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Önceki derinlikle yeni derinlik aynı. Sürat 0 olacak!");
                                                    }
                                                    dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                                    dataGridView1.Refresh();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                // Runs when leave is not set. Only a time change in a row whose pressure was
                // filled at edit start is handled, and only from row 2 onwards.
                switch (colix)
                {
                    case 2:
                        if (!pressEmpty)
                        {
                            if (pressure == "0")
                            {
                                // tamTarihGirilmisMi requires three numeric colon-separated parts,
                                // so a partly typed time changes nothing.
                                bool everythingIsAllRight = tamTarihGirilmisMi(time);
                                if (everythingIsAllRight)
                                {
                                    if (rowix - 1 > 0)
                                    {
                                        double oncekiDerinlik = Double.Parse(dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString());
                                        // speed is compared as text. With pressure 0 the distance
                                        // is the row above's pressure: 60 over "00:05:00" gives
                                        // 12, and both branches compute that same value.
                                        if (speed != "0")
                                        {
                                            double passedDepthOnCurrentRow = Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik);
                                            double newSpeed = Math.Round(passedDepthOnCurrentRow / formatToSecondsDouble(time), 2);
                                            dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                            dataGridView1.Refresh();
                                        }
                                        else
                                        {
                                            // When speed is "0" and the row above is also at 0,
                                            // the row is left untouched.
                                            if (oncekiDerinlik != Double.Parse(pressure))
                                            {
                                                double passedDepthOnCurrentRow = Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik);
                                                double newSpeed = Math.Round(passedDepthOnCurrentRow / formatToSecondsDouble(time), 2);
                                                dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                                dataGridView1.Refresh();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool everythingIsAllRight = tamTarihGirilmisMi(time);
                                if (everythingIsAllRight)
                                {
                                    if (rowix - 1 > 0)
                                    {
                                        double oncekiDerinlik = Convert.ToDouble(dataGridView1.Rows[rowix - 1].Cells[0].Value.ToString());

                                        // Mevcut derinlik, önceki derinlik ile aynı ise:
                                        // Süratin 0 olması doğru olanı.
                                        if (oncekiDerinlik == Convert.ToDouble(pressure))
                                        {
                                            // Writes 0 as a float, where the other branches write
                                            // doubles.
                                            dataGridView1.Rows[rowix].Cells[1].Value = 0f;
                                            dataGridView1.Refresh();
                                        }
                                        else
                                        {

                                            if (speed != "0")
                                            {
                                                double passedDepthOnCurrentRow = Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik);
                                                // For example, row above at 60, pressure 30 and
                                                // "00:05:00" give |30 - 60| / 5 = 6.
                                                double newSpeed = Math.Round(passedDepthOnCurrentRow / formatToSecondsDouble(time), 2);
                                                dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                                dataGridView1.Refresh();
                                            }
                                            else if (oncekiDerinlik != Convert.ToDouble(pressure))
                                            {
                                                double passedDepthOnCurrentRow = Math.Abs(Convert.ToDouble(pressure) - oncekiDerinlik);
                                                double newSpeed = Math.Round(passedDepthOnCurrentRow / formatToSecondsDouble(time), 2);
                                                dataGridView1.Rows[rowix].Cells[1].Value = newSpeed;
                                                dataGridView1.Refresh();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        // Tarihsel formatta tam olarak tüm inputlar girilmiş mi?
        private bool tamTarihGirilmisMi(string tarihselMetin)
        {
            // "00:03:00" splits into three numeric parts and passes; "00:03" has two parts and
            // fails. int.TryParse accepts a sign and surrounding spaces, so " 1:-2:03" also
            // passes.
            string[] elements = tarihselMetin.Split(':');

            if (elements.Length == 3)
            {

                bool elem0 = false;
                bool elem1 = false;
                bool elem2 = false;

                int tempHolder;
                if (int.TryParse(elements[0], out tempHolder))
                {
                    elem0 = true;
                }

                int tempHolder2;
                if (int.TryParse(elements[1], out tempHolder2))
                {
                    elem1 = true;
                }

                int tempHolder3;
                if (int.TryParse(elements[2], out tempHolder3))
                {
                    elem2 = true;
                }

                if (elem0 & elem1 & elem2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Formats minutes as hh:mm:ss from the TimeSpan's hour, minute and second parts: 3.5 gives
        /// "00:03:30". Whole days are dropped, so 1500 minutes (25 hours) give "01:00:00", and any
        /// fraction of a second is cut off.
        /// </summary>
        private string minutesToFormat(double minutes)
        {
            string format = "00:00:00";
            TimeSpan sp = TimeSpan.FromMinutes(minutes);

            int toplamSaat = sp.Hours;
            int toplamDakika = sp.Minutes;
            int toplamSaniye = sp.Seconds;
            string strToplamSaniye;
            string strToplamDakika;
            string strToplamSaat;

            // Single-digit parts get a leading zero, so 5 becomes "05".
            if (toplamSaniye.ToString().Length == 1)
                strToplamSaniye = "0" + toplamSaniye;
            else
                strToplamSaniye = "" + toplamSaniye;

            if (toplamDakika.ToString().Length == 1)
                strToplamDakika = "0" + toplamDakika;
            else
                strToplamDakika = "" + toplamDakika;

            if (toplamSaat.ToString().Length == 1)
                strToplamSaat = "0" + toplamSaat;
            else
                strToplamSaat = "" + toplamSaat;


            format = strToplamSaat + ":" + strToplamDakika + ":" + strToplamSaniye;
            return format;
        }

        public double formatToSecondsDouble(string format)
        {
            if (format == "0")
            {
                return 0;
            }
            else
            {
                string[] elems = format.Split(':');
                double hours = Convert.ToDouble(elems[0]);
                double minutes = Convert.ToDouble(elems[1]);
                double seconds = Convert.ToDouble(elems[2]);

                return hours * 60 + minutes + seconds / 60;
            }
        }

        /// <summary>
        /// Takes a number and formats it as three two-digit fields, splitting it by 60 twice. For
        /// example, 210 gives "00:03:30". Input is rounded to an int first, with banker's rounding,
        /// and 360000 (100 hours) or more widens the first field past two digits.
        /// </summary>
        public string secondsToFormat(double seconds)
        {
            string format = "00:00:00";

            int toplamSaniye = Convert.ToInt32(seconds);

            // For example, 3725 seconds give 62 minutes and 5 seconds, then 1 hour and 2 minutes,
            // which is "01:02:05".
            int toplamDakika = toplamSaniye / 60;

            toplamSaniye = toplamSaniye % 60;
            int toplamSaat = toplamDakika / 60;
            toplamDakika = toplamDakika % 60;


            string strToplamSaniye;
            string strToplamDakika;
            string strToplamSaat;

            if (toplamSaniye.ToString().Length == 1)
                strToplamSaniye = "0" + toplamSaniye;
            else
                strToplamSaniye = "" + toplamSaniye;

            if (toplamDakika.ToString().Length == 1)
                strToplamDakika = "0" + toplamDakika;
            else
                strToplamDakika = "" + toplamDakika;

            if (toplamSaat.ToString().Length == 1)
                strToplamSaat = "0" + toplamSaat;
            else
                strToplamSaat = "" + toplamSaat;

            format = strToplamSaat + ":" + strToplamDakika + ":" + strToplamSaniye;

            return format;
        }

        /// <summary>
        /// Runs on every close, including the window's close box, so MainForm takes space and enter
        /// again however the form is closed.
        /// </summary>
        private void Modify_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }

        private void seçileniYükleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedValue is the ID column of the bound profile table, unboxed to int; with
            // nothing selected it is null and the cast throws.
            int selectedTableID = (int)toolStripComboBox1.ComboBox.SelectedValue;
            // The order matters: the replacement rows are read before the grid is rebuilt from
            // them, and the grid is rebuilt before its rows are copied into the table for
            // MainForm.
            loadReplacementTableSteps(selectedTableID);
            loadReplacementTableToDataGridView();
            loadReplacedTableToMainForm();
        }

        private void loadReplacementTableSteps(int selectedTableID)
        {
            // An ID of 0 reads nothing and leaves selectedProfileTable as an earlier load set it.
            if (selectedTableID != 0)
            {
                using (conn = new OleDbConnection(connectionString))
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }

                    // OleDb binds ? placeholders by position, so the parameter names below only
                    // label them.
                    string q1 = "SELECT ProfileName FROM profile WHERE ID = ?";
                    // No ORDER BY is given, so the steps arrive in whatever order the provider
                    // returns them.
                    string q2 = "SELECT pressure, gradient, time, o2 FROM profiledata WHERE profileID = ?";

                    using (OleDbCommand command = new OleDbCommand(q1, conn))
                    {
                        command.Parameters.Add("@ID", OleDbType.Integer).Value = selectedTableID;
                        string pName = (string)command.ExecuteScalar();
                    }

                    using (OleDbCommand command = new OleDbCommand(q2, conn))
                    {
                        command.Parameters.Add("@ProfileID", OleDbType.Integer).Value = selectedTableID;
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                        {
                            this.selectedProfileTable = new DataSet();
                            adapter.Fill(this.selectedProfileTable);
                            // The first step read is dropped before use; with no rows, RemoveAt(0)
                            // throws.
                            this.selectedProfileTable.Tables[0].Rows.RemoveAt(0);
                        }
                    }

                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid below row 0 from selectedProfileTable, joining the current depth to
        /// the replacement's first depth. The depths are compared exactly as doubles: row 0 holds
        /// depth / 10, and column 0 of the replacement holds its first pressure.
        /// </summary>
        private void loadReplacementTableToDataGridView()
        {
            double userChosenDepth = Convert.ToDouble(dataGridView1.Rows[0].Cells[0].Value.ToString());
            DataRow firstRowOfUserChosenTable = selectedProfileTable.Tables[0].Rows[0];
            double firstDepthOfReplacementTable = Convert.ToDouble(firstRowOfUserChosenTable[0].ToString());

            // Keeps row 0, so the live clock row survives the rebuild.
            clearDataGridViewRows();

            // Same depth: the replacement rows are copied one to one.
            if (userChosenDepth == firstDepthOfReplacementTable)
            {
                foreach (DataRow row in selectedProfileTable.Tables[0].Rows)
                {
                    DataGridViewRow dataRow = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                    dataRow.Cells[0].Value = row[0];
                    dataRow.Cells[1].Value = row[1];
                    dataRow.Cells[2].Value = row[2];
                    bool hucreCheckDeger = false;
                    bool.TryParse(row[3].ToString(), out hucreCheckDeger);
                    dataRow.Cells[3].Value = hucreCheckDeger;
                    dataGridView1.Rows.Add(dataRow);
                }
            }
            else if (userChosenDepth > firstDepthOfReplacementTable)
            {
                //Yukarı taban suyuna çıkma senaryosu

                double displayCurrentSpeed = 1;
                // When the current depth is greater, a lead-in row at the first replacement depth
                // with speed 1 comes before all replacement rows, the first one included. With
                // speed 1 the time is the difference read as minutes: from 50 to 30 is 20, giving
                // "00:20:00".
                double derinlikFarki = userChosenDepth - firstDepthOfReplacementTable;
                string minuteAndSecondFormat = minutesToFormat(derinlikFarki);
                DataGridViewRow newProfileFirstRow = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                newProfileFirstRow.Cells[0].Value = firstDepthOfReplacementTable;
                newProfileFirstRow.Cells[1].Value = displayCurrentSpeed;
                newProfileFirstRow.Cells[2].Value = minuteAndSecondFormat;
                newProfileFirstRow.Cells[3].Value = false;
                dataGridView1.Rows.Add(newProfileFirstRow);

                foreach (DataRow row in selectedProfileTable.Tables[0].Rows)
                {
                    DataGridViewRow dataRow = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                    dataRow.Cells[0].Value = row[0];
                    dataRow.Cells[1].Value = row[1];
                    dataRow.Cells[2].Value = row[2];
                    bool hucreCheckDeger = false;
                    bool.TryParse(row[3].ToString(), out hucreCheckDeger);
                    dataRow.Cells[3].Value = hucreCheckDeger;
                    dataGridView1.Rows.Add(dataRow);
                }
            }
            else
            {
                // Aşağı taban suyuna inme senaryosu

                // Geçilen derinlik yeni tablonun ilk hızına bölünerek süre hesaplanır.
                double derinlikFarki = firstDepthOfReplacementTable - userChosenDepth;

                DataRow newProfileFirstRow = selectedProfileTable.Tables[0].Rows[0];
                // Moving down: the time is the difference over the first row's gradient (column 1),
                // for example (40 - 30) / 5 = 2 minutes. The first profile row is then replaced by this lead-in row, and a
                // gradient of 0 divides by zero.
                double newProfileFirstSpeed = Convert.ToDouble(newProfileFirstRow[1].ToString());
                double frstPassedTime = derinlikFarki / newProfileFirstSpeed;
                string minuteAndSecondFormat = minutesToFormat(frstPassedTime);
                Console.WriteLine("Cell Hucre: " + minuteAndSecondFormat);

                DataGridViewRow dataRow = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                dataRow.Cells[0].Value = firstDepthOfReplacementTable;
                dataRow.Cells[1].Value = newProfileFirstSpeed;
                dataRow.Cells[2].Value = minuteAndSecondFormat;
                dataRow.Cells[3].Value = false;
                dataGridView1.Rows.Add(dataRow);

                bool ilkElemanMi = true;
                foreach (DataRow row in selectedProfileTable.Tables[0].Rows)
                {
                    if (!ilkElemanMi)
                    {
                        DataGridViewRow dataRow2 = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                        dataRow2.Cells[0].Value = row[0];
                        dataRow2.Cells[1].Value = row[1];
                        dataRow2.Cells[2].Value = row[2];
                        bool hucreCheckDeger = false;
                        bool.TryParse(row[3].ToString(), out hucreCheckDeger);
                        dataRow2.Cells[3].Value = hucreCheckDeger;
                        dataGridView1.Rows.Add(dataRow2);
                    }
                    ilkElemanMi = false;
                }
            }
        }

        private void clearDataGridViewRows()
        {
            // Re-adds the same row 0 object after clearing, so the current-state row keeps its
            // live time and new steps are appended after it.
            DataGridViewRow holdrow = dataGridView1.Rows[0];
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.Add(holdrow);
        }

        /// <summary>
        /// After a replacement, writes the grid into Tables[0] and hands it to MainForm. The table
        /// becomes rows 0 to activeStepNumber - 1 as they were, then a row for the active step at
        /// the current depth, then a hold row with the elapsed clock, then the grid rows after row
        /// 0. With activeStepNumber 3, that is kept rows 0 to 2, the two new rows at 3 and 4, and
        /// the first replacement step at 5.
        /// </summary>
        private void loadReplacedTableToMainForm()
        {
            int satir = 0;
            List<RowDatas> lists = new List<RowDatas>();
            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                // Unlike applyBtn_Click, this keeps rows only up to the one before the active
                // step, copies times without longDateToTime and sets O2 to false.
                if (satir <= activeStepNumber - 1)
                {
                    lists.Add(new RowDatas(row[2].ToString(), row[3].ToString(), row[4].ToString(), false));
                    Console.WriteLine(row[0].ToString());
                }
                satir++;
            }

            foreach (RowDatas list in lists)
            {
                Console.WriteLine("-----");
                Console.WriteLine(list.press + " " + list.speed + " " + list.time + " " + list.o2);
                Console.WriteLine("-----");
            }


            // The active step's speed decides how firstRow is built.
            double speedActive = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber][3]);
            DataRow firstRow = loadedProfileDataSet.Tables[0].NewRow();
            DataRow secondRow = loadedProfileDataSet.Tables[0].NewRow();
            if (speedActive == 0)
            {
                // On a hold, firstRow records the seconds already spent on it: 90 becomes
                // "00:01:30".
                string minSecTotalString = secondsToFormat(passedTimeOnActiveStep);

                firstRow = loadedProfileDataSet.Tables[0].NewRow();
                firstRow[0] = 0;
                firstRow[1] = 0;
                firstRow[2] = depth / 10;
                firstRow[3] = 0;
                firstRow[4] = minSecTotalString;
                firstRow[5] = false;
            }
            else
            {
                if (activeStepNumber != 0)
                {

                    // On a moving step, firstRow gets the active speed and the full time for the
                    // active step's pressure change: from 30 to 60 at speed 10 gives "00:03:00".
                    double firstDepth = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber][2]);
                    double firstSpeed = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber][3]);
                    double firstDepth2 = Convert.ToDouble(loadedProfileDataSet.Tables[0].Rows[activeStepNumber - 1][2]);

                    // This subtracts the previous row's pressure from this row's pressure (column
                    // 2), then divides by the active speed, giving minutes.
                    string elapsedTime = minutesToFormat(Math.Abs(firstDepth - firstDepth2) / speedActive);

                    firstRow = loadedProfileDataSet.Tables[0].NewRow();
                    firstRow[0] = 0;
                    firstRow[1] = 0;
                    firstRow[2] = depth / 10;
                    firstRow[3] = firstSpeed;
                    firstRow[4] = elapsedTime;
                    firstRow[5] = false;
                }
            }

            // secondRow is a hold at the current depth lasting the time shown in grid row 0, which
            // is the seconds since the form opened.
            secondRow = loadedProfileDataSet.Tables[0].NewRow();
            secondRow[0] = 0;
            secondRow[1] = 0;
            secondRow[2] = depth / 10;
            secondRow[3] = 0;
            secondRow[4] = dataGridView1.Rows[0].Cells[2].Value;
            secondRow[5] = false;

            // firstRow and secondRow come from NewRow and are detached, so clearing the table
            // leaves them intact and they can be added afterwards.
            loadedProfileDataSet.Tables[0].Rows.Clear();

            foreach (RowDatas list in lists)
            {
                DataRow newRow = loadedProfileDataSet.Tables[0].NewRow();
                newRow[0] = 0; // profileID; Daha sonradan set edilecek!!
                newRow[1] = 0;
                newRow[2] = list.press; // Pressure
                newRow[3] = list.speed; // Gradient
                newRow[4] = list.time; // Time
                newRow[5] = list.o2; // Db'deki alan adı "o2", tablodaki alan adı "hold"
                loadedProfileDataSet.Tables[0].Rows.Add(newRow);
            }

            loadedProfileDataSet.Tables[0].Rows.Add(firstRow);
            loadedProfileDataSet.Tables[0].Rows.Add(secondRow);

            bool ilkSatir = true;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Grid row 0 is skipped because secondRow already stands for it.
                if (!ilkSatir)
                {
                    DataRow row2 = loadedProfileDataSet.Tables[0].NewRow();
                    row2[0] = 0;
                    row2[1] = 0;
                    row2[2] = row.Cells[0].Value.ToString();
                    row2[3] = row.Cells[1].Value.ToString();
                    row2[4] = row.Cells[2].Value.ToString();
                    bool hucreDurument = false;
                    if (row.Cells[3].Value != null)
                    {
                        hucreDurument = System.Convert.ToBoolean(row.Cells[3].Value);
                    }
                    row2[5] = hucreDurument;
                    loadedProfileDataSet.Tables[0].Rows.Add(row2);
                }
                ilkSatir = false;
            }
            dataGridView2.DataSource = (loadedProfileDataSet.Tables[0]);

            int i = 0;
            int activeStepStartInTenths = 0;
            foreach (DataRow row in loadedProfileDataSet.Tables[0].Rows)
            {
                if (i < activeStepNumber + 2)
                {

                    Console.WriteLine("----");
                    Console.WriteLine(row[4].ToString());
                    Console.WriteLine("----");
                    DateTime dateTimeFormat = (DateTime.Parse(row[4].ToString()));
                    TimeSpan sp = dateTimeFormat.TimeOfDay;
                    // The result is in tenths of a second. The rows before the index passed on
                    // (activeStepNumber + 2) are summed, firstRow and secondRow with them.
                    activeStepStartInTenths += (int)sp.TotalMilliseconds / 100;
                }
                i++;
            }

            MainForm.Instance.modifyMiYapiliyor = false;
            MainForm.Instance.disableSpaceEnter = false;
            // activeStepNumber + 2 is the index of the first replacement step, which matches the
            // rows summed above.
            MainForm.Instance.updateModifiedTable(loadedProfileDataSet, activeStepStartInTenths, activeStepNumber + 2);
            Close();

            dataGridView2.DataSource = loadedProfileDataSet.Tables[0];
        }

        protected override void Dispose(bool disposing)
        {
            // components holds timer1, which was created with it, so disposing components also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the editable grid with four columns (pressure, speed, a time column
        /// masked as 99:99:99, and an O2 check box), the hidden second grid and the one-second
        /// timer, and wires the grid events that setOtherCells relies on. AllowUserToAddRows is
        /// off, so rows are added only by the code in this form, such as the insert button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.menuStrip1 = new MenuStrip();
            this.newRowBtn = new ToolStripMenuItem();
            this.delRowBtn = new ToolStripMenuItem();
            this.applyBtn = new ToolStripMenuItem();
            this.cancelBtn = new ToolStripMenuItem();
            this.toolStripComboBox1 = new ToolStripComboBox();
            this.seçileniYükleToolStripMenuItem = new ToolStripMenuItem();
            this.dataGridView1 = new DataGridView();
            this.pressureCol = new DataGridViewTextBoxColumn();
            this.speedCol = new DataGridViewTextBoxColumn();
            this.timeCol = new DataGridViewMaskedTextColumn();
            this.o2Col = new DataGridViewCheckBoxColumn();
            this.timer1 = new Timer(this.components);
            this.dataGridView2 = new DataGridView();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.newRowBtn,
            this.delRowBtn,
            this.applyBtn,
            this.cancelBtn,
            this.toolStripComboBox1,
            this.seçileniYükleToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(466, 27);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // newRowBtn
            // 
            this.newRowBtn.Name = "newRowBtn";
            this.newRowBtn.Size = new Size(66, 23);
            this.newRowBtn.Text = "Satır Ekle";
            this.newRowBtn.Click += new EventHandler(this.newRowBtn_Click);
            // 
            // delRowBtn
            // 
            this.delRowBtn.Name = "delRowBtn";
            this.delRowBtn.Size = new Size(57, 23);
            this.delRowBtn.Text = "Satır Sil";
            this.delRowBtn.Click += new EventHandler(this.delRowBtn_Click);
            // 
            // applyBtn
            // 
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new Size(55, 23);
            this.applyBtn.Text = "Kaydet";
            this.applyBtn.Click += new EventHandler(this.applyBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(42, 23);
            this.cancelBtn.Text = "İptal";
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new Size(121, 23);
            // 
            // seçileniYükleToolStripMenuItem
            // 
            this.seçileniYükleToolStripMenuItem.Name = "seçileniYükleToolStripMenuItem";
            this.seçileniYükleToolStripMenuItem.Size = new Size(91, 23);
            this.seçileniYükleToolStripMenuItem.Text = "Seçileni Yükle";
            this.seçileniYükleToolStripMenuItem.Click += new EventHandler(this.seçileniYükleToolStripMenuItem_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.pressureCol,
            this.speedCol,
            this.timeCol,
            this.o2Col});
            this.dataGridView1.Location = new Point(12, 27);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(448, 341);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // pressureCol
            // 
            this.pressureCol.HeaderText = "Basınç";
            this.pressureCol.Name = "pressureCol";
            // 
            // speedCol
            // 
            this.speedCol.HeaderText = "dk/ft";
            this.speedCol.Name = "speedCol";
            // 
            // timeCol
            // 
            dataGridViewCellStyle1.Format = "T";
            dataGridViewCellStyle1.NullValue = null;
            this.timeCol.DefaultCellStyle = dataGridViewCellStyle1;
            this.timeCol.HeaderText = "Süre";
            this.timeCol.Mask = "99:99:99";
            this.timeCol.Name = "timeCol";
            // 
            // o2Col
            // 
            this.o2Col.HeaderText = "O2";
            this.o2Col.Name = "o2Col";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new Point(466, 27);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new Size(693, 383);
            this.dataGridView2.TabIndex = 3;
            this.dataGridView2.Visible = false;
            // 
            // Modify
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(466, 379);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Modify";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modify";
            this.FormClosing += new FormClosingEventHandler(this.Modify_FormClosing);
            this.Load += new EventHandler(this.Modify_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds one step's pressure, speed and time as text, plus its O2 flag, so the steps
        /// survive while Tables[0] is cleared and rebuilt.
        /// </summary>
        private class RowDatas
        {
            public string press;
            public string speed;
            public string time;
            public bool o2;

            public RowDatas(string press, string speed, string time, bool o2)
            {
                this.press = press;
                this.speed = speed;
                this.time = time;
                this.o2 = o2;
            }
        }
    }
}
