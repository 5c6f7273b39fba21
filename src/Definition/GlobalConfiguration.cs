using System.Composition;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// File locations of the framework. The names are relative, so they resolve against the
    /// working directory of the app.
    /// </summary>
    [Export, Shared]
    [Code(Developers.Peter)]
    public class GlobalConfiguration
    {
        public GlobalConfiguration()
        {
            LogFilePath = "plateau.log";
            DefaultCrudPath = "plateau.db";
            DatabaseVersionPath = "plateau.db.version";
            TempDatabasePath = "plateau.temp.db";
            MapDirPath = "maps";
        }

        public string LogFilePath { get; set; }

        public string DefaultCrudPath { get; set; }

        public string DatabaseVersionPath { get; set; }

        public string TempDatabasePath { get; set; }

        public string MapDirPath { get; set; }
    }
}
