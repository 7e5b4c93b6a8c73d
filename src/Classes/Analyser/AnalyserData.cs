/*
 * Holds one analyser reading, filled by AnalyserManager from one JSON line of serial input.
 */
using System;

namespace norletro.Classes.Analyser
{
    public class AnalyserData : EventArgs
    {
        public int build;
        public string type;
        public float percent;
        public float lowAlarm;
        public float highAlarm;
    }



}
