/*
 * Carries hour, minute and second, which ModbusServerConnection writes to holding registers 14 to
 * 16.
 */
namespace norletro.EBus.Events.PLCEvents.WriteEvents
{
    internal class PLCMissionTimeChanged
    {
        public short hour;
        public short minute;
        public short second;
    }
}
