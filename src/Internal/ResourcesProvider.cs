/*
 * Keeps one ResourceManager for the library's string table, plus a process-wide culture that is
 * used when a caller passes none.
 */
using System.Globalization;
using System.IO;
using System.Resources;

namespace Brimeto.Ems.Internal
{
    /// <summary>
    /// Texts come from Resources/Strings.resx through ResourceManager; assets are the library's
    /// embedded resources, looked up by name.
    /// </summary>
    internal static class ResourcesProvider
    {
        private static readonly ResourceManager texts =
            new ResourceManager("Brimeto.Ems.Resources.Strings", typeof(ResourcesProvider).Assembly);

        /// <summary>
        /// Read once at type initialisation, so a later change to CultureInfo.CurrentUICulture is
        /// not followed.
        /// </summary>
        private static CultureInfo currentCulture = CultureInfo.CurrentUICulture;

        public static CultureInfo CurrentCulture
        {
            get { return currentCulture; }
            // Setting null makes GetText pass null on, and ResourceManager then uses the thread's
            // UI culture.
            set { currentCulture = value; }
        }

        public static string GetText(string name, CultureInfo culture)
        {
            // GetString returns null when neither the culture nor its fallbacks hold the name.
            return texts.GetString(name, culture ?? CurrentCulture);
        }

        public static Stream GetAsset(string name, CultureInfo culture)
        {
            // Lookup is by the exact manifest name, and null comes back when no resource has it.
            return typeof(ResourcesProvider).Assembly.GetManifestResourceStream(name);
        }
    }
}
