// Stand-in for the phone platform layer, which is not part of this repository: lets Json.NET set
// properties whose setters are not public.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Brimeto.Ems.Platform
{
    internal class WritablePropertiesContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            PropertyInfo info = member as PropertyInfo;
            if (!property.Writable && info != null && info.GetSetMethod(true) != null)
            {
                property.Writable = true;
            }
            return property;
        }
    }
}
