using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using norletro.Classes;
using norletro.EBus;
using norletro.PLC;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using Record = norletro.Classes.Record;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    /// <summary>
    /// The profile jobs of the Profil menu, run as a user runs them: Giriş, Yeni Profil, Düzenle,
    /// Sil, Seç, İptal and Shift+S. Each test gets a new database in its own DataDirectory, and
    /// the unit is msw.
    /// </summary>
    public class ProfileJobsTests : IDisposable
    {
        private readonly string dir;
        private readonly string dbFile;
        private readonly string settingsFile = BooUtil.SettingsFile;
        private readonly string unit = BooUtil.Settings.PressureUnit;
        private readonly string maxPressure = BooUtil.Settings.MaxPressure;

        public ProfileJobsTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "norletro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            dbFile = Path.Combine(dir, "norletro.accdb");
            // The program creates its database from the schema on first use.
            Record.getPersonsWithTreatmentID(0);
            BooUtil.SettingsFile = Path.Combine(dir, "UtilSettings.xml");
            BooUtil.Settings.PressureUnit = "msw";
            BooUtil.Settings.MaxPressure = "3";
        }

        public void Dispose()
        {
            // A failed job leaves its forms open; the next test opens its own.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => (f is Profile || f is editprofile) && !f.InvokeRequired).ToList())
                form.Close();
            BooUtil.SettingsFile = settingsFile;
            BooUtil.Settings.PressureUnit = unit;
            BooUtil.Settings.MaxPressure = maxPressure;
            Directory.Delete(dir, true);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Profil > Giriş on the main window; returns the Profile form it shows.</summary>
        private static Profile OpenProfile(MainForm main)
        {
            Field<ToolStripMenuItem>(main, "girişToolStripMenuItem").PerformClick();
            Application.DoEvents();
            return (Profile)Application.OpenForms["Profile"];
        }

        /// <summary>
        /// Runs action and answers its message boxes in turn with answers, then with OK or No;
        /// returns the buttons each box offered.
        /// </summary>
        private static List<string> Answering(Action action, params string[] answers)
        {
            List<string> boxes = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        string answer = boxes.Count < answers.Length ? answers[boxes.Count] : "OK";
                        List<Button> buttons = box.Controls.OfType<Button>().ToList();
                        boxes.Add(string.Join("/", buttons.Select(b => b.Text)));
                        (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons.Last()).PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return boxes;
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        private string[] Steps(int profileID)
        {
            return ((string)Sql(dbFile, "SELECT group_concat(pressure || ' ' || gradient || ' ' || time(time) || ' ' || o2, ', ') FROM (SELECT * FROM profiledata WHERE profileID = " + profileID + " ORDER BY ID)")).Split(new[] { ", " }, StringSplitOptions.None);
        }

        /// <summary>A short profile in msw: 0 to the depth at 50 msw/min, two minutes' oxygen there, back at 50.</summary>
        private int AddProfile(string name, int depth, int nodelete = 0)
        {
            Sql(dbFile, "INSERT INTO profile (ProfileName, nodelete) VALUES ('" + name + "', " + nodelete + ")");
            int id = Convert.ToInt32(Sql(dbFile, "SELECT MAX(ID) FROM profile"));
            string time = "'1899-12-30 00:0" + depth / 50 + ":00'";
            Sql(dbFile, "INSERT INTO profiledata (profileID, pressure, gradient, time, o2) VALUES (" + id + ", 0, 0, '1899-12-30 00:00:00', 0), ("
                + id + ", " + depth + ", 50, " + time + ", 0), (" + id + ", " + depth + ", 0, '1899-12-30 00:02:00', 1), (" + id + ", 0, 50, " + time + ", 0)");
            return id;
        }

        [Fact]
        public void NewProfileIsRefusedWithoutANameThenSavedWithItsDerivedStepsAndListed()
        {
            MainForm main = MainForm.Instance ?? new MainForm();
            Profile profile = OpenProfile(main);
            Field<ToolStripMenuItem>(profile, "yeniToolStripMenuItem").PerformClick();
            editprofile editor = (editprofile)Application.OpenForms["editprofile"];
            DataGridView grid = Find<DataGridView>(editor, "profileGridView");
            Button newRow = Find<Button>(editor, "newRowBtn");

            // Down to 10 at 5 a minute, 3 minutes there with oxygen, up at 5 a minute.
            newRow.PerformClick();
            Type(grid, 1, 0, "10");
            Type(grid, 1, 1, "5");
            newRow.PerformClick();
            Type(grid, 2, 0, "10");
            // The same pressure as before: the rate becomes 0, with a warning.
            Assert.Equal(new[] { "OK" }, Answering(() => Type(grid, 2, 2, "00:03:00")));
            grid.Rows[2].Cells[3].Value = true;
            newRow.PerformClick();
            Type(grid, 3, 0, "0");
            Type(grid, 3, 1, "5");
            Assert.Equal(new[] { "0 0 0 False", "10 5 00:02:00 ", "10 0 00:03:00 True", "0 5 00:02:00 " }, Rows(grid));

            Button apply = Find<Button>(editor, "applyBtn");
            Assert.Equal(new[] { "OK" }, Answering(apply.PerformClick));
            Assert.Equal(System.Drawing.Color.Red, Find<TextBox>(editor, "profileNameTxtBx").BackColor);
            Assert.Equal(0L, Sql(dbFile, "SELECT COUNT(*) FROM profile"));

            Find<TextBox>(editor, "profileNameTxtBx").Text = "Kisa";
            apply.PerformClick();
            Assert.True(editor.IsDisposed);
            Assert.Equal(new[] { "0.0 0.0 00:00:00 0", "10.0 5.0 00:02:00 0", "10.0 0.0 00:03:00 1", "0.0 5.0 00:02:00 0" }, Steps(1));
            profile = OpenProfile(main);
            ComboBox profiles = Find<ComboBox>(profile, "profilesComboBox");
            Assert.Equal(new[] { "Kisa" }, profiles.Items.Cast<object>().Select(profiles.GetItemText));
            profile.Close();
        }

        [Fact]
        public void EditedAndAddedStepsAreStoredAndReopened()
        {
            int id = AddProfile("Kisa", 100);
            Profile profile = OpenProfile(MainForm.Instance ?? new MainForm());
            Find<Button>(profile, "button2").PerformClick();
            editprofile editor = (editprofile)Application.OpenForms["editprofile"];
            DataGridView grid = Find<DataGridView>(editor, "profileGridView");

            // The hold is made 2 deeper, the way up stops at 50, and a row is added from there to
            // the surface at 25 a minute, its O2 box untouched.
            Type(grid, 2, 0, "102");
            Type(grid, 3, 0, "50");
            Find<Button>(editor, "newRowBtn").PerformClick();
            Type(grid, 4, 0, "0");
            Type(grid, 4, 1, "25");
            Find<Button>(editor, "applyBtn").PerformClick();

            Assert.True(editor.IsDisposed);
            string[] steps = { "0.0 0.0 00:00:00 0", "100.0 50.0 00:02:00 0", "102.0 0.0 00:02:00 1", "50.0 50.0 00:02:00 0", "0.0 25.0 00:02:00 0" };
            Assert.Equal(steps, Steps(id));
            Find<Button>(profile, "button2").PerformClick();
            editor = (editprofile)Application.OpenForms["editprofile"];
            grid = Find<DataGridView>(editor, "profileGridView");
            Assert.Equal(new object[] { 102.0, 0.0, true }, new[] { 0, 1, 3 }.Select(c => grid.Rows[2].Cells[c].Value));
            Assert.Equal(new object[] { 0.0, 25.0, false }, new[] { 0, 1, 3 }.Select(c => grid.Rows[4].Cells[c].Value));
            editor.Close();
            profile.Close();
        }

        [Fact]
        public void EditedStepsTakeTheirRateFromThePreviousPressureAndDecimalRates()
        {
            int id = AddProfile("Kisa", 100);
            Profile profile = OpenProfile(MainForm.Instance ?? new MainForm());
            Find<Button>(profile, "button2").PerformClick();
            editprofile editor = (editprofile)Application.OpenForms["editprofile"];
            DataGridView grid = Find<DataGridView>(editor, "profileGridView");
            // What the grid's edits throw (Windows shows it in a box).
            List<Exception> errors = new List<Exception>();
            grid.DataError += (s, e) => errors.Add(e.Exception);

            // The start made 10 deep and its rate typed: it has no row before it, so its time stays.
            Type(grid, 0, 0, "10");
            Type(grid, 0, 1, "5");
            // From the hold at 100 up to 80 in 5 minutes: 4 a minute.
            Type(grid, 3, 0, "80");
            Type(grid, 3, 2, "00:05:00");
            // A new row's time, then a rate of 2.5: its pressure follows.
            Find<Button>(editor, "newRowBtn").PerformClick();
            Type(grid, 4, 2, "00:02:00");
            Type(grid, 4, 1, "2.5");
            // A row left blank: Apply refuses it, and the stored steps stay; deleted, Apply saves.
            Find<Button>(editor, "newRowBtn").PerformClick();
            Assert.Equal(new[] { "OK" }, Answering(Find<Button>(editor, "applyBtn").PerformClick));
            Assert.Equal(4, Steps(id).Length);
            grid.Rows[5].Selected = true;
            Find<Button>(editor, "delRowBtn").PerformClick();
            Find<Button>(editor, "applyBtn").PerformClick();

            Assert.Empty(errors);
            Assert.Equal(new[] { "10.0 5.0 00:00:00 0", "100.0 50.0 00:02:00 0", "100.0 0.0 00:02:00 1", "80.0 4.0 00:05:00 0", "5.0 2.5 00:02:00 0" }, Steps(id));
            profile.Close();
        }

        [Fact]
        public void DeletedProfileLeavesTheListWithItsStepsAndAProtectedOneIsRefused()
        {
            AddProfile("Sabit", 100, nodelete: 1);
            int id = AddProfile("Kisa", 100);
            Profile profile = OpenProfile(MainForm.Instance ?? new MainForm());
            ComboBox profiles = Find<ComboBox>(profile, "profilesComboBox");
            Button delete = Find<Button>(profile, "button3");

            Assert.Equal(new[] { "OK" }, Answering(delete.PerformClick));
            profiles.SelectedIndex = 1;
            Assert.Equal(new[] { "Yes/No" }, Answering(delete.PerformClick, "Yes"));

            Assert.Equal(new[] { "Sabit" }, profiles.Items.Cast<object>().Select(profiles.GetItemText));
            Assert.Equal(0L, Sql(dbFile, "SELECT COUNT(*) FROM profile WHERE ID = " + id));
            Assert.Equal(0L, Sql(dbFile, "SELECT COUNT(*) FROM profiledata WHERE profileID = " + id));
            Assert.Equal(4L, Sql(dbFile, "SELECT COUNT(*) FROM profiledata"));
            profile.Close();
        }

        /// <summary>Profil > Giriş, then Seç (OK) on the first profile, answering the message boxes.</summary>
        private static Profile Choose(MainForm main, params string[] answers)
        {
            Profile profile = OpenProfile(main);
            Answering(Find<Button>(profile, "button1").PerformClick, answers);
            return profile;
        }

        [Fact]
        public void ChosenProfileIsPreviewedRescaledAndLoadedWithItsStartMarkerOxygenAndTimeLeft()
        {
            AddProfile("Derin", 100);
            OnMainWindow(main =>
            {
                Profile profile = OpenProfile(main);
                CurveItem preview = Field<ZedGraphControl>(profile, "prewGraph").GraphPane.CurveList["Profil"];
                Assert.Equal(4, preview.Points.Count);
                // 100 is deeper than the chart (MaxPressure 3, taken as 3 × 33): rescaled to 4.
                // No participants.
                Assert.Equal(new[] { "Yes/No", "Yes/No" }, Answering(Find<Button>(profile, "button1").PerformClick, "Yes", "No"));

                Assert.False(profile.Visible);
                Assert.Equal("4", BooUtil.Settings.MaxPressure);
                // The next start reads it back, also while another program holds the file open for reading.
                using (new FileStream(BooUtil.SettingsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    Assert.Empty(Answering(() => Assert.Equal("4", UtilSettings.Load(BooUtil.SettingsFile).MaxPressure)));
                Assert.Equal(40.0, Field<CristiPotlog.ChartControl.Chart>(main, "chartTrend").Series[2].ValueAxis.Scale.Maximum);
                GraphPane pane = Field<ZedGraphControl>(main, "fullProfileGraph").GraphPane;
                Assert.Equal("Derin", pane.Title.Text);
                DateTime midnight = DateTime.Today;
                Assert.Equal(new[] { "00:00:00 0", "00:02:00 100", "00:04:00 100", "00:06:00 0" },
                    Enumerable.Range(0, 4).Select(i => new XDate(pane.CurveList["Profil"].Points[i].X).DateTime.ToString("HH:mm:ss") + " " + pane.CurveList["Profil"].Points[i].Y));
                Assert.Equal("Başlangıç", pane.GraphObjList.OfType<TextObj>().Single().Text);
                // The oxygen step is filled on the profile's own time axis.
                PolyObj oxygen = pane.GraphObjList.OfType<PolyObj>().Single();
                Assert.Equal(new[] { midnight.AddMinutes(2), midnight.AddMinutes(4) }, oxygen.Points.Select(p => new XDate(p.X).DateTime).Distinct());
                Assert.Equal("00:06:00", Find<Label>(main, "kalanSureLbl").Text);
                // The ante chamber's pressure and the loaded profile are rescaled with the main chamber's.
                Assert.Equal(new[] { 40.0, 40.0 }, new[] { 5, 7 }.Select(i => Field<CristiPotlog.ChartControl.Chart>(main, "chartTrend").Series[i].ValueAxis.Scale.Maximum));
                Assert.Contains("Derin_", Path.GetFileName(main.LogFilePath));
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                profile.Close();
            });
        }

        [Fact]
        public void ChosenProfileInBarIsRescaledToItsDeepestStep()
        {
            // Down to 132 (4 bar), up to 66 (2 bar) and the surface, on a chart of 3 bar.
            BooUtil.Settings.PressureUnit = "bar";
            AddProfile("Bar", 100);
            Sql(dbFile, "UPDATE profiledata SET pressure = CASE ID WHEN 2 THEN 132 ELSE 66 END WHERE ID IN (2, 3)");
            OnMainWindow(main =>
            {
                Profile profile = OpenProfile(main);
                Assert.Equal(new[] { "Yes/No", "Yes/No" }, Answering(Find<Button>(profile, "button1").PerformClick, "Yes", "No"));
                Assert.Equal("4", BooUtil.Settings.MaxPressure);
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                profile.Close();
            });
        }

        [Fact]
        public void CancelUnloadsTheProfileAndAnotherChoiceLoadsFromItsFirstStep()
        {
            AddProfile("Kisa", 50);
            OnMainWindow(main =>
            {
                Profile profile = Choose(main, "No");
                // Cancelled while its treatment runs: the session ends and the mission time is reset.
                Find<Button>(main, "baslat_btn").PerformClick();
                Assert.True(WaitFor(() => Find<Label>(main, "lblMissionTime").Text == "00:00:01", 5));
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                Assert.Equal("00:00:00", Find<Label>(main, "lblMissionTime").Text);

                GraphPane pane = Field<ZedGraphControl>(main, "fullProfileGraph").GraphPane;
                Assert.Empty(pane.CurveList);
                Assert.Empty(pane.GraphObjList);
                Assert.False(Find<Button>(main, "baslat_btn").Enabled);
                Assert.True(Field<ToolStripMenuItem>(main, "girişToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").Enabled);

                Assert.Same(profile, Choose(main, "No"));
                Assert.Equal(4, pane.CurveList["Profil"].Points.Count);
                Assert.Equal(1, MainForm.ActiveStepNumber);
                Assert.True(Find<Button>(main, "baslat_btn").Enabled);
                // Başlat starts it: the stopwatch runs and the mission time counts from zero.
                Find<Button>(main, "baslat_btn").PerformClick();
                Assert.True(Field<Classes.Utilities.StopWatchTimers>(main, "swt").IsRunning);
                Assert.Equal("00:00:00", Find<Label>(main, "lblMissionTime").Text);
                Assert.True(WaitFor(() => Find<Label>(main, "lblMissionTime").Text == "00:00:01", 5));
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                profile.Close();
            });
        }

        [Fact]
        public void AMessageBoxLeavesStartAsTheViewModelSetIt()
        {
            AddProfile("Kisa", 50);
            OnMainWindow(main =>
            {
                Profile profile = Choose(main, "No");
                // Developer > Log Folder Test: a notice, while the main window waits behind it.
                Assert.Equal(new[] { "OK" }, Answering(Field<ToolStripMenuItem>(main, "logFolderTestToolStripMenuItem").PerformClick));
                Application.DoEvents();
                Assert.True(Find<Button>(main, "baslat_btn").Enabled);
                Assert.False(Find<Button>(main, "stop_btn").Enabled);
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                profile.Close();
            });
        }

        [Fact]
        public void ShiftSShowsTheLoadedProfilesRows()
        {
            AddProfile("Kisa", 50);
            OnMainWindow(main =>
            {
                Profile profile = Choose(main, "No");
                // What Windows delivers for the Shift+S hotkey (id 1414) that registerAllHotKeys asks for.
                Message hotkey = Message.Create(main.Handle, 0x0312, new IntPtr(1414), new IntPtr(((int)Keys.S << 16) | 4));
                typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { hotkey });

                Form rows = Application.OpenForms["YuklenenVeriler_Dev"];
                DataGridView grid = Find<DataGridView>(rows, "dataGridView1");
                Assert.Equal(new[] { "0 0", "50 50", "50 0", "0 50" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["pressure"].Value + " " + r.Cells["gradient"].Value));
                Assert.Equal("1", Find<Label>(rows, "label1").Text);
                rows.Close();
                Field<ToolStripMenuItem>(main, "iptalToolStripMenuItem").PerformClick();
                profile.Close();
            });
        }

        /// <summary>
        /// Runs job on the UI thread of a started program, as StartTests starts it: the controller
        /// stand-in, and a MainForm that is Instance while it runs; then closes and ends both.
        /// </summary>
        private static void OnMainWindow(Action<MainForm> job)
        {
            Process controller = StartController();
            MainForm before = MainForm.Instance;
            typeof(MainForm).GetProperty("Instance").SetValue(null, null);
            MainForm form = null;
            Thread ui = null;
            try
            {
                var shown = new ManualResetEventSlim();
                ui = new Thread(() =>
                {
                    form = new MainForm();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(shown.Wait(30000), "the main window did not open");
                // The first reading is in, so automatic mode is on.
                for (int i = 0; i < 100 && Field<int>(form, "panelDurum") != 1; i++)
                    Thread.Sleep(100);
                form.Invoke(new Action(() => job(form)));
            }
            finally
            {
                if (form != null)
                {
                    Field<Multimedia.Timer>(form, "chartTimer").Stop();
                    form.BeginInvoke(new Action(() =>
                    {
                        // A failed job leaves its forms on this thread open.
                        foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form && !f.InvokeRequired).ToList())
                            other.Close();
                        form.Close();
                    }));
                    Assert.True(ui.Join(15000), "the main window did not close");
                    CodeSysPLCUtiliy plc = Field<CodeSysPLCUtiliy>(form, "newPlcUtility");
                    plc.StartReadWrite();
                    for (int i = 0; i < 50 && plc.CheckReadThreadIsRunning(); i++)
                        Thread.Sleep(100);
                    IDictionary subscribers = (IDictionary)typeof(EventBus).GetField("subscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EventBus.Instance);
                    lock (subscribers)
                        foreach (IList handlers in subscribers.Values)
                            for (int i = handlers.Count - 1; i >= 0; i--)
                                if (((Delegate)handlers[i]).Target == form)
                                    handlers.RemoveAt(i);
                }
                typeof(MainForm).GetProperty("Instance").SetValue(null, before);
                controller.Kill();
            }
        }
    }
}
