/*
 * Maps the unit chosen in settings to a numeric factor, with 1 for bar.
 */
using norletro.EBus.Events.GeneralEvents;
using norletro.EBus;
using System;

namespace norletro.Classes.Utilities
{
    internal class FactorManager
    {
        private static FactorManager instance;

        public static FactorManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FactorManager();
                }

                return instance;
            }
        }



        public FactorManager()
        {
            EventBus.Instance.Subscribe<SettingsChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, OnSettingsChanged);
        }

        private void OnSettingsChanged(SettingsChangeEvent e)
        {
        }

        /// <summary>
        /// Compares the unit case-insensitively, so "MSW" becomes "msw" and yields
        /// 9.931099891662598. Any unit other than bar, msw or fsw leaves the factor at 0, which
        /// makes every product with it 0. SettingsData is read on each call, so a unit change
        /// applies at once.
        /// </summary>
        public double GetUnitFactor()
        {
            double factor = 0;
            //bar
            if (SettingsManager.Instance.SettingsData.unit.ToLower() == "bar")
                factor = 1;

            //msw
            if (SettingsManager.Instance.SettingsData.unit.ToLower() == "msw")
                factor = 9.931099891662598;

            //fsw
            if (SettingsManager.Instance.SettingsData.unit.ToLower() == "fsw")
                factor = 33.700000762939450;
            


            return factor;
        }


    }
}
