/*
 * Guard helpers that either return or throw. The string checks and the sequence check call NotNull
 * first, so a null input gives ArgumentNullException rather than ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Argument checks; each throws ArgumentNullException or ArgumentException naming the parameter.
    /// </summary>
    [Code(Developers.Peter)]
    public static class Requires
    {
        public static void NotNull(object obj, string name)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void NotNullOrEmpty(string value, string name)
        {
            NotNull(value, name);
            // Only the length is tested, so a value of spaces passes here but fails
            // NotNullOrWhiteSpace.
            Argument(value.Length != 0, name, "The value must not be empty");
        }

        public static void NotNullOrWhiteSpace(string value, string name)
        {
            NotNull(value, name);
            Argument(!string.IsNullOrWhiteSpace(value), name, "The value must not be empty or white space");
        }

        public static void Argument(bool condition, string name, string message)
        {
            if (!condition)
            {
                // ArgumentException takes the message first and the parameter name second, the
                // reverse of this method's own order.
                throw new ArgumentException(message, name);
            }
        }

        public static void NotNullEmptyOrNullElements<T>(IEnumerable<T> values, string name)
        {
            NotNull(values, name);
            // Any and then All each enumerate values, so a lazy sequence is walked up to two
            // times.
            Argument(values.Any(), name, "The sequence must not be empty");
            // When T is a non-nullable value type, no element equals null, so only the emptiness
            // check can fail.
            Argument(values.All(x => x != null), name, "The sequence must not hold null elements");
        }
    }
}
