// Stand-in for the phone platform layer, which is not part of this repository: the fast JSON serializer,
// here System.Text.Json (fastJSON is not served by any package registry).
using System;
using System.Text.Json;
using Brimeto.Ems.Bsi.Platform;

namespace Brimeto.Ems.Platform
{
    internal class FastJsonSerializer : IJsonSerializer
    {
        public string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value.GetType());
        }

        public object Deserialize(string text, Type type)
        {
            return JsonSerializer.Deserialize(text, type);
        }
    }
}
