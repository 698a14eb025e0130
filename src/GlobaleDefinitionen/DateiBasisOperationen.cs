/*
 * Checks whether files exist with File.Exists and joins paths with Path.Combine; the directory
 * variant joins first and then checks.
 */
using System.IO;

namespace GlobaleDefinitionen
{
    public class DateiBasisOperationen : IDateiBasisOperationen
    {
        public bool ExistiertDieDatei(string dateiname)
        {
            return File.Exists(dateiname);
        }

        public bool ExistiertDieDateiImVerzeichnis(string verzeichnis, string dateiname)
        {
            return ExistiertDieDatei(FuegeZusammen(verzeichnis, dateiname));
        }

        public string FuegeZusammen(string verzeichnis, string dateiname)
        {
            // If dateiname is a rooted path, Path.Combine returns it alone and ignores
            // verzeichnis.
            return Path.Combine(verzeichnis, dateiname);
        }
    }
}
