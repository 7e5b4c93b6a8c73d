/*
 * Runs CodeSysPLCUtiliy against a live controller process from StartController and checks what
 * reaches the event bus. Each test subscribes to PLC_READ_CHANNEL events first, collecting them in
 * a BlockingCollection, then hands its body to WithController, which starts the controller and the
 * utility's loops and shuts both down afterwards. Next takes one item with a five-second limit, so
 * a silent controller fails a test instead of hanging it. The controller is steered through lines
 * on its standard input, as with "auto off". Each StartReadWrite call flips reading and writing on
 * or off, as the calls in WithController and the third test pair up.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using norletro.Classes;
using norletro.EBus;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using norletro.PLC;
using Xunit;
using static norletro.Tests.TestSupport;

namespace norletro.Tests
{
    public class CodeSysPLCUtiliyTests
    {
        // Runs the job against the controller stand-in on 127.0.0.1 (the plcIP setting), started as
        // MainForm_Load starts it; afterwards ends both loops and the stand-in.
        static void WithController(Action<CodeSysPLCUtiliy, Process> job)
        {
            // Started first and killed in the outer finally, so it never outlives the test even
            // when creating the utility, the job or the shutdown throws.
            Process controller = StartController();
            try
            {
                CodeSysPLCUtiliy plc = new CodeSysPLCUtiliy();
                plc.StartReadWrite();
                plc.startThreads();
                try
                {
                    job(plc, controller);
                }
                finally
                {
                    // This second call turns reading and writing off. The loop then checks
                    // CheckReadThreadIsRunning every 100 ms for at most 50 tries, about five
                    // seconds, and goes on without failing if the thread is still running.
                    plc.StartReadWrite();
                    for (int i = 0; i < 50 && plc.CheckReadThreadIsRunning(); i++)
                        Thread.Sleep(100);
                }
            }
            finally
            {
                if (!controller.HasExited)
                    controller.Kill();
            }
        }

        static T Next<T>(BlockingCollection<T> received)
        {
            T item;
            // TryTake waits up to 5000 ms; on timeout the assertion fails with this message rather
            // than returning default(T).
            Assert.True(received.TryTake(out item, 5000), "nothing received from the controller");
            return item;
        }

        [Fact]
        public void LiveValuesAndAutomaticModeComeFromTheController()
        {
            var readings = new BlockingCollection<PLCReadDatas>();
            var statuses = new BlockingCollection<bool>();
            // Subscribing before WithController starts the loops means the very first published
            // reading is captured.
            EventBus.Instance.Subscribe<PLCReadDatasEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => readings.Add(e.datas));
            EventBus.Instance.Subscribe<AutomationStatusChangedEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => statuses.Add(e.AutomationStatus));

            WithController((plc, controller) =>
            {
                PLCReadDatas datas = Next(readings);
                // Both sides are rounded to one decimal before comparison, so a figure such as
                // 24.4999 read back from the controller still matches 24.5.
                Assert.Equal(new[] { 24.5, 450, 55, 20.9, 0.1, 23.5, 420, 50, 21 }, Array.ConvertAll(new[] {
                    datas.mainChamberTemperature, datas.mainChamberCO2Level, datas.mainChamberHumidity, datas.mainChamberO2Level,
                    datas.frontChamberPressure, datas.frontChamberTemperature, datas.frontChamberCO2Level, datas.frontChamberHumidity, datas.frontChamberO2Level },
                    v => Math.Round(v, 1)));
                Assert.False(datas.fireStatus);
                // The getters read each chamber's figures from the slots the poll publishes them from.
                Assert.Equal(new[] { datas.mainChamberTemperature, datas.mainChamberCO2Level, datas.mainChamberHumidity,
                    datas.frontChamberPressure, datas.frontChamberTemperature, datas.frontChamberCO2Level, datas.frontChamberHumidity },
                    new double[] { plc.GetMainChamberTemprature(), plc.GetMainChamberCO2(), plc.GetMainChamberHumdity(),
                    plc.GetFrontChamberDeepValue(), plc.GetFrontChamberTemprature(), plc.GetFrontChamberCO2(), plc.GetFrontChamberHumdity() });
                // The first status must be true, so the controller starts in automatic mode; the
                // "auto off" line written to its input must then produce a false status.
                Assert.True(Next(statuses));

                controller.StandardInput.WriteLine("auto off");
                Assert.False(Next(statuses));
            });
        }

        [Fact]
        public void TargetPressureComesBackAsMainChamberPressure()
        {
            var pressures = new BlockingCollection<double>();
            EventBus.Instance.Subscribe<PLCReadDatasEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => pressures.Add(e.datas.mainChamberPressure));

            WithController((plc, controller) =>
            {
                // Before any target is set, the first reading's main-chamber pressure is 0. Up to
                // 20 readings are then taken until 1.5 appears, since queued readings may still
                // carry the old value. Exact comparison works because 1.5f converts exactly to the
                // double 1.5.
                Assert.Equal(0, Next(pressures));
                plc.HedefBasinc = 1.5f;
                double pressure = 0;
                for (int i = 0; i < 20 && pressure != 1.5; i++)
                    pressure = Next(pressures);
                Assert.Equal(1.5, pressure);
            });
        }

        [Fact]
        public void TargetPressureGoesOutAgainWhenReadingAndWritingStartAgain()
        {
            var pressures = new BlockingCollection<double>();
            EventBus.Instance.Subscribe<PLCReadDatasEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => pressures.Add(e.datas.mainChamberPressure));

            WithController((plc, controller) =>
            {
                Next(pressures);
                // The controller falls silent, so the read loop waits while the write loop ends.
                controller.StandardInput.Close();
                controller.WaitForExit();
                // The first call turns the loops off, the 500 ms pause gives them time to stop,
                // and the second turns them on again before a new controller is started.
                plc.StartReadWrite();
                Thread.Sleep(500);
                plc.StartReadWrite();
                Process again = StartController();
                try
                {
                    plc.HedefBasinc = 1.5f;
                    double pressure = 0;
                    // Up to 50 readings, each waited for at most five seconds, may pass before 1.5
                    // must appear.
                    for (int i = 0; i < 50 && pressure != 1.5; i++)
                        pressure = Next(pressures);
                    Assert.Equal(1.5, pressure);
                }
                finally
                {
                    // Only the second controller is killed here; the first has already exited, and
                    // WithController's finally checks HasExited before killing it.
                    again.Kill();
                }
            });
        }
    }
}
