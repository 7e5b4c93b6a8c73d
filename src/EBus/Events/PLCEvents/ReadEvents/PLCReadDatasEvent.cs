/*
 * Wraps a PLCReadDatas so the PLC read loop can publish it.
 */
using norletro.Classes;

namespace norletro.EBus.Events.PLCEvents.ReadEvents
{
    class PLCReadDatasEvent
    {
        public PLCReadDatas datas { get; set; }

        public PLCReadDatasEvent()
        {

        }
    }
}
