namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// The datum that a zone uses, by name; a zone column and an XML element.
    /// </summary>
    public class DatumReference
    {
        public string Name { get; set; }
    }
}
