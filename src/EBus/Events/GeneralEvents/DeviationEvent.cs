/*
 * Event object holding one settable flag, DeviationStatus, and no other data.
 */
namespace norletro.EBus.Events.GeneralEvents
{
    class DeviationEvent
    {
        public bool DeviationStatus { get; set; }
        public DeviationEvent()
        {

        }
    }
}
