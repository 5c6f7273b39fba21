using System.Globalization;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Writes entries for one source through Log; the text is formatted with the invariant culture.
    /// </summary>
    [Code(Developers.Peter)]
    public class SourceLogger
    {
        private readonly string source;

        internal SourceLogger(string source)
        {
            this.source = source;
        }

        public void Info(string format, params object[] args)
        {
            Log.Write("INFO", source, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void Error(string format, params object[] args)
        {
            Log.Write("ERROR", source, string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
