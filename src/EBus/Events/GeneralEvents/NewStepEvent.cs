/*
 * Empty event type used only as a signal; it carries no data.
 */
namespace norletro.EBus.Events.GeneralEvents
{
    internal class NewStepEvent
    {
        public NewStepEvent() { }
    }
}
