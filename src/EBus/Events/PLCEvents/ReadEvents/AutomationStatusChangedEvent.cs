/*
 * Event object holding one settable flag, AutomationStatus, and no other data.
 */
namespace norletro.EBus.Events.PLCEvents.ReadEvents
{
    class AutomationStatusChangedEvent
    {
        public bool AutomationStatus { get; set; }

        public AutomationStatusChangedEvent()
        {

        }
    }
}
