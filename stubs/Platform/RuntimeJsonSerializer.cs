// Stand-in for the phone platform layer, which is not part of this repository: the runtime's
// DataContract JSON serializer.
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Brimeto.Ems.Bsi.Platform;

namespace Brimeto.Ems.Platform
{
    internal class RuntimeJsonSerializer : IJsonSerializer
    {
        public string Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(value.GetType()).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public object Deserialize(string text, Type type)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                return new DataContractJsonSerializer(type).ReadObject(stream);
            }
        }
    }
}
