/*
 * Tags a class with a resource type string, readable as given or turned into a prefix by
 * Oid.GetGlobalResourceType.
 */
using System;

namespace Brimeto.Ems.Cross.Attributes
{
    /// <summary>
    /// Only one per class, and subclasses don't inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ObjectPrefixNameAttribute : Attribute
    {
        private readonly string _resourceType;

        public ObjectPrefixNameAttribute(string resourceType)
        {
            _resourceType = resourceType;
        }

        public string ResourceType
        {
            get { return _resourceType; }
        }

        public string UrnPrefix
        {
            // Computed again on each read and never cached.
            get { return Oid.GetGlobalResourceType(_resourceType); }
        }
    }
}
