/*
 * A disposable memory-mapped file that hands out streams over its view.
 */
using System;
using System.IO;

namespace Brimeto.Ems.Bsi.Platform
{
    public interface IMemoryMappedFile : IDisposable
    {
        Stream CreateViewStream();
    }
}
