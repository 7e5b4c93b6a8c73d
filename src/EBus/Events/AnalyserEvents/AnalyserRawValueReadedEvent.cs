/*
 * Carries one parsed analyser reading with the serial port name and PNP device ID it came from.
 */
using norletro.Classes.Analyser;

namespace norletro.EBus.Events.AnalyserEvents
{
    internal class AnalyserRawValueReadedEvent
    {
        public AnalyserData ReadedRawValues
        {
            set;
            get;
        }

        public string ComPort
        {
            get;
            set;
        }

        public string DeviceId
        {
            get;
            set;
        }
    }
}
