/*
 * Empty signal event; SettingsManager writes the settings file when it arrives.
 */
namespace norletro.EBus.Events.GeneralEvents
{
    public class SettingsChangeEvent
    {
        public SettingsChangeEvent()
        {

        }
    }
}
