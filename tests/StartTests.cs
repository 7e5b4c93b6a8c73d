/*
 * Runs an end-to-end check that starts an external controller process and opens a new MainForm on
 * its own STA thread. It then polls until the controller's figures appear in named controls,
 * closes the window and undoes its side effects. Reflection swaps MainForm.Instance and restores
 * it afterwards. It also reaches private fields to stop the chart timer and the PLC loop, and
 * strips the form's handlers from the event bus so later tests never see this window.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using norletro.EBus;
using norletro.PLC;
using Xunit;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsTheControllersFiguresAndCloses()
        {
            Process controller = StartController();
            // Program.Main's window is the program's first MainForm.
            MainForm before = MainForm.Instance;
            // Instance is cleared before the new window is built, and the finally block puts the
            // saved value back for other tests.
            typeof(MainForm).GetProperty("Instance").SetValue(null, null);
            MainForm form = null;
            try
            {
                var shown = new ManualResetEventSlim();
                var ui = new Thread(() =>
                {
                    form = new MainForm();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                });
                // Application.Run with a form needs a single-threaded apartment thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                // Shown fires once the window is first displayed, and the test allows 30 seconds
                // for it.
                Assert.True(shown.Wait(30000), "the main window did not open");

                Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                Func<bool> showsFigures = () => find("AB_sicaklik").Text == "24.5" && find("AB_co2").Text == "450"
                    && find("OB_basinc").Text == "0.10" && find("OB_nem").Text == "50" && find("AB_basinc").Text == "0.00"
                    && find("otomatik_btn").BackColor == Color.Green && find("saatlbl").Text.Contains(DateTime.Now.ToString("yyyy"));
                bool seen = false;
                // Polls up to 100 times at 100 ms, about 10 seconds in all, and Invoke runs the
                // check on the UI thread that owns the controls.
                for (int i = 0; i < 100 && !seen; i++)
                {
                    Thread.Sleep(100);
                    seen = (bool)form.Invoke(showsFigures);
                }
                Assert.True(seen, "the controller's figures did not reach the main window");

                // The program's process ends with its window; this one goes on to other tests, so
                // the trend chart's timer, which would outlive the window, is stopped first.
                Field<Multimedia.Timer>(form, "chartTimer").Stop();
                // No treatment runs, so the window closes.
                form.BeginInvoke(new Action(form.Close));
                Assert.True(ui.Join(15000), "the main window did not close");
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // The closed window's controller loops and event subscriptions end here too.
                if (form != null)
                {
                    CodeSysPLCUtiliy plc = Field<CodeSysPLCUtiliy>(form, "newPlcUtility");
                    plc.StartReadWrite();
                    // Waits up to 50 × 100 ms, about 5 seconds, for the PLC read thread to stop.
                    for (int i = 0; i < 50 && plc.CheckReadThreadIsRunning(); i++)
                        Thread.Sleep(100);
                    IDictionary subscribers = (IDictionary)typeof(EventBus).GetField("subscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EventBus.Instance);
                    // Handlers are walked from the end so RemoveAt never shifts an entry past the
                    // loop.
                    lock (subscribers)
                        foreach (IList handlers in subscribers.Values)
                            for (int i = handlers.Count - 1; i >= 0; i--)
                                if (((Delegate)handlers[i]).Target == form)
                                    handlers.RemoveAt(i);
                }
                typeof(MainForm).GetProperty("Instance").SetValue(null, before);
                // The controller process is killed last, after the window's loops have ended.
                controller.Kill();
            }
        }
    }
}
