/*
 * Event class with no data, so only its type carries meaning.
 */
namespace norletro.EBus.Events.UserInputEvents
{
    class SpaceEvent
    {
        public SpaceEvent()
        {

        }
    }
}
