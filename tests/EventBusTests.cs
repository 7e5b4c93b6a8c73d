/*
 * Checks that EventBus hands an AutomationStatusChangedEvent only to handlers registered for that
 * event type on PLC_READ_CHANNEL. Three handlers are registered first. PLCReadDatas' chained
 * setter is then driven false, false, true. The recorded values and the two counters show which
 * handlers ran and how often.
 */
using System.Collections.Generic;
using norletro.Classes;
using norletro.EBus;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using Xunit;

namespace norletro.Tests
{
    public class EventBusTests
    {
        [Fact]
        public void AutomationStatusReachesOnlyItsChannelAndType()
        {
            var statuses = new List<bool>();
            int fireAlarms = 0, otherChannel = 0;
            // The subscriptions come before any setter call, because only events published after a
            // handler is registered can reach it.
            EventBus.Instance.Subscribe<AutomationStatusChangedEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => statuses.Add(e.AutomationStatus));
            EventBus.Instance.Subscribe<FireAlarmEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, e => fireAlarms++);
            EventBus.Instance.Subscribe<AutomationStatusChangedEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, e => otherChannel++);

            var datas = new PLCReadDatas();
            datas.SetAutomationStatus(false).SetAutomationStatus(false).SetAutomationStatus(true);

            // The first assignment publishes even though false is the default; a repeat does not.
            Assert.Equal(new[] { false, true }, statuses);
            Assert.Equal(0, fireAlarms);
            // The same event type subscribed on GENERAL_CHANNEL stays at zero, which shows that
            // publishing is scoped by channel as well as by type.
            Assert.Equal(0, otherChannel);
        }
    }
}
