// Stand-in for the phone platform layer, which is not part of this repository: the Json.NET serializer.
using System;
using Brimeto.Ems.Bsi.Platform;
using Newtonsoft.Json;

namespace Brimeto.Ems.Platform
{
    /// <summary>
    /// Writes the type of a value whose class differs from the declared one (a CoordinateZ held as
    /// a Coordinate), and sets properties through private setters, so that geometries come back
    /// whole.
    /// </summary>
    internal class JsonNetSerializer : IJsonSerializer
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ContractResolver = new WritablePropertiesContractResolver()
        };

        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, settings);
        }

        public object Deserialize(string text, Type type)
        {
            return JsonConvert.DeserializeObject(text, type, settings);
        }
    }
}
