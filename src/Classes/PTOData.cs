/*
 * A plain container of decimal readings with a timestamp; the Obsolete attribute flags each use at
 * build time, with a message pointing to PLCReadDatas.
 */
using norletro.Classes;
using System;

namespace norletro.Classes
{
    /// <summary>
    /// @deprecated 
    /// Bu sınıf yerine yeni yazılan PLCReadDatas kullanılmalı.
    /// </summary>
    /// 
    [Obsolete("Bu sınıf yerine yeni yazılan PLCReadDatas kullanılmalı.")]
    public class PTOData
    {
        /// <summary>
        /// Public fields without validation; unset values stay at their defaults, zero for the
        /// decimals.
        /// </summary>
        public DateTime time;

        public decimal pressureMC;
        public decimal pressureAC;

        public decimal temperatureMC;
        public decimal temperatureAC;

        public decimal oxygenMC;
        public decimal oxygenAC;

        public decimal humidityMC;
        public decimal humidityAC;

        public decimal pressureAIR;
        public decimal pressureO2;
        public decimal pressuremaskAC;
        public decimal pressuremaskMC;
        public decimal pressurefiretank;
        public decimal carbonmonoxide;

    }
}
