/*
 * Carries the target pressure that ModbusServerConnection writes to holding register 11.
 */
namespace norletro.EBus.Events.PLCEvents.WriteEvents
{
    internal class PLCTargetPressureChangedEvent
    {
        public short targetPressure;
    }
}
