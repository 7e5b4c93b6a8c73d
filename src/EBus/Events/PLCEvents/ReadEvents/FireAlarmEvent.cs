/*
 * Event object holding one settable flag, FireAlarmStatus, and no other data.
 */
namespace norletro.EBus.Events.PLCEvents.ReadEvents
{
    class FireAlarmEvent
    {
        public bool FireAlarmStatus { get; set; }

        public FireAlarmEvent()
        {

        }
    }
}
