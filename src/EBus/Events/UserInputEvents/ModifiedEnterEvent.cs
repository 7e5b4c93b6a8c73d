/*
 * Empty event type used only as a signal; it carries no data.
 */
namespace norletro.EBus.Events.UserInputEvents
{
    internal class ModifiedEnterEvent
    {
        public ModifiedEnterEvent()
        {

        }
    }
}
