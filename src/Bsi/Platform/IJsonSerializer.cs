/*
 * Converts objects to JSON text and back to a given type.
 */
using System;

namespace Brimeto.Ems.Bsi.Platform
{
    public interface IJsonSerializer
    {
        string Serialize(object value);

        object Deserialize(string text, Type type);
    }
}
