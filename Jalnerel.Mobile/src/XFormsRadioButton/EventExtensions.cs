/*
 * Null-checked helpers for raising events: Invoke wraps a plain value in a new EventArgs<T> before
 * calling the handler. TryInvoke passes ready-made arguments and returns whether a handler was
 * attached and called.
 */
using System;

namespace XFormsRadioButton
{
    public static class EventExtensions
    {
        public static void Invoke<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
        {
            if (handler != null)
            {
                handler(sender, new EventArgs<T>(value));
            }
        }

        public static bool TryInvoke<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
                return true;
            }
            return false;
        }
    }
}
