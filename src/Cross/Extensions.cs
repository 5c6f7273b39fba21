/*
 * Small helpers over sequences and streams. Each one checks its arguments first and throws if any
 * is null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Brimeto.Ems.Cross
{
    [Code(Developers.Peter)]
    public static class Extensions
    {
        /// <summary>
        /// Runs the action eagerly on each item in order; an exception from the action stops the
        /// loop.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            Requires.NotNull(source, "source");
            Requires.NotNull(action, "action");
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Reads the stream from its current position to the end.
        /// </summary>
        public static byte[] ToBytes(this Stream stream)
        {
            Requires.NotNull(stream, "stream");
            // The source stream is neither rewound nor disposed; only the in-memory copy is
            // disposed.
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
