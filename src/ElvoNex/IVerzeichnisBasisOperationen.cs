/*
 * Abstracts checking for and creating a directory, as VerzeichnisBasisOperationen does.
 */
namespace ElvoNex
{
    public interface IVerzeichnisBasisOperationen
    {
        bool ExistiertDasVerzeichnis(string verzeichnis);
        void ErstelleVerzeichnis(string verzeichnis);
    }
}
