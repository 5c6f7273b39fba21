namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// Text resources looked up by number: a member's integer value, formatted invariantly, is the
    /// key of its text in the library's resources. No numbered text is bundled yet.
    /// </summary>
    public enum PlatResources
    {
    }
}
