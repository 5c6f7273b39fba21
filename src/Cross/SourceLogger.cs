using System.Globalization;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// Writes entries for one source through Log; with arguments, the text is formatted with the
    /// invariant culture, without them it is written as it is.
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
            Log.Write("INFO", source, args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void Error(string format, params object[] args)
        {
            Log.Write("ERROR", source, args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
