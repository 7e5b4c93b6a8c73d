/*
 * Keeps the application's settings in Settings/Settings.json beside the executable. The
 * constructor writes the default SettingsData when the file is missing, then loads the file over
 * those defaults. After that it saves the in-memory object whenever a SettingsChangeEvent is
 * published, so code that changes SettingsData must publish that event for the change to be kept.
 */
using norletro.Classes.Utilities.Base.File;
using norletro.EBus.Events.GeneralEvents;
using norletro.EBus;
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using norletro.Classes.Utilities.Base.Json;

namespace norletro.Classes.Utilities
{
    public class SettingsData : JsonSerializableBase
    {
        public int maxPressure = 5;
        /// <summary>
        /// The default comes from the localized resource "Fsw" and is looked up each time a
        /// SettingsData is created.
        /// </summary>
        public string unit = MonoResourceManager.Instance.Rm.GetString("Fsw");
        public bool simmode = false;

        public SettingsData() { }

    }


    public class SettingsManager : FileHandler
    {
        private SettingsData settingsData;
        private string settingsFilePath;
        private static SettingsManager instance;

        public static SettingsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SettingsManager();
                }
                return instance;
            }
        }

        public SettingsData SettingsData { get => settingsData; }

        public SettingsManager()
        {
            settingsData = new SettingsData();
            string settingsFolderPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings");
            settingsFilePath = Path.Combine(settingsFolderPath, "Settings.json");

            if (!File.Exists(settingsFilePath))
            {
                if (!Directory.Exists(settingsFolderPath))
                {
                    Directory.CreateDirectory(settingsFolderPath);
                }
                WriteToFile(settingsFilePath, settingsData);
            }

            // After the write above, the file exists here. Keys missing from it keep their
            // defaults through PopulateObject.
            ReadSettings();
            EventBus.Instance.Subscribe<SettingsChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, SettingsChanged);

        }

        public void ReadSettings()
        {
            ReadFromFile(settingsFilePath, settingsData);
        }

        private void SettingsChanged(SettingsChangeEvent v)
        {
            WriteToFile(settingsFilePath, settingsData);
        }
    }
}
