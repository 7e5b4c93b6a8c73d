/*
 * Opens the program's screens either through MainForm's private menu items or by building them as
 * Profile does, then drives their controls. Results are checked in the database through Sql, in
 * files, in the registry and in form state. Each test owns a GUID-named folder set as
 * DataDirectory. Tests that change process-wide state (VeriUtils.path, PATH, the host log
 * variable) restore it in finally. MainForm.Instance is reused when present, so all menu clicks
 * act on one main form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using norletro.Classes;
using norletro.Classes.Analyser;
using norletro.Classes.MVVM;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.AnalyserEvents;
using Xunit;
using Record = norletro.Classes.Record;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    /// <summary>
    /// The screens MainForm's menus and Profile open, driven through their controls. Each test
    /// gets a new database in its own DataDirectory.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        private readonly string dir;
        private readonly string dbFile;

        public ScreensTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "norletro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // The path the tests pass to Sql. The program's database ends up in this file under
            // DataDirectory.
            dbFile = Path.Combine(dir, "norletro.accdb");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static MainForm Main
        {
            // Reuses the program's current main form and builds one only when none exists.
            get { return MainForm.Instance ?? new MainForm(); }
        }

        /// <summary>Clicks MainForm's menu item as a user would and returns the form it opened.</summary>
        private static T OpenFromMenu<T>(string menuItem) where T : Form
        {
            // Menu items are private designer fields, so the item is read by reflection from the
            // shared main form. A wrong name makes GetField return null and the call throw.
            ToolStripMenuItem item = (ToolStripMenuItem)typeof(MainForm).GetField(menuItem, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
            item.PerformClick();
            Application.DoEvents();
            // Looks up the opened form by its class name, and gives null if the click opened
            // nothing.
            return (T)Application.OpenForms[typeof(T).Name];
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Pick(ComboBox box, string text)
        {
            box.SelectedIndex = Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == text);
        }

        /// <summary>
        /// Returns the texts as displayed, since GetItemText follows DisplayMember, so lists can be
        /// compared with plain name strings.
        /// </summary>
        private static IEnumerable<string> Texts(ListControl box, System.Collections.IEnumerable items)
        {
            return items.Cast<object>().Select(box.GetItemText);
        }

        /// <summary>
        /// Runs action and answers the message boxes it shows as the user does: Yes to a question,
        /// OK to a notice. The product's MessageBox.Show calls stay as they are.
        /// </summary>
        private static void AnsweringMessageBoxes(Action action)
        {
            // The timer ticks on the UI thread while action waits in a modal box's loop, and every
            // 100 ms it closes each open box. Boxes shown after action returns are not answered.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the list first, because each click closes a box and changes
                    // Application.OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void AboutShowsTheProductsNameVersionAndLogo()
        {
            About about = OpenFromMenu<About>("hakkındaToolStripMenuItem");

            Assert.Equal(Application.ProductName, Find<Label>(about, "productNameLbl").Text);
            Assert.Equal(Application.ProductVersion, Find<Label>(about, "versionLbl").Text);
            // The logo check only needs an image to be loaded.
            Assert.NotNull(Find<PictureBox>(about, "logoPictureBox").Image);
            // A second click finds the open form by its name instead of opening another.
            OpenFromMenu<About>("hakkındaToolStripMenuItem");
            // Only one About form exists after the second click.
            Assert.Single(Application.OpenForms.OfType<About>());
            about.Close();
        }

        [Fact]
        public void DeletedPersonLeavesThePersonListAndEditPatients()
        {
            int treatment = Record.createTempProfileID(1, "Tab6");
            // The ids run Ali 1, Deniz 2, Onur 3, Irmak 4, Ayse 5, Can 6. Ayse and Can share
            // SubCategory 4 but are not linked to the treatment.
            Sql(dbFile, "INSERT INTO patient (FirstName, SurName, SubCategory) VALUES ('Ali', 'Amir', 1), ('Deniz', 'Doktor', 2), ('Onur', 'Operator', 3), ('Irmak', 'Yardimci', 5), ('Ayse', 'Kaya', 4), ('Can', 'Dalgic', 4)");
            Sql(dbFile, "INSERT INTO doneprofile_patients (personID, personType, doneprofileID) VALUES (1, 1, " + treatment + "), (2, 2, " + treatment + "), (3, 3, " + treatment + "), (4, 5, " + treatment + ")");

            persons list = OpenFromMenu<persons>("kişiListesiToolStripMenuItem");
            DataGridView grid = Find<DataGridView>(list, "personsGridView");
            // Setting CurrentCell selects Ayse's row, and deleteBtn acts on that row.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["SurName"].Value == "Kaya").Cells[0];
            // The delete asks first; the answer is Yes.
            AnsweringMessageBoxes(() => Find<Button>(list, "deleteBtn").PerformClick());

            // Six people minus Ayse leaves five rows in the grid.
            Assert.Equal(5, grid.Rows.Count);
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["SurName"].Value == "Kaya");
            // Hidden, not deleted: past treatments keep their people.
            Assert.Equal(1, Convert.ToInt32(Sql(dbFile, "SELECT Hidden FROM patient WHERE SurName = 'Kaya'")));
            EditPatients edit = new EditPatients(Main, treatment);
            edit.Show();
            ComboBox divers = Find<ComboBox>(edit, "othersComboBox");
            // Ayse, now hidden, is no longer offered, so Can is the only person with her
            // SubCategory who is left.
            Assert.Equal(new[] { "Can Dalgic" }, Texts(divers, divers.Items));
            edit.Dispose();
            list.Close();
        }

        [Fact]
        public void TaskTitleAddedIsOfferedForNewPersons()
        {
            SubCategories titles = OpenFromMenu<SubCategories>("görevYönetimiToolStripMenuItem");
            Find<TextBox>(titles, "titleTxtbx").Text = "Tekniker";
            // The new title is stored on add, so the grid and any form built later see it.
            Find<Button>(titles, "addBtn").PerformClick();

            DataGridView grid = Find<DataGridView>(titles, "titlesGridView");
            // The new title appears as the grid's last row.
            Assert.Equal("Tekniker", grid.Rows[grid.Rows.Count - 1].Cells["TitleName"].Value);
            titles.Close();
            // newperson is built after the title was added, so its combo box must list it.
            newperson person = new newperson();
            person.Show();
            ComboBox gorev = Find<ComboBox>(person, "gorevComboBox");
            Assert.Contains("Tekniker", Texts(gorev, gorev.Items));
            person.Close();
        }

        [Fact]
        public void ReportsBetweenTheDatesAreListedAndTheChosenOneOpened()
        {
            string reportsPath = VeriUtils.path;
            VeriUtils.path = dir;
            // The name is built for today, so it falls at the recent end of Veri's range.
            string recent = Record.getUniqueSymanticFileName("Tab6") + ".pdf";
            File.WriteAllText(Path.Combine(dir, recent), "");
            // Veri's start date is a month back; a report of that day is in the range too.
            string firstDay = DateTime.Now.AddMonths(-1).ToString("yyyy_MM_dd") + "+_Tab6_1.pdf";
            File.WriteAllText(Path.Combine(dir, firstDay), "");
            // A report two months back is outside the range and must not be listed.
            File.WriteAllText(Path.Combine(dir, DateTime.Now.AddMonths(-2).ToString("yyyy_MM_dd") + "+_Tab5_1.pdf"), "");
            // The host stand-in (stubs/hosts/chrome.exe) records what it was asked to open.
            string hosts = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ScreensTests).Assembly.Location), "../../../../stubs/hosts"));
            string opened = Path.Combine(dir, "hosts.log");
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", hosts + ":" + path);
            Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", opened);
            try
            {
                Veri veri = OpenFromMenu<Veri>("veriToolStripMenuItem");
                ListBox reports = Find<ListBox>(veri, "reportsListBox");
                // Sorting by name puts the month-old report first, because each name starts with
                // its date.
                Assert.Equal(new[] { firstDay, recent }, Texts(reports, reports.Items).OrderBy(n => n));

                reports.SelectedIndex = reports.Items.IndexOf(recent);
                // Opening sends the chosen report's full path to the host program.
                Find<Button>(veri, "openBtn").PerformClick();
                WaitFor(() => File.Exists(opened));
                // The log line ends with the host program's name and the report's full path in
                // dir.
                Assert.EndsWith(" chrome.exe " + Path.Combine(dir, recent), File.ReadAllText(opened).Trim());
                veri.Close();
            }
            finally
            {
                // finally puts back the report folder, PATH and the log variable even if an assert
                // failed.
                VeriUtils.path = reportsPath;
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", null);
            }
        }

        [Fact]
        public void AnalyserSettingsShowTheChosenPortsDeviceAndStoreIt()
        {
            Settings settings = OpenFromMenu<Settings>("ayarlarToolStripMenuItem");
            Label searching = Find<Label>(settings, "searchingAnalyserLbl");
            Find<Button>(settings, "searchAnalyserBtn").PerformClick();
            // Mono has no WMI: the search ends without a port, and the form stays up.
            WaitFor(() => searching.Text == MonoResourceManager.Instance.Rm.GetString("NotFound"));
            Assert.Equal(MonoResourceManager.Instance.Rm.GetString("NotFound"), searching.Text);

            // What a search finds on Windows, and the readings of two analysers, from other threads.
            SettingsFormViewModel model = (SettingsFormViewModel)typeof(Settings).GetField("_settingsFormVModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(settings);
            ComboBox ports = Find<ComboBox>(settings, "portsComboBox");
            // Fed from a worker thread. The wait lets the two ports reach the combo box before one
            // is chosen.
            Task.Run(() => model.UpdatePortsComboBoxValues(new List<string> { "COM3", "COM7" }));
            WaitFor(() => ports.Items.Count == 2);
            // Selects COM7, the second port.
            ports.SelectedIndex = 1;
            // Readings arrive from a worker thread for both ports. Only COM7's, the selected port,
            // may reach the labels.
            Task.Run(() =>
            {
                EventBus.Instance.Publish(EventBus.EventBusChannelKeys.ANALYSER_CHANNEL, new AnalyserRawValueReadedEvent { ComPort = "COM3", DeviceId = "ANTE", ReadedRawValues = new AnalyserData { percent = 50f } });
                EventBus.Instance.Publish(EventBus.EventBusChannelKeys.ANALYSER_CHANNEL, new AnalyserRawValueReadedEvent { ComPort = "COM7", DeviceId = @"USB\VID_2341&PID_0043\85", ReadedRawValues = new AnalyserData { percent = 20.9f } });
            });
            Button apply = Find<Button>(settings, "applyMCAnalyserBtn");
            // The wait ends once apply is enabled; by then the labels must show COM7's device.
            WaitFor(() => apply.Enabled);

            Assert.Equal(@"USB\VID_2341&PID_0043\85", Find<Label>(settings, "currentDeviceIdLbl").Text);
            // The expected text is formatted the same way as the label, with one decimal and " %",
            // so the culture's decimal separator does not matter.
            Assert.Equal((20.9f).ToString("0.0") + " %", Find<Label>(settings, "currentDeviceO2Lbl").Text);
            apply.PerformClick();
            // Apply stores the shown device id under MCANALYSERID.
            Assert.Equal(@"USB\VID_2341&PID_0043\85", RegistryUtiliy.ReadRegistry("MCANALYSERID"));
            settings.Close();
        }

        [Fact]
        public void TreatmentPeopleChosenAreStoredForEditPatientsAndTheReport()
        {
            int treatment = Record.createTempProfileID(1, "Tab6");
            // The ids run Ali 1, Deniz 2, Onur 3, Irmak 4, Ayse 5, Can 6, Eda 7. Eda shares
            // SubCategory 4 but is hidden.
            Sql(dbFile, "INSERT INTO patient (FirstName, SurName, SubCategory, Hidden) VALUES ('Ali', 'Amir', 1, 0), ('Deniz', 'Doktor', 2, 0), ('Onur', 'Operator', 3, 0), ('Irmak', 'Yardimci', 5, 0), ('Ayse', 'Kaya', 4, 0), ('Can', 'Dalgic', 4, 0), ('Eda', 'Gizli', 4, 1)");

            // As Profile opens it when the user wants to choose the participants.
            addperson people = new addperson(treatment, Main, false, "");
            people.Show();
            ComboBox divers = Find<ComboBox>(people, "diversComboBox");
            // Only the unhidden people with SubCategory 4 are offered as divers, so Eda is left
            // out.
            Assert.Equal(new[] { "Ayse Kaya", "Can Dalgic" }, Texts(divers, divers.Items));
            Pick(divers, "Can Dalgic");
            Find<Button>(people, "addDiverBtn").PerformClick();
            Find<Button>(people, "saveBtn").PerformClick();

            // Saving closes and disposes the form.
            Assert.True(people.IsDisposed);
            // The save sets tedaviKayit on the main form it was given.
            Assert.True(Main.tedaviKayit);
            // The people come back in stored order. Can, chosen as diver, is stored with
            // personType 0, while the four others keep their SubCategory as personType.
            Assert.Equal(new[] { "1 Ali Amir", "2 Deniz Doktor", "3 Onur Operator", "5 Irmak Yardimci", "0 Can Dalgic" },
                Record.getPersonsWithTreatmentID(treatment).Select(p =>
                {
                    p.getPersonInformation();
                    return p.personType + " " + p.getPersonDetail().getUserName();
                }));
            EditPatients edit = new EditPatients(Main, treatment);
            edit.Show();
            // EditPatients shows the stored amir and helper by full name.
            Assert.Equal("Ali Amir", Find<Label>(edit, "amirLbl").Text);
            Assert.Equal("Irmak Yardimci", Find<Label>(edit, "insHlpr").Text);
            // Can's diver row in panel1 is tagged with his id, "6".
            Assert.Contains(edit.Controls.Find("panel1", true).Single().Controls.Cast<Control>(), c => c.Tag as string == "6");
            edit.Dispose();
        }
    }
}
