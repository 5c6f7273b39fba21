/*
 * Raises both kinds of protected handler through one shared Invoke, which calls each subscriber
 * separately, on the calling thread and in subscription order.
 */
using System;

namespace Brimeto.Ems.Cross.Handler
{
    [Code(Developers.Peter)]
    public static class ProtectedEventHandlerExtensions
    {
        /// <summary>
        /// Calls every subscriber; does nothing without one. A subscriber that throws is logged
        /// and the rest are still called.
        /// </summary>
        public static void Publish<T>(this ProtectedEventHandler<T> handler, T arg)
        {
            Invoke(handler, arg);
        }

        public static void Publish<T1, T2>(this ProtectedEventHandler<T1, T2> handler, T1 arg1, T2 arg2)
        {
            Invoke(handler, arg1, arg2);
        }

        private static void Invoke(Delegate handler, params object[] args)
        {
            if (handler == null)
            {
                return;
            }

            // Walking the invocation list, instead of invoking the delegate once, is what lets the
            // loop go on after a subscriber fails.
            foreach (Delegate subscriber in handler.GetInvocationList())
            {
                try
                {
                    // DynamicInvoke wraps a subscriber's exception in a TargetInvocationException,
                    // which is why the inner exception is logged when there is one.
                    subscriber.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    Log.Logger(typeof(ProtectedEventHandlerExtensions)).Error("Event subscriber failed: {0}", ex.InnerException ?? ex);
                }
            }
        }
    }
}
