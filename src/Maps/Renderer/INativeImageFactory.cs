/*
 * Factory for INativeImage instances built from encoded image bytes.
 */
namespace Brimeto.Ems.Maps.Renderer
{
    public interface INativeImageFactory
    {
        INativeImage CreateImageFromBytes(byte[] bytes);
    }
}
