namespace Brimeto.Ems.Maps.Renderer
{
    /// <summary>
    /// An image of the platform, made from the encoded bytes it keeps.
    /// </summary>
    public interface INativeImage
    {
        byte[] Bytes { get; }
    }
}
