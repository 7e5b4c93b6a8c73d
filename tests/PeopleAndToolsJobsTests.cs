/*
 * Drives MainForm's people, licence, event-log and developer menus end to end, as a user would.
 * The constructor makes a GUID-named folder, points DataDirectory at it and opens the program's
 * own connection type once, so that a database file exists there. Tests then click private menu
 * items with PerformClick and pump messages, and a WinForms timer answers the message boxes the
 * handlers show. Results are checked in the database file through Mono.Data.Sqlite, in log files,
 * in the registry, and in the log written by the host scripts that WithHosts puts first on PATH.
 * PATH, VeriUtils.path and the registry value are process-wide, so each test restores them in
 * finally, and Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using norletro.Classes;
using norletro.Classes.MVVM;
using norletro.Classes.Utilities;
using Xunit;
using Record = norletro.Classes.Record;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    /// <summary>
    /// People, the licence screen, the event log and the developer menu, run from MainForm's
    /// menus as a user runs them. Each test gets a new database in its own DataDirectory.
    /// </summary>
    public class PeopleAndToolsJobsTests : IDisposable
    {
        /// <summary>
        /// This is a per-test folder under the temp path. The fresh GUID in its name keeps tests
        /// from sharing a database, and Dispose removes it with everything in it.
        /// </summary>
        private readonly string dir;

        public PeopleAndToolsJobsTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "norletro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // DataDirectory is set before the connection opens so that the database lands in dir,
            // where Rows later opens norletro.accdb.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // The program's own connection (the OleDb stand-in) creates the database from its schema.
            IDisposable conn = (IDisposable)Activator.CreateInstance(typeof(MainForm).Assembly.GetType("System.Data.OleDb.OleDbConnection"), Properties.Settings.Default.dbConnectionString);
            conn.GetType().GetMethod("Open").Invoke(conn, null);
            conn.Dispose();
        }

        public void Dispose()
        {
            // The recursive delete also removes hosts.log and the norletro.ocer written by the
            // licence test. Files under Logger.path or the documents folder are outside dir, so
            // the tests delete those themselves.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reuses the main form the program keeps in MainForm.Instance and builds one only when
        /// none exists. Menu clicks through OpenFromMenu therefore act on one shared form across
        /// tests.
        /// </summary>
        private static MainForm Main
        {
            get { return MainForm.Instance ?? new MainForm(); }
        }

        /// <summary>
        /// Fires the item's click handler and then pumps the message queue, so a form the handler
        /// shows is created and listed in Application.OpenForms before the caller looks for it.
        /// </summary>
        private static void Click(MainForm form, string menuItem)
        {
            Field<ToolStripMenuItem>(form, menuItem).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Looks up the opened form by its class name. The lookup relies on the form's Name
        /// matching that class name, and the result is null if the click opened nothing.
        /// </summary>
        private static T OpenFromMenu<T>(string menuItem) where T : Form
        {
            Click(Main, menuItem);
            return (T)Application.OpenForms[typeof(T).Name];
        }

        /// <summary>
        /// Searches the whole control tree. Single throws when the name is missing or found twice,
        /// so a renamed designer control fails the test at once.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Matches on the displayed text from GetItemText, so items bound through DisplayMember are
        /// matched by what the user sees. Single fails on no match and also on two people with the
        /// same full name.
        /// </summary>
        private static void Pick(ComboBox box, string text)
        {
            box.SelectedIndex = Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == text);
        }

        /// <summary>
        /// Reads the text for key from the program's resource manager, so the asserts compare
        /// against the same wording the forms show.
        /// </summary>
        private static string Word(string key)
        {
            return MonoResourceManager.Instance.Rm.GetString(key);
        }

        /// <summary>
        /// Runs action, answers each message box it shows as the user does (Yes to a question, OK
        /// to a notice) and returns their texts.
        /// </summary>
        private static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread. It therefore still fires while action is
            // blocked inside a modal box's message loop, and every 100 ms it records and closes
            // each open box.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because clicking a box's button closes
                    // it and changes Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The text is taken from the box's msgbox_text before the click closes the
                        // box, so texts lists messages in the order they were answered.
                        texts.Add(Field<string>(box, "msgbox_text"));
                        // First picks Yes where a question has it, else OK. A box with neither
                        // makes First throw inside the tick.
                        box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                // Runs on the calling thread. When action returns, the using disposes the timer,
                // so boxes shown later are no longer answered.
                action();
            }
            return texts;
        }

        /// <summary>Runs action with the host stand-ins (stubs/hosts) on PATH; returns what they were asked to open.</summary>
        private string WithHosts(Action action)
        {
            // The host scripts sit four folders above the test assembly's folder. Putting that
            // folder first on PATH lets a program started by name resolve to those scripts.
            string hosts = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PeopleAndToolsJobsTests).Assembly.Location), "../../../../stubs/hosts"));
            string opened = Path.Combine(dir, "hosts.log");
            // Deleting the earlier log first means the wait below ends only on output from this
            // action.
            File.Delete(opened);
            string path = Environment.GetEnvironmentVariable("PATH");
            // The entries are joined with ':', the Unix PATH separator.
            Environment.SetEnvironmentVariable("PATH", hosts + ":" + path);
            Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", opened);
            try
            {
                action();
                // The host may still be running when action returns, so the test waits for its log
                // before reading it. Trim drops the trailing newline.
                WaitFor(() => File.Exists(opened));
                return File.ReadAllText(opened).Trim();
            }
            finally
            {
                // Restored in finally so that a failing assertion does not leave the scripts on
                // PATH or the log variable set for later tests.
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", null);
            }
        }

        /// <summary>
        /// Flattens every descendant control depth-first, each parent before its children. The file
        /// dialog needs this because its controls have no names that Find could use.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Opens the database file directly, apart from the program's connection, and returns each
        /// row as its values joined by single spaces. For example, (1, 'Ali') becomes "1 Ali", and
        /// a NULL field becomes an empty piece, so two spaces appear. Statements without rows, such
        /// as CREATE or INSERT, run here too and give an empty list.
        /// </summary>
        private List<string> Rows(string sql)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "norletro.accdb")))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i])));
                }
            }
            return rows;
        }

        /// <summary>
        /// What MainForm.loadProfile sets for these menus when a treatment is chosen: its log file,
        /// its id, and the Kişi Ata menu. (loadProfile goes on to the controller's readings, which
        /// only a shown, running window has.)
        /// </summary>
        private static void TreatmentLoaded(MainForm program, int treatment)
        {
            // The log file is created under Logger.path, outside dir, so each test that calls this
            // deletes it in finally.
            program.LogFilePath = Logger.createLogFile("Tab6");
            // done_profileID and profileLoaded are private, so they are set through reflection.
            // The menu handlers tested here read the treatment from these fields.
            typeof(MainForm).GetField("done_profileID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(program, treatment);
            typeof(MainForm).GetField("profileLoaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(program, true);
            // Enabled by hand, as loadProfile does. PerformClick on a disabled item raises no
            // click.
            Field<ToolStripMenuItem>(program, "kişiAtaToolStripMenuItem").Enabled = true;
        }

        [Fact]
        public void PersonAddedIsSavedClearedAndListed()
        {
            newperson form = OpenFromMenu<newperson>("kişiEkleToolStripMenuItem");
            Find<TextBox>(form, "tcnoTxtbx").Text = "12345678901";
            Find<TextBox>(form, "nameTxtbx").Text = "Ayse";
            Find<TextBox>(form, "surnameTxtbx").Text = "Kaya";
            Find<TextBox>(form, "textBox2").Text = "Yüzbaşı";
            Find<TextBox>(form, "textBox1").Text = "SAT";
            Pick(Find<ComboBox>(form, "gorevComboBox"), "Diver");
            // The save must show exactly one box, the localised saved message. Answering closes it
            // so that the click returns.
            Assert.Equal(new[] { Word("WindowPersonSavedMessage") }, Answering(() => Find<Button>(form, "button1").PerformClick()));

            // The row read back shows the chosen "Diver" stored as SubCategory 4 and Hidden as 0.
            Assert.Equal(new[] { "12345678901 Ayse Kaya Yüzbaşı SAT 4 0" }, Rows("SELECT TCNO, FirstName, SurName, title, kita, SubCategory, Hidden FROM patient"));
            // After a successful save the identity, name and surname boxes are emptied, while the
            // rank and unit boxes are not checked.
            Assert.All(new[] { "tcnoTxtbx", "nameTxtbx", "surnameTxtbx" }, name => Assert.Equal("", Find<TextBox>(form, name).Text));

            // A save the database refuses (an identity number that is already there) shows the
            // error and keeps what was typed.
            Rows("CREATE UNIQUE INDEX tcno ON patient (TCNO)");
            Find<TextBox>(form, "tcnoTxtbx").Text = "12345678901";
            Find<TextBox>(form, "nameTxtbx").Text = "Ali";
            // Exactly one box appears, carrying the database's error. Only "constraint" is
            // checked, because the rest of the wording comes from SQLite.
            Assert.Contains("constraint", Answering(() => Find<Button>(form, "button1").PerformClick()).Single());
            Assert.Equal(new[] { "12345678901", "Ali" }, new[] { "tcnoTxtbx", "nameTxtbx" }.Select(name => Find<TextBox>(form, name).Text));
            form.Close();
            // The list must still hold Ayse alone, since the refused save added no row.
            persons list = OpenFromMenu<persons>("kişiListesiToolStripMenuItem");
            DataGridViewRow row = Find<DataGridView>(list, "personsGridView").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(new object[] { "Ayse", "Kaya", "Yüzbaşı", "SAT" }, new[] { "FirstName", "SurName", "title", "kita" }.Select(c => row.Cells[c].Value));
            list.Close();
        }

        [Fact]
        public void PeopleAssignedToTheTreatmentChangeAndEachChangeIsLogged()
        {
            // In this fresh table the people get ids 1 to 8 in insert order (Ali 1, Deniz 2, Dilek
            // 3, Onur 4, Irmak 5, Can 6, Eren 7, Ece 8). The tags and personIDs below refer to
            // these ids.
            Rows("INSERT INTO patient (FirstName, SurName, SubCategory) VALUES ('Ali', 'Amir', 1), ('Deniz', 'Doktor', 2), ('Dilek', 'Hekim', 2), ('Onur', 'Operator', 3), ('Irmak', 'Yardimci', 5), ('Can', 'Dalgic', 4), ('Eren', 'Derin', 4), ('Ece', 'Engin', 4)");
            using (MainForm program = new MainForm())
            {
                // The treatment and its people, as Profile's Seç and the participants form store them.
                int treatment = Record.createTempProfileID(2, "Tab6");
                TreatmentLoaded(program, treatment);
                // No one assigned yet (No to the participants question): it opens, its roles empty.
                Click(program, "kişiAtaToolStripMenuItem");
                // A single space is the amir label's text when no one holds that role.
                Assert.Equal(" ", Find<Label>(Application.OpenForms["EditPatients"], "amirLbl").Text);
                Application.OpenForms["EditPatients"].Close();
                // addperson is built and shown directly, with Can (id 6) added as diver and saved.
                // The treatment therefore has its people before EditPatients opens again.
                addperson people = new addperson(treatment, program, false, "");
                people.Show();
                Pick(Find<ComboBox>(people, "diversComboBox"), "Can Dalgic");
                Find<Button>(people, "addDiverBtn").PerformClick();
                Find<Button>(people, "saveBtn").PerformClick();
                try
                {
                    Click(program, "kişiAtaToolStripMenuItem");
                    EditPatients edit = (EditPatients)Application.OpenForms["EditPatients"];
                    // The two group boxes take their titles from localised words, so each title is
                    // built from the same keys here.
                    Assert.Equal(Word("Doctor"), Find<GroupBox>(edit, "groupBox4").Text);
                    Assert.Equal(Word("Diver") + " " + Word("Insert") + " - " + Word("Remove"), Find<GroupBox>(edit, "groupBox5").Text);
                    Pick(Find<ComboBox>(edit, "doctorComboBox"), "Dilek Hekim");
                    Panel list = Find<Panel>(edit, "panel1");
                    // add picks a person in othersComboBox and presses button1, which adds a row
                    // for them to panel1.
                    Action<string> add = diver =>
                    {
                        Pick(Find<ComboBox>(edit, "othersComboBox"), diver);
                        Find<Button>(edit, "button1").PerformClick();
                    };
                    // Every row in panel1 is tagged with the person's id as a string, and its only
                    // button removes it. Eren's tag is "7".
                    Action takeOutEren = () => list.Controls.Cast<Control>().Single(c => c.Tag as string == "7").Controls.OfType<Button>().Single().PerformClick();
                    // An added row taken out before saving: the last one, then one above another.
                    add("Eren Derin");
                    takeOutEren();
                    add("Eren Derin");
                    add("Ece Engin");
                    takeOutEren();
                    add("Eren Derin");
                    // Can's row (tag "6") comes from the earlier save. Removing it marks a
                    // deletion that the save writes.
                    Control saved = list.Controls.Cast<Control>().Single(c => c.Tag as string == "6");
                    saved.Controls.OfType<Button>().Single().PerformClick();
                    // button2 saves, and Answering accepts any question or notice the save raises.
                    Answering(() => Find<Button>(edit, "button2").PerformClick());

                    // A successful save closes the form.
                    Assert.True(edit.IsDisposed);
                    // Dilek (3) replaced Deniz in the doctor's row, which keeps its place in the
                    // ID order. Ece (8) comes before Eren (7) because Eren's final add came last.
                    // Can's row is gone.
                    Assert.Equal(new[] { "1 1", "3 2", "4 3", "5 5", "8 0", "7 0" }, Rows("SELECT personID, personType FROM doneprofile_patients WHERE doneprofileID = " + treatment + " ORDER BY ID"));
                    // Each log line starts with a timestamp as long as "yyyy-MM-dd HH:mm:ss ".
                    // That prefix is cut off and trailing spaces trimmed before comparing.
                    string[] log = File.ReadAllLines(program.LogFilePath).Select(l => l.Substring("yyyy-MM-dd HH:mm:ss ".Length).TrimEnd()).ToArray();
                    // One line is written per change, in this order: the doctor swap, each added
                    // diver, then the removal.
                    Assert.Equal(new[] { "Deniz Doktor >> Dilek Hekim", "New Person Added >> Ece Engin", "New Person Added >> Eren Derin", "Person Removed >> Can Dalgic" }, log);
                }
                finally
                {
                    File.Delete(program.LogFilePath);
                }
            }
        }

        [Fact]
        public void PeopleChangesTheDatabaseRefusesAreShownAndNotLogged()
        {
            // Here the ids run Ali 1, Alp 2, Deniz 3, Dilek 4, Onur 5, Irmak 6, Can 7, Eren 8.
            // Can's tag in panel1 is therefore "7".
            Rows("INSERT INTO patient (FirstName, SurName, SubCategory) VALUES ('Ali', 'Amir', 1), ('Alp', 'Arslan', 1), ('Deniz', 'Doktor', 2), ('Dilek', 'Hekim', 2), ('Onur', 'Operator', 3), ('Irmak', 'Yardimci', 5), ('Can', 'Dalgic', 4), ('Eren', 'Derin', 4)");
            using (MainForm program = new MainForm())
            {
                int treatment = Record.createTempProfileID(2, "Tab6");
                // @t is replaced in the SQL text rather than bound. This is harmless here because
                // treatment is an int from createTempProfileID.
                Rows("INSERT INTO doneprofile_patients (personID, personType, doneprofileID) VALUES (1, 1, @t), (3, 2, @t), (5, 3, @t), (6, 5, @t), (7, 0, @t)".Replace("@t", treatment.ToString()));
                TreatmentLoaded(program, treatment);
                try
                {
                    Click(program, "kişiAtaToolStripMenuItem");
                    EditPatients edit = (EditPatients)Application.OpenForms["EditPatients"];
                    // Four changes are prepared: Alp for Ali, Dilek for Deniz, Eren added, and Can
                    // (tag "7") removed.
                    Pick(Find<ComboBox>(edit, "amirComboBox"), "Alp Arslan");
                    Pick(Find<ComboBox>(edit, "doctorComboBox"), "Dilek Hekim");
                    Pick(Find<ComboBox>(edit, "othersComboBox"), "Eren Derin");
                    Find<Button>(edit, "button1").PerformClick();
                    Find<Panel>(edit, "panel1").Controls.Cast<Control>().Single(c => c.Tag as string == "7").Controls.OfType<Button>().Single().PerformClick();
                    // The database refuses each change to the treatment's people.
                    foreach (string change in new[] { "UPDATE", "INSERT", "DELETE" })
                        Rows("CREATE TRIGGER refuse" + change + " BEFORE " + change + " ON doneprofile_patients BEGIN SELECT RAISE(ABORT, 'refused'); END");
                    List<string> shown = Answering(() => Find<Button>(edit, "button2").PerformClick());

                    // Each of the four changes shows its own "refused" box. The count is checked
                    // on those texts because other boxes may appear too.
                    Assert.Equal(4, shown.Count(text => text.Contains("refused")));
                    // The stored people are exactly those inserted above, so no change went
                    // through.
                    Assert.Equal(new[] { "1 1", "3 2", "5 3", "6 5", "7 0" }, Rows("SELECT personID, personType FROM doneprofile_patients WHERE doneprofileID = " + treatment + " ORDER BY ID"));
                    // Nothing is logged, because a change is logged only after the database takes
                    // it.
                    Assert.Empty(File.ReadAllLines(program.LogFilePath));
                }
                finally
                {
                    File.Delete(program.LogFilePath);
                }
            }
        }

        [Fact]
        public void LicenceScreenOpensOnANewMachineTakesTheCertificateAndShowsTheRefusal()
        {
            // A new machine: no certificate name stored yet.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dalbefen\" + Application.ProductName.ToUpper());
            object stored = key.GetValue("CERTFNAME");
            // Passing false makes DeleteValue do nothing when the value is missing, instead of
            // throwing.
            key.DeleteValue("CERTFNAME", false);
            string certificate = Path.Combine(dir, "norletro.ocer");
            File.WriteAllText(certificate, "certificate");
            // The chosen certificate is copied into the Norletro LicenseCertificate folder under
            // the user's documents, and finally deletes that copy.
            string copied = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Norletro", "LicenseCertificate", "norletro.ocer");
            try
            {
                License license = OpenFromMenu<License>("lisansToolStripMenuItem");
                Assert.Equal("Sertifika dosyası bulunamadı.", Find<Label>(license, "certificateStatusLbl").Text);

                // Mono's file dialog, answered as the user does: the file's path typed, then Open.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                        if (dialog == null)
                            return;
                        timer.Stop();
                        List<Control> controls = All(dialog).ToList();
                        // Comparing the exact type leaves out the dialog's combo boxes of derived
                        // types. The DropDown style then singles out the editable file-name box.
                        controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = certificate;
                        controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    };
                    timer.Start();
                    // The click stays inside the dialog's modal loop until the tick presses Open.
                    Find<Button>(license, "selectCertFileBtn").PerformClick();
                }

                Assert.Equal("certificate", File.ReadAllText(copied));
                // Only the file name is stored, not its path.
                Assert.Equal("norletro.ocer", RegistryUtiliy.ReadRegistry("CertFName"));
                // The certificate is found; the stand-in refuses it, so no licence is shown as activated.
                Assert.Equal("", Find<Label>(license, "certificateStatusLbl").Text);
                Assert.Equal(Word("Certificate") + " " + Word("Unknown"), Find<Label>(license, "licenseStatusLbl").Text);
                license.Close();
            }
            finally
            {
                // Restores the earlier state: the old value if there was one, or else no value, so
                // the test leaves the key as it found it.
                if (stored != null)
                    key.SetValue("CERTFNAME", stored);
                else
                    key.DeleteValue("CERTFNAME", false);
                File.Delete(copied);
            }
        }

        [Fact]
        public void EventLogOpensTheTreatmentLogElseTheLogFolder()
        {
            using (MainForm program = new MainForm())
            {
                // The program just started: no treatment log yet, so the log folder opens.
                Assert.EndsWith(" explorer.exe " + Logger.path, WithHosts(() => Click(program, "olayToolStripMenuItem")));

                TreatmentLoaded(program, Record.createTempProfileID(2, "Tab6"));
                try
                {
                    // Once TreatmentLoaded has set LogFilePath, the same item opens that file
                    // instead.
                    Assert.EndsWith(" notepad.exe " + program.LogFilePath, WithHosts(() => Click(program, "olayToolStripMenuItem")));
                }
                finally
                {
                    File.Delete(program.LogFilePath);
                }
            }
        }

        [Fact]
        public void DeveloperMenuItemsDoWhatTheirHandlersSay()
        {
            // VeriUtils.path is pointed at dir, so the report list shows only the one PDF written
            // here. finally restores it.
            string reportsPath = VeriUtils.path;
            VeriUtils.path = dir;
            File.WriteAllText(Path.Combine(dir, "2026_01_02+_Tab6_1.pdf"), "");
            // The form is disposed in finally rather than through using, so the tray icon can be
            // hidden first.
            MainForm program = new MainForm();
            NotifyIcon tray = Field<NotifyIcon>(program, "notifyIcon1");
            try
            {
                // The handlers' texts are fixed strings, so they are compared literally.
                Assert.Equal(new[] { "Folder exist" }, Answering(() => Click(program, "logFolderTestToolStripMenuItem")));
                // Two boxes appear in order: the folder-exists notice, then the file found in
                // VeriUtils.path.
                Assert.Equal(new[] { "Klasör Mevcut", "2026_01_02+_Tab6_1.pdf" }, Answering(() => Click(program, "saveFilesToDocumentsToolStripMenuItem")));

                // The single box's text is the path of the test log that was created.
                string testLog = Answering(() => Click(program, "createLogToolStripMenuItem")).Single();
                Assert.StartsWith(Path.Combine(Logger.path, "TT5_"), testLog);
                // The test log holds four "Test" lines after their timestamps.
                Assert.Equal(new[] { "Test", "Test", "Test", "Test" }, File.ReadAllLines(testLog).Select(l => l.Substring("yyyy-MM-dd HH:mm:ss ".Length)));
                File.Delete(testLog);

                // Two boxes appear: the connection string, then the folder of the running
                // executable.
                Assert.Equal(new[] { Properties.Settings.Default.dbConnectionString, Path.GetDirectoryName(Application.ExecutablePath) },
                    Answering(() => Click(program, "showDBLocationToolStripMenuItem")));

                Click(program, "stopSimulateToolStripMenuItem");
                MainFormViewModel model = Field<MainFormViewModel>(program, "_mainFormVModel");
                // Stopping the simulation greys the start button and turns the stop button red in
                // the view model.
                Assert.Equal(new[] { Color.LightGray, Color.Red }, new[] { model.StartBtnBGColor, model.StopBtnBGColor });

                Click(program, "insertTestLogToolStripMenuItem");
                // The inserted row carries the form's current done_profileID with the readings 10,
                // 50, 30 and 20 in PressureMC, TempratureMC, OxygenMC and NemMC.
                Assert.Equal(new[] { Field<int>(program, "done_profileID") + " 10 50 30 20" }, Rows("SELECT doneprofileID, PressureMC, TempratureMC, OxygenMC, NemMC FROM doneprofile_datas"));

                // The O2 highlight shows, then ends by itself after its eleventh tick.
                Click(program, "o2TimerTestToolStripMenuItem");
                Label status = Field<Label>(program, "durumlbl");
                // While the highlight is on, the status label turns white and panel 3 takes
                // MenuHighlight.
                WaitFor(() => status.ForeColor == Color.White);
                Assert.Equal(SystemColors.MenuHighlight, model.Panel3BGColor);
                WaitFor(() => !Field<Timer>(program, "o2showerTimer").Enabled);
                // Once o2showerTimer stops, the colours are swapped back: the label gets
                // MenuHighlight and the panel black.
                Assert.Equal(new[] { SystemColors.MenuHighlight, Color.Black }, new[] { status.ForeColor, model.Panel3BGColor });

                // The box shows how many space-separated parts DateTime.Now.ToString() has. The
                // expected value is computed the same way, so the assert holds under any date
                // format.
                Assert.Equal(new[] { DateTime.Now.ToString().Split(' ').Length.ToString() }, Answering(() => Click(program, "showXDatesToolStripMenuItem")));

                Click(program, "showWindowsNotifToolStripMenuItem");
                // The balloon's title and text are set on the tray icon, so they can be read back
                // from it.
                Assert.Equal(new[] { "Merhaba", "Mesaj" }, new[] { tray.BalloonTipTitle, tray.BalloonTipText });
                // The first switch only arms the notice; from the second on it is built.
                Click(program, "o2YeGeçToolStripMenuItem");
                Click(program, "o2YeGeçToolStripMenuItem");
                // After the second switch, the balloon carries the localised warning and the
                // switch-to-oxygen text.
                Assert.Equal(new[] { Word("Warning"), Word("SwitchToOxygen") }, new[] { tray.BalloonTipTitle, tray.BalloonTipText });
            }
            finally
            {
                VeriUtils.path = reportsPath;
                // The tray icon is hidden before Dispose, so that it does not stay in the
                // notification area.
                tray.Visible = false;
                program.Dispose();
            }
        }
    }
}
