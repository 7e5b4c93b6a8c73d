/*
 * Carries one short that ModbusServerConnection writes to holding register 1; defaults to 0.
 */
namespace norletro.EBus.Events.PLCEvents.WriteEvents
{
    internal class PLCProfileLoadedAndRunning
    {
        public short data = 0;
    }
}
