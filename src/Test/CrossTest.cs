/*
 * Keeps one process-wide registry of test cases, created lazily with double-checked locking.
 * Classes marked as fixtures are found by reflection, wrapped as test cases and registered under
 * unique names. Removing a case or clearing the registry disposes the cases dropped. The result
 * writer and task scheduler are stored on CrossTestMaker.Instance, so they are shared with
 * everything else that uses it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Threading.Tasks;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Test
{
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossTest : IEnumerable<CrossTestCase>
    {
        /// <summary>
        /// Volatile, so a thread that skips the lock sees a fully constructed instance.
        /// </summary>
        private static volatile CrossTest _instance = null;
		private static readonly object _syncRoot = new object();

        private List<CrossTestCase> _test_cases = new List<CrossTestCase>();

        private CrossTest()
        {
			// The default writer logs each result line at Info level; a later SetResultWriter call
			// replaces it for all users of CrossTestMaker.Instance.
			SetResultWriter(s => Log.Logger(this).Info(s));
        }

        public static CrossTest Instance
        {
            get
            {
                if (_instance == null)
                {
					lock (_syncRoot)
					{
	                    // Checked again under the lock because another thread may have created the
	                    // instance between the first check and taking the lock.
	                    if (_instance == null)
	                        _instance = new CrossTest();
					}
				}

                return _instance;
            }
        }

        public void SetResultWriter(Action<String> writer)
        {
			CrossTestMaker.Instance.ResultWriter = writer;
        }

		public void SetTaskScheduler(TaskScheduler scheduler)
		{
			CrossTestMaker.Instance.TaskScheduler = scheduler;
		}

        public CrossTestCase FindTestCase(String name)
        {
            // Names are compared case-sensitively, and null is returned when none match.
            return _test_cases.Find(tc => tc.Name.Equals(name));
        }

        public void AddTestCases(Type[] types)
        {
            if (types == null)
                throw new ArgumentException();

            foreach (var type in types)
            {
                if (type.GetTypeInfo().GetCustomAttribute(typeof(CrossTestFixtureAttribute), false) != null)
				{
					// Only the first declared instance constructor runs, with no arguments; a static
					// one is passed over. A name already registered is skipped silently, and a
					// throwing constructor stops the remaining types.
					foreach (var info in type.GetTypeInfo().DeclaredConstructors)
					{
						if (info.IsStatic)
							continue;
						AddTestCase(new CrossTestCase(info.Invoke(null)));
						break;
					}
				}
            }
        }

        public Boolean AddTestCase(CrossTestCase test_case)
        {
            if (test_case == null)
                throw new ArgumentException();

            // A duplicate name returns false without adding, and the caller keeps the rejected
            // case.
            if (_test_cases.Find(tc => tc.Name.Equals(test_case.Name)) != null)
                return false;
            
            _test_cases.Add(test_case);

            return true;
        }

        public void RemoveTestCase(String name)
        {
            var tc = _test_cases.Find(t => t.Name.Equals(name));
            if (tc != null)
            {
                // Disposed before removal; an unknown name does nothing.
                tc.Dispose();
                _test_cases.Remove(tc);
            }
        }

        public void Clear()
        {
            foreach (var tc in _test_cases)
                tc.Dispose();

            _test_cases.Clear();
        }

        public void WriteResult(String str)
        {
            // Invoking a writer that was set to null throws here.
            CrossTestMaker.Instance.ResultWriter(str);
        }

        public IEnumerator<CrossTestCase> GetEnumerator()
        {
            return _test_cases.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
