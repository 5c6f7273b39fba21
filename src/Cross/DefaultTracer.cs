using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Writes one line per entry (time, level, source, text) to the writer that its function
    /// returns. The function is called once, at the first write; a null writer drops the lines.
    /// While Queuing is set, lines are written in the background soon after they are queued, or at
    /// once by Flush.
    /// </summary>
    [Code(Developers.Peter)]
    public class DefaultTracer
    {
        private readonly Func<StreamWriter> writerFactory;
        private readonly Queue<string> queue = new Queue<string>();
        private StreamWriter writer;
        private bool writerCreated;
        private bool flushPending;

        public DefaultTracer(Func<StreamWriter> writer)
        {
            Requires.NotNull(writer, "writer");
            this.writerFactory = writer;
        }

        public bool Queuing { get; set; }

        public void Write(string level, string source, string text)
        {
            lock (queue)
            {
                queue.Enqueue(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} {3}",
                    DateTime.Now, level, source, text));
                if (!Queuing)
                {
                    Flush();
                }
                else if (!flushPending)
                {
                    // One pending work item writes whatever is queued by the time it runs.
                    flushPending = true;
                    ThreadPool.QueueUserWorkItem(x => FlushQueued());
                }
            }
        }

        private void FlushQueued()
        {
            lock (queue)
            {
                flushPending = false;
                if (queue.Count > 0)
                {
                    Flush();
                }
            }
        }

        public void Flush()
        {
            lock (queue)
            {
                if (!writerCreated)
                {
                    writerCreated = true;
                    writer = writerFactory();
                }

                while (queue.Count > 0)
                {
                    string line = queue.Dequeue();
                    if (writer != null)
                    {
                        writer.WriteLine(line);
                    }
                }

                if (writer != null)
                {
                    writer.Flush();
                }
            }
        }
    }
}
