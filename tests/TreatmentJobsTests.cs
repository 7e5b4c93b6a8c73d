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
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.PLC;
using iTextSharp.text.pdf;
using Xunit;
using Record = norletro.Classes.Record;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    /// <summary>
    /// The treatment jobs, run on the program's main window with the controller stand-in as a user
    /// runs them: a short profile (seconds per step, in msw) is chosen through Profile and run with
    /// Başlat. Each test gets a new database and report folder.
    /// </summary>
    public class TreatmentJobsTests : IDisposable
    {
        private readonly string dir, dbFile;
        private readonly string reportsPath = VeriUtils.path, logPath = Logger.path;
        private readonly string unit = BooUtil.Settings.PressureUnit, maxPressure = BooUtil.Settings.MaxPressure;
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        private readonly MainForm before = MainForm.Instance;
        private Process controller;
        private Thread ui, answerer;
        private MainForm form;
        private volatile bool answering = true;
        private readonly List<string> questions = new List<string>();

        public TreatmentJobsTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "norletro-" + Guid.NewGuid().ToString("N"));
            dbFile = Path.Combine(dir, "norletro.accdb");
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            VeriUtils.path = Path.Combine(dir, "Norletro");
            Logger.path = Path.Combine(VeriUtils.path, "Logs");
            BooUtil.Settings.PressureUnit = "msw";
            BooUtil.Settings.MaxPressure = "30";
            // The host stand-ins (stubs/hosts) record what they were asked to open.
            string hosts = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TreatmentJobsTests).Assembly.Location), "../../../../stubs/hosts"));
            Environment.SetEnvironmentVariable("PATH", hosts + ":" + path);
            Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", Path.Combine(dir, "hosts.log"));
        }

        public void Dispose()
        {
            if (form != null)
            {
                // The program's process ends with its window; this one goes on to other tests, so
                // what would outlive the window stops first: its timers, the controller's loops
                // and the window's event subscriptions.
                Field<Multimedia.Timer>("chartTimer").Stop();
                Field<StopWatchTimers>("swt").Stop();
                Field<Multimedia.Timer>("controlTimer")?.Stop();
                CodeSysPLCUtiliy plc = Field<CodeSysPLCUtiliy>("newPlcUtility");
                if (plc.CheckReadThreadIsRunning())
                    plc.StartReadWrite();
                for (int i = 0; i < 50 && plc.CheckReadThreadIsRunning(); i++)
                    Thread.Sleep(100);
                object swt = Field<StopWatchTimers>("swt");
                IDictionary subscribers = (IDictionary)typeof(EventBus).GetField("subscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EventBus.Instance);
                lock (subscribers)
                    foreach (IList handlers in subscribers.Values)
                        for (int i = handlers.Count - 1; i >= 0; i--)
                            if (((Delegate)handlers[i]).Target == form || ((Delegate)handlers[i]).Target == swt)
                                handlers.RemoveAt(i);
                Thread.Sleep(300);
                if (ui.IsAlive)
                {
                    // Closing waits for a question on the screen to be answered.
                    CloseOtherWindows();
                    for (int i = 0; i < 10 && !ui.Join(3000); i++)
                        form.BeginInvoke(new Action(form.Close));
                }
                // Its last look for a box must not answer the next test's.
                answering = false;
                answerer.Join(5000);
            }
            controller?.Kill();
            typeof(MainForm).GetProperty("Instance").SetValue(null, before);
            MainForm.ActiveStepNumber = 0;
            VeriUtils.path = reportsPath;
            Logger.path = logPath;
            BooUtil.Settings.PressureUnit = unit;
            BooUtil.Settings.MaxPressure = maxPressure;
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("NORLETRO_HOSTS_LOG", null);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The program's other windows, which its process would end with (Profile stays open,
        /// hidden, once a profile is chosen): they would be found by the next test's main window.
        /// </summary>
        private void CloseOtherWindows()
        {
            form.Invoke(new Action(() =>
            {
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form && f.GetType().Name != "MessageBoxForm").ToList())
                    other.Dispose();
            }));
        }

        /// <summary>
        /// Starts the controller stand-in and the program's main window, and answers every message
        /// box the program shows with answer (Yes or No to a question, OK to a notice).
        /// </summary>
        private void Start(Func<string, string> answer)
        {
            controller = StartController();
            // As the program starts: its first main window, no step taken yet.
            typeof(MainForm).GetProperty("Instance").SetValue(null, null);
            MainForm.ActiveStepNumber = 0;
            var shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                form = new MainForm();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.Wait(30000), "the main window did not open");
            answerer = new Thread(() =>
            {
                while (answering)
                {
                    Thread.Sleep(100);
                    try
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                        {
                            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                            string reply = answer(box.Text + "|" + text);
                            lock (questions) questions.Add(box.Text + "|" + text + " -> " + reply);
                            box.Invoke(new Action(() => box.Controls.OfType<Button>().First(b => b.Text == reply || b.Text == "OK").PerformClick()));
                        }
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true };
            answerer.Start();
            Assert.True(WaitFor(() => Field<int>("panelDurum") == 1), "automatic mode did not arrive");
        }

        private T Field<T>(string name)
        {
            return TestSupport.Field<T>(form, name);
        }

        private T Ui<T>(Func<T> f)
        {
            return (T)form.Invoke(f);
        }

        private void Click(string item)
        {
            form.BeginInvoke(new Action(() => Field<ToolStripItem>(item).PerformClick()));
        }

        private void Press(string button)
        {
            form.BeginInvoke(new Action(() => Field<Button>(button).PerformClick()));
        }

        private static bool WaitFor(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Stores a profile as editprofile stores it: one row per step (pressure, gradient, time,
        /// o2), the first the all-zero start row. Returns its ID.
        /// </summary>
        private int StoreProfile(string name, params object[] steps)
        {
            // The program's first database access creates the database from its schema.
            new Record().last_recordID("profile", "ID");
            Sql(dbFile, "INSERT INTO profile (ProfileName, nodelete) VALUES ('" + name + "', 0)");
            int id = Convert.ToInt32(Sql(dbFile, "SELECT MAX(ID) FROM profile"));
            for (int i = 0; i < steps.Length; i += 4)
            {
                Sql(dbFile, "INSERT INTO profiledata (profileID, pressure, gradient, time, o2) VALUES (" + id + ", " + steps[i] + ", " + steps[i + 1] + ", @time, " + ((bool)steps[i + 3] ? 1 : 0) + ")",
                    new DateTime(1899, 12, 30).AddSeconds(Convert.ToInt32(steps[i + 2])));
            }
            return id;
        }

        /// <summary>Profile > Giriş, the profile chosen in the list and Seç, as the user does.</summary>
        private Profile Choose(int profileID)
        {
            Click("girişToolStripMenuItem");
            Profile profile = null;
            Assert.True(WaitFor(() => (profile = Ui(() => Application.OpenForms["Profile"] as Profile)) != null));
            form.Invoke(new Action(() =>
            {
                ComboBox list = (ComboBox)profile.Controls.Find("profilesComboBox", true).Single();
                list.SelectedValue = profileID;
            }));
            form.BeginInvoke(new Action(() => ((Button)profile.Controls.Find("button1", true).Single()).PerformClick()));
            Assert.True(WaitFor(() => Field<bool>("profileLoaded")), "the profile did not load");
            return profile;
        }

        /// <summary>
        /// A descent to 20 (0.61 bar, 6 msw), a hold on oxygen and the ascent, 4 s each (300 a
        /// minute).
        /// </summary>
        private int StoreShortProfile()
        {
            // Another profile first, so the list's choice is the user's.
            StoreProfile("Tab6", 0, 0, 0, false, 60, 10, 360, false);
            return StoreProfile("Kisa", 0, 0, 0, false, 20, 300, 4, false, 20, 0, 4, true, 0, 300, 4, false);
        }

        /// <summary>The question a treatment ends with (caption|text), as answered.</summary>
        private static string EndQuestion(string answer)
        {
            return MonoResourceManager.Instance.Rm.GetString("Dive") + " " + MonoResourceManager.Instance.Rm.GetString("Finished")
                + "|" + MonoResourceManager.Instance.Rm.GetString("WindowDiveFinishedMessage") + " -> " + answer;
        }

        private bool Asked(string question)
        {
            lock (questions) return questions.Contains(question);
        }

        private string Text(string label)
        {
            return Ui(() => Field<Control>(label).Text);
        }

        [Fact]
        public void TreatmentRunsItsStepsToTheEndAndAsksForTheReport()
        {
            Start(q => "No");
            int profileID = StoreShortProfile();
            Choose(profileID);
            int treatment = Field<int>("done_profileID");
            DateTime started = DateTime.Now;
            Press("baslat_btn");

            // The oxygen hold: the controller was sent 20 (0.61 bar), and its pressure comes back
            // on the profile graph (x 33) and the trend chart (msw).
            Assert.True(WaitFor(() => MainForm.ActiveStepNumber == 2, 10), "the steps did not advance");
            Assert.True(WaitFor(() => Ui(() => Field<Label>("o2Message").Visible), 3), "no oxygen notice");
            Thread.Sleep(1000);
            Assert.InRange(Field<PLCReadDatas>("plcReadedDatas").mainChamberPressure, 0.6, 0.61);
            Assert.Contains(Field<ZedGraph.PointPairList>("actualPointList"), p => p.Y > 19.8 && p.Y < 20.2);
            CristiPotlog.ChartControl.Chart trend = Field<CristiPotlog.ChartControl.Chart>("chartTrend");
            Assert.True(WaitFor(() => Ui(() => trend.Series[2].Values.Any(v => v.Value > 5.9m && v.Value < 6.1m)), 4), "the trend chart did not follow");
            Assert.NotEqual("00:00:00", Text("lblMissionTime"));
            Assert.InRange(TimeSpan.Parse(Text("kalanSureLbl")), TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(8));

            // A mission minute, as the mission timer's Tick runs it: one minute row and a log line.
            string log = Field<string>("LogFilePath");
            long logged = new FileInfo(log).Length;
            form.Invoke(new Action(() =>
            {
                for (int i = 0; i < 60; i++)
                    typeof(MainForm).GetMethod("MissionTimerTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }));
            Assert.Equal(1L, Sql(dbFile, "SELECT COUNT(*) FROM doneprofile_datas WHERE doneprofileID = " + treatment));
            Assert.True(new FileInfo(log).Length > logged);
            // Developer > O2'ye Geç: the warning is logged at the first click, and only then.
            string toOxygen = " " + MonoResourceManager.Instance.Rm.GetString("SwitchToOxygen");
            Click("o2YeGeçToolStripMenuItem");
            Assert.Contains(Ui(() => File.ReadAllLines(log)), l => l.EndsWith(toOxygen));
            Click("o2YeGeçToolStripMenuItem");
            Assert.Single(Ui(() => File.ReadAllLines(log)), l => l.EndsWith(toOxygen));

            // After the ascent the treatment ends, asks for the report and keeps the graph image.
            Assert.True(WaitFor(() => Asked(EndQuestion("No")), 15), "the treatment did not end with the report question");
            string image = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TreatmentRecords", "TreatmentGraphs", treatment + ".jpg");
            Assert.True(WaitFor(() => File.Exists(image) && File.GetLastWriteTime(image) >= started.AddSeconds(-1)), "no graph image");
            Assert.Equal("00:00:00", Text("lblMissionTime"));

            // Başlat after the end: no profile is loaded, so nothing starts and no target is sent.
            Press("baslat_btn");
            Thread.Sleep(1500);
            Assert.Equal(MonoResourceManager.Instance.Rm.GetString("System") + " " + MonoResourceManager.Instance.Rm.GetString("Idle"), Text("alertLbl"));
            Assert.Equal("00:00:00", Text("lblMissionTime"));
            Assert.False(Field<bool>("profiliBaslat"));
            // Profile > İptal and the profile again: the next treatment draws none of this one's readings.
            Click("iptalToolStripMenuItem");
            Choose(profileID);
            Assert.Equal(new[] { 0, 0, 0 }, Ui(() => new[] { "actualPointList", "sicaklikPointList", "oksijenOraniPointList" }.Select(l => Field<ZedGraph.PointPairList>(l).Count).ToArray()));
            // Its Başlat goes from its first step, not from where the last treatment's clock stopped.
            Press("baslat_btn");
            Assert.True(WaitFor(() => Field<bool>("basladimi")));
            Thread.Sleep(1000);
            Assert.Equal(1, MainForm.ActiveStepNumber);
            Assert.InRange(Field<double>("setDegeri"), 0, 10);
        }

        private System.Data.DataTable Steps
        {
            get { return Field<System.Data.DataSet>("yuklenenProfilVerileri").Tables[0]; }
        }

        /// <summary>The loaded profile's end on the main window's graph, in seconds.</summary>
        private double GraphEnd()
        {
            return Ui(() => new ZedGraph.XDate(Field<ZedGraph.PointPairList>("loadedProfile").Last().X).DateTime.TimeOfDay.TotalSeconds);
        }

        private void Publish<T>(T userInput)
        {
            // As WndProc publishes a hotkey, on the window's thread.
            form.Invoke(new Action(() => EventBus.Instance.Publish(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, userInput)));
        }

        [Fact]
        public void HoldShowsOnTheGraphAndTheProfileGoesOnAfterIt()
        {
            Start(q => "No");
            Choose(StoreShortProfile());
            string waiting = MonoResourceManager.Instance.Rm.GetString("Waiting");
            Press("baslat_btn");
            Thread.Sleep(1000);
            // Başlat again while nothing holds: there is no hold to end, the steps stay.
            string[] steps = Ui(() => Steps.Rows.Cast<System.Data.DataRow>().Select(r => r[4].ToString()).ToArray());
            Press("baslat_btn");
            Assert.Equal(steps, Ui(() => Steps.Rows.Cast<System.Data.DataRow>().Select(r => r[4].ToString()).ToArray()));

            // Stop, in the descent: the target holds where the chamber is, and the graph ends in
            // the hold.
            Assert.True(Ui(() => Field<Button>("stop_btn").Enabled), "Stop is not offered");
            Press("stop_btn");
            Assert.True(WaitFor(() => Text("alertLbl") == waiting), "no waiting mode");
            // Stop again, or Değiştir and İptal, while holding: the hold stays as it is.
            int rows = Ui(() => Steps.Rows.Count);
            Press("stop_btn");
            Assert.Equal(rows, Ui(() => Steps.Rows.Count));
            ModifyMenu(OpenModify(), "cancelBtn");
            Assert.Equal(rows, Ui(() => Steps.Rows.Count));
            double depth = Field<double>("beklemeDerinligi");
            Assert.InRange(depth, 2, 15);
            ZedGraph.PointPairList graph = Field<ZedGraph.PointPairList>("loadedProfile");
            Assert.Equal(depth, Ui(() => graph[graph.Count - 2].Y), 6);
            Assert.Equal(depth, Ui(() => graph[graph.Count - 1].Y), 6);
            Thread.Sleep(1500);
            Assert.Equal(depth, Field<double>("setDegeri"));
            Assert.Equal(1, MainForm.ActiveStepNumber);

            // Başlat: the descent goes on from the hold, the mission time with it.
            string mission = Text("lblMissionTime");
            Press("baslat_btn");
            Assert.True(WaitFor(() => !Field<bool>("beklemeModuAktifMi")), "the hold did not end");
            Assert.True(WaitFor(() => Field<double>("setDegeri") > depth + 1, 3), "the profile did not go on");
            Assert.True(WaitFor(() => string.Compare(Text("lblMissionTime"), mission) > 0, 3), "the mission time stopped");

            // Space 2 s into the oxygen hold, Enter a while later: the graph's hold starts then.
            Assert.True(WaitFor(() => Steps.Rows[MainForm.ActiveStepNumber][5].Equals(true), 8), "no oxygen step");
            Thread.Sleep(2000);
            Publish(new EBus.Events.UserInputEvents.SpaceEvent());
            Assert.True(WaitFor(() => Text("alertLbl") == waiting), "Space did not hold");
            double held = Field<double>("swtSecondsTimerTick");
            Assert.InRange(Ui(() => new ZedGraph.XDate(graph[graph.Count - 2].X).DateTime.TimeOfDay.TotalSeconds) - held, -2, 1);
            Thread.Sleep(1500);
            Publish(new EBus.Events.UserInputEvents.EnterEvent());
            Assert.True(WaitFor(() => !Field<bool>("beklemeModuAktifMi")), "Enter did not end the hold");

            // The profile's 12 s and the two holds (1.5 s each) make the graph, and the treatment
            // ends after them.
            Assert.InRange(GraphEnd(), 14, 16);
            Assert.True(WaitFor(() => Asked(EndQuestion("No")), 15), "the treatment did not end");
        }

        [Fact]
        public void TreatmentInBarEndsAtTheSurfaceAndAsksForTheReport()
        {
            // The surface is 3 msw (0.3 bar) in any unit; in bar a 20 (0.61 bar) profile passes it.
            BooUtil.Settings.PressureUnit = "bar";
            Start(q => "No");
            Choose(StoreShortProfile());
            Press("baslat_btn");
            Assert.True(WaitFor(() => Asked(EndQuestion("No")), 25), "the treatment in bar did not end with the report question");
        }

        [Fact]
        public void StopAndStartPastTheLastRowOfAProfileEndingAtDepthGoOn()
        {
            Start(q => "No");
            // 0 to 20 in 3 s, 20 for 2 s: the chamber stays above 3 msw after the last row.
            Choose(StoreProfile("Derin", 0, 0, 0, false, 20, 400, 3, false, 20, 0, 2, false));
            Press("baslat_btn");
            Assert.True(WaitFor(() => Field<double>("swtSecondsTimerTick") > 7, 10), "the profile did not run past its last row");
            Press("stop_btn");
            Assert.True(WaitFor(() => Text("alertLbl") == MonoResourceManager.Instance.Rm.GetString("Waiting")), "no waiting mode");
            // Başlat: the step has no time left, and the treatment goes on at depth.
            Press("baslat_btn");
            Assert.True(WaitFor(() => !Field<bool>("beklemeModuAktifMi")), "the hold did not end");
            Thread.Sleep(1500);
            Assert.True(ui.IsAlive);
            Assert.Equal(Field<string>("lblStatus_sistem_calisiyor"), Text("alertLbl"));
            Assert.InRange(Field<double>("setDegeri"), 15, 25);
        }

        [Fact]
        public void ModifiedOrReplacedStepsGoOnInTheMainWindow()
        {
            Start(q => "No");
            int replacement = StoreProfile("Sig", 0, 0, 0, false, 20, 300, 2, false, 0, 300, 2, false);
            Choose(StoreShortProfile());
            Press("baslat_btn");
            Thread.Sleep(1500);

            // Değiştir in the descent: the main window holds, Modify starts from its depth.
            Modify modify = OpenModify();
            double depth = Field<double>("beklemeDerinligi");
            Assert.True(Field<bool>("beklemeModuAktifMi"));
            DataGridView grid = Ui(() => (DataGridView)modify.Controls.Find("dataGridView1", true).Single());
            Assert.Equal(depth, Ui(() => Convert.ToDouble(grid.Rows[0].Cells[0].Value)), 3);
            // The oxygen hold shortened to 3 s, and Kaydet.
            form.Invoke(new Action(() => grid.Rows[2].Cells[2].Value = "00:00:03"));
            ModifyMenu(modify, "applyBtn");
            Assert.True(WaitFor(() => !Field<bool>("beklemeModuAktifMi")), "the main window still holds");
            System.Data.DataRow hold = Steps.Rows.Cast<System.Data.DataRow>().Single(r => r[5].Equals(true));
            Assert.Equal(3, Convert.ToDateTime(hold[4]).TimeOfDay.TotalSeconds);
            Assert.True(WaitFor(() => Steps.Rows[MainForm.ActiveStepNumber][5].Equals(true), 8), "the new steps did not go on");
            Assert.True(WaitFor(() => Ui(() => Field<Label>("o2Message").Visible), 3), "no oxygen notice");

            // Değiştir in the oxygen hold: a second on, the hold keeps its time and the ascent its own.
            // Seçileni Yükle: the other profile's steps follow.
            modify = OpenModify();
            grid = Ui(() => (DataGridView)modify.Controls.Find("dataGridView1", true).Single());
            Thread.Sleep(1500);
            Assert.Equal(new[] { "00:00:0", "00:00:04" }, Ui(() => new[] { grid.Rows[1].Cells[2].Value.ToString().Substring(0, 7), grid.Rows[2].Cells[2].Value.ToString() }));
            form.Invoke(new Action(() => ((ToolStripComboBox)modify.Controls.Find("menuStrip1", true).Cast<MenuStrip>().Single().Items["toolStripComboBox1"]).ComboBox.SelectedValue = replacement));
            ModifyMenu(modify, "seçileniYükleToolStripMenuItem");
            Assert.True(WaitFor(() => !Field<bool>("beklemeModuAktifMi")), "the main window still holds");
            Assert.Equal(new[] { "20 300", "0 300" }, Steps.Rows.Cast<System.Data.DataRow>().Skip(Steps.Rows.Count - 2).Select(r => r[2] + " " + r[3]));
            Assert.True(WaitFor(() => Asked(EndQuestion("No")), 15), "the treatment did not end");
        }

        private Modify OpenModify()
        {
            Click("değiştirToolStripMenuItem");
            Modify modify = null;
            Assert.True(WaitFor(() => (modify = Ui(() => Application.OpenForms["Modify"] as Modify)) != null), "Modify did not open");
            return modify;
        }

        private void ModifyMenu(Modify modify, string item)
        {
            form.BeginInvoke(new Action(() => ((ToolStripMenuItem)modify.Controls.Find("menuStrip1", true).Cast<MenuStrip>().Single().Items[item]).PerformClick()));
            Assert.True(WaitFor(() => Ui(() => modify.IsDisposed)), "Modify stayed open");
        }

        [Fact]
        public void ModifyInTheAscentTimesItsStepsDerivesDecimalsAndRefusesABlankRow()
        {
            Start(q => "No");
            int replacement = StoreProfile("Sig", 0, 0, 0, false, 20, 300, 2, false, 0, 300, 2, false);
            Choose(StoreShortProfile());
            Press("baslat_btn");
            Assert.True(WaitFor(() => MainForm.ActiveStepNumber == 3, 20), "no ascent");
            // Değiştir in the ascent from the hold at 20: the time left to the surface, counted
            // each second, is short, not before midnight.
            Modify modify = OpenModify();
            double depth = Field<double>("beklemeDerinligi");
            DataGridView grid = Ui(() => (DataGridView)modify.Controls.Find("dataGridView1", true).Single());
            MenuStrip menu = Ui(() => modify.Controls.Find("menuStrip1", true).Cast<MenuStrip>().Single());
            List<Exception> errors = new List<Exception>();
            form.Invoke(new Action(() => grid.DataError += (s, e) => errors.Add(e.Exception)));
            Thread.Sleep(1500);
            Assert.StartsWith("00:00:0", Ui(() => grid.Rows[1].Cells[2].Value.ToString()));
            form.Invoke(new Action(() =>
            {
                // A speed on the current state's row, which has no row before it.
                Type(grid, 0, 1, "10");
                // An inserted row's time, then a decimal speed: its pressure follows.
                grid.Rows[1].Selected = true;
                menu.Items["newRowBtn"].PerformClick();
                Type(grid, 1, 2, "00:02:00");
                Type(grid, 1, 1, "2.5");
                Assert.Empty(errors);
                Assert.Equal(5.0, grid.Rows[1].Cells[0].Value);
                grid.Rows[1].Selected = true;
                menu.Items["newRowBtn"].PerformClick();
            }));
            // A row left blank a while, then Kaydet: refused, and the steps stay as they were.
            int steps = Steps.Rows.Count;
            Thread.Sleep(1500);
            form.BeginInvoke(new Action(() => menu.Items["applyBtn"].PerformClick()));
            Assert.True(WaitFor(() => { lock (questions) return questions.Any(q => q.Contains("Boş hücreli")); }), "no refusal");
            Assert.False(Ui(() => modify.IsDisposed));
            Assert.Equal(steps, Steps.Rows.Count);

            // Seçileni Yükle: the ascent so far takes its time from 20 to the depth, at 300 a minute.
            form.Invoke(new Action(() => ((ToolStripComboBox)menu.Items["toolStripComboBox1"]).ComboBox.SelectedValue = replacement));
            ModifyMenu(modify, "seçileniYükleToolStripMenuItem");
            Assert.Equal(Math.Floor(Math.Round(Math.Abs(depth - 20) * 200) / 1000), Convert.ToDateTime(Steps.Rows[3][4]).TimeOfDay.TotalSeconds);
            Assert.True(WaitFor(() => Asked(EndQuestion("No")), 15), "the treatment did not end");
        }

        /// <summary>Text as the report writes it in its font (Identity-H glyphs, escaped).</summary>
        private static byte[] InReport(string text)
        {
            BaseFont font = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"), BaseFont.IDENTITY_H, true);
            byte[] escaped = PdfContentByte.EscapeString(new FontDetails(new PdfName("F1"), null, font).ConvertToBytes(text));
            return escaped.Skip(1).Take(escaped.Length - 2).ToArray();
        }

        private static bool Contains(byte[] content, byte[] part)
        {
            return Enumerable.Range(0, content.Length - part.Length + 1).Any(i => content.Skip(i).Take(part.Length).SequenceEqual(part));
        }

        /// <summary>
        /// The short profile run with these persons (SQL values of patient rows) stored: Seç, yes
        /// to the participants, whose window opens, and the diver is added; Başlat, and yes to the
        /// report at the end: it is written into the reports folder and opened.
        /// </summary>
        private void RunToTheReport(string persons)
        {
            Start(q => "Yes");
            int profileID = StoreShortProfile();
            Sql(dbFile, "INSERT INTO patient (FirstName, SurName, SubCategory, Hidden) VALUES " + persons);
            Choose(profileID);
            addperson people = null;
            Assert.True(WaitFor(() => (people = Ui(() => Application.OpenForms["addperson"] as addperson)) != null), "no participants window");
            form.Invoke(new Action(() =>
            {
                ((Button)people.Controls.Find("addDiverBtn", true).Single()).PerformClick();
                ((Button)people.Controls.Find("saveBtn", true).Single()).PerformClick();
            }));
            Press("baslat_btn");
            Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "hosts.log")), 30), "the report was not opened");
            // The report's print step holds the window a few seconds more: the test goes on after it.
            Ui(() => form.IsDisposed);
        }

        [Fact]
        public void ReportHoldsTheTreatmentsPeopleGraphsAndTimesAndOpens()
        {
            RunToTheReport("('Ali', 'Amir', 1, 0), ('Deniz', 'Doktor', 2, 0), ('Onur', 'Operatör', 3, 0), ('Irmak', 'Yardımcı', 5, 0), ('Can', 'Dalgıç', 4, 0)");
            string log = Path.Combine(dir, "hosts.log");
            string report = Directory.GetFiles(VeriUtils.path, "*.pdf").Single();
            Assert.StartsWith(DateTime.Now.ToString("yyyy_MM_dd") + "+_Kisa_", Path.GetFileName(report));
            Assert.EndsWith(" chrome.exe " + report, File.ReadAllText(log).Trim());
            PdfReader pdf = new PdfReader(report);
            byte[] page = pdf.GetPageContent(1);
            foreach (string text in new[] { "Ali Amir", "Deniz Doktor", "Onur Operatör", "Irmak Yardımcı", "Can Dalgıç", " : Kisa", " : 00:00:1" })
                Assert.True(Contains(page, InReport(text)), text + " is not in the report");
            // The three graphs, as wide as their controls.
            Assert.Equal(3, Enumerable.Range(1, pdf.NumberOfPages).Sum(p =>
            {
                PdfDictionary images = pdf.GetPageN(p).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject);
                return images.Keys.Cast<PdfName>().Count(k => ((PdfDictionary)PdfReader.GetPdfObject(images.Get(k))).GetAsNumber(PdfName.Width).IntValue == 628);
            }));
        }

        [Fact]
        public void ReportIsWrittenWhenARoleHasNobody()
        {
            // Participants: a diver, and no supervisor, doctor, operator or inside helper to choose.
            RunToTheReport("('Can', 'Dalgıç', 4, 0)");
            Assert.True(Contains(new PdfReader(Directory.GetFiles(VeriUtils.path, "*.pdf").Single()).GetPageContent(1), InReport("Can Dalgıç")));
        }

        /// <summary>A line to the controller stand-in, as the chamber's own switches would set it.</summary>
        private void Controller(string line)
        {
            controller.StandardInput.WriteLine(line);
            controller.StandardInput.Flush();
        }

        [Fact]
        public void ControllerAlarmsShowOnTheMainWindow()
        {
            Start(q => "No");
            Controller("fire on");
            Assert.True(WaitFor(() => Text("YANGIN_lbl") == "YANGIN" && Ui(() => Field<Panel>("panel3").BackColor) == System.Drawing.Color.Red), "no fire display");
            Controller("fire off");
            Assert.True(WaitFor(() => Text("YANGIN_lbl") == "" && Ui(() => Field<Panel>("panel3").BackColor) == System.Drawing.Color.Black), "the fire display stayed");

            // Manual mode in the oxygen hold: the chamber stays at 20 while the profile goes on
            // into the ascent; back in automatic mode, the high deviation shows, and goes with the
            // next reading, which follows the target again.
            string high = MonoResourceManager.Instance.Rm.GetString("High") + " " + MonoResourceManager.Instance.Rm.GetString("Deviation");
            List<string> shown = new List<string>();
            form.Invoke(new Action(() => Field<Label>("lblError").TextChanged += (s, e) => shown.Add(((Label)s).Text)));
            Choose(StoreShortProfile());
            Press("baslat_btn");
            Assert.True(WaitFor(() => MainForm.ActiveStepNumber == 2, 8));
            Controller("auto off");
            Assert.True(WaitFor(() => Ui(() => Field<Button>("manuel_btn").BackColor == System.Drawing.Color.Green && Field<Button>("otomatik_btn").BackColor == System.Drawing.Color.LightGray)), "no manual mode");
            Assert.True(WaitFor(() => Field<double>("setDegeri") < 15, 8));
            Controller("auto on");
            Assert.True(WaitFor(() => Ui(() => Field<Button>("otomatik_btn").BackColor == System.Drawing.Color.Green && Field<Button>("manuel_btn").BackColor == System.Drawing.Color.LightGray)), "no automatic mode");
            Assert.True(WaitFor(() => Ui(() => shown.Contains(high)), 3), "no high deviation");
            Assert.True(WaitFor(() => Text("lblError") == "", 3), "the high deviation stayed");
        }

        [Fact]
        public void ClosingIsRefusedInAnAutomaticTreatmentOtherwiseTheProgramEnds()
        {
            Start(q => "No");
            Choose(StoreShortProfile());
            Press("baslat_btn");
            Assert.True(WaitFor(() => Field<bool>("basladimi")));
            form.BeginInvoke(new Action(form.Close));
            Assert.True(WaitFor(() => Asked(MonoResourceManager.Instance.Rm.GetString("Forbidden") + " " + MonoResourceManager.Instance.Rm.GetString("Process")
                + "|" + MonoResourceManager.Instance.Rm.GetString("WindowCloseMessage") + " -> No")), "closing was not refused");
            Assert.True(ui.IsAlive && Field<StopWatchTimers>("swt").IsRunning);

            // In manual mode the window closes, and what ticks on other threads ends with it.
            Controller("auto off");
            Assert.True(WaitFor(() => Field<int>("panelDurum") == 2));
            // The manual-mode balloon closes by itself first.
            Thread.Sleep(3000);
            CloseOtherWindows();
            form.BeginInvoke(new Action(form.Close));
            Assert.True(ui.Join(10000), "the window did not close");
            Assert.False(Field<StopWatchTimers>("swt").IsRunning);
            Assert.False(Field<Multimedia.Timer>("chartTimer").IsRunning);
            Assert.Null(Field<Multimedia.Timer>("controlTimer"));
        }
    }
}
