/*
 * Event carrying one alarm flag, which is false unless set.
 */
namespace norletro.EBus.Events.PLCEvents.WriteEvents
{
    internal class FireExtinguishTankAlarmEvent
    {
        public bool alarming = false;
        public FireExtinguishTankAlarmEvent()
        {

        }
    }
}
