/*
 * Event carrying one joystick status flag with a get and set.
 */
namespace norletro.EBus.Events.PLCEvents.ReadEvents
{
    internal class JoystickStatusChangedEvent
    {
        public bool JoystickStatus { get; set; }
    }
}
