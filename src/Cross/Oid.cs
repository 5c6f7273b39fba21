namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Object identifiers: the global URN prefix under which objects of one resource type are named.
    /// </summary>
    [Code(Developers.Peter)]
    public static class Oid
    {
        /// <summary>
        /// "site" gives "urn:brimeto:ems:site:".
        /// </summary>
        public static string GetGlobalResourceType(string resourceType)
        {
            Requires.NotNullOrWhiteSpace(resourceType, "resourceType");
            return "urn:brimeto:ems:" + resourceType.Trim().ToLowerInvariant() + ":";
        }
    }
}
