using System;
using System.Collections.Generic;

namespace norletro.EBus
{
    /// <summary>
    /// Publish/subscribe by channel. A subscriber receives the events published on its channel
    /// whose type is the one it subscribed for; the handlers run on the publisher's thread.
    /// </summary>
    public class EventBus
    {
        public enum EventBusChannelKeys
        {
            GENERAL_CHANNEL,
            USER_INPUT_CHANNEL,
            PLC_READ_CHANNEL,
            PLC_WRITE_CHANNEL,
            PLC_MODBUSTCP_CHANNEL,
            ANALYSER_CHANNEL
        }

        public static EventBus Instance { get; } = new EventBus();

        private readonly Dictionary<Tuple<EventBusChannelKeys, Type>, List<Delegate>> subscribers = new Dictionary<Tuple<EventBusChannelKeys, Type>, List<Delegate>>();

        public void Subscribe<T>(EventBusChannelKeys channel, Action<T> handler)
        {
            var key = Tuple.Create(channel, typeof(T));
            lock (subscribers)
            {
                if (!subscribers.ContainsKey(key))
                    subscribers[key] = new List<Delegate>();
                subscribers[key].Add(handler);
            }
        }

        public void Publish<T>(EventBusChannelKeys channel, T eventData)
        {
            Delegate[] handlers;
            lock (subscribers)
            {
                List<Delegate> list;
                if (!subscribers.TryGetValue(Tuple.Create(channel, typeof(T)), out list))
                    return;
                handlers = list.ToArray();
            }
            foreach (Action<T> handler in handlers)
                handler(eventData);
        }
    }
}
