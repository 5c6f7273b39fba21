using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Test
{
    /// <summary>
    /// One fixture as a case of click handlers: a handler per [CrossTest] method, made by
    /// CrossTestMaker with the fixture's [CrossSetUp] and [CrossTearDown] methods. The methods are
    /// called through reflection, so CrossTestMaker finds an early pass as the inner exception.
    /// </summary>
    [Code(Developers.Joshua)]
    public class CrossTestCase : IDisposable
    {
        private readonly object fixture;
        private readonly MethodInfo start;
        private readonly MethodInfo stop;

        public CrossTestCase(object fixture)
        {
            Requires.NotNull(fixture, "fixture");
            this.fixture = fixture;
            Name = fixture.GetType().Name;

            var methods = fixture.GetType().GetTypeInfo().DeclaredMethods.ToList();
            Action setUp = MakeAction(methods.FirstOrDefault(m => m.IsDefined(typeof(CrossSetUpAttribute))));
            Action tearDown = MakeAction(methods.FirstOrDefault(m => m.IsDefined(typeof(CrossTearDownAttribute))));
            start = methods.FirstOrDefault(m => m.IsDefined(typeof(CrossTestCaseStartAttribute)));
            stop = methods.FirstOrDefault(m => m.IsDefined(typeof(CrossTestCaseStopAttribute)));

            Tests = methods.Where(m => m.IsDefined(typeof(CrossTestAttribute))).Select(m =>
                new KeyValuePair<string, EventHandler>(m.Name, typeof(Task).IsAssignableFrom(m.ReturnType)
                    ? CrossTestMaker.Instance.MakeTest(m.Name, () => (Task)m.Invoke(this.fixture, null), setUp, tearDown)
                    : CrossTestMaker.Instance.MakeTest(m.Name, MakeAction(m), setUp, tearDown))).ToList();
        }

        /// <summary>
        /// The class name of the fixture.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The tests by method name, in the order the fixture declares them.
        /// </summary>
        public IList<KeyValuePair<string, EventHandler>> Tests { get; private set; }

        /// <summary>
        /// Runs the [CrossTestCaseStart] method, if any; call it before the case's tests.
        /// </summary>
        public void Start()
        {
            MakeAction(start)?.Invoke();
        }

        /// <summary>
        /// Runs the [CrossTestCaseStop] method, if any; call it after the case's tests.
        /// </summary>
        public void Stop()
        {
            MakeAction(stop)?.Invoke();
        }

        public void Dispose()
        {
            (fixture as IDisposable)?.Dispose();
        }

        private Action MakeAction(MethodInfo method)
        {
            return method == null ? (Action)null : () => method.Invoke(fixture, null);
        }
    }
}
