/*
 * Tracks four stopwatches for a treatment and reports their elapsed seconds through callbacks on
 * each tick of a periodic multimedia timer, then runs the tick callback. Space and Enter events
 * from the bus pause and resume the second watch and time each pause on the fourth. Each pause
 * length is added to an offset that is included in the second watch's reported value. Start zeroes
 * the offset and restarts watches one to three before starting the timer.
 */
using norletro.EBus;
using norletro.EBus.Events.UserInputEvents;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace norletro.Classes.Utilities
{
    class StopWatchTimers
    {
        /// <summary>
        /// Reads the multimedia timer's state rather than any stopwatch's.
        /// </summary>
        public bool IsRunning { 
            get
            {
                return timer.IsRunning;
            }
        }

        private Multimedia.Timer timer;

        private Action timerTick;
        private Action<double> stopWatch1ValChanged;
        private Action<double> stopWatch2ValChanged;
        private Action<double> stopWatch3ValChanged;
        private Action<double> stopWatch4ValChanged;

        private Stopwatch stopWatch1 = new Stopwatch();
        private Stopwatch stopWatch2 = new Stopwatch();
        private Stopwatch stopWatch3 = new Stopwatch();
        private Stopwatch stopWatch4 = new Stopwatch();

        /// <summary>
        /// Holds the summed pause durations in seconds. work is false between a Space event and the
        /// next Enter, and it decides which of the second and fourth values each tick reports.
        /// </summary>
        private double offsetValue = 0.0;
        private bool work = true;

        public StopWatchTimers(Action timerTick, Action<double> stopWatch1ValChanged, Action<double> stopWatch2ValChanged, Action<double> stopWatch3ValChanged, Action<double> stopWatch4ValChanged)
        {
            this.timerTick = timerTick;
            this.stopWatch1ValChanged = stopWatch1ValChanged;
            this.stopWatch2ValChanged = stopWatch2ValChanged;
            this.stopWatch3ValChanged = stopWatch3ValChanged;
            this.stopWatch4ValChanged = stopWatch4ValChanged;
            this.timer = new Multimedia.Timer();

            this.timer.Mode = Multimedia.TimerMode.Periodic;
            this.timer.Resolution = 100;
            this.timer.Period = 100;
            this.timer.Tick += timer_Tick;


            EventBus.Instance.Subscribe<SpaceEvent>(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, (SpaceEvent e) =>
            {
                stopWatch2.Stop();
                stopWatch4.Start();
                work = false;
            });

            EventBus.Instance.Subscribe<EnterEvent>(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, (EnterEvent e) =>
            {
                if (!work)
                {
                    // Adding the pause to the offset before stopWatch4 is reset keeps its length.
                    // For example, with the second watch at 30 s and earlier pauses of 5 s and 3
                    // s, the tick reports 38 s.
                    this.offsetValue += stopWatch4.Elapsed.TotalSeconds;
                    work = true;                    
                }
                // Every Enter restarts the third watch from zero and resets the fourth, whether or
                // not a pause was active; starting an already running stopWatch2 leaves it
                // running.
                stopWatch3.Reset();
                stopWatch3.Start();
                stopWatch4.Reset();
                stopWatch2.Start();
            });
        }


        private void timer_Tick(object sender, EventArgs e)
        {
            TimeSpan ts = stopWatch2.Elapsed;
            TimeSpan pausedTime = TimeSpan.FromSeconds(offsetValue);
           
            stopWatch1ValChanged?.Invoke(stopWatch1.Elapsed.TotalSeconds);            
            
            // While paused, no second value is sent, so listeners keep the last one reported
            // before Space; the fourth value is sent only during the pause.
            if (work)
            {
                stopWatch2ValChanged?.Invoke((ts+ pausedTime).TotalSeconds);
            }

            stopWatch3ValChanged?.Invoke(stopWatch3.Elapsed.TotalSeconds);

            if (!work)
            {
                stopWatch4ValChanged?.Invoke(stopWatch4.Elapsed.TotalSeconds);
            }

            // The tick's work reads this tick's counts, so a treatment's first tick does not see
            // where the last treatment stopped.
            this.timerTick?.Invoke();
        }

        public void Start()
        {
            // Each treatment counts from zero, not on from where the last one stopped.
            this.offsetValue = 0.0;
            this.stopWatch1.Restart();
            this.stopWatch2.Restart();
            this.stopWatch3.Restart();
            this.timer.Start();
        }

        /// <summary>
        /// Leaves the fourth watch, the work flag and the offset as they are; the next Start clears
        /// only the offset.
        /// </summary>
        public void Stop()
        {
            this.stopWatch1.Stop();
            this.stopWatch2.Stop();
            this.stopWatch3.Stop();
            this.timer.Stop();
        }

        /// <summary>
        /// Does the same as the constructor's Space handler, but bus events reach that handler
        /// without calling this method.
        /// </summary>
        [Obsolete("Not using anymore because of EventBus")]
        public void SpacePressed()
        {                     
            stopWatch2.Stop();
            stopWatch4.Start();
            this.work = false;
        }

        [Obsolete("Not using anymore because of EventBus")]
        public void EnterPressed()
        {
            if (!work)
            {
                this.offsetValue += stopWatch4.Elapsed.TotalSeconds;
                this.work = true;                
            }
            stopWatch3.Reset();
            stopWatch3.Start();
            stopWatch4.Reset();
            stopWatch2.Start();

        }
    }
}
