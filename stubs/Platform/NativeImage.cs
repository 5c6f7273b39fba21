// Stand-in for the phone platform layer, which is not part of this repository: an image that keeps its
// encoded bytes.
using Brimeto.Ems.Maps.Renderer;

namespace Brimeto.Ems.Platform
{
    internal class NativeImage : INativeImage
    {
        public NativeImage(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; private set; }
    }
}
