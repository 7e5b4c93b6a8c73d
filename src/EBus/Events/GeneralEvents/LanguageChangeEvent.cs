/*
 * Event class with no data, so subscribers can react only to its type.
 */
namespace norletro.EBus.Events.GeneralEvents
{
    public class LanguageChangeEvent
    {
        public LanguageChangeEvent()
        {

        }
    }
}
