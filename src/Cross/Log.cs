/*
 * Keeps one shared list of tracers. Write and Flush walk the list under a lock on it, and each
 * tracer then takes its own lock.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// The process-wide log: every entry goes to each tracer in Tracers.
    /// </summary>
    [Code(Developers.Peter)]
    public static class Log
    {
        private static readonly List<DefaultTracer> tracers = new List<DefaultTracer>();

        /// <summary>
        /// Callers add tracers by changing this list directly.
        /// </summary>
        public static List<DefaultTracer> Tracers
        {
            get { return tracers; }
        }

        public static SourceLogger Logger(Type type)
        {
            return new SourceLogger(type.FullName);
        }

        public static SourceLogger Logger(object owner)
        {
            // Uses the runtime type, so a derived class logs under its own full name.
            return Logger(owner.GetType());
        }

        public static void Flush()
        {
            lock (tracers)
            {
                tracers.ForEach(x => x.Flush());
            }
        }

        internal static void Write(string level, string source, string text)
        {
            lock (tracers)
            {
                tracers.ForEach(x => x.Write(level, source, text));
            }
        }
    }
}
