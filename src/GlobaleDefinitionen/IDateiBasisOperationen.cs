/*
 * Abstracts file-existence checks and path joining, as DateiBasisOperationen does.
 */
namespace GlobaleDefinitionen
{
    public interface IDateiBasisOperationen
    {
        bool ExistiertDieDatei(string dateiname);
        bool ExistiertDieDateiImVerzeichnis(string verzeichnis, string dateiname);
        string FuegeZusammen(string verzeichnis, string dateiname);
    }
}
