/*
 * Checks the URN prefix built from a resource type name, and that a queuing tracer writes its
 * lines in the background while a tracer whose writer factory returns null drops them.
 */
using System.IO;
using System.Text;
using System.Threading;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Cross.Attributes;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class CrossTests
    {
        [Fact]
        public void UrnPrefix_is_made_from_the_resource_type()
        {
            Assert.Equal("urn:brimeto:ems:site:", new ObjectPrefixNameAttribute("Site").UrnPrefix);
        }

        [Fact]
        public void A_queuing_tracer_writes_in_the_background_and_one_without_a_writer_drops_its_lines()
        {
            var stream = new MemoryStream();
            int calls = 0;
            var queuing = new DefaultTracer(() => { Interlocked.Increment(ref calls); return new StreamWriter(stream); }) { Queuing = true };
            var lost = new DefaultTracer(() => { Interlocked.Increment(ref calls); return null; });

            queuing.Write("INFO", "Source", "first");
            lost.Write("INFO", "Source", "dropped");
            // Each tracer calls its factory on its first write; waiting for both calls and some
            // bytes shows the queued line was written without a Flush.
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref calls) == 2 && stream.Length > 0, 5000));
            queuing.Write("ERROR", "Source", "second");
            queuing.Flush();
            lost.Flush();

            string[] lines = Encoding.UTF8.GetString(stream.ToArray()).Trim().Split('\n');
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(" INFO Source first", lines[0].TrimEnd());
            Assert.EndsWith(" ERROR Source second", lines[1].TrimEnd());
            // Neither the second write nor Flush calls a factory again, and the dropped line never
            // reaches the stream.
            Assert.Equal(2, calls);
        }
    }
}
