/*
 * Assertion helpers for tests: each check that fails throws CrossAssertException, with a message
 * that states what was expected, what was found, and then the caller's text. Pass instead throws
 * CrossAssertPassException, which the test runner treats as an early success. Every check has a
 * second overload that takes params arguments. That overload formats the message with the
 * invariant culture and hands it to the plain overload, so both build the same failure text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Test
{
    /// <summary>
    /// Every failed check in CrossAssert throws this type, and its message holds the
    /// expected/actual description followed by the caller's message.
    /// </summary>
    [Code(Developers.Seldaren)]
    public class CrossAssertException : Exception
    {
        public CrossAssertException(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// This type derives from the failure type, so a catch for CrossAssertException also catches a
    /// pass signal. The runner recognises it by type when it arrives as an InnerException and
    /// counts the test as successful.
    /// </summary>
    [Code(Developers.Seldaren)]
    public class CrossAssertPassException : CrossAssertException
    {
        public CrossAssertPassException(string message) : base(message)
        {

        }
    }

    [Code(Developers.Seldaren)]
    public class CrossAssert
    {
        /// <summary>
        /// Pass ends a test early by throwing. The empty message does not matter, because the
        /// runner checks only the exception type.
        /// </summary>
        public static void Pass()
        {
            throw new CrossAssertPassException("");
        }

        public static void Fail(string message = "")
        {
            // The message is prefixed with "Fail." and a newline, so Fail("timeout") produces
            // "Fail.\ntimeout".
            throw new CrossAssertException(string.Format (CultureInfo.InvariantCulture, "Fail.\n{0}", message));
        }

        /// <summary>
        /// The message is a composite format string filled from args using the invariant culture. A
        /// call with only a message binds to the optional-parameter overload, because C# prefers a
        /// normal-form match over an expanded params form. So braces in a lone message are never
        /// interpreted as placeholders.
        /// </summary>
        public static void Fail(string message, params object[] args)
        {
            Fail(string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsTrue(bool condition, string message = "")
        {
            if (!condition)
            {
                // The reported actual value is always False here, since the throw happens only
                // when the condition is false.
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected is true, actual is {0}.\n{1}", condition, message));
            }
        }

        public static void IsTrue(bool condition, string message, params object[] args)
        {
            IsTrue(condition, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsFalse(bool condition, string message = "")
        {
            if (condition)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected is false, actual is {0}.\n{1}", condition, message));
            }
        }

        public static void IsFalse(bool condition, string message, params object[] args)
        {
            IsFalse(condition, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void AreEqual<T>(T expected, T actual, string message = "")
        {
            // Equality uses the virtual Equals of expected, so the type's own override decides.
            // For example, AreEqual("ab", "a" + "b") passes for two distinct string instances, and
            // value types are compared by value after boxing.
            if (!expected.Equals(actual))
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected is {0}, actual is {1}.\n{2}", expected, actual, message));
            }
        }

        public static void AreEqual<T>(T expected, T actual, string message, params object[] args)
        {
            AreEqual(expected, actual, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void AreNotEqual<T>(T expected, T actual, string message = "")
        {
            // This mirrors AreEqual with the same Equals call; only the throw condition is
            // inverted.
            if (expected.Equals(actual))
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected is not {0}, actual is {1}.\n{2}", expected, actual, message));
            }
        }

        public static void AreNotEqual<T>(T expected, T actual, string message, params object[] args)
        {
            AreNotEqual(expected, actual, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void AreSame(object expected, object actual, string message = "")
        {
            // Both parameters are object, so != compares references. AreSame(1, 1) throws because
            // each int is boxed into its own object, while AreEqual(1, 1) passes.
            if (expected != actual)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected and actual are not same object.\n{0}", message));
            }
        }

        public static void AreSame(object expected, object actual, string message, params object[] args)
        {
            AreSame(expected, actual, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void AreNotSame(object expected, object actual, string message = "")
        {
            if (expected == actual)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Excpected and actual are same object.\n{0}", message));
            }
        }

        public static void AreNotSame(object expected, object actual, string message, params object[] args)
        {
            AreNotSame(expected, actual, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNull(object obj, string message = "")
        {
            if (obj != null)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected object is null, actual it's not null.\n{0}", message));
            }
        }

        public static void IsNull(object obj, string message, params object[] args)
        {
            IsNull(obj, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNotNull(object obj, string message = "")
        {
            if (obj == null)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected object is not null, actual it's null.\n{0}", message));
            }
        }

        public static void IsNotNull(object obj, string message, params object[] args)
        {
            IsNotNull(obj, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsEmpty<T>(IEnumerable<T> c, string message = "")
        {
            // Only the first element is requested, because MoveNext returning true is enough to
            // prove the sequence is not empty. A lazy or endless sequence is therefore never fully
            // enumerated, and the using declaration disposes the enumerator whether the method
            // returns or throws.
            using var enumerator = c.GetEnumerator();
            if (enumerator.MoveNext())
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected enumerable is empty, actual it's not empty.\n{0}", message));
            }
        }

        public static void IsEmpty<T>(IEnumerable<T> c, string message, params object[] args)
        {
            IsEmpty(c, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        /// <summary>
        /// For a string argument, this overload is chosen over the IEnumerable&lt;char&gt; one
        /// because string is the more specific parameter type. It tests Length directly.
        /// </summary>
        public static void IsEmpty(string s, string message = "")
        {
            if (s.Length > 0)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected string is empty, actual it's not empty.\n{0}", message));
            }
        }

        public static void IsEmpty(string s, string message, params object[] args)
        {
            IsEmpty(s, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNotEmpty<T>(IEnumerable<T> c, string message = "")
        {
            using var enumerator = c.GetEnumerator();
            // As in IsEmpty, a single MoveNext decides the result, and false means the sequence
            // yielded nothing.
            if (!enumerator.MoveNext())
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected enumerable is not empty, actual it's empty.\n{0}", message));
            }
        }

        public static void IsNotEmpty<T>(IEnumerable<T> c, string message, params object[] args)
        {
            IsNotEmpty(c,  string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNotEmpty(string s, string message = "")
        {
            if (s.Length == 0)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected string is not empty, actual it's empty.\n{0}", message));
            }
        }

        public static void IsNotEmpty(string s, string message, params object[] args)
        {
            IsNotEmpty(s, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNullOrEmpty(string s, string message = "")
        {
            // A null string passes just as "" does; only a string with at least one character
            // fails.
            if (s != null && s.Length > 0)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected string is null or empty, actual it's not.\n{0}", message));
            }
        }

        public static void IsNullOrEmpty(string s, string message, params object[] args)
        {
            IsNullOrEmpty(s, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNotNullOrEmpty(string s, string message = "")
        {
            // Null and empty are checked separately so that the message says which of the two was
            // found.
            if (s == null)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected string is not null or empty, actual it's null.\n{0}", message));
            }

            if (s.Length == 0)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected string is not null or empty, actual it's empty.\n{0}", message));
            }
        }

        public static void IsNotNullOrEmpty(string s, string message, params object[] args)
        {
            IsNotNullOrEmpty(s, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void Contains(object expected, ICollection actual, string message)
        {
            // b records whether any element satisfied expected.Equals(element). An element that is
            // null is passed as the argument and is simply unequal to a non-null expected value.
            // For example, expected 3 in {1, 3, 3} passes.
            bool b = false;
            foreach(object o in actual)
            {
                if (expected.Equals (o))
                {
                    b = true;
                }
            }

            if (!b)
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected object contains in actual collection, actual does not.\n{0}", message));
            }
        }

        public static void Contains(object expected, ICollection actual, string message, params object[] args)
        {
            Contains(expected, actual, string.Format(CultureInfo.InvariantCulture, message, args));
        }

        public static void IsNaN(double d, string message = "")
        {
            // double.IsNaN is needed because NaN compares unequal to everything with ==, including
            // itself.
            if (!double.IsNaN(d))
            {
                throw new CrossAssertException(string.Format(CultureInfo.InvariantCulture, "Expected double value is NaN, actual is not.\n{0}", message));
            }
        }

        public static void IsNaN(double d, string message, params object[] args)
        {   
            IsNaN(d, string.Format(CultureInfo.InvariantCulture, message, args));
        }
    }
}
