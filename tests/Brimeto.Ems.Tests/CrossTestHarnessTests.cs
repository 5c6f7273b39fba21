/*
 * Tests a harness that registers classes marked CrossTestFixture by name, exposes each CrossTest
 * method as a handler called with a sender and EventArgs, and writes each outcome as a line
 * through the writer given to SetResultWriter. Fixtures record what ran in static queues, so the
 * order of start, set-up, test, tear-down and stop can be checked after the runs finish.
 * CrossTest.Instance is shared between tests, so each test empties it in a finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Ems.Test;
using Xunit;

namespace Brimeto.Ems.Tests
{
    [CrossTestFixture]
    public class SampleFixture : IDisposable
    {
        /// <summary>
        /// Not initialised here: each test that runs SampleFixture assigns a fresh queue first, so
        /// no entries from an earlier test mix in.
        /// </summary>
        public static ConcurrentQueue<string> Calls;

        [CrossTestCaseStart]
        public void Start()
        {
            Calls.Enqueue("start");
        }

        [CrossTestCaseStop]
        public void Stop()
        {
            Calls.Enqueue("stop");
        }

        [CrossSetUp]
        public void SetUp()
        {
            Calls.Enqueue("setup");
        }

        [CrossTearDown]
        public void TearDown()
        {
            Calls.Enqueue("teardown");
        }

        [CrossTest]
        public void Passes()
        {
            Calls.Enqueue("passes");
        }

        [CrossTest]
        public void Fails()
        {
            CrossAssert.AreEqual(1, 2);
        }

        [CrossTest]
        public void PassesEarly()
        {
            // Pass is expected to end the test at once with an OK line, so Fail never runs.
            CrossAssert.Pass();
            CrossAssert.Fail("not reached");
        }

        [CrossTest]
        public async Task WaitsAsync()
        {
            await Task.Delay(50);
            Calls.Enqueue("async");
        }

        public void Dispose()
        {
            Calls.Enqueue("disposed");
        }
    }

    [CrossTestFixture]
    public class CancelledFixture
    {
        public static ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();

        [CrossTearDown]
        public void TearDown()
        {
            Calls.Enqueue("teardown");
        }

        [CrossTest]
        public Task IsCancelled()
        {
            // A task already in the Canceled state; it is expected to be written as an error, with
            // the tear-down still run.
            return Task.FromCanceled(new CancellationToken(true));
        }
    }

    [CrossTestFixture]
    public class StaticConstructorFixture
    {
        static StaticConstructorFixture()
        {
        }

        public StaticConstructorFixture()
        {
        }

        [CrossTest]
        public void Test()
        {
        }
    }

    /// <summary>
    /// Has no CrossTestFixture attribute, so AddTestCases skips it and FindTestCase gives null for
    /// its name.
    /// </summary>
    public class NotAFixture
    {
        [CrossTest]
        public void Test()
        {
        }
    }

    public class CrossTestHarnessTests
    {
        [Fact]
        public void A_fixture_runs_as_click_handlers_around_set_up_and_tear_down()
        {
            SampleFixture.Calls = new ConcurrentQueue<string>();
            var results = new ConcurrentQueue<string>();
            // The writer tags a line " on scheduler" when it is written while this scheduler is
            // current; only the WaitsAsync line is expected to carry the tag.
            var scheduler = new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler;
            CrossTest.Instance.SetResultWriter(x => results.Enqueue(x + (TaskScheduler.Current == scheduler ? " on scheduler" : "")));
            CrossTest.Instance.SetTaskScheduler(scheduler);
            try
            {
                CrossTest.Instance.AddTestCases(new[] { typeof(StaticConstructorFixture), typeof(SampleFixture), typeof(NotAFixture) });
                CrossTestCase testCase = CrossTest.Instance.FindTestCase("SampleFixture");
                Assert.NotNull(CrossTest.Instance.FindTestCase("StaticConstructorFixture"));

                testCase.Start();
                foreach (var test in testCase.Tests)
                {
                    // Called like an event handler with a null sender; the runs may finish later,
                    // so the next line waits up to 5000 ms for four result lines, and a timeout
                    // shows only as failing asserts.
                    test.Value(null, EventArgs.Empty);
                }
                SpinWait.SpinUntil(() => results.Count == 4, 5000);
                testCase.Stop();

                Assert.Null(CrossTest.Instance.FindTestCase("NotAFixture"));
                Assert.Equal(new[] { "Passes", "Fails", "PassesEarly", "WaitsAsync" }, testCase.Tests.Select(x => x.Key));
                Assert.Equal(new[] { "[Passes] OK", "[PassesEarly] OK", "[WaitsAsync] OK on scheduler" }, results.Where(x => !x.Contains("Error")));
                Assert.Contains(results, x => x.StartsWith("[Fails] Error (") && x.Contains("Excpected is 1, actual is 2."));
                // Each test is wrapped in setup and teardown; Fails and PassesEarly add nothing
                // between them, "async" comes after the delay, and with no "disposed" in the queue
                // Stop does not dispose the fixture.
                Assert.Equal(new[] { "start", "setup", "passes", "teardown", "setup", "teardown", "setup", "teardown", "setup", "async", "teardown", "stop" }, SampleFixture.Calls);
            }
            finally
            {
                // Restores the default scheduler so the exclusive one does not carry over into
                // other tests.
                CrossTest.Instance.Clear();
                CrossTest.Instance.SetTaskScheduler(TaskScheduler.Default);
            }
        }

        [Fact]
        public void A_cancelled_test_is_written_as_an_error_and_its_tear_down_runs()
        {
            var results = new ConcurrentQueue<string>();
            CrossTest.Instance.SetResultWriter(x => results.Enqueue(x));
            try
            {
                CrossTest.Instance.AddTestCase(new CrossTestCase(new CancelledFixture()));
                CrossTest.Instance.FindTestCase("CancelledFixture").Tests.Single().Value(null, EventArgs.Empty);

                Assert.True(SpinWait.SpinUntil(() => CancelledFixture.Calls.Count == 1, 5000));
                Assert.Equal(new[] { "[IsCancelled] Error (the test task was cancelled)" }, results);
            }
            finally
            {
                CrossTest.Instance.Clear();
            }
        }

        [Fact]
        public void Names_are_unique_and_removing_disposes_the_fixture()
        {
            SampleFixture.Calls = new ConcurrentQueue<string>();
            try
            {
                CrossTest.Instance.AddTestCases(new[] { typeof(SampleFixture) });

                // The same name is refused and one entry stays; the refused instance is not
                // disposed, as only one "disposed" follows the removal.
                Assert.False(CrossTest.Instance.AddTestCase(new CrossTestCase(new SampleFixture())));
                Assert.Single(CrossTest.Instance);

                CrossTest.Instance.RemoveTestCase("SampleFixture");
                Assert.Empty(CrossTest.Instance);
                Assert.Equal(new[] { "disposed" }, SampleFixture.Calls);

                CrossTest.Instance.AddTestCases(new[] { typeof(SampleFixture) });
                // Clear also disposes the fixtures it removes, giving the second "disposed".
                CrossTest.Instance.Clear();
                Assert.Equal(new[] { "disposed", "disposed" }, SampleFixture.Calls);
            }
            finally
            {
                CrossTest.Instance.Clear();
            }
        }
    }
}
