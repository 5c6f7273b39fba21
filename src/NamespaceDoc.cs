/*
 * Declares an empty internal class in the Brimeto.Ems namespace.
 */
using System.Composition;

namespace Brimeto.Ems
{
    internal class NamespaceDoc
    {
    }
}
