// Stand-in for the Multimedia.Timer library (Windows' multimedia timer): a periodic timer whose
// Tick runs on a background thread, one tick at a time. Resolution is kept but not used; the
// timing comes from System.Threading.Timer.
using System;
using System.Threading;

namespace Multimedia
{
    public enum TimerMode { OneShot, Periodic }

    public class Timer
    {
        private System.Threading.Timer timer;
        private readonly object tickLock = new object();

        public TimerMode Mode { get; set; } = TimerMode.Periodic;

        /// <summary>Milliseconds between ticks.</summary>
        public int Period { get; set; } = 1;

        /// <summary>Precision asked of the Windows timer, in milliseconds.</summary>
        public int Resolution { get; set; } = 1;

        public bool IsRunning { get; private set; }

        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning)
                return;
            IsRunning = true;
            timer = new System.Threading.Timer(OnTimer, null, Period, Mode == TimerMode.Periodic ? Period : Timeout.Infinite);
        }

        public void Stop()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            timer.Dispose();
        }

        private void OnTimer(object state)
        {
            lock (tickLock)
            {
                if (!IsRunning)
                    return;
                if (Mode == TimerMode.OneShot)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
