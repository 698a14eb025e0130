/*
 * Checks for and creates directories through Directory; creating a directory that already exists
 * does nothing.
 */
using System.IO;

namespace ElvoNex
{
    public class VerzeichnisBasisOperationen : IVerzeichnisBasisOperationen
    {
        public bool ExistiertDasVerzeichnis(string verzeichnis)
        {
            return Directory.Exists(verzeichnis);
        }

        public void ErstelleVerzeichnis(string verzeichnis)
        {
            Directory.CreateDirectory(verzeichnis);
        }
    }
}
