using System.Configuration;

namespace norletro.Properties
{
    /// <summary>
    /// The program's application settings, read from norletro.exe.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|norletro.accdb")]
        public string dbConnectionString
        {
            get { return (string)this["dbConnectionString"]; }
        }

        /// <summary>The controller's address on the chamber's network.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string plcIP
        {
            get { return (string)this["plcIP"]; }
        }
    }
}
