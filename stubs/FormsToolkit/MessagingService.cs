// Stands in for FormsToolkit's MessagingService: publish/subscribe by message name and argument type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormsToolkit
{
    public interface IMessagingService
    {
        void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback);
        void SendMessage<TArgs>(string message, TArgs args);
    }

    public class MessagingService : IMessagingService
    {
        private class Subscription
        {
            public string Message;
            public Type ArgsType;
            public Delegate Callback;
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public static IMessagingService Current { get; } = new MessagingService();

        /// <summary>Each call adds one more subscription; none are removed.</summary>
        public void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription { Message = message, ArgsType = typeof(TArgs), Callback = callback });
        }

        /// <summary>Runs, on the caller's thread, every callback subscribed to this message with exactly TArgs.</summary>
        public void SendMessage<TArgs>(string message, TArgs args)
        {
            List<Subscription> matches;
            lock (_subscriptions)
                matches = _subscriptions.Where(s => s.Message == message && s.ArgsType == typeof(TArgs)).ToList();
            foreach (var subscription in matches)
                ((Action<IMessagingService, TArgs>)subscription.Callback)(this, args);
        }
    }

    public class MessagingServiceAlert
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Cancel { get; set; }
        public Action OnCompleted { get; set; }
    }
}
