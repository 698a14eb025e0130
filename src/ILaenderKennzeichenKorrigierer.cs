/*
 * Contract that maps a country string to another country string.
 */
namespace Implementationen.WebService
{
    public interface ILaenderKennzeichenKorrigierer
    {
        string MappeLand(string land);
    }
}
