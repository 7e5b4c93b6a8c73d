/*
 * Gives one shared ResourceManager for the Strings resources in MainForm's assembly, created on
 * the first read of Instance. ChangeCulture switches the current thread's UI culture and stores
 * the choice in the registry under "Lang".
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;

namespace norletro.Classes.Utilities
{
    class MonoResourceManager
    {
        private ResourceManager rm;
        private static MonoResourceManager instance;

        public static MonoResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MonoResourceManager();
                }
                return instance;
            }
        }

        public ResourceManager Rm
        {
            get
            {
                return rm;
            }
        }

        public MonoResourceManager()
        {
            CultureInfo currentCultureInfo = CultureInfo.CurrentCulture;
            // The UI culture is rebuilt from the current culture's name, so resource lookups
            // follow the system regional setting until ChangeCulture runs.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentCultureInfo.Name);
            rm = new ResourceManager("norletro.Resources.Languages.Strings", typeof(MainForm).Assembly);
        }

        public void ChangeCulture(String cultureName)
        {
            try
            {
                // An unknown culture name throws before the registry write, so only names that
                // worked get stored.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
                RegistryUtiliy.WriteToRegistry("Lang", cultureName);
            }
            catch (CultureNotFoundException)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            }
        }
    }
}
