using System;
using System.IO;

namespace norletro.Classes
{
    /// <summary>
    /// The program's unit and language settings, kept in Settings/UtilSettings.xml beside the program.
    /// </summary>
    public static class BooUtil
    {
        public static string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", "UtilSettings.xml");

        public static UtilSettings Settings = UtilSettings.Load(SettingsFile);

        public static void SaveSettings()
        {
            Settings.Save(SettingsFile);
        }
    }
}
