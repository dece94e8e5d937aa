// Stand-in for the event aggregation of Prism 4 (Microsoft.Practices.Prism.Events), which no package source here serves.
// Publish hands the payload to every subscriber on the publisher's thread; subscribers are held strongly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> _subscribers = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            var token = new SubscriptionToken();
            lock (_subscribers)
                _subscribers.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            return token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscribers)
                _subscribers.RemoveAll(s => s.Key == token);
        }

        public void Publish(TPayload payload)
        {
            List<Action<TPayload>> actions;
            lock (_subscribers)
                actions = _subscribers.Select(s => s.Value).ToList();
            foreach (var action in actions)
                action(payload);
        }
    }
}
