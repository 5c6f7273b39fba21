// Stand-in for the phone platform layer, which is not part of this repository: images are not decoded, only kept.
using System.Composition;
using Brimeto.Ems.Maps.Renderer;

namespace Brimeto.Ems.Platform
{
    [Export(typeof(INativeImageFactory))]
    public class NativeImageFactory : INativeImageFactory
    {
        public INativeImage CreateImageFromBytes(byte[] bytes)
        {
            return new NativeImage(bytes);
        }
    }
}
