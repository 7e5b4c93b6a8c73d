using System;
using System.Threading;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.UserInputEvents;
using Xunit;

namespace norletro.Tests
{
    public class StopWatchTimersTests
    {
        [Fact]
        public void SpacePausesTheTreatmentCounterAndEnterResumesIt()
        {
            double total = 0, treatment = 0, stage = 0, pause = 0;
            var swt = new StopWatchTimers(null, v => total = v, v => treatment = v, v => stage = v, v => pause = v);
            swt.Start();
            Thread.Sleep(400);
            Assert.True(swt.IsRunning);
            Assert.True(total > 0.2 && treatment > 0.2);

            EventBus.Instance.Publish(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new SpaceEvent());
            Thread.Sleep(400);
            double held = treatment;
            Thread.Sleep(300);
            // The treatment counter holds during the pause while the pause counter runs.
            Assert.Equal(held, treatment);
            Assert.True(pause > 0.4);

            EventBus.Instance.Publish(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new EnterEvent());
            Thread.Sleep(300);
            swt.Stop();
            // Enter restarts the stage counter; the treatment counter adds the pause back on.
            Assert.True(stage < 0.5);
            Assert.True(Math.Abs(treatment - total) < 0.3);
            Assert.False(swt.IsRunning);

            // The next treatment counts from zero.
            swt.Start();
            Thread.Sleep(300);
            swt.Stop();
            Assert.True(total < 0.6 && treatment < 0.6);
        }
    }
}
