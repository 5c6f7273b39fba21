using System;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Names the developers who own a class, with an optional note such as a change date.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    public class CodeAttribute : Attribute
    {
        public CodeAttribute(Developers developers, string note = null)
        {
            Developers = developers;
            Note = note;
        }

        public Developers Developers { get; private set; }

        public string Note { get; private set; }
    }
}
