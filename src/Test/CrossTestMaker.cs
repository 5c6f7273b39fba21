/*
 * Builds EventHandler delegates that run a test body with optional setup and teardown, then report
 * each outcome as "[name] OK" or "[name] Error (details)" through a settable writer. One instance
 * is created lazily under a lock and shared by all callers. The Action variant runs setup, body
 * and teardown in order on the calling thread. The Task variant starts the body, then handles the
 * result and runs teardown in a continuation on the stored TaskScheduler, so its handler returns
 * before the outcome is known. A failing setup skips the body, but teardown still runs and no OK
 * line is written.
 */
using System;
using Brimeto.Ems.Cross;
using System.Globalization;
using System.Threading.Tasks;

namespace Brimeto.Ems.Test
{
    [Code(Developers.Seldaren)]
    class CrossTestMaker
    {
        /// <summary>
        /// The field is volatile so that threads reading it outside the lock in the double-checked
        /// getter see the fully constructed instance.
        /// </summary>
        private static volatile CrossTestMaker _instance = null;
        private static readonly object _syncRoot = new object();

        public Action<string> ResultWriter { get; set; }
        public TaskScheduler TaskScheduler { get; set; }

        private CrossTestMaker()
        {
            // TaskScheduler.Current is the scheduler of the task running when Instance is first
            // read, or the default scheduler outside any task. Async continuations run there
            // unless the property is replaced.
            TaskScheduler = TaskScheduler.Current;
        }

        public static CrossTestMaker Instance
        {
            get
            {
                // The outer test skips the lock once the instance exists. The inner test stops two
                // threads that both saw null from creating two instances.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new CrossTestMaker();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The sender and event arguments are ignored; text names the test in every line written.
        /// </summary>
        public EventHandler MakeTest(string text, Func<Task> func, Action setup = null, Action teardown = null)
        {
            return (a, b) =>
                {
                    // These locals are captured by the continuation, which may set them after the
                    // handler has already returned.
                    bool setup_ok = true;
                    bool test_ok = true;
                    bool teardown_ok = true;

                    if (setup != null)
                    {
                        setup_ok = ExecuteAction(setup, text);
                    }

                    if (setup_ok)
                    {
                        try
                        {

                            // An exception thrown while func is producing its Task lands in the
                            // catch below. A fault inside the returned task surfaces in the
                            // continuation instead.
                            func().ContinueWith(t =>
                                {
                                    if (t.IsCompleted && t.Status == TaskStatus.RanToCompletion)
                                    {
                                        test_ok = true;
                                    }
                                    else
                                    {
                                        // t.Exception is an AggregateException, so InnerException
                                        // is its first wrapped exception. A
                                        // CrossAssertPassException there leaves test_ok true, so
                                        // the OK line is still written.
                                        if (t.Exception != null && t.Exception.InnerException is CrossAssertPassException)
                                        {
                                            // nothing
                                        }
                                        else
                                        {
                                            test_ok = false;
                                            // For a cancelled task, a fixed text is written in
                                            // place of exception details.
                                            WriteResult("[{0}] Error ({1})", text, t.IsCanceled ? "the test task was cancelled" : t.Exception.InnerException.ToString());
                                        }
                                    }

                                    if (teardown != null)
                                    {
                                        teardown_ok = ExecuteAction(teardown, text);
                                    }

                                    if (test_ok & setup_ok & teardown_ok)
                                    {
                                        WriteResult("[{0}] OK", text);
                                    }

                                }, TaskScheduler);

                        }
                        catch (Exception ex)
                        {
                            // Only an exception wrapping a CrossAssertPassException counts as a
                            // pass here. One with no inner exception is reported with its own
                            // ToString.
                            if (ex.InnerException != null)
                            {
                                if (ex.InnerException is CrossAssertPassException)
                                {
                                    test_ok = true;
                                    // No null check is needed on teardown here, because
                                    // ExecuteAction returns true for a null action.
                                    teardown_ok = ExecuteAction(teardown, text);

                                    if (test_ok & setup_ok & teardown_ok)
                                    {
                                        WriteResult("[{0}] OK", text);
                                    }
                                }
                                else
                                {
                                    test_ok = false;
                                    WriteResult("[{0}] Error ({1})", text, ex.InnerException.ToString());
                                    teardown_ok = ExecuteAction(teardown, text);
                                }
                            }
                            else
                            {
                                test_ok = false;
                                WriteResult("[{0}] Error ({1})", text, ex.ToString());
                                teardown_ok = ExecuteAction(teardown, text);
                            }
                        }
                    }
                    else
                    {
                        teardown_ok = ExecuteAction(teardown, text);
                    }
                };
        }

        /// <summary>
        /// Each phase goes through ExecuteAction, which writes its own error line, so this handler
        /// only adds the OK line.
        /// </summary>
        public EventHandler MakeTest(string text, Action action, Action setup = null, Action teardown = null)
        {
            return (a, b) =>
                {
                    bool setup_ok = true;
                    bool test_ok = true;
                    bool teardown_ok = true;

                    if (setup != null)
                    {
                        setup_ok = ExecuteAction(setup, text);
                    }

                    if (setup_ok)
                    {
                        test_ok = ExecuteAction(action, text);
                    }

                    if (teardown != null)
                    {
                        teardown_ok = ExecuteAction(teardown, text);
                    }

                    // For example, if setup throws, an error line is written, the body is skipped
                    // and teardown still runs. setup_ok is then false, which suppresses the OK
                    // line.
                    if (test_ok & setup_ok & teardown_ok)
                    {
                        WriteResult("[{0}] OK", text);
                    }
                };
        }


        /// <summary>
        /// Returns true when action is null, completes normally, or throws an exception whose
        /// InnerException is a CrossAssertPassException. Any other exception writes an error line,
        /// using the inner exception's text when there is one and the exception's own otherwise,
        /// and returns false.
        /// </summary>
        private bool ExecuteAction(Action action, string text)
        {
            if (action == null)
                return true;

            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    if (ex.InnerException is CrossAssertPassException)
                    {
                        return true;
                    }
                    else
                    {
                        WriteResult("[{0}] Error ({1})", text, ex.InnerException.ToString());
                        return false;
                    }
                }
                else
                {
                    WriteResult("[{0}] Error ({1})", text, ex.ToString());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Messages are dropped while ResultWriter is null.
        /// </summary>
        public void WriteResult(string message)
        {
            if (ResultWriter != null)
            {
                ResultWriter(message);
            }
        }

        /// <summary>
        /// Arguments are formatted with the invariant culture; for example, ("[{0}] OK", "Login")
        /// yields "[Login] OK".
        /// </summary>
        public void WriteResult(string message, params object[] args)
        {
            if (ResultWriter != null)
            {
                ResultWriter(string.Format(CultureInfo.InvariantCulture, message, args));
            }
        }
    }
}
